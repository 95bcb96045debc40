// Stand-in for the maker's named-pipe server library CmIpcPipeServerLib, as 034_pServer calls it:
// IpcServer(name, callback, maxInstances), IpcServerStop() and the IpcPipeCallback interface.
// It keeps maxInstances pipe instances, each on its own thread, so several clients are served at
// once; each read on a connected pipe is one message handed to OnAsyncMessage, and the callback
// writes its reply on the pipe itself. A client that closes its end gets OnAsyncDisconnect, and the
// instance waits for the next one. Under Mono, System.IO.Pipes carries the pipe over a Unix socket.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Net.Sockets;
using System.Threading;

namespace CmIpcPipeServerLib
{
    public interface IpcPipeCallback
    {
        void OnAsyncConnect(PipeStream pipe, out object state);
        void OnAsyncDisconnect(PipeStream pipe, object state);
        void OnAsyncMessage(PipeStream pipe, byte[] data, int bytes, object state);
    }

    public class IpcServer
    {
        private const int BufferSize = 4096;
        private readonly string pipeName;
        private readonly IpcPipeCallback callback;
        private readonly int maxInstances;
        private readonly List<NamedPipeServerStream> pipes = new List<NamedPipeServerStream>();
        private bool stopped;

        public IpcServer(string pipeName, IpcPipeCallback callback, int maxInstances)
        {
            this.pipeName = pipeName;
            this.callback = callback;
            this.maxInstances = maxInstances;
            for (int i = 0; i < maxInstances; i++)
                new Thread(Serve) { IsBackground = true, Name = pipeName + " " + i }.Start();
        }

        public void IpcServerStop()
        {
            lock (pipes)
            {
                stopped = true;
                foreach (NamedPipeServerStream pipe in pipes)
                    pipe.Dispose();
                pipes.Clear();
            }
        }

        // One pipe instance: wait for a client, hand on its messages until it leaves, then start over.
        // The pipe is opened for synchronous use, so a reply the callback writes with BeginWrite has
        // left before the client can read it and close, and closing never cuts a write short.
        private void Serve()
        {
            byte[] buffer = new byte[BufferSize];
            while (true)
            {
                NamedPipeServerStream pipe;
                lock (pipes)
                {
                    if (stopped)
                        return;
                    pipe = new NamedPipeServerStream(pipeName, PipeDirection.InOut, maxInstances);
                    pipes.Add(pipe);
                }
                object state;
                try
                {
                    pipe.WaitForConnection();
                }
                catch (Exception e) when (e is ObjectDisposedException || e is IOException || e is SocketException)
                {
                    return;
                }
                callback.OnAsyncConnect(pipe, out state);
                while (true)
                {
                    int bytes;
                    try
                    {
                        bytes = pipe.Read(buffer, 0, BufferSize);
                    }
                    catch (Exception e) when (e is ObjectDisposedException || e is IOException)
                    {
                        bytes = 0;
                    }
                    if (bytes == 0)
                        break;
                    byte[] data = new byte[bytes];
                    Array.Copy(buffer, data, bytes);
                    callback.OnAsyncMessage(pipe, data, bytes, state);
                }
                callback.OnAsyncDisconnect(pipe, state);
                lock (pipes)
                    pipes.Remove(pipe);
                pipe.Dispose();
            }
        }
    }
}

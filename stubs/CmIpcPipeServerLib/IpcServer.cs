// Stand-in for the maker's named-pipe server library CmIpcPipeServerLib, as 034_pServer calls it:
// IpcServer(name, callback, maxInstances), IpcServerStop() and the IpcPipeCallback interface.
// It keeps up to maxInstances pipe instances waiting, so several clients are served at once; each
// read on a connected pipe is one message handed to OnAsyncMessage, and the callback writes its
// reply on the pipe itself. A client that closes its end gets OnAsyncDisconnect, and its instance is
// replaced by a new one. Under Mono, System.IO.Pipes carries the pipe over a Unix socket.
using System;
using System.Collections.Generic;
using System.IO.Pipes;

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

        private sealed class Connection
        {
            public NamedPipeServerStream Pipe;
            public object State;
            public byte[] Buffer = new byte[BufferSize];
        }

        public IpcServer(string pipeName, IpcPipeCallback callback, int maxInstances)
        {
            this.pipeName = pipeName;
            this.callback = callback;
            this.maxInstances = maxInstances;
            for (int i = 0; i < maxInstances; i++)
                Listen();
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

        private void Listen()
        {
            var conn = new Connection();
            lock (pipes)
            {
                if (stopped)
                    return;
                conn.Pipe = new NamedPipeServerStream(pipeName, PipeDirection.InOut, maxInstances,
                    PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                pipes.Add(conn.Pipe);
            }
            conn.Pipe.BeginWaitForConnection(OnConnected, conn);
        }

        private void OnConnected(IAsyncResult result)
        {
            var conn = (Connection)result.AsyncState;
            try
            {
                conn.Pipe.EndWaitForConnection(result);
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            callback.OnAsyncConnect(conn.Pipe, out conn.State);
            Read(conn);
        }

        private void Read(Connection conn)
        {
            try
            {
                conn.Pipe.BeginRead(conn.Buffer, 0, BufferSize, OnRead, conn);
            }
            catch (Exception e) when (e is ObjectDisposedException || e is System.IO.IOException)
            {
                Close(conn);
            }
        }

        private void OnRead(IAsyncResult result)
        {
            var conn = (Connection)result.AsyncState;
            int bytes;
            try
            {
                bytes = conn.Pipe.EndRead(result);
            }
            catch (Exception e) when (e is ObjectDisposedException || e is System.IO.IOException)
            {
                bytes = 0;
            }
            if (bytes == 0)
            {
                Close(conn);
                return;
            }
            byte[] data = new byte[bytes];
            Array.Copy(conn.Buffer, data, bytes);
            callback.OnAsyncMessage(conn.Pipe, data, bytes, conn.State);
            Read(conn);
        }

        private void Close(Connection conn)
        {
            bool replace;
            lock (pipes)
                replace = pipes.Remove(conn.Pipe) && !stopped;
            callback.OnAsyncDisconnect(conn.Pipe, conn.State);
            conn.Pipe.Dispose();
            if (replace)
                Listen();
        }
    }
}

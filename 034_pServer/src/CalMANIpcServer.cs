/*
 * Runs the named-pipe server that answers meter requests from clients. Start builds a pipe name
 * from the process's session id and passes this object to IpcServer as its callback, so the
 * connect, message and disconnect handlers below run for each client. Each message goes to the
 * shared CommonMeter, and its 124-byte reply is written back asynchronously. A quit result sets
 * bStopped, which the host polls through IsStopped before calling Stop.
 */
using System;
using CmIpcPipeServerLib;
using pServer;
using System.Threading;

public class CalMANIpcServer :  IpcPipeCallback
{
    IpcServer m_srv;
    /// <summary>
    /// Connection counter, raised atomically so that clients connecting at the same time each get a
    /// distinct number, which then serves as their callback state.
    /// </summary>
    Int32 m_count = 0;
    private System.Threading.Mutex _mutey;
    private CommonMeter MeterData = new CommonMeter();
    public bool bStopped = false;
    public void Start()
    {
        //
        // Create the Mutex, and test if this is the first instance of the server.
        //
        _mutey = new System.Threading.Mutex(true, MeterData.MutexName);
        System.Diagnostics.Process current = System.Diagnostics.Process.GetCurrentProcess();
        Int32 nSessionId = 0;
        nSessionId = current.SessionId;
        // The session id makes the name differ per session; for example, session 1 gives
        // "MeterPipe_1".
        String strPipeName = "MeterPipe";
        strPipeName += "_";
        strPipeName += nSessionId.ToString();
        m_srv = new IpcServer(strPipeName, this, 10);
    }
    public void Stop()
    {
        m_srv.IpcServerStop();
    }
    /*
     * CalMAN Helper Callbakcs
     */
    public void OnAsyncConnect(System.IO.Pipes.PipeStream pipe, out object state)
    {
        Int32 nCount = System.Threading.Interlocked.Increment(ref m_count);
        System.Console.WriteLine("Connected: " + nCount);
        state = nCount;
    }
    public void OnAsyncDisconnect(System.IO.Pipes.PipeStream pipe, object state)
    {
        System.Console.WriteLine("Disconnected: " + state);
    }
    public void OnAsyncMessage(System.IO.Pipes.PipeStream pipe, byte[] data, Int32 bytes, object state)
    {
        System.Console.WriteLine("Message: " + state + " bytes: " + bytes);
        const Int32 nStatusStop = 2;
        Int32 nPipeResult = 0;

        Byte[] respBuf = new Byte[MeterData.GetStructSize()];
        nPipeResult = MeterData.ProcessCommand(data, ref respBuf);
        try
        {
            // The pipe is passed as the async state so that OnAsyncWriteComplete can end the write
            // on it; a write that fails to start closes only this client's pipe.
            pipe.BeginWrite(respBuf, 0, MeterData.GetStructSize(), new AsyncCallback(OnAsyncWriteComplete), pipe);
        }
        catch (System.Exception)
        {
            pipe.Close();
        }
        // ProcessCommand returns 2 (STATUS_STOP) only for the quit request, and the polling loop
        // in Main then sees the flag.
        if (nPipeResult == nStatusStop)
        {
            bStopped = true;
        }
    }
    void OnAsyncWriteComplete(IAsyncResult result)
    {
        System.IO.Pipes.PipeStream stream = (System.IO.Pipes.PipeStream)result.AsyncState;
        try
        {
            stream.EndWrite(result);
        }
        catch (System.Exception)
        {
            // A write that cannot finish closes this client's pipe; the server keeps running.
            stream.Close();
        }
    }
    public Boolean IsStopped()
    {
        return bStopped;
    }
}

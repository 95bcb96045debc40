/*
 * Entry point that hides its console window, starts the pipe server and polls it once a second,
 * stopping the server and returning from Main once a client has asked it to quit.
 */
using System;

using CmIpcPipeServerLib;
using pServer;
using System.Runtime.InteropServices;

public class CalMANPipeApp
{
    const int SW_HIDE = 0;
    const int SW_SHOW = 5;
    [DllImport("kernel32.dll")]
    static extern IntPtr GetConsoleWindow();

    [DllImport("user32.dll")]
    static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
    static public void Main(String[] args)
    {
        var handle = GetConsoleWindow();

        // Hide
        ShowWindow(handle, SW_HIDE);
              
        CalMANIpcServer cmPipeServer = new CalMANIpcServer();
        cmPipeServer.Start();

        while(true)
        {
            if (cmPipeServer.IsStopped() == true)
            {
                cmPipeServer.Stop();
                break;
            }
            System.Threading.Thread.Sleep(1000);
        }
    }
}

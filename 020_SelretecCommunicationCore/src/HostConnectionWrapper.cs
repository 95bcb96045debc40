/*
 * Wraps a native host connection library through P/Invoke. The constructor asks the library for a
 * native host object of the serial type, and every later call passes that handle to ExecuteProcess
 * with an operation id for open, close, send or receive plus an array of PEAKS_DATA entries. A
 * return of 0 means success; on success a returned VARIANT is turned into a managed object, and
 * the native result block is released with FreeCoTaskMem before each method returns. Exceptions
 * are caught inside each method, which then returns false.
 */
using System;
using System.Runtime.InteropServices;



namespace Selretec.CommunicationCore
{
    #region HC
    public class HostConnectionWrapper
    {
        /// <summary>
        /// Laid out sequentially with ANSI strings so the fields line up with the native record in
        /// order; the ByValTStr fields are fixed inline buffers, so a string longer than SizeConst
        /// minus one character is cut short when marshalled.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct PEAKS_DATA
        {
            public Peaks_Data_Type type;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string Description;
            [MarshalAs(UnmanagedType.I8)]
            public Int64 lVal;
            [MarshalAs(UnmanagedType.R8)]
            public double dReal;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string strData;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string strReserved;
            [MarshalAs(UnmanagedType.FunctionPtr)]
            public callBack NotifyEvent;
        }

        public enum Peaks_Data_Type
        {
            PEAKS_DATA_INT = 0,
            PEAKS_DATA_FLOAT = 1,
            PEAKS_DATA_STRING = 2
        }

        public delegate void callBack();

        public enum COMTYPE
        {
            SERIAL = 0,
            USB = 1,
            TCP = 2
        }

        /// <summary>
        /// Operation ids passed to ExecuteProcess; each method below picks one.
        /// </summary>
        private const int Host_Conn_Open = 100;
        private const int Host_Conn_Close = 101;
        private const int Host_Conn_Send = 102;
        private const int Host_Conn_Recv = 103;

        /// <summary>
        /// Native host object from GetHostObject, shared by every call made through this instance.
        /// </summary>
        private IntPtr mObjHostCtrl;

        /// <summary>
        /// Get host object
        /// </summary>
        /// <param name="comtype"></param>
        /// <returns></returns>
        [DllImport("Selretec.HostConnectionLib.dll", EntryPoint = "getHostObject", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr GetHostObject(COMTYPE comtype);


        /// <summary>
        /// Execute a process on the host object
        /// </summary>
        /// <param name="instCtrl"></param>
        /// <param name="id"></param>
        /// <param name="Cmd"></param>
        /// <param name="nLen"></param>
        /// <returns></returns>
        [DllImport("Selretec.HostConnectionLib.dll", EntryPoint = "ExecuteProcess", CallingConvention = CallingConvention.StdCall)]
        public static extern int ExecuteProcess(IntPtr instCtrl, int id, PEAKS_DATA[] Cmd, int nLen, out IntPtr result);

        public HostConnectionWrapper()
        {
            // Always requests the SERIAL connection type; USB and TCP cannot be chosen through
            // this constructor.
            mObjHostCtrl = GetHostObject(COMTYPE.SERIAL);
        }


        /// <summary>
        /// open
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        public bool Open(string port)
        {
            IntPtr Result = IntPtr.Zero;
            bool bres = false;

            try
			{
                PEAKS_DATA[] Cmd = new PEAKS_DATA[1];
                Cmd[0].type = Peaks_Data_Type.PEAKS_DATA_STRING;
                Cmd[0].strData = port;
                // Open sends one string entry holding the port name, with the description
                // COM_PORT.
                Cmd[0].Description = "COM_PORT";

                int nRet = ExecuteProcess(mObjHostCtrl, Host_Conn_Open, Cmd, Cmd.Length, out Result);

                if (nRet == 0)
                {
                    bres = true;
                }
			}
			catch (Exception ex)
			{
                var msg = ex.Message;
			}

            // FreeCoTaskMem does nothing for IntPtr.Zero, so this is harmless when no result block
            // was returned.
            Marshal.FreeCoTaskMem(Result);
            return bres;

        }

        /// <summary>
        /// close
        /// </summary>
        /// <returns></returns>
        public bool Close()
        {
            IntPtr Result = IntPtr.Zero;
            bool bres = false;

            try
			{
                // Close sends no entries: a null array with length 0.
                int nRet = ExecuteProcess(mObjHostCtrl, Host_Conn_Close, null, 0, out Result);

                if (nRet == 0)
                {
                    bres = true;
                }
            }
			catch (Exception ex)
			{
                var msg = ex.Message;
			}

            Marshal.FreeCoTaskMem(Result);
            return bres;

		}


        /// <summary>
        /// send and receive
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public bool SendReceive(string[] cmd, out object result)
        {
            IntPtr Result = IntPtr.Zero;
            bool bres = false;
            result = null;

            try
			{
                // One entry per command string, in the same order as cmd.
                PEAKS_DATA[] Cmd = new PEAKS_DATA[cmd.Length];

                for (int i = 0; i < cmd.Length; i++)
                    Cmd[i].strData = cmd[i];

                // This overload dispatches with the Host_Conn_Send id.
                int nRet = ExecuteProcess(mObjHostCtrl, Host_Conn_Send, Cmd, Cmd.Length, out Result);

                if (nRet == 0)
                {
                    // This overload makes no receive call; the result comes from the send
                    // operation itself.
                    result = Marshal.GetObjectForNativeVariant(Result);
                    bres = true;
                }
            }
			catch (Exception ex)
			{
                var msg = ex.Message;

            }

            Marshal.FreeCoTaskMem(Result);
            return bres;


        }


        public bool SendReceive(string cmd, out object result)
        {
            IntPtr Result = IntPtr.Zero;
            bool bres = false;
            result = null;

            try
            {
                PEAKS_DATA[] Cmd = new PEAKS_DATA[1];
                Cmd[0].type = Peaks_Data_Type.PEAKS_DATA_STRING;
                Cmd[0].strData = cmd;

                int nRet = ExecuteProcess(mObjHostCtrl, Host_Conn_Send, Cmd, Cmd.Length, out Result);

                if (nRet == 0)
                {
                    // The send result is freed and the pointer reset to zero before the receive
                    // reuses it; without the reset the final FreeCoTaskMem would free the same
                    // block a second time.
                    Marshal.FreeCoTaskMem(Result);
                    Result = IntPtr.Zero;
                    nRet = ExecuteProcess(mObjHostCtrl, Host_Conn_Recv, null, 0, out Result);
                    result = Marshal.GetObjectForNativeVariant(Result);
                    // True only when both the send and the receive returned 0.
                    bres = nRet == 0;

                }
            }
            catch (Exception ex)
            {
                // On an exception the message text is handed back in result while the method
                // returns false.
                result = ex.Message;

            }

            Marshal.FreeCoTaskMem(Result);
            return bres;
        }


        public bool Receive(out object result)
        {
            IntPtr Result = IntPtr.Zero;
            bool bres = false;
            result = null;

            try
            {
                PEAKS_DATA[] Cmd = new PEAKS_DATA[1];
                Cmd[0].type = Peaks_Data_Type.PEAKS_DATA_STRING;
                Cmd[0].strData = string.Empty;

                // The first receive carries one empty-string entry; if it returns 0, its result is
                // freed and a second receive with no entries is made, and only that second result
                // is returned.
                int nRet = ExecuteProcess(mObjHostCtrl, Host_Conn_Recv, Cmd, Cmd.Length, out Result);

                if (nRet == 0)
                {
                    Marshal.FreeCoTaskMem(Result);
                    Result = IntPtr.Zero;
                    nRet = ExecuteProcess(mObjHostCtrl, Host_Conn_Recv, null, 0, out Result);
                    result = Marshal.GetObjectForNativeVariant(Result);
                    bres = nRet == 0;

                }
            }
            catch (Exception ex)
            {
                result = ex.Message;

            }

            Marshal.FreeCoTaskMem(Result);
            return bres;
        }

    }
    #endregion HC
}

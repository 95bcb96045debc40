/*
 * Wraps a single serial port and exposes one shared instance, set up by default as COM1 at 9600
 * baud with 8 data bits, no parity, one stop bit and a CRLF line ending. Callers may change the
 * line settings or port name and then call Open, which copies those settings into the port.
 * WriteData and both ReceiveData overloads first check that the port is open. They return 0 on
 * success or a negative code, and pass unexpected exceptions to Logger.Error instead of throwing.
 * Read and write timeouts are applied to the port on every call.
 */
using Selretec.Utilities;
using System;
using System.IO.Ports;

namespace Selretec.HostConn
{
    public class HostConn
    {
        #region Variables
        private const int DefaultTimeoutMs = 5 * 1000;
        private const string DefaultCom = "COM1";
        private const int DefaultBaudrate = 9600;
        /// <summary>
        /// Port names must be 4 to 6 characters long, so "COM1" through "COM999" fit. The first
        /// ComStringLen characters must be the "COM" prefix.
        /// </summary>
        private const int ComStringLenMin = 4;
        private const int ComStringLenMax = 6;
        private const int ComStringLen = 3;

        /// <summary>
        /// GetInstance creates this on first access and returns the same object on every access
        /// after that.
        /// </summary>
        private static HostConn sppInst;
        private SerialPort myPort;
        private string portName;
        private int ReadTimeOut { get; set; }
        private int WriteTimeOut { get; set; }
        private int TimeOutCount;

        #endregion
        #region External Methods

        public static HostConn GetInstance
        {
            get
            {
                if (sppInst == null)
                {
                    // The constructor is public, so objects built with new are separate from this
                    // shared one.
                    sppInst = new HostConn();
                }

                return sppInst;
            }
        }

        public int BaudRate { get; set; }
        public Parity ParityBit { get; set; }
        public int DataBits { get; set; }
        public StopBits StopBit { get; set; }

        public string PortName
        {
            get { return portName; }
        }
        #endregion
        #region Internal Methods

        public HostConn()
        {
            portName = DefaultCom;
            this.BaudRate = DefaultBaudrate;
            this.ParityBit = Parity.None;
            this.DataBits = 8;
            this.StopBit = StopBits.One;

            // The port is built with the defaults; later changes to BaudRate, ParityBit, DataBits
            // or StopBit are copied to it when it is opened.
            myPort = new SerialPort(portName, BaudRate, ParityBit, DataBits, StopBit);
            this.ReadTimeOut = DefaultTimeoutMs;
            this.WriteTimeOut = DefaultTimeoutMs;

            myPort.NewLine = "\r\n";
        }

        ~HostConn()
        { }

        public bool SetPortName(string strname)
        {
            try
            {
                // A null name throws here, and the catch below turns that into false. A name like
                // "COM1234" fails the length check.
                if ((strname.Length < ComStringLenMin) || (strname.Length > ComStringLenMax))
                {
                    return false;
                }

                string strtemp = strname.Substring(0, ComStringLen);
                // The comparison is case-sensitive, so "com3" is rejected.
                if (0 == string.Compare("COM", strtemp))
                {
                    int icheck = 0;
                    // For "COM12" the suffix "12" parses and the name is accepted. "COMX" fails
                    // here.
                    if (true == int.TryParse(strname.Substring(3), out icheck))
                    {
                        portName = strname;
                        // If the port is open, SerialPort rejects this change with an exception,
                        // and the catch returns false.
                        myPort.PortName = portName;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        public bool Open()
        {
            // An open port is left as it is, so settings changed since it was opened are not
            // applied until it is closed and reopened.
            if (IsOpen())
            {
                return true;
            }

            try
            {
                // The settings are copied before Open, so changes made through the properties
                // after construction take effect.
                myPort.BaudRate = BaudRate;
                myPort.Parity = ParityBit;
                myPort.DataBits = DataBits;
                myPort.StopBits = StopBit;
                myPort.Open();
            }
            catch
            {
                // Any failure to open, such as a missing or busy port, is reported only as false.
                return false;
            }

            return true;
        }

        public void Close()
        {
            if (IsOpen())
            {
                try
                {
                    // Errors while closing are ignored.
                    myPort.Close();
                }
                catch
                { }
            }
        }

        public bool IsOpen()
        {
            try
            {
                // An exception while checking the port counts as closed.
                if (!myPort.IsOpen)
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        public int WriteData(byte[] buffer)
        {
            // -1000 is shared by all three I/O methods. Write failures use -102x and read failures
            // use -101x.
            const int HOSTCONN_ERROR_NOT_OPEN = -1000;
            const int HOSTCONN_ERROR_WRITE_TO = -1020;
            const int HOSTCONN_ERROR_WRITE = -1021;
            const int HOSTCONN_ERROR_SUCCESS = 0;

            if (!IsOpen())
            {
                return HOSTCONN_ERROR_NOT_OPEN;
            }

            try
            {
                // flush current buffer
                myPort.DiscardOutBuffer();
                // Unread input is discarded before sending, so a reply read afterwards cannot
                // contain stale bytes from an earlier exchange.
                myPort.DiscardInBuffer();

                myPort.WriteTimeout = WriteTimeOut;
                // A null buffer throws, which is logged and returned as -1021.
                myPort.Write(buffer, 0, buffer.Length);
            }
            catch (TimeoutException)
            {
                return HOSTCONN_ERROR_WRITE_TO;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return HOSTCONN_ERROR_WRITE;
            }
            return HOSTCONN_ERROR_SUCCESS;
        }

        public int ReceiveData(byte[] recvbuffer, int requestlength)
        {
            const int HOSTCONN_ERROR_NOT_OPEN = -1000;
            const int HOSTCONN_ERROR_READ_TO = -1010;
            const int HOSTCONN_ERROR_READ = -1011;
            const int HOSTCONN_ERROR_SUCCESS = 0;

            if (!IsOpen())
            {
                return HOSTCONN_ERROR_NOT_OPEN;
            }

            // The whole buffer is zeroed. After a timeout, indexes below the failed read hold the
            // bytes that arrived and the rest stay zero.
            Array.Clear(recvbuffer, 0, recvbuffer.Length);
            myPort.ReadTimeout = ReadTimeOut;

            int i = 0;
            try
            {
                // Each byte gets its own ReadTimeOut wait, so reading 10 bytes can take up to 50
                // seconds in total. A requestlength larger than the buffer throws partway through
                // and returns -1011.
                for (i = 0; i < requestlength; i++)
                {
                    byte rcv = (byte)myPort.ReadByte();
                    recvbuffer[i] = rcv;
                }
            }
            catch (TimeoutException)
            {
                return HOSTCONN_ERROR_READ_TO;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return HOSTCONN_ERROR_READ;
            }

            return HOSTCONN_ERROR_SUCCESS;
        }


        public int ReceiveData(ref string recvStr)
        {
            const int HOSTCONN_ERROR_NOT_OPEN = -1000;
            const int HOSTCONN_ERROR_READ_TO = -1010;
            const int HOSTCONN_ERROR_READ = -1011;
            const int HOSTCONN_ERROR_SUCCESS = 0;

            if (!IsOpen())
            {
                return HOSTCONN_ERROR_NOT_OPEN;
            }

            // Cleared first, so every failure path leaves the caller with an empty string.
            recvStr = string.Empty;

            myPort.ReadTimeout = ReadTimeOut;

            try
            {
                // ReadLine waits for the "\r\n" set in the constructor and returns the text
                // without it.
                recvStr = myPort.ReadLine();
            }
            catch (TimeoutException)
            {
                return HOSTCONN_ERROR_READ_TO;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return HOSTCONN_ERROR_READ;
            }


            return HOSTCONN_ERROR_SUCCESS;
        }
        #endregion
    }
}

using System.Net.Sockets;

namespace UDP_Discovery
{
    /// <summary>
    /// Holds one socket and its receive buffer for an asynchronous read.
    /// </summary>
    public class StateObject
    {
        // Size of receive buffer.  
        public const int BufferSize = 256;
        // port number
        public const int PortNum = 2100;

        public void ClearBuffer()
        {
            // Replaces the array instead of zeroing it, so a holder of the old array keeps its
            // data.
            buffer = new byte[BufferSize];
        }

        // Client  socket.  
        public Socket workSocket = null;
        // Receive buffer.  
        public byte[] buffer = new byte[BufferSize];
    }
}

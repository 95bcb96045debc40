using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace UDP_Discovery
{
    /// <summary>
    /// Answers every datagram on the broadcast port with a 28-byte reply sent to the sender's
    /// address at the response port.
    /// </summary>
    public class ServerResponder
    {
        private readonly int BroadcastPort;
        private readonly int BroadcaseResponsePort;
        private readonly ushort ServiceID;
        private IPEndPoint localEndPoint;

        public ServerResponder(int broadcastPort, int broadcaseResponsePort, ushort serviceID)
        {
            BroadcastPort = broadcastPort;
            BroadcaseResponsePort = broadcaseResponsePort;
            ServiceID = serviceID;
            localEndPoint = new IPEndPoint(IPAddress.Any, BroadcastPort);

            // Listening starts as soon as the object is constructed.
            StartListening();
        }


        void StartListening()
        {
            UdpClient newSock = new UdpClient();

            newSock.ExclusiveAddressUse = false;
            // ReuseAddress and ExclusiveAddressUse off, both set before Bind, let several
            // responders on one machine bind the same port.
            newSock.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            newSock.Client.Bind(localEndPoint);
            newSock.BeginReceive(new AsyncCallback(this.BeginReceive), newSock);
        }

        void BeginReceive(IAsyncResult ar)
        {
            UdpClient sock = ar.AsyncState as UdpClient;
            IPEndPoint remoteEndPoint = null;
            try
            {
                // The content is not checked; any datagram triggers a reply.
                byte[] receiveBytes = sock.EndReceive(ar, ref remoteEndPoint);
                string message = Encoding.ASCII.GetString(receiveBytes);

                SendResponse(remoteEndPoint);
            }
            catch (Exception)
            {

            }

            // The receive is queued again even after a failed datagram, so one bad packet does not
            // stop the loop.
            if (sock != null)
                sock.BeginReceive(new AsyncCallback(this.BeginReceive), sock);
        }

        void SendResponse(IPEndPoint remoteEndpoint)
        {
            IPAddress hostAddr = null;

            try
            {
                hostAddr = remoteEndpoint.Address;
            }
            catch
            {
                hostAddr = null;
            }

            if (hostAddr != null)
            {
                try
                {
                    byte[] buffer = GetResponseBytes();
                    // The reply goes to the sender's IP at the fixed response port, not to the
                    // sender's source port.
                    IPEndPoint ep = new IPEndPoint(hostAddr, BroadcaseResponsePort);
                    // A fresh socket is used for each reply; Connect lets Send omit the endpoint.
                    UdpClient udpServer = new UdpClient();
                    udpServer.ExclusiveAddressUse = false;
                    udpServer.Connect(ep);
                    udpServer.Send(buffer, buffer.Length);
                    udpServer.Close();
                }
                catch { }
            }

        }

        byte[] GetResponseBytes()
        {
            int HelloLength = 28;
            //this should write out a string of length 24 (fixed)
            // by trimming the input string to length 24,
            // or by leaving zero bytes to make each string length = 24
            byte[] responseBytes = new byte[HelloLength];
            // Names longer than 24 bytes are cut to 24. Shorter names keep zero padding, which the
            // listener trims. For example, "pc1" gives 3 bytes followed by 21 zeros.
            byte[] hBytes = Encoding.ASCII.GetBytes(Dns.GetHostName());

            Array.Copy(hBytes, 0, responseBytes, 0, hBytes.Length > 24 ? 24 : hBytes.Length);

            // BitConverter uses machine byte order, and the listener reads it the same way, so
            // both ends must share endianness.
            byte[] iBytes = BitConverter.GetBytes(ServiceID);
            byte[] pBytes = BitConverter.GetBytes((ushort)BroadcastPort);

            Array.Copy(iBytes, 0, responseBytes, 24, 2);
            Array.Copy(pBytes, 0, responseBytes, 26, 2);

            return responseBytes;
        }

        /// <summary>
        /// Returns the bytes between the first 0x02 and the first 0x03. For example, 0x02 at index
        /// 2 and 0x03 at index 6 give the 3 bytes at indexes 3 to 5. Empty when the 0x03 is not at
        /// least two past the 0x02.
        /// </summary>
        public static string GetMessageString(byte[] buffer)
        {
            string result = "";

            try
            {
                //find the index of the start byte in the buffer
                int begin = Array.IndexOf(buffer, (byte)0x02);
                //find the index of the end byte in the buffer
                int end = Array.IndexOf(buffer, (byte)0x03);
                //calculate how long the string is
                int length = end - 1 - begin;
                //make sure it isnt nothing
                if (length > 0)
                {
                    //make a temp array to hold it
                    byte[] temp = new byte[length];
                    //copy it out
                    Array.Copy(buffer, begin + 1, temp, 0, length);
                    //convert it into a sting 
                    result = Encoding.ASCII.GetString(temp);
                }
            }
            catch (Exception)
            {
                //results in an empty string
            }
            return result;
        }

        /// <summary>
        /// Sends one byte, 0x06 when confirm is true and 0x0F otherwise. NoDelay makes it go out
        /// without waiting; send errors are ignored.
        /// </summary>
        static void SendResponse(Socket handler, Boolean confirm)
        {
            byte[] bytes = new byte[1];
            //set the first positon of the byte array to be an ACK 0x06 or an NACK 0xF  
            bytes[0] = confirm ? (byte)0x06 : (byte)0x0F;
            try
            {
                handler.NoDelay = true;
                handler.Send(bytes);
            }
            catch { }
        }
    }
}

/*
 * Sends a discovery probe as a UDP broadcast from each local IPv4 address of the host. The
 * constructor resolves the host's addresses and opens one client for each usable non-loopback IPv4
 * address, or a single loopback client when the target is itself loopback. Each client is bound to
 * an OS-chosen port with broadcast and don't-route enabled. DoBroadCast sends the same ASCII probe
 * from each client to the one target endpoint, and Dispose closes them all.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Linq;
using System.Text;
using System.Net.Sockets;

namespace UDP_Discovery
{
    class ClientBroadcast : IDisposable
    {
        readonly System.Collections.ObjectModel.ReadOnlyCollection<MyUdpClient> broadcastClients;
        IPEndPoint broadcastEndPoint;
        private bool _disposed = false;

        public ClientBroadcast(int broadcastPort, IPAddress broadcastAddress = null)
        {
            broadcastEndPoint = new IPEndPoint(broadcastAddress ?? IPAddress.Broadcast, broadcastPort);
            IPHostEntry hostEntry = Dns.GetHostEntry(Dns.GetHostName());

            IPAddress addr;

            List<MyUdpClient> myUDPClients = new List<MyUdpClient>();
            // A loopback target is reached from the loopback address alone.
            if (broadcastAddress != null && IPAddress.IsLoopback(broadcastAddress))
            {
                // Port 0 lets the OS choose a free local port.
                myUDPClients.Add(new MyUdpClient(new IPEndPoint(IPAddress.Loopback, 0)));
            }
            else
            {
                for (int i = 0; i < hostEntry.AddressList.Length; i++)
                {
                    if (hostEntry.AddressList[i].AddressFamily == AddressFamily.InterNetwork)
                    {
                        addr = hostEntry.AddressList[i];
                        if (!IPAddress.IsLoopback(addr))
                        {
                            try
                            {
                                // Binding fails for an address that cannot be used, and that
                                // address is skipped. The list can therefore end up empty, and
                                // DoBroadCast then sends nothing.
                                MyUdpClient newClient = new MyUdpClient(new IPEndPoint(addr, 0));
                                myUDPClients.Add(newClient);
                            }
                            catch
                            {
                                //ignore
                            }
                        }
                    }
                }
            }

            // The list is fixed after construction, and DoBroadCast and Dispose only iterate it.
            broadcastClients = new System.Collections.ObjectModel.ReadOnlyCollection<MyUdpClient>(myUDPClients);
        }

        public void DoBroadCast()
        {
            byte[] sendBytes = Encoding.ASCII.GetBytes("Are you there?");

            foreach (MyUdpClient client in broadcastClients)
            {
                try
                {
                    // A send failure on one interface is swallowed, so the remaining clients still
                    // send.
                    client.Send(sendBytes, sendBytes.Length, broadcastEndPoint);
                }
                catch
                {
                    //ignore
                }
            }

            string text = string.Join(", ", sendBytes);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                }

                // Free your own state (unmanaged objects).
                try
                {
                    // Closing also runs on the finalizer path, when disposing is false. Errors are
                    // ignored and _disposed is still set, so a second call does nothing.
                    foreach (MyUdpClient client in broadcastClients)
                        client.Close();
                }
                catch
                {
                    //ignore
                }
                _disposed = true;
            }
        }

        // Use C# destructor syntax for finalization code.
        ~ClientBroadcast()
        {
            // Simply call Dispose(false).
            Dispose(false);
        }
    }

    /// <summary>
    /// A UdpClient whose socket is set up for broadcasting when it is created, so callers need no
    /// extra setup before Send.
    /// </summary>
    public class MyUdpClient : UdpClient
    {
        public MyUdpClient()
            : base()
        {
            var socket = Client;
            // Broadcast must be enabled or sending to a broadcast address fails. DontRoute keeps
            // packets on the directly attached network instead of passing them to a gateway.
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontRoute, 1);
        }

        public MyUdpClient(IPEndPoint ipLocalEndPoint)
            : base(ipLocalEndPoint)
        {
            var socket = Client;
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontRoute, 1);
        }
    }
}

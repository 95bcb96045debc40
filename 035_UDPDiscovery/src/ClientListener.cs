/*
 * Collects replies to discovery probes on a UDP port and reports each sender through the
 * ClientFound event. The constructor binds a shareable socket on all local addresses.
 * StartRecieveUdpResponses arms one asynchronous receive; each completion in RecieveResponse
 * decodes the datagram, arms the next receive and raises the event. Subscribe before starting, or
 * early replies are lost. Dispose closes the socket, which makes the pending receive fail inside
 * TryEndReceive and ends the loop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace UDP_Discovery
{
    public class ClientListener : IDisposable
    {
        private readonly UdpClient listenerClient;
        private readonly IPEndPoint ListenerEndPoint;
        private List<IPAddress> remoteIPs = new List<IPAddress>();
        private bool _disposed = false;
        public event ClientFoundEventHandler ClientFound;

        public ClientListener(int responsePort)
        {
            ListenerEndPoint = new IPEndPoint(IPAddress.Any, responsePort);
            listenerClient = new UdpClient();
            // This must be set before Bind, because it lets other sockets bind the same response
            // port.
            listenerClient.ExclusiveAddressUse = false;
            listenerClient.Client.Bind(ListenerEndPoint);
        }

        public void StartRecieveUdpResponses()
        {
            // Call this once, since each completion re-arms the receive itself.
            listenerClient.BeginReceive(new AsyncCallback(this.RecieveResponse), null);
        }


        private void RecieveResponse(IAsyncResult ar)
        {
            IPEndPoint remoteEndpoint = null;
            byte[] receiveBytes = new byte[0];

            // A false result means the socket was closed. Returning without re-arming stops the
            // loop.
            if (!TryEndReceive(ar, ref remoteEndpoint, out receiveBytes)) return;

            string recString;

            DiscoveredResponse discResp = new DiscoveredResponse();

            // A 28-byte reply holds a 24-byte ASCII name padded with zero bytes, then a UInt16 ID
            // at offset 24 and a UInt16 port at offset 26, both in this machine's byte order. For
            // example, "pc1" followed by 21 zero bytes decodes to "pc1"; Trim alone would keep the
            // zeros, because '\0' is not whitespace.
            if (receiveBytes.Length >= 28)
            {
                discResp.Name = Encoding.ASCII.GetString(receiveBytes, 0, 24).Trim().Trim('\0');
                discResp.ID = BitConverter.ToUInt16(receiveBytes, 24);
                discResp.Port = BitConverter.ToUInt16(receiveBytes, 26);
            }
            else
            {
                // Shorter datagrams are decoded, but their text is not kept. The event is still
                // raised, with Name null and ID and Port 0.
                recString = Encoding.ASCII.GetString(receiveBytes);
                recString = recString.Trim().Trim('\0');
            }

            // The receive is re-armed before the handler runs, so the next reply can complete on
            // another thread while ClientFound handlers are still running.
            listenerClient.BeginReceive(new AsyncCallback(this.RecieveResponse), null);

            try
            {
                discResp.Address = remoteEndpoint.Address;
            }
            catch
            {
                discResp.Address = null;
            }

            if (discResp.Address != null)
            {
                OnClientFound(discResp);
            }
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
                    // Free other state (managed objects).
                    try
                    {
                        // Closing completes the pending BeginReceive. Its EndReceive then throws
                        // ObjectDisposedException, which TryEndReceive turns into false.
                        listenerClient.Close();
                    }
                    catch
                    {
                        //ignore
                    }
                }

                try
                {
                }
                catch
                {
                    //ignore
                }
                _disposed = true;
            }
        }

        // Use C# destructor syntax for finalization code.
        ~ClientListener()
        {
            // Simply call Dispose(false).
            Dispose(false);
        }

        // DebuggerNonUserCode because UdpClient.EndReceive() throws an ObjectDisposedException once the UdpClient was closed,
        // and the developer should not be forced to take care of this exception.
        // This is the reason to have this extra method
        [DebuggerNonUserCode]
        bool TryEndReceive(IAsyncResult ar, ref IPEndPoint remoteEndpoint, out byte[] receiveBytes)
        {
            // The out parameter must be assigned before the try, because the catch path returns
            // without setting it.
            receiveBytes = new byte[0];
            try
            {
                receiveBytes = listenerClient.EndReceive(ar, ref remoteEndpoint);
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
            return true;
        }

        void OnClientFound(DiscoveredResponse address)
        {
            // Copying the delegate first stops a concurrent unsubscribe from nulling it between
            // the check and the call.
            ClientFoundEventHandler handler = this.ClientFound;
            if (handler != null)
            {
                handler(this, new ClientFoundEventArg(address));
            }
        }
    }

    public class ClientFoundEventArg : EventArgs
    {
        public DiscoveredResponse ClientResponse { get; private set; }

        public ClientFoundEventArg(DiscoveredResponse response)
        {
            ClientResponse = response;
        }
    }

    public class DiscoveredResponse
    {
        public string Name { get; set; }
        public int ID { get; set; }
        public int Port { get; set; }
        public IPAddress Address { get; set; }
    }

    public delegate void ClientFoundEventHandler(object sender, ClientFoundEventArg e);
}

/*
 * Finds hosts on the network by sending a UDP broadcast and collecting the replies that come back
 * on a separate response port. The constructor wires a listener to the response port and starts
 * it, and StartSurvey sends the broadcast, which can be repeated. Each reply whose ID matches
 * ClientServiceID becomes a HostInfo entry in ClientsFound, with at most one entry per IP address.
 * Every change to the list replaces the list, which raises PropertyChanged, and each newly added
 * host also raises ClientFound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace UDP_Discovery
{
    public class Surveyor : INotifyPropertyChanged, IDisposable
    {
        private readonly ClientBroadcast broadcaster;
        private readonly ClientListener listener;

        private int _ClientServiceID;
        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler ClientFound;

        private List<HostInfo> _ClientsFound = new List<HostInfo>();
        private readonly object _clientsLock = new object();
        private bool _disposed = false;

        /// <param name="broadcastAddress">Where the survey goes; null keeps 255.255.255.255. A loopback
        /// address such as 127.255.255.255 surveys this machine only.</param>
        public Surveyor(
            int broadcastPort,
            int responsePort,
            System.Net.IPAddress broadcastAddress = null)
        {
            broadcaster = new ClientBroadcast(broadcastPort, broadcastAddress);
            listener = new ClientListener(responsePort);
            listener.ClientFound += listener_ClientFound;
            // Receiving starts here, so the listener is already running before StartSurvey sends
            // the first broadcast.
            listener.StartRecieveUdpResponses();
        }
        void listener_ClientFound(object sender, ClientFoundEventArg e)
        {
            // Replies are kept only when their ID equals ClientServiceID, which is 0 until it is
            // set.
            if (e.ClientResponse != null && e.ClientResponse.ID == ClientServiceID)
            {
                HostInfo host;
                try
                
                {
                    host = new HostInfo(e.ClientResponse);
                    
                }
                catch {host = default(HostInfo) ;}
                bool added = false;
                // Only entries with an IP string are stored.
                if (host.IpString != null)
                {
                    // One entry per IP address, so repeated replies to later broadcasts add
                    // nothing. Replies come in on socket threads, so the check and the
                    // replacement go together.
                    lock (_clientsLock)
                    {
                        if (!ClientsFound.Any(client => client.IpString == e.ClientResponse.Address.ToString()))
                        {
                            // The list is copied and not changed in place, because the
                            // ClientsFound setter compares references and would raise no
                            // PropertyChanged for the same instance. Local hosts go first, so a
                            // list of [A] with a new local host L becomes [L, A].
                            List<HostInfo> refreshedClients = new List<HostInfo>(ClientsFound);
                            if (host.IsLocal) refreshedClients.Insert(0, host);
                            else refreshedClients.Add(host);
                            //
                            // You have to reassign the instance to ClientsFound
                            // in order to fire the property change event.
                            //
                            ClientsFound = refreshedClients;
                            added = true;
                        }
                    }
                }
                // The event is raised after the lock is released, so ClientFound handlers never
                // run while the lock is held.
                if (added)
                {
                    OnClientFound();
                }
            }
        }

        public void StartSurvey()
        {
            // Each call sends one more broadcast, and the list is kept between calls, so only new
            // IP addresses get added.
            broadcaster.DoBroadCast();
         }

        public int ClientServiceID
        { get { return _ClientServiceID; } 
            set { if (value != _ClientServiceID)
            {
                _ClientServiceID = value;
                this.OnPropertyChanged("ClientServiceID");
                lock (_clientsLock)
                {
                    // A new ID drops the hosts found under the old one. This runs under the lock,
                    // so it can't interleave with an add on a socket thread.
                    ClientsFound = new List<HostInfo>();
                }
            }}
        }

        public List<HostInfo> ClientsFound
        { get { return _ClientsFound; }
            set {
                // The comparison is by reference. Assigning the current instance again changes
                // nothing and raises no event.
                if (value != _ClientsFound)
                { _ClientsFound = value; 
                this.OnPropertyChanged("ClientsFound"); 
            }}
        }

        protected void OnClientFound()
        {
            if (ClientFound != null)
                ClientFound(this, new EventArgs());
        }
        protected void OnPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The _disposed flag makes repeated calls do nothing. When this is called from the
        /// finalizer, disposing is false, so the broadcaster and listener are left alone.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this._disposed)
            {
                if (disposing)
                {
                    broadcaster.Dispose();
                    listener.Dispose();
                }

                this._disposed = true;
            }
        }
        ~Surveyor() { this.Dispose(false); }
    }
}

/*
 * Turns a discovery response into display data: a host name, the address as text, and whether that
 * address belongs to this machine.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

namespace UDP_Discovery
{
    public struct HostInfo
    {
        public string HostName { get; private set; }
        public string IpString { get; private set; }
        public bool IsLocal { get; private set; }

        public HostInfo(DiscoveredResponse response)
            : this()
        {
            // The reverse lookup runs even when the response carries a name. A SocketException
            // gives null, while other exceptions propagate.
            IPHostEntry hostEntry = TryResolveIPHost(response);
            IPAddress[] addrs = Dns.GetHostAddresses(Dns.GetHostName());

            foreach (IPAddress addr in addrs)
            {
                // Addresses are compared as strings, so equal addresses match even when they are
                // different IPAddress instances.
                if (addr.ToString() == response.Address.ToString())
                {
                    IsLocal = true;
                    break;
                }
            }

            // The name is taken from the responder's own name first, then reverse DNS, then
            // "Unknown".
            if (!string.IsNullOrWhiteSpace(response.Name))
                HostName = response.Name;
            else if (hostEntry != null)
                HostName = hostEntry.HostName;
            else
                HostName = "Unknown";
            IpString = response.Address.ToString();
        }

        [DebuggerNonUserCode]
        static IPHostEntry TryResolveIPHost(DiscoveredResponse response)
        {
            IPHostEntry ret = null;
            try
            {
                ret = Dns.GetHostEntry(response.Address);
            }
            catch (SocketException) { }
            return ret;
        }
    }
}

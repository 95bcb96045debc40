using System;
using System.Net;
using System.Threading;
using UDP_Discovery;

// Short example of UDP_Discovery: starts one responder per given service id, surveys for the first id
// at the given address (127.255.255.255 stays on this machine) and prints what was found.
// Usage: UDPDiscoveryExample.exe <address> <survey id> <responder id>...
class Program
{
    static void Main(string[] args)
    {
        const int broadcastPort = 40110, responsePort = 40111;
        foreach (string id in System.Linq.Enumerable.Skip(args, 2))
            new ServerResponder(broadcastPort, responsePort, ushort.Parse(id));

        using (var surveyor = new Surveyor(broadcastPort, responsePort, IPAddress.Parse(args[0])))
        {
            int events = 0;
            surveyor.ClientServiceID = int.Parse(args[1]);
            surveyor.ClientFound += (s, e) => Interlocked.Increment(ref events);
            surveyor.StartSurvey();
            Thread.Sleep(1500);
            foreach (HostInfo host in surveyor.ClientsFound)
                Console.WriteLine("found {0} {1} local={2}", host.HostName, host.IpString, host.IsLocal);
            Console.WriteLine("{0} host(s), ClientFound raised {1} time(s)", surveyor.ClientsFound.Count, events);
        }
    }
}

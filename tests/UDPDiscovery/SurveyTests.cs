/*
 * Checks UDP discovery on one machine: a ServerResponder answers on a port pair for a service ID,
 * and a Surveyor broadcasts to the loopback broadcast address and collects matching replies into
 * ClientsFound, raising ClientFound for each. Each test uses its own ports, so responders left by
 * other tests cannot answer it.
 */
using System.Net;
using System.Threading;
using UDP_Discovery;
using Xunit;

namespace Tests.UDPDiscovery
{
    // 127.255.255.255 is the loopback broadcast address: the survey never leaves this machine.
    public class SurveyTests
    {
        static readonly IPAddress Loopback = IPAddress.Parse("127.255.255.255");

        /// <summary>
        /// Waits up to about 10 s (100 polls of 100 ms) for a first reply, then 300 ms more so that
        /// duplicates would be counted too; with no matching responder the full wait runs out.
        /// </summary>
        static int Survey(Surveyor surveyor)
        {
            int events = 0;
            surveyor.ClientFound += (s, e) => Interlocked.Increment(ref events);
            surveyor.StartSurvey();
            // Replies are handled on the thread pool, which the other tests may keep busy for a while.
            for (int i = 0; i < 100 && surveyor.ClientsFound.Count == 0; i++) Thread.Sleep(100);
            Thread.Sleep(300);
            return events;
        }

        [Fact]
        public void SurveyFindsResponderOnThisMachine()
        {
            new ServerResponder(40120, 40121, 21);
            using (var surveyor = new Surveyor(40120, 40121, Loopback) { ClientServiceID = 21 })
            {
                Assert.Equal(1, Survey(surveyor));
                HostInfo host = Assert.Single(surveyor.ClientsFound);
                Assert.Equal("127.0.0.1", host.IpString);
                string name = Dns.GetHostName();
                // The host name is compared only up to its first 24 characters.
                Assert.Equal(name.Length > 24 ? name.Substring(0, 24) : name, host.HostName);
            }
        }

        [Fact]
        public void SurveyKeepsOnlyRepliesWithItsServiceId()
        {
            new ServerResponder(40130, 40131, 22);
            using (var surveyor = new Surveyor(40130, 40131, Loopback) { ClientServiceID = 23 })
            {
                Assert.Equal(0, Survey(surveyor));
                Assert.Empty(surveyor.ClientsFound);
                surveyor.ClientServiceID = 22;
                Assert.Equal(1, Survey(surveyor));
                Assert.Single(surveyor.ClientsFound);
            }
        }
    }
}

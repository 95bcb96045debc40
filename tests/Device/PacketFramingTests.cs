/*
 * Acts as the instrument over a Linux pseudo-terminal to show how Communication treats a reply
 * with a bad checksum. The terminal's master side is opened through libc, its slave path is
 * symlinked as COM90 in the working folder, and the shared Communication instance opens that link.
 * A background task takes in the outgoing command and answers with a correctly framed INIG packet
 * whose checksum is one too high. The test then polls communicationStatus until it settles on the
 * checksum error.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Selretec.CommunicationCore;
using Selretec.Constants;
using Xunit;

namespace Tests.Device
{
    [Collection("Serial port")]
    public class PacketFramingTests
    {
        [DllImport("libc")] private static extern int posix_openpt(int flags);
        [DllImport("libc")] private static extern int grantpt(int fd);
        [DllImport("libc")] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);
        [DllImport("libc")] private static extern int symlink(string target, string linkpath);
        [DllImport("libc")] private static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] private static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] private static extern int close(int fd);

        [Fact]
        public void ReplyWhoseChecksumDoesNotMatchEndsTheExchangeWithChecksumError()
        {
            // This test is the instrument: a pseudo-terminal linked as COM90 that answers INIG
            // with a well-formed packet whose checksum is one off.
            int master = posix_openpt(2 | 0x100);
            grantpt(master);
            unlockpt(master);
            string link = Path.Combine(Directory.GetCurrentDirectory(), "COM90");
            File.Delete(link);
            symlink(Marshal.PtrToStringAnsi(ptsname(master)), link);
            // Communication is one shared instance, so a port left open by an earlier test is
            // closed before COM90 is opened.
            Communication comm = Communication.GetInstance;
            comm.Close();
            try
            {
                Assert.True(comm.Open("COM90"));
                Task device = Task.Run(() =>
                {
                    var one = new byte[1];
                    // Counts single-byte reads until 28 bytes of the command have arrived; a read
                    // that returns anything but 1 adds nothing and is retried.
                    for (int n = 0; n < 28; )
                        n += (int)read(master, one, (IntPtr)1) == 1 ? 1 : 0;
                    byte[] reply = Encoding.ASCII.GetBytes("INIG").Concat(BitConverter.GetBytes(4))
                        .Concat(Encoding.ASCII.GetBytes("OK  ")).Concat(new uint[] { 0, 4, 1, 1 }.SelectMany(BitConverter.GetBytes))
                        .Concat(new byte[4]).ToArray();
                    // The checksum is the byte sum of the 32 bytes before it plus one: INIG gives
                    // 295, the length 4 gives 4, "OK  " gives 218 and the words 0, 4, 1, 1 give 6,
                    // so 523 would match and 524 is sent.
                    uint sum = (uint)reply.Sum(b => b) + 1;
                    reply = reply.Concat(BitConverter.GetBytes(sum)).ToArray();
                    write(master, reply, (IntPtr)reply.Length);
                });

                Assert.True(comm.CommandCommunicationSeaquence(Encoding.ASCII.GetBytes("INIG").Concat(new byte[4]).ToArray()));
                // Waits at most 100 × 100 ms, leaving early on any negative status or on Received.
                for (int wait = 0; wait < 100 && comm.communicationStatus >= 0
                    && comm.communicationStatus != (int)Def.CommunicationStatus.SerialCommunicationStatus.Received; wait++)
                    Thread.Sleep(100);

                Assert.True(device.IsCompleted);
                Assert.Equal((int)Def.CommunicationStatus.CommunicationResponse.UnMatchCheckSumError, comm.communicationStatus);
            }
            finally
            {
                // Runs even when an assertion fails, so the next serial test finds neither an open
                // port nor a stale COM90 link.
                comm.Close();
                File.Delete(link);
                close(master);
            }
        }
    }
}

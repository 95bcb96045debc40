// Stand-in for a CS-100P / CS-150 / CS-160 / LS-150 / LS-160 light and colour meter on a USB-CDC
// serial port. It owns a pseudo-terminal linked as COM<n> in a folder, declares the port's device
// name in COM<n>.name (read by the System.Management stand-in), and answers the packet protocol
// (and the text command IDR) from the same IDMap files the back end encodes its commands with;
// lines on standard input go out as button reports (BTN08).
//   usage: mono InstrumentStandIn.exe <ProductName> <COMn> [folder] [serial number] [device name]
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace InstrumentStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: InstrumentStandIn.exe <ProductName> <COMn> [folder] [serial number] [device name]");
                return 2;
            }
            string product = args[0];
            string port = args[1];
            string folder = args.Length > 2 ? args[2] : Directory.GetCurrentDirectory();
            uint serial = args.Length > 3 ? uint.Parse(args[3]) : 10000001;
            string deviceName = args.Length > 4 ? args[4] : "USB CDC Comport Emulation Driver";

            string code = product == "CS-100P" ? "CS100P" : product;
            var map = IdMap.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IDMap", code + ".xml"));
            var device = new Device(map, product, serial);
            var pty = new Pty();
            string link = Path.Combine(folder, port);
            pty.LinkAs(link);
            File.WriteAllText(link + ".name", deviceName + " (" + port + ")");
            Console.WriteLine("{0} serial {1} on {2} -> {3}", product, serial, link, pty.SlavePath);

            // Each line on standard input is sent as a key report of the instrument's buttons, e.g.
            // BTN08 for the measure button, which remote mode (Selretec.CommunicationCore RemoteService) waits for.
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                    pty.Write(Encoding.ASCII.GetBytes(line + "\r\n"));
            }) { IsBackground = true }.Start();

            var framing = new Framing(pty, device);
            while (true)
                framing.Serve();
        }
    }

    /// <summary>
    /// Packet framing of the serial protocol, device side.
    /// </summary>
    internal sealed class Framing
    {
        private const int MaxReplyPayload = 100;
        private readonly Pty pty;
        private readonly Device device;
        private readonly MemoryStream request = new MemoryStream();
        private byte[][] pending = new byte[0][];

        public Framing(Pty pty, Device device)
        {
            this.pty = pty;
            this.device = device;
        }

        public void Serve()
        {
            byte[] head = pty.Read(4);
            string cmd = Encoding.ASCII.GetString(head);
            if (cmd == "IDR\r")
            {
                while (pty.ReadByte() != '\n')
                {
                }
                pty.Write(Encoding.ASCII.GetBytes(device.IdentificationLine() + "\r\n"));
                return;
            }
            byte[] rest = pty.Read(16);
            uint paramLen = BitConverter.ToUInt32(rest, 0);
            uint totalLen = BitConverter.ToUInt32(rest, 4);
            uint index = BitConverter.ToUInt32(rest, 8);
            uint count = BitConverter.ToUInt32(rest, 12);
            byte[] payload = pty.Read((int)paramLen);
            uint checksum = BitConverter.ToUInt32(pty.Read(4), 0);
            uint sum = 0;
            foreach (byte b in head.Concat(rest).Concat(payload))
                sum += b;
            if (sum != checksum)
            {
                pty.Write(Packet(cmd, "ER1 ", new byte[0], 0, 1, 1));
                return;
            }
            // An empty packet after the first asks for the next part of a long reply.
            if (totalLen == 0 && index >= 2 && index <= pending.Length)
            {
                pty.Write(pending[index - 1]);
                return;
            }
            if (index <= 1)
                request.SetLength(0);
            request.Write(payload, 0, payload.Length);
            if (index < count)
            {
                pty.Write(Packet(cmd, "OK  ", new byte[0], 0, index, count));
                return;
            }
            string ret;
            byte[] reply = device.Handle(cmd, request.ToArray(), out ret);
            Console.WriteLine("{0} {1} bytes -> {2}{3} bytes", cmd, request.Length, ret, reply.Length);
            // A request sent in several packets takes its whole reply in one.
            int size = count > 1 ? Math.Max(reply.Length, 1) : MaxReplyPayload;
            int parts = Math.Max(1, (reply.Length + size - 1) / size);
            pending = new byte[parts][];
            for (int i = 0; i < parts; i++)
            {
                byte[] part = reply.Skip(i * size).Take(size).ToArray();
                pending[i] = Packet(cmd, ret, part, (uint)reply.Length, (uint)i + 1, (uint)parts);
            }
            pty.Write(pending[0]);
        }

        private byte[] Packet(string cmd, string ret, byte[] payload, uint totalLen, uint index, uint count)
        {
            var p = new MemoryStream();
            p.Write(Encoding.ASCII.GetBytes(cmd), 0, 4);
            p.Write(BitConverter.GetBytes(payload.Length), 0, 4);
            p.Write(Encoding.ASCII.GetBytes(ret), 0, 4);
            foreach (uint v in new[] { 0u, totalLen, index, count })
                p.Write(BitConverter.GetBytes(v), 0, 4);
            p.Write(payload, 0, payload.Length);
            uint sum = 0;
            foreach (byte b in p.ToArray())
                sum += b;
            p.Write(BitConverter.GetBytes(sum), 0, 4);
            return p.ToArray();
        }
    }
}

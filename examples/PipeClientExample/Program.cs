// Example host of the pServer pipe service (pServer): connects to MeterPipe_<session id>, sends each
// command given on the command line as one 124-byte CCHelperStruct frame and prints the reply.
//   usage: mono PipeClientExample.exe [--pipe NAME] COMMAND[:value,value...] ...
// COMMAND is a REQ_CS150_ name without the prefix (READXYZ) or a number; the values fill the data
// field in order, a value with a decimal point as an 8-byte double, any other as an Int32.
using System;
using System.Globalization;
using System.IO;
using System.IO.Pipes;
using pServer;

public static class PipeClientExample
{
    public static int Main(string[] args)
    {
        int first = 0;
        string pipeName = "MeterPipe_" + System.Diagnostics.Process.GetCurrentProcess().SessionId;
        if (args.Length > 1 && args[0] == "--pipe")
        {
            pipeName = args[1];
            first = 2;
        }
        int frameSize = new CommonMeter().GetStructSize();
        using (var pipe = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut))
        {
            pipe.Connect(5000);
            for (int i = first; i < args.Length; i++)
            {
                string[] parts = args[i].Split(':');
                uint cmd = Command(parts[0]);
                var request = new MemoryStream(new byte[frameSize]);
                var writer = new BinaryWriter(request);
                writer.Write((uint)20);
                writer.Write(cmd);
                request.Position = 20;
                foreach (string value in parts.Length > 1 ? parts[1].Split(',') : new string[0])
                {
                    if (value.Contains("."))
                        writer.Write(double.Parse(value, CultureInfo.InvariantCulture));
                    else
                        writer.Write(int.Parse(value));
                }
                pipe.Write(request.ToArray(), 0, frameSize);
                byte[] reply = new byte[frameSize];
                for (int got = 0, n; got < frameSize; got += n)
                    if ((n = pipe.Read(reply, got, frameSize - got)) == 0)
                        throw new EndOfStreamException("the service closed the pipe");
                Console.WriteLine("{0} -> tag {1} result {2} buffSize {3} dSize {4}{5}", args[i],
                    BitConverter.ToUInt32(reply, 4), BitConverter.ToUInt32(reply, 16),
                    BitConverter.ToUInt32(reply, 8), BitConverter.ToUInt32(reply, 120), Data(cmd, reply));
            }
        }
        return 0;
    }

    private static uint Command(string name)
    {
        uint number;
        if (uint.TryParse(name, out number))
            return number;
        return (uint)(int)typeof(CommonMeter).GetField("REQ_CS150_" + name).GetValue(null);
    }

    // The data field read as the command's reply value.
    private static string Data(uint cmd, byte[] reply)
    {
        switch (cmd)
        {
            case CommonMeter.REQ_CS150_READXYZ:
                return string.Format(CultureInfo.InvariantCulture, ": X {0} Y {1} Z {2}",
                    BitConverter.ToDouble(reply, 20), BitConverter.ToDouble(reply, 28), BitConverter.ToDouble(reply, 36));
            case CommonMeter.REQ_CS150_GET_SERIAL:
                return ": " + System.Text.Encoding.ASCII.GetString(reply, 20, (int)BitConverter.ToUInt32(reply, 8));
            case CommonMeter.REQ_CS150_DEV_COUNT:
            case CommonMeter.REQ_CS150_GET_DEV_PORT:
            case CommonMeter.REQ_CS150_GET_DEV_PORT_BY_INDEX:
            case CommonMeter.REQ_CS150_GET_TAR_CH:
                return ": " + BitConverter.ToInt32(reply, 20);
            default:
                return "";
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using pServer;
using Tests.Device;
using Xunit;

namespace Tests.PipeServer
{
    [Collection("Serial port")]
    public class PipeServerTests
    {
        // One request frame as a host writes it: the 20-byte header, then the values in the data field.
        private static byte[] Frame(int cmd, params object[] values)
        {
            // The frame is as long as GetStructSize reports and starts zero-filled, so header
            // fields not written stay 0.
            var frame = new MemoryStream(new byte[new CommonMeter().GetStructSize()]);
            var writer = new BinaryWriter(frame);
            writer.Write(20u);
            // The command goes at offset 4, the same place replies echo it.
            writer.Write((uint)cmd);
            frame.Position = 20;
            // Values start at offset 20: a double takes 8 bytes, and anything else is cast to int
            // and takes 4. For example, (75.0, 0, index) fills bytes 20–27, 28–31 and 32–35. A
            // value of any other type throws on the cast.
            foreach (object value in values)
            {
                if (value is double)
                    writer.Write((double)value);
                else
                    writer.Write((int)value);
            }
            return frame.ToArray();
        }

        private static byte[] Process(CommonMeter meter, int cmd, params object[] values)
        {
            byte[] reply = null;
            // ProcessCommand fills reply through ref; its return value is dropped here and checked
            // directly in the sync test.
            meter.ProcessCommand(Frame(cmd, values), ref reply);
            return reply;
        }

        private static byte[] Send(PipeStream pipe, int cmd, params object[] values)
        {
            byte[] request = Frame(cmd, values);
            pipe.Write(request, 0, request.Length);
            // The reply is taken to be the request's length. The loop keeps reading because a pipe
            // read may return fewer bytes. A read of 0 means the pipe closed, which fails the test
            // instead of looping forever.
            byte[] reply = new byte[request.Length];
            for (int got = 0, n; got < reply.Length; got += n)
                Assert.NotEqual(0, n = pipe.Read(reply, got, reply.Length - got));
            return reply;
        }

        // The device index the SDK lists the stand-in under (other ports may be in the working folder).
        private static int Index(uint serial)
        {
            Dictionary<int, string> devices;
            Dradevio.LightColorMISDK.GetInstance().GetDeviceList(out devices);
            return devices.Single(d => d.Value == "CS-150(" + serial + ")").Key;
        }

        private static uint Result(byte[] reply)
        {
            // The result word at offset 16; 0 is what these tests expect on success.
            return BitConverter.ToUInt32(reply, 16);
        }

        [Fact]
        public void ReadXyzThroughThePipeAnswersTheInstrumentsReadingAndQuitStopsTheService()
        {
            using (new InstrumentStandIn("CS-150", "COM71", 15000071))
            {
                int index = Index(15000071);
                var server = new CalMANIpcServer();
                server.Start();
                try
                {
                    // The pipe name ends in the current process's session id; the server runs in
                    // this same process.
                    using (var pipe = new NamedPipeClientStream(".", "MeterPipe_" + System.Diagnostics.Process.GetCurrentProcess().SessionId, PipeDirection.InOut))
                    {
                        pipe.Connect(5000);
                        Assert.Equal(0u, Result(Send(pipe, CommonMeter.REQ_CS150_STARTUP, index)));
                        byte[] reply = Send(pipe, CommonMeter.REQ_CS150_READXYZ, index);
                        // Sent before the assertions, so the instrument is released even when one
                        // of them fails.
                        Send(pipe, CommonMeter.REQ_CS150_DISCONNECT, index);
                        Assert.Equal((uint)CommonMeter.REQ_CS150_READXYZ, BitConverter.ToUInt32(reply, 4));
                        Assert.Equal(0u, Result(reply));
                        Assert.Equal(24u, BitConverter.ToUInt32(reply, 120));
                        // X, Y and Z are doubles at offsets 20, 28 and 36.
                        double x = BitConverter.ToDouble(reply, 20), y = BitConverter.ToDouble(reply, 28), z = BitConverter.ToDouble(reply, 36);
                        Assert.InRange(y, 60, 100);
                        Assert.InRange(x / (x + y + z), 0.30, 0.33);

                        Assert.False(server.IsStopped());
                        // Quit carries no values, and its reply still echoes the command at offset
                        // 4.
                        Assert.Equal((uint)CommonMeter.REQ_CS150_QUIT_SERVICE, BitConverter.ToUInt32(Send(pipe, CommonMeter.REQ_CS150_QUIT_SERVICE), 4));
                        // The flag is set just after the reply is queued; Main polls it the same way.
                        for (int i = 0; i < 50 && !server.IsStopped(); i++)
                            System.Threading.Thread.Sleep(100);
                        Assert.True(server.IsStopped());
                    }
                }
                finally
                {
                    // Stops the server even when an assertion fails.
                    server.Stop();
                }
            }
        }

        [Fact]
        public void GetSerialAndPortByIndexWorkRightAfterABareDevCount()
        {
            using (new InstrumentStandIn("CS-150", "COM72", 15000072))
            {
                int index = Index(15000072);
                var meter = new CommonMeter();
                // A device count with no startup before it. The count at offset 20 must be at
                // least index + 1 and at most 10.
                byte[] count = Process(meter, CommonMeter.REQ_CS150_DEV_COUNT);
                Assert.Equal(0u, Result(count));
                Assert.InRange(BitConverter.ToInt32(count, 20), index + 1, 10);

                // The answer at offset 20 must equal the index that was asked for.
                byte[] port = Process(meter, CommonMeter.REQ_CS150_GET_DEV_PORT_BY_INDEX, index);
                Assert.Equal(0u, Result(port));
                Assert.Equal(index, BitConverter.ToInt32(port, 20));

                byte[] serial = Process(meter, CommonMeter.REQ_CS150_GET_SERIAL, index);
                Assert.Equal(0u, Result(serial));
                // The serial's length is at offset 8, and its ASCII text starts at 20.
                Assert.Equal("CS-150(15000072)", System.Text.Encoding.ASCII.GetString(serial, 20, (int)BitConverter.ToUInt32(serial, 8)));
            }
        }

        [Fact]
        public void GetSerialAfterAFailedStartupAnswers()
        {
            var meter = new CommonMeter();
            // Index 99 has no device, so startup reports a non-zero result. GET_SERIAL must still
            // answer afterwards and echo its command.
            Assert.NotEqual(0u, Result(Process(meter, CommonMeter.REQ_CS150_STARTUP, 99)));
            Assert.Equal((uint)CommonMeter.REQ_CS150_GET_SERIAL, BitConverter.ToUInt32(Process(meter, CommonMeter.REQ_CS150_GET_SERIAL, 99), 4));
        }

        [Fact]
        public void SetSyncIsRefusedBeforeStartupAndThenSetsTheInstrumentsSyncMode()
        {
            using (new InstrumentStandIn("CS-150", "COM73", 15000073))
            {
                int index = Index(15000073);
                var meter = new CommonMeter();
                byte[] reply = null;
                // Before startup, ProcessCommand returns 1 for SET_SYNC. The values are frequency
                // 75.0, mode 0 and the device index.
                Assert.Equal(1, meter.ProcessCommand(Frame(CommonMeter.REQ_CS150_SET_SYNC, 75.0, 0, index), ref reply));

                Assert.Equal(0u, Result(Process(meter, CommonMeter.REQ_CS150_STARTUP, index)));
                try
                {
                    reply = Process(meter, CommonMeter.REQ_CS150_SET_SYNC, 75.0, 0, index);
                    Assert.Equal((uint)CommonMeter.REQ_CS150_SET_SYNC, BitConverter.ToUInt32(reply, 4));
                    Assert.Equal(0u, Result(reply));
                    double frequency = 0;
                    int mode = 0;
                    // A fresh meter object reads the sync settings for that index, so it must see
                    // the frequency and mode that SET_SYNC stored.
                    Assert.Equal(0, new CS150Meter().GetSyncMode(ref frequency, ref mode, index));
                    Assert.Equal(75.0, frequency);
                    Assert.Equal(0, mode);
                }
                finally
                {
                    // Disconnects in finally so the device is released even when a check fails.
                    Process(meter, CommonMeter.REQ_CS150_DISCONNECT, index);
                }
            }
        }
    }
}

/*
 * Tests the LS160Appplication console tool against one InstrumentStandIn on COM58 that all tests
 * in the class share. Each Run starts the tool under mono and feeds it a command number and its
 * arguments on stdin. It then closes stdin and returns the printed lines. The tests compare these
 * lines with the instrument's serial 16000160 and its logged Y readings.
 * SetRecommendedCalibrationDate writes through the device-job back end instead of the tool,
 * connecting to the same port and disconnecting again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Selretec.BusinessProxy;
using Selretec.Rest.DTO;
using Tests.Device;
using Xunit;

namespace Tests.LS160
{
    /// <summary>
    /// One instrument stand-in (LS-160) for all the tests of the LS160Appplication tool.
    /// </summary>
    public sealed class LS160StandIn : IDisposable
    {
        /// <summary>
        /// Built once for the test class by xUnit's class fixture and disposed after its last test.
        /// </summary>
        internal readonly InstrumentStandIn Instrument = new InstrumentStandIn("LS-160", "COM58", 16000160);

        public void Dispose()
        {
            Instrument.Dispose();
        }

        /// <summary>
        /// Luminance (Y) of the stand-in's latest measurement.
        /// </summary>
        public double LastMeasuredY()
        {
            // Takes the newest output line starting with "measured " and parses the text after Y=
            // with the invariant culture, e.g. Y=82.4 gives 82.4.
            return double.Parse(Regex.Match(Instrument.LastLine("measured "), "Y=(\\S+)").Groups[1].Value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Runs bin/LS160Appplication.exe with the given stdin lines (command first) and checks what it
    /// prints.
    /// </summary>
    [Collection("Serial port")]
    public class LS160ApplicationTests : IClassFixture<LS160StandIn>
    {
        /// <summary>
        /// Converts cd/m2 to fL: a Y of 80 gives 80 × 0.2918635 = 23.349.
        /// </summary>
        private const double FootLambertPerCdm2 = 0.2918635;
        private readonly LS160StandIn standIn;

        public LS160ApplicationTests(LS160StandIn standIn)
        {
            this.standIn = standIn;
        }

        private static string[] Run(params object[] lines)
        {
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LS160Appplication.exe") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                WorkingDirectory = Directory.GetCurrentDirectory()
            };
            start.EnvironmentVariables["LD_PRELOAD"] = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libioctlpreload.so");
            using (Process process = Process.Start(start))
            {
                // Arguments go out with the invariant culture, one per line, so 2.5 is written as
                // "2.5" under any locale; closing stdin then ends the tool's input.
                process.StandardInput.Write(string.Join("\n", lines.Select(l => Convert.ToString(l, CultureInfo.InvariantCulture))) + "\n");
                process.StandardInput.Close();
                // Output is read asynchronously before waiting, because a tool that fills the pipe
                // while nothing reads it could block forever.
                var output = process.StandardOutput.ReadToEndAsync();
                if (!process.WaitForExit(90000))
                {
                    process.Kill();
                    Assert.Fail("LS160Appplication did not finish: " + string.Join(" ", lines));
                }
                // Empty lines are dropped and a trailing \r is trimmed, so callers count and index
                // only printed text.
                return output.Result.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')).ToArray();
            }
        }

        private static void SetRecommendedCalibrationDate(uint yyyymmdd)
        {
            var user = new UserIdentity { UserId = "test", TenantId = "test", ComPort = "COM58" };
            // An earlier test's port may still be open in this process.
            DeviceHandlerBALProxy.ExecuteJob(new DeviceJob { FunctionalityName = "SIMPLE_DEVICE_DISCONNECT", InputSettings = new Dictionary<string, object>() }, user);
            // The same date input goes to each of the three jobs, and each must return no
            // FailMessage.
            foreach (string job in new[] { "DEVICE_CONNECT", "SET_MAINTENANCE_INFO", "DEVICE_DISCONNECT" })
            {
                var input = new Dictionary<string, object> { { "PeriodicCalibrationRecommendedDate", yyyymmdd } };
                DeviceJobResponse response = DeviceHandlerBALProxy.ExecuteJob(new DeviceJob { FunctionalityName = job, InputSettings = input }, user);
                Assert.True(string.IsNullOrEmpty(response.FailMessage), response.FailMessage);
            }
        }

        private static double Number(string line)
        {
            // Accepts a bare number or one after "Measurement = ", with an optional trailing
            // underscore: "Measurement = 85.2_" gives 85.2.
            return double.Parse(Regex.Match(line, "^(?:Measurement = )?([-0-9.Ee+]+)_?$").Groups[1].Value);
        }

        [Fact]
        public void MeasuresReadsTheLatestAndTriggeredReadingsInTheUnitAsked()
        {
            // Unit 0 is fL for a new reading (0) as for the latest one (10).
            double fL = Number(Run(0, 0).Single());
            double y = standIn.LastMeasuredY();
            // A new reading in unit 0 must equal the instrument's own Y times the fL factor, to
            // within 1e-6.
            Assert.Equal(y * FootLambertPerCdm2, fL, 1e-6);
            Assert.Equal("Fl", Run(8).Single());
            Assert.Equal(y, Number(Run(10, 1).Single()), 1e-6);

            // 29 waits for the instrument's trigger to start each reading.
            string[] readings = Run(29, 1, 2);
            Assert.Equal(2, readings.Length);
            Assert.All(readings, r => Assert.InRange(Number(r), 50, 110));
        }

        [Fact]
        public void CalibratesAChannelUsesItAndDeletesIt()
        {
            // A known luminance far above the stand-in's light (60-100 cd/m2) shows which readings are calibrated.
            string[] calibration = Run(1, 3, 1000);
            // Command 1 with 3 and the known luminance 1000 prints a reading in the raw light
            // range, then one near 1000.
            Assert.Equal("Before Calibration: ", calibration[0]);
            Assert.InRange(Number(calibration[1]), 50, 110);
            Assert.Equal("After Calibration: ", calibration[2]);
            Assert.InRange(Number(calibration[3]), 500, 2000);
            Assert.Equal("3", Run(3).Single());
            // While channel 3 is in use, new readings land near the 1000 target rather than the
            // raw light.
            Assert.InRange(Number(Run(0, 1).Single()), 500, 2000);

            Assert.Empty(Run(19, 3));
            Assert.Empty(Run(2, 3));
            // After commands 19 and 2 with channel 3, which print nothing, readings fall back to
            // the raw range.
            Assert.InRange(Number(Run(0, 1).Single()), 50, 110);
        }

        [Fact]
        public void ListsTheInstrumentAndTellsItsInfoAndTheSdkVersion()
        {
            Assert.Equal("LS-160(16000160)", Run(4).Single());
            string[] info = Run(5);
            // Command 5 prints seven lines; the last (index 6) carries the periodic calibration
            // flag.
            Assert.Equal(7, info.Length);
            Assert.Equal("Product Name: LS-160_", info[0]);
            Assert.Equal("Serial Number: 16000160_", info[1]);

            // The calibration service is due once the instrument's date reaches the recommended date that the back end writes.
            SetRecommendedCalibrationDate(20000101);
            Assert.Equal("Needs Periodic Calibration Service: True_", Run(5)[6]);
            SetRecommendedCalibrationDate(20991231);
            Assert.Equal("Needs Periodic Calibration Service: False_", Run(5)[6]);
            Assert.Matches("^SDK Ver: [0-9.]+_$", Run(26).Single());
        }

        [Fact]
        public void SetsAndReadsBackTheClock()
        {
            // Command 7 takes year, month, day, hour, minute and second and prints nothing; only
            // the first five lines of command 6's readback are compared.
            Assert.Empty(Run(7, 2031, 7, 9, 21, 5, 0));
            string[] clock = Run(6);
            Assert.Equal(new[] { "Year: 2031_", "Month: 7_", "Day: 9_", "Hour: 21_", "Minute: 5_" }, clock.Take(5));
        }

        [Fact]
        public void SetsAndReadsBackAModeSetting()
        {
            // The Set command prints what it sent.
            Assert.Equal("Peak/Valley Setting: VALLEY_", Run(16, 2).Single());
            Assert.Equal("Peak/Valley Setting: VALLEY_", Run(15).Single());
        }

        [Fact]
        public void SetsAndReadsBackAValueWithItsMode()
        {
            Assert.Empty(Run(12, 2.5, 0));
            // Command 12 set 2.5 with mode 0, and command 11 reads back both the time and the
            // mode's name.
            Assert.Equal(new[] { "Manual Measurement Time: 2.5_", "Meas Time Mode: ManualMeasurementTime_" }, Run(11));
        }

        [Theory]
        [InlineData(12, "Measurement Time")]
        [InlineData(18, "Close Up Lens")]
        [InlineData(19, "calibration channel")]
        [InlineData(23, "auto power off")]
        public void NamesTheFieldOfAMalformedValue(int command, string field)
        {
            // Each of these setters, given the text x, prints one error line naming its field.
            Assert.Equal("Error with " + field + " input value. System.FormatException: -1", Run(command, "x").Single());
        }
    }
}

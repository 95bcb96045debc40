/*
 * Exercises the LightColorMISDK object from GetInstance against an InstrumentStandIn on a serial
 * port. An xUnit class fixture finds that instrument in the SDK's device list by its
 * model-and-serial label, connects once, and disconnects when the class finishes. Every SdkTests
 * test shares that connection and index, so settings such as measurement time, calibration channel
 * and back light carry over from one test to the next unless a test sets them back. Most tests
 * start a measurement and poll until it is no longer measuring. They then read the latest or
 * stored data and compare it with the line the instrument logged for that reading. SdkErrorTests
 * opens its own instrument on another port to check the error codes for no connection, a wrong
 * calibration entry count, and an instrument that has gone away.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Dradevio;
using Selretec.Constants;
using Tests.Device;
using Xunit;

namespace Tests.Sdk
{
    /// <summary>
    /// One CS-160 stand-in for the SDK tests, connected at the index the SDK lists it under.
    /// </summary>
    public sealed class SdkInstrument : IDisposable
    {
        public readonly LightColorMISDK Sdk = LightColorMISDK.GetInstance();
        /// <summary>
        /// Field initializers run before the constructor body, so the instrument already exists
        /// when GetDeviceList is called; its label in that list is the model with the serial number
        /// in parentheses.
        /// </summary>
        internal readonly InstrumentStandIn Instrument = new InstrumentStandIn("CS-160", "COM81", 81081081);
        public readonly int Index;

        public SdkInstrument()
        {
            // If listing, lookup or connecting fails, the instrument is disposed here, because
            // Dispose can never be called on a fixture whose constructor threw; rethrowing still
            // fails the fixture.
            try
            {
                Dictionary<int, string> devices;
                Assert.Equal(ErrorDefine.KmSuccess, Sdk.GetDeviceList(out devices).errorCode);
                // Single throws if the label is missing or listed twice, so a duplicate serial
                // fails the fixture instead of picking one of them.
                Index = devices.Single(d => d.Value == "CS-160(81081081)").Key;
                Assert.Equal(ErrorDefine.KmSuccess, Sdk.Connect(Index).errorCode);
            }
            catch
            {
                Instrument.Dispose();
                throw;
            }
        }

        public void Dispose()
        {
            // Disconnects first and then disposes the instrument, the reverse of the order they
            // were set up in.
            Sdk.DisConnect(Index);
            Instrument.Dispose();
        }
    }

    /// <summary>
    /// Tests in one xUnit collection never run in parallel, which keeps this class and
    /// SdkErrorTests from using the serial ports and the SDK at the same time.
    /// </summary>
    [Collection("Serial port")]
    public class SdkTests : IClassFixture<SdkInstrument>
    {
        private readonly LightColorMISDK sdk;
        private readonly SdkInstrument device;
        private readonly int index;

        public SdkTests(SdkInstrument device)
        {
            this.device = device;
            sdk = device.Sdk;
            index = device.Index;
        }

        /// <summary>
        /// Asserts success on the errorCode of an SDK call's ReturnMessage, so a failing call stops
        /// the test at that call.
        /// </summary>
        private static void Ok(ReturnMessage ret)
        {
            Assert.Equal(ErrorDefine.KmSuccess, ret.errorCode);
        }

        // Measures as the samples do and returns the stand-in's line for that reading.
        private string Measure()
        {
            // Measure starts the reading and PollingMeasurement reports its status, so the loop
            // waits until the status is no longer Measuring before the instrument's last "measured
            // " line is fetched.
            Ok(sdk.Measure(index));
            MeasStatus status;
            do
            {
                Ok(sdk.PollingMeasurement(out status, index));
            }
            while (status == MeasStatus.Measuring);
            return device.Instrument.LastLine("measured ");
        }

        /// <summary>
        /// Selects channel ch, measures, and returns Y of the latest reading; the channel selection
        /// is left in place after the call.
        /// </summary>
        private double MeasureY(int ch)
        {
            Ok(sdk.SetCalibrationCh(ch, index));
            Measure();
            var xyz = new XYZ();
            Ok(sdk.ReadLatestData(xyz, index));
            return xyz.Y;
        }

        /// <summary>
        /// Formats the XYZ values with the invariant culture and the round-trip R format, so values
        /// that passed through the SDK unchanged give exactly the instrument's text.
        /// </summary>
        private static string Line(XYZ data)
        {
            return string.Format(CultureInfo.InvariantCulture, "measured X={0:R} Y={1:R} Z={2:R}", data.X, data.Y, data.Z);
        }

        [Fact]
        public void OneShotMeasurementReadsTheLuminanceTheInstrumentMeasured()
        {
            // Channel 0 is selected explicitly, because an earlier test on the shared connection
            // may have left another channel selected.
            Ok(sdk.SetCalibrationCh(0, index));
            string measured = Measure();
            var lv = new Lv();
            var xyz = new XYZ();
            Ok(sdk.ReadLatestData(lv, index));
            Ok(sdk.ReadLatestData(xyz, index));

            Assert.Equal(measured, Line(xyz));
            // The Lv view of the same reading carries Y as luminance and chromaticity x as
            // X/(X+Y+Z); for example, X=20, Y=30, Z=50 gives x=0.2. Its keys must come in the
            // order Lv, x, y.
            Assert.Equal(xyz.Y, lv.lv, 6);
            Assert.Equal(new[] { "Lv", "x", "y" }, lv.ColorSpaceValue.Keys);
            Assert.Equal(xyz.X / (xyz.X + xyz.Y + xyz.Z), lv.ColorSpaceValue["x"], 6);
        }

        [Fact]
        public void ReadSampleDataListsEachStoredMeasurement()
        {
            // The count is read before measuring instead of being assumed zero, because other
            // tests on the same connection also measure.
            int before;
            Ok(sdk.GetNumberOfSampleData(out before, index));
            string first = Measure();
            string second = Measure();
            int num;
            Ok(sdk.GetNumberOfSampleData(out num, index));
            Assert.Equal(before + 2, num);

            var data = new XYZ();
            // Sample numbers are 1-based: with num samples stored, the two new readings are
            // numbers num - 1 and num.
            Ok(sdk.ReadSampleData(num - 1, data, index));
            Assert.Equal(first, Line(data));
            Ok(sdk.ReadSampleData(num, data, index));
            Assert.Equal(second, Line(data));
        }

        [Fact]
        public void BackLightIsSwitchedOnAndOff()
        {
            BackLightMode mode;
            // Switching ON and then OFF, reading back after each, makes the test independent of
            // the starting state and leaves the back light off.
            Ok(sdk.SetBackLightOnOff(BackLightMode.ON, index));
            Ok(sdk.GetBackLightOnOff(out mode, index));
            Assert.Equal(BackLightMode.ON, mode);
            Ok(sdk.SetBackLightOnOff(BackLightMode.OFF, index));
            Ok(sdk.GetBackLightOnOff(out mode, index));
            Assert.Equal(BackLightMode.OFF, mode);
        }

        [Fact]
        public void MeasurementTimeIsSetAndReadBack()
        {
            MeasurementTime time;
            // 1.5 is compared exactly, so the manual time must come back from the instrument
            // without rounding.
            Ok(sdk.SetMeasurementTime(new MeasurementTime { MeasTimeMode = MeasTimeMode.ManualMeasurementTime, ManualMeasurementTime = 1.5 }, index));
            Ok(sdk.GetMeasurementTime(out time, index));
            Assert.Equal(MeasTimeMode.ManualMeasurementTime, time.MeasTimeMode);
            Assert.Equal(1.5, time.ManualMeasurementTime);

            // Ending in auto mode leaves the shared connection in auto for the tests that follow.
            Ok(sdk.SetMeasurementTime(new MeasurementTime { MeasTimeMode = MeasTimeMode.AutoMeasurementTime }, index));
            Ok(sdk.GetMeasurementTime(out time, index));
            Assert.Equal(MeasTimeMode.AutoMeasurementTime, time.MeasTimeMode);
        }

        [Fact]
        public void SinglePointCalibrationScalesTheReadingOnItsChannelByTheKnownValue()
        {
            // Short measurements, so the stand-in's drifting light barely moves between two readings.
            Ok(sdk.SetMeasurementTime(new MeasurementTime { MeasTimeMode = MeasTimeMode.ManualMeasurementTime, ManualMeasurementTime = 0.1 }, index));
            Ok(sdk.SetCalibrationCh(0, index));
            Measure();
            var reading = new Lv();
            Ok(sdk.ReadLatestData(reading, index));
            // The known value is three times the reading, so channel 1 should scale later readings
            // by about 3; a raw Y of 200 would read about 600 there.
            var known = new Lv(LuminanceUnit.Cdm2, reading.lv * 3);
            // Stores one reading/known pair for channel 1 as an LUV calibration under the given
            // ID.
            Ok(sdk.SetMatrixCalib(1, new List<Lv> { reading }, new List<Lv> { known }, CalibType.LUV, "CalibID", index));

            // Channel 1 between two raw readings, so the stand-in's drifting light cancels out.
            double raw = MeasureY(0);
            double calibrated = MeasureY(1);
            // Averaging the raw readings taken before and after the calibrated one estimates the
            // raw value at the same moment: raw 100 then 104 gives 102 to divide into the channel
            // 1 reading.
            raw = (raw + MeasureY(0)) / 2;
            // Auto mode is restored before the assertion, so a failing ratio does not leave the
            // 0.1 s time set.
            Ok(sdk.SetMeasurementTime(new MeasurementTime { MeasTimeMode = MeasTimeMode.AutoMeasurementTime }, index));
            // A 5% band either side of 3 leaves room for the light's drift and noise.
            Assert.InRange(calibrated / raw, 2.85, 3.15);

            List<MeasurementData> before, after;
            UserCalibData data;
            // The before list holds the stored reading and the after list the known value, one
            // entry each.
            Ok(sdk.GetCalibData(1, out before, out after, out data, index));
            Assert.Equal(reading.lv, ((Lv)before.Single()).lv, 6);
            Assert.Equal(known.lv, ((Lv)after.Single()).lv, 6);
        }

        [Fact]
        public void RgbCalibrationStoresAndReadsBackThreeEntries()
        {
            // Three readings are paired with three targets, one per colour; SdkErrorTests shows
            // that a single pair is refused with InputDataCountErr.
            Ok(sdk.SetCalibrationCh(0, index));
            var measured = new List<XYZ>();
            for (int i = 0; i < 3; i++)
            {
                Measure();
                var xyz = new XYZ();
                Ok(sdk.ReadLatestData(xyz, index));
                measured.Add(xyz);
            }
            var targets = new List<XYZ> { new XYZ(800, 400, 300), new XYZ(600, 1000, 400), new XYZ(500, 600, 1000) };
            Ok(sdk.SetMatrixCalib(1, measured, targets, CalibType.Sensor, "some_id", index));

            List<MeasurementData> before, after;
            UserCalibData data;
            Ok(sdk.GetCalibData(1, out before, out after, out data, index));
            // The back end passes the stored values through text, which keeps 15 digits.
            Assert.Equal(3, before.Count);
            for (int i = 0; i < 3; i++)
            {
                var stored = (XYZ)before[i];
                // Measured values are compared to 9 decimal places, not exactly, because of that
                // text round trip.
                Assert.Equal(measured[i].X, stored.X, 9);
                Assert.Equal(measured[i].Y, stored.Y, 9);
                Assert.Equal(measured[i].Z, stored.Z, 9);
                // The targets are whole numbers, which pass through text unchanged, so they are
                // compared exactly in X, Y, Z order.
                Assert.Equal(new[] { targets[i].X, targets[i].Y, targets[i].Z }, after[i].ColorSpaceValue.Values);
            }
            // The stored type comes back as an int equal to the Sensor enum's numeric value.
            Assert.Equal((int)CalibType.Sensor, data.UserCalibrationType);
        }
    }

    [Collection("Serial port")]
    public class SdkErrorTests
    {
        [Fact]
        public void CallsFailWhenNoInstrumentIsThereOrItStopsAnswering()
        {
            LightColorMISDK sdk = LightColorMISDK.GetInstance();
            // Nothing is connected at index 9, so both Connect and Measure report NotOpenPortErr.
            Assert.Equal(CommonError.NotOpenPortErr, sdk.Connect(9).errorCode);
            Assert.Equal(CommonError.NotOpenPortErr, sdk.Measure(9).errorCode);

            // Its own port and serial keep this instrument's label from clashing with the
            // fixture's instrument.
            var instrument = new InstrumentStandIn("CS-160", "COM82", 82082082);
            int index;
            // The finally block disposes the instrument whether or not the checks pass, and that
            // disposal is what makes the later Measure time out.
            try
            {
                Dictionary<int, string> devices;
                sdk.GetDeviceList(out devices);
                index = devices.Single(d => d.Value == "CS-160(82082082)").Key;
                Assert.Equal(ErrorDefine.KmSuccess, sdk.Connect(index).errorCode);
                // A calibration whose lists do not hold one entry per colour is refused before any job runs.
                Assert.Equal(CommonError.InputDataCountErr,
                    sdk.SetMatrixCalib(1, new List<XYZ> { new XYZ() }, new List<XYZ> { new XYZ() }, CalibType.Sensor, "id", index).errorCode);
            }
            finally
            {
                instrument.Dispose();
            }
            // The index is still connected but the instrument is gone, so Measure gets no answer
            // and reports RecvTimeout; DisConnect then releases the index.
            Assert.Equal(CommonError.RecvTimeout, sdk.Measure(index).errorCode);
            sdk.DisConnect(index);
        }
    }
}

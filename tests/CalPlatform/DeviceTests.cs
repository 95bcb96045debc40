using System.IO;
using System.Linq;
using CalAppPlatform;
using CalWinCOM;
using Xunit;

namespace Tests.CalPlatform
{
    /// <summary>
    /// Devices come from the factory source as the host would create them once licensed. One
    /// class, so the tests that share the stand-in screen run one after another.
    /// </summary>
    public class DeviceTests
    {
        static readonly COM_HardwareFactorySource Factory = new COM_HardwareFactorySource();

        static SourceDeviceInfo Source()
        {
            return CalXML_Writer.XML_StringToObject(typeof(SourcesRoot),
                "<SourcesRoot><Device Key='Gen' Value='12'><Setup Delay='0.5' Com='false' Socket='true' /></Device></SourcesRoot>") is SourcesRoot root ? root.Device[0] : null;
        }

        [Fact]
        public void MeterReadsThePatchTheSourceDrew()
        {
            var info = Source();
            using (ICalSource source = Factory.GetSource(new SourceInitObject(info.Key, 1, info)))
            using (ICalMeter meter = Factory.GetMeter(5, new MeterDeviceInfo { MeterTypeID = 7 }))
            {
                Assert.True(source.IsSocket);
                Assert.False(source.IsLocal);
                source.SetRange(true);
                Assert.True(source.CommandRGB(235, 235, 235, false, 10));
                Assert.True(meter.ReadXYZ(0));
                Assert.Equal(100.0, meter.Y, 6);
                Assert.True(source.CommandRGB(16, 16, 16, false, 10));
                Assert.True(meter.ReadXYZ(0));
                Assert.Equal(0.0, meter.Y, 6);
                Assert.False(meter.IsLicensed);
            }
        }

        [Fact]
        public void DisplayConfigSurvivesSaveResetRestore()
        {
            var info = new DisplayDeviceInfo { Key = "Mon", Value = 3, Setup = new DisplayDeviceSetup { RGB = "RGB_B", Gamut = "Matrix" } };
            string file = Path.GetTempFileName();
            try
            {
                using (ICalDisplay display = Factory.GetDisplay(new DisplayInitObject(info.Key, 1, info)))
                {
                    Assert.Equal(Grayscale_ControlType.RGB_B, display.RGB);
                    Assert.Equal(CMS_ControlPoints.Matrix, display.Gamut);
                    display.SetRGB(64, 24.5, 25, 25.5, true);
                    Assert.True(display.SetCyanRGB(0, 90, 91, true));
                    Assert.True(display.SaveConfig(file));
                    Assert.True(display.ResetAll());
                    Assert.Equal(0, display.GetBlue(64));
                    Assert.True(display.RestoreConfig(file));
                    Assert.Equal(25.5, display.GetBlue(64));
                    Assert.Equal(91, display.CyanBlue);
                    Assert.False(display.LicenseClient());
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void IrTransceiverLearnsWhatItHears()
        {
            using (ICalUIRT ir = Factory.GetUIRT())
            {
                Assert.False(ir.Learn());
                ir.SendPronto("0000 006D 0001");
                Assert.True(ir.Learn());
                Assert.Equal("0000 006D 0001", ir.LearnPronto);
            }
        }

        [Fact]
        public void ColourEngineRunsOnExistingFilesOnly()
        {
            string input = Path.GetTempFileName(), output = Path.GetTempFileName();
            try
            {
                var engine = new CalColorLibCOM();
                Assert.True(engine.ExecuteCVT(input, output));
                Assert.False(engine.GenerateMDFF(input + ".missing", output));
            }
            finally
            {
                File.Delete(input);
                File.Delete(output);
            }
        }
    }
}

/*
 * Runs the calibration platform's services once, in order, and prints what each returns: a licence
 * check through WinCOM_Bootstrapper, logging through FullLogger and AppLogger, loading of the
 * meter, source and display XML into model objects, an encrypted XML round trip, and a spline
 * ramp. A licence refusal is kept and written to the log once logging exists, so it does not stop
 * the later steps. All paths come from ExampleLoaderPaths built on the loader-file argument, with
 * logs and output under the work folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CalAppPlatform;
using CalWinCOM;
using MathNet.Numerics.Interpolation;

namespace CalPlatformExample
{
    /// <summary>
    /// Short example host of the calibration platform. Usage: CalPlatformExample.exe [loader file]
    /// [work folder]. The loader file defaults to Loader.ccfx in the current folder.
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            string loaderFile = args.Length > 0 ? args[0] : "Loader.ccfx";
            string work = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "CalPlatformExample");
            // CreateDirectory does nothing if the folder already exists, so repeated runs reuse
            // one work folder and its log.
            Directory.CreateDirectory(work);
            var paths = new ExampleLoaderPaths(loaderFile, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CalPlatformExample"), Path.Combine(work, "Logs"));

            // 1. Platform start: the loader holds the licence.
            Exception refusal = null;
            try
            {
                // The bootstrapper is created and disposed at once; only whether its constructor
                // throws matters here.
                using (new WinCOM_Bootstrapper(paths, "Example", DateTime.Now))
                {
                    Console.WriteLine("Bootstrap: licensed");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Bootstrap refused: " + e.GetType().Name + ": " + e.Message);
                refusal = e;
            }

            // 2. Logging through FullLogger.
            var logger = new FullLogger(paths.LoggingPath, "example.log") { LogLevel = (int)LoggingLevels.LEVEL_ALL };
            // The new AppLogger is not stored. It is built around the FullLogger before any of the
            // static AppLogger calls below.
            new AppLogger(logger);
            AppLogger.LogMessage(LoggingCategory.Startup, "Example host started");
            if (refusal != null)
            {
                AppLogger.WriteExceptionMessage(refusal);
            }

            // 3. Device database XML into the model classes.
            var meters = CalXML_Writer.GetSerializedData<MetersRoot>(paths.MetersXmlPath);
            var sources = CalXML_Writer.GetSerializedData<SourcesRoot>(paths.SourcesXmlPath);
            var displays = CalXML_Writer.GetSerializedData<DisplaysRoot>(paths.DisplaysXmlPath);
            // Each database file must hold at least one device, because indexing [0] throws if
            // Device has none.
            MeterDeviceInfo meterInfo = meters.Device[0];
            SourceDeviceInfo sourceInfo = sources.Device[0];
            DisplayDeviceInfo displayInfo = displays.Device[0];
            Console.WriteLine("Meters: {0} ({1} {2}, type {3})", meters.Device.Length, meterInfo.Manufacture, meterInfo.Model, meterInfo.MeterTypeID);
            Console.WriteLine("Sources: {0} ({1}, {2} white window levels, 100% video at bit {3})", sources.Device.Length, sourceInfo.Key,
                sourceInfo.SupportedLevels.WhiteWindowLevels.PatternMask.CountActiveBits(), AppUtility.GetBitFromPercent(100, true, true));
            DatapointSetDescription datapoints = displayInfo.DatapointsOriginal[0];
            Console.WriteLine("Displays: {0} ({1}, datapoints '{2}' bits {3}, post-processing {4}={5}, memory {6})", displays.Device.Length, displayInfo.Key,
                datapoints.Name, string.Join(",", datapoints.DataPoint_8Bit_BitArray.GetActiveBitIndexes()),
                datapoints.PostProcessing[0].Name, datapoints.PostProcessing[0].Enabled, displayInfo.Memories[0].Name);

            // 4. Encrypted XML written and read back, as Util_LUT_ImageViewer reads it.
            string encrypted = Path.Combine(work, "Meters.enc.xml");
            Console.WriteLine("Encrypted write: " + CalXML_Writer.WriteXMLString(encrypted, meters));
            // Bytes 2 to 11 of the encrypted file are decoded as ASCII, so a file shorter than 12
            // bytes makes GetString throw.
            Console.WriteLine("Header: " + System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(encrypted), 2, 10));
            string text = CalXML_Writer.GetXmlString(encrypted);
            Console.WriteLine("Read back: {0} characters, device key {1}", text.Length, CalXML_Writer.GetSerializedData<MetersRoot>(encrypted).Device[0].Key);

            // 5. Spline ramp: a red-only ramp through three 8-bit points.
            IInterpolation red, green, blue;
            // The first list, 16, 128 and 235, gives three anchor positions on the 8-bit input
            // scale. The printed red(0) and red(255) lie outside those anchors and show how the
            // ramp behaves beyond them.
            Splines.SetupRampWithAnchors(new List<double> { 16, 128, 235 }, new List<double> { 10, 50, 100 }, new List<double> { 40, 40, 40 }, new List<double> { 60, 60, 60 },
                true, false, false, 0, 0, out red, out green, out blue);
            Console.WriteLine("Spline ramp: red(0)={0:F2} red(64)={1:F2} red(255)={2:F2} green(64)={3:F2}", red.Interpolate(0), red.Interpolate(64), red.Interpolate(255), green.Interpolate(64));

            AppLogger.LogMessage(LoggingCategory.Startup, "Example host finished");
            // The log path is rebuilt from LoggingPath and the file name given to FullLogger, so
            // the two must stay the same. The file is read after the final LogMessage, so its line
            // count includes that entry only if it has already been written.
            Console.WriteLine("Log: " + File.ReadAllLines(Path.Combine(paths.LoggingPath, "example.log")).Length + " lines in " + Path.Combine(paths.LoggingPath, "example.log"));
            return 0;
        }
    }
}

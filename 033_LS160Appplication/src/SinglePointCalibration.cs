/*
 * Performs a one-point calibration in a fixed order. It measures on calibration channel 0, then
 * builds one-element measured and target lists, with the target being KnownLuminance in cd/m2.
 * SetMatrixCalib stores them as an LUV calibration on the requested channel. The method then
 * switches to that channel, measures again and prints every color-space value of both readings, so
 * the second reading is taken on the channel just written. Any code other than KmSuccess is
 * printed with the name of the failing call, and the method returns at that point.
 */
using System.Collections.Generic;
using Dradevio;

namespace LS160Appplication
{
    class SinglePointCalibration
    {
        public static void Execute(int CalibrationChannel, double KnownLuminance)
        {
			var theInstance = LightColorMISDK.GetInstance();
			ReturnMessage result;
			result = theInstance.Connect();

            if (result.errorCode != ErrorDefine.KmSuccess)
            { 
                System.Console.WriteLine("Error in Connect(): {0}", result.errorCode);
                return;
            }

            // The first reading is taken on channel 0 whatever channel is later calibrated, so the
            // measured point given to SetMatrixCalib comes from channel 0.
            result = theInstance.SetCalibrationCh(0);
            if (result.errorCode != ErrorDefine.KmSuccess) {  
                System.Console.WriteLine("Error in SetCalibrationCh(): {0}", result.errorCode);
                return;
            }

            result = theInstance.Measure();
            if (result.errorCode != ErrorDefine.KmSuccess) {  
                System.Console.WriteLine("Error in Measure(): {0}", result.errorCode);
                return;
            }

            MeasStatus currStatus;
            do
            {
                result = theInstance.PollingMeasurement(out currStatus);
                if (result.errorCode != ErrorDefine.KmSuccess) {  
                    System.Console.WriteLine("Error in PollingMeasurement(): {0}", result.errorCode);
                    return;
                }
            }
            while (currStatus == MeasStatus.Measuring);

            // This same object becomes the measured point in measurementList and is later printed
            // under Before Calibration.
            Lv measurement = new Lv(LuminanceUnit.Cdm2, 0.0);
            result = theInstance.ReadLatestData(measurement);
            if (result.errorCode != ErrorDefine.KmSuccess) {  
                System.Console.WriteLine("Error in ReadLatestData(): {0}", result.errorCode);
                return;
            }

            // Each list holds exactly one point, matched by position: the reading just taken and a
            // target built from KnownLuminance. For example, 100.0 gives a target Lv of 100.0
            // cd/m2.
            List<Lv> measurementList = new List<Lv>() { measurement };
            List<Lv> targetList = new List<Lv>() { new Lv(LuminanceUnit.Cdm2, KnownLuminance)};

            CalibType type = CalibType.LUV;
            // The comment text is UserCal followed by the channel number, so channel 3 gives
            // UserCal3.
            string comment = "UserCal" + CalibrationChannel.ToString();
            int channel = CalibrationChannel;
            result = theInstance.SetMatrixCalib(channel, measurementList, targetList, type, comment);
            if (result.errorCode != ErrorDefine.KmSuccess) {  
                System.Console.WriteLine("Error in SetMatrixCalib(): {0}", result.errorCode);
                return;
            }

            // SetMatrixCalib has already returned success by now. A failure from here on ends the
            // method without the second reading.
            result = theInstance.SetCalibrationCh(channel);
            if (result.errorCode != ErrorDefine.KmSuccess) {  
                System.Console.WriteLine("Error in SetCalibrationCh(): {0}", result.errorCode);
                return;
            }

            result = theInstance.Measure();
            if (result.errorCode != ErrorDefine.KmSuccess) {  
                System.Console.WriteLine("Error in Measure(): {0}", result.errorCode);
                return;
            }

            // currStatus is reused from the first polling loop and is overwritten on the first
            // pass.
            do
            {
                result = theInstance.PollingMeasurement(out currStatus);
                if (result.errorCode != ErrorDefine.KmSuccess) {  
                    System.Console.WriteLine("Error in PollingMeasurement(): {0}", result.errorCode);
                    return;
                }
            }
            while (currStatus == MeasStatus.Measuring);

            Lv postCaliMeasurement = new Lv(LuminanceUnit.Cdm2, 0.0);
            result = theInstance.ReadLatestData(postCaliMeasurement);
            if (result.errorCode != ErrorDefine.KmSuccess) {  
                System.Console.WriteLine("Error in ReadLatestData(): {0}", result.errorCode);
                return;
            }

            System.Console.WriteLine("Before Calibration: ");
            // Prints each Value of the ColorSpaceValue collection, one per line: first for the
            // channel 0 reading, then for the reading on the calibrated channel.
            foreach (var item in measurement.ColorSpaceValue)
            {
                System.Console.WriteLine("{0}", item.Value);
            }

            System.Console.WriteLine("After Calibration: ");
            foreach (var item in postCaliMeasurement.ColorSpaceValue)
            {
                System.Console.WriteLine("{0}", item.Value);
            }

            result = theInstance.DisConnect();
        }
    }
}

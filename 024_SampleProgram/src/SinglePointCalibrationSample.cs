/*
 * Calibrates luminance from a single point. With calibration channel 0 selected, it measures once,
 * pairs that Lv reading with a target of 110.0 in Cdm2 units, and stores the pair as an LUV matrix
 * calibration on channel 1. It then selects channel 1, measures again and prints the colour-space
 * values of the first and second readings. Each SDK call must return KmSuccess for the next step
 * to run.
 */
using Dradevio;
using System;
using System.Collections.Generic;
namespace SampleProgram
{
    class SinglePointCalibrationSample
    {
        public static void Execute()
        {
            LightColorMISDK lightcolor = LightColorMISDK.GetInstance();
            ReturnMessage res = lightcolor.Connect(0);
            if (res.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error in Connect():{0}", res.errorCode);
                return;
            }
            // Channel 0 is active for the reference reading, so that reading is not taken with
            // channel 1 selected.
            res = lightcolor.SetCalibrationCh(0, 0);
            if (res.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error in SetCalibrationCh():{0}", res.errorCode);
                return;
            }
            res = lightcolor.Measure(0);
            if (res.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error in Measure(): {0}", res.errorCode);
                return;
            }
            MeasStatus measState;
            // Uses the same polling pattern as the second measurement below: PollingMeasurement is
            // called without pause until the status is no longer Measuring.
            do
            {
                res = lightcolor.PollingMeasurement(out measState, 0);
                if (res.errorCode != ErrorDefine.KmSuccess)
                {
                    Console.WriteLine("Error in PollingMeasurement(): {0}",
                            res.errorCode);
                    return;
                }
            } while (measState == MeasStatus.Measuring);
            Lv beforeCalib = new Lv();
            res = lightcolor.ReadLatestData(beforeCalib, 0);
            if (res.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error in ReadLatestData(): {0}", res.errorCode);
                return;
            }
            // Each list holds exactly one entry, giving SetMatrixCalib one measured point and one
            // target point.
            List<Lv> beforeCalibrationMeasurement = new List<Lv>();
            beforeCalibrationMeasurement.Add(beforeCalib);
            List<Lv> afterCalibrationMeasurement = new List<Lv>();
            // Target value for the after side of the calibration: 110.0 in LuminanceUnit.Cdm2.
            Lv afterData = new Lv(LuminanceUnit.Cdm2, 110.0);
            afterCalibrationMeasurement.Add(afterData);
            CalibType type = CalibType.LUV;
            string calibID = "CalibID";
            int ch = 1;
            res = lightcolor.SetMatrixCalib(ch, 
                                            beforeCalibrationMeasurement, 
                                            afterCalibrationMeasurement, 
                                            type, 
                                            calibID, 0);
            if (res.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error in SetMatrixCalib():{0}", res.errorCode);
                return;
            }
            // Selects the same channel ch that SetMatrixCalib just wrote before measuring again,
            // so the second reading is taken with that channel active.
            res = lightcolor.SetCalibrationCh(ch, 0);
            if (res.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error in SetCalibrationCh():{0}", res.errorCode);
                return;
            }
            res = lightcolor.Measure(0);
            if (res.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error in Measure(): {0}", res.errorCode);
                return;
            }
            do
            {
                res = lightcolor.PollingMeasurement(out measState, 0);
                if (res.errorCode != ErrorDefine.KmSuccess)
                {
                    Console.WriteLine("Error in PollingMeasurement(): {0}",
                        res.errorCode);
                    return;
                }
            } while (measState == MeasStatus.Measuring);
            Lv measData = new Lv();
            res = lightcolor.ReadLatestData(measData, 0);
            if (res.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error in ReadLatestData(): {0}", res.errorCode);
                return;
            }
            // beforeCalib still holds the first reading, taken under channel 0; measData holds the
            // reading taken after channel 1 was selected.
            Console.WriteLine("Before calibration");
            foreach (KeyValuePair<string, double> color in beforeCalib.ColorSpaceValue)
            {
                Console.WriteLine("{0} : {1}", color.Key, color.Value);
            }
            Console.WriteLine("After calibration");
            foreach (KeyValuePair<string, double> color in measData.ColorSpaceValue)
            {
                Console.WriteLine("{0} : {1}", color.Key, color.Value);
            }
            // Reached only when every step succeeded.
            res = lightcolor.DisConnect(0);
        }
    }
}

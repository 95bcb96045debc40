/*
 * Performs a three-colour matrix calibration. With calibration channel 0 selected, it measures a
 * red, a green and a blue light in turn, each after a key press, and keeps each XYZ reading. The
 * three readings and three fixed target XYZ values go to SetMatrixCalib for channel 1.
 * GetCalibData then reads back the before and after data for that channel, and the colour-space
 * values of each entry are printed. Each step runs only if the previous SDK call returned
 * KmSuccess; the first failure prints the call's name and ends Execute.
 */
using Dradevio;
using System;
using System.Collections.Generic;
namespace SampleProgram
{
    class RGBCalibrationSample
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
            // Selects calibration channel 0 for the three source measurements; the new calibration
            // is written to channel 1 further down, not to the channel active while these readings
            // are taken.
            res = lightcolor.SetCalibrationCh(0, 0);
            if (res.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error in SetCalibrationCh():{0}", res.errorCode);
                return;
            }
            // Waits for a key so the user can present the red light before measuring; the green
            // and blue steps below repeat the same Measure, poll and read sequence.
            Console.WriteLine("Press any key to measure a red light");
            Console.ReadKey();
            res = lightcolor.Measure(0);
            if (res.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error in Measure(): {0}", res.errorCode);
                return;
            }
            MeasStatus measState;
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
            // Each colour gets its own XYZ object, so the three readings stay separate in the
            // calibration list.
            XYZ measDataR = new XYZ();
            res = lightcolor.ReadLatestData(measDataR, 0);
            if (res.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error in ReadLatestData(): {0}", res.errorCode);
                return;
            }
            Console.WriteLine("Press any key to measure a green light");
            Console.ReadKey();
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
            XYZ measDataG = new XYZ();
            res = lightcolor.ReadLatestData(measDataG, 0);
            if (res.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error in ReadLatestData(): {0}", res.errorCode);
                return;
            }
            Console.WriteLine("Press any key to measure a blue light");
            Console.ReadKey();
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
            XYZ measDataB = new XYZ();
            res = lightcolor.ReadLatestData(measDataB, 0);
            if (res.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error in ReadLatestData(): {0}", res.errorCode);
                return;
            }
            // Entries are added red, green, blue, so indexes 0, 1 and 2 here line up with the
            // targets at the same indexes in afterCalib.
            List<XYZ> beforeCalib = new List<XYZ>();
            beforeCalib.Add(measDataR);
            beforeCalib.Add(measDataG);
            beforeCalib.Add(measDataB);
            // Fixed target XYZ values for the red, green and blue lights; red, for example, is X
            // 800, Y 400, Z 300. These form the after side of the calibration.
            XYZ afterDataR = new XYZ();
            afterDataR.X = 800;
            afterDataR.Y = 400;
            afterDataR.Z = 300;
            XYZ afterDataG = new XYZ();
            afterDataG.X = 600;
            afterDataG.Y = 1000;
            afterDataG.Z = 400;
            XYZ afterDataB = new XYZ();
            afterDataB.X = 500;
            afterDataB.Y = 600; ;
            afterDataB.Z = 1000;
            List<XYZ> afterCalib = new List<XYZ>();
            afterCalib.Add(afterDataR);
            afterCalib.Add(afterDataG);
            afterCalib.Add(afterDataB);
            // CalibType.Sensor is passed with this ID and channel 1, the same channel whose data
            // GetCalibData reads back below.
            string calibID = "some_id";
            CalibType type = CalibType.Sensor;
            int ch = 1;
            res = lightcolor.SetMatrixCalib(ch, beforeCalib, afterCalib, type, calibID, 0);
            if (res.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error in SetMatrixCalib():{0}", res.errorCode);
                return;
            }
            // These lists and this object are replaced through the out parameters of GetCalibData.
            List<MeasurementData> befCalibMeas = new List<MeasurementData>();
            List<MeasurementData> aftCalibMeas = new List<MeasurementData>();
            UserCalibData userCalibData = new UserCalibData();
            // Reads back the data stored for the same channel ch that SetMatrixCalib used.
            res = lightcolor.GetCalibData(ch, out befCalibMeas, out aftCalibMeas
                                        , out userCalibData, 0);
            if (res.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error in GetCalibData():{0}", res.errorCode);
                return;
            }
            // The loops read entries 0, 1 and 2 and label them red, green and blue, following the
            // order in which the measured and target lists were built; each loop prints every key
            // and value in ColorSpaceValue.
            Console.WriteLine("Before calibration (Red)");
            foreach (KeyValuePair<string, double> color in befCalibMeas[0].ColorSpaceValue)
            {
                Console.WriteLine("{0} : {1}", color.Key, color.Value);
            }
            Console.WriteLine("After calibration (Red)");
            foreach (KeyValuePair<string, double> color in aftCalibMeas[0].ColorSpaceValue)
            {
                Console.WriteLine("{0} : {1}", color.Key, color.Value);
            }
            Console.WriteLine("Before calibration (Green)");
            foreach (KeyValuePair<string, double> color in befCalibMeas[1].ColorSpaceValue)
            {
                Console.WriteLine("{0} : {1}", color.Key, color.Value);
            }
            Console.WriteLine("After calibration (Green)");
            foreach (KeyValuePair<string, double> color in aftCalibMeas[1].ColorSpaceValue)
            {
                Console.WriteLine("{0} : {1}", color.Key, color.Value);
            }
            Console.WriteLine("Before calibration (Blue)");
            foreach (KeyValuePair<string, double> color in befCalibMeas[2].ColorSpaceValue)
            {
                Console.WriteLine("{0} : {1}", color.Key, color.Value);
            }
            Console.WriteLine("After calibration (Blue)");
            foreach (KeyValuePair<string, double> color in aftCalibMeas[2].ColorSpaceValue)
            {
                Console.WriteLine("{0} : {1}", color.Key, color.Value);
            }
            // Reached only when every call above succeeded.
            res = lightcolor.DisConnect(0);
            return;
        }
    }
}

/*
 * Sets the measurement time to automatic mode, reads the setting back from the instrument and
 * prints its mode. It then switches to manual mode with a value of 1.5 and prints the settings
 * held locally. One MeasurementTime object is reused for both writes, and every SDK call must
 * return KmSuccess before the next step runs.
 */
using Dradevio;
using System;
namespace SampleProgram
{
    class MeasurementTimeSample
    {
        public static void Execute()
        {
            LightColorMISDK lightcolor = LightColorMISDK.GetInstance();
            ReturnMessage res = lightcolor.Connect(0);
            if (res.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error in Connect(): {0}", res.errorCode);
                return;
            }
            MeasurementTime measTime = new MeasurementTime();
            measTime.MeasTimeMode = MeasTimeMode.AutoMeasurementTime;
            res = lightcolor.SetMeasurementTime(measTime, 0);
            if (res.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error in SetMeasurementTime(): {0}", res.errorCode);
                return;
            }
            // GetMeasurementTime fills this through its out parameter, so the mode printed next is
            // the one the instrument reports, not the local object's.
            MeasurementTime measTime2;
            res = lightcolor.GetMeasurementTime(out measTime2, 0);
            if (res.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error in GetMeasurementTime(): {0}", res.errorCode);
                return;
            }
            Console.WriteLine("MeasTimeMode:{0}", measTime2.MeasTimeMode);
            measTime.MeasTimeMode = MeasTimeMode.ManualMeasurementTime;
            measTime.ManualMeasurementTime = 1.5;
            res = lightcolor.SetMeasurementTime(measTime, 0);
            if (res.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error in SetMeasurementTime(): {0}", res.errorCode);
                return;
            }
            // These values come from the local measTime object; they are not read back from the
            // instrument after the manual setting is written.
            Console.WriteLine("");
            Console.WriteLine("MeasTimeMode:{0}", measTime.MeasTimeMode);
            Console.WriteLine("ManualMeasurementTime:{0}",
                    measTime.ManualMeasurementTime);
            res = lightcolor.DisConnect(0);
        }
    }
}

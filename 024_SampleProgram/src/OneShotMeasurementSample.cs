/*
 * Takes one measurement: connects, starts Measure, and polls until the status leaves Measuring. It
 * then reads the latest result into an Lv object and prints its lv value before disconnecting. Any
 * call whose errorCode is not KmSuccess prints the call's name and ends Execute.
 */
using Dradevio;
using System;
namespace SampleProgram
{
    class OneShotMeasurementSample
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
            res = lightcolor.Measure(0);
            if (res.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error in Measure(): {0}", res.errorCode);
                return;
            }
            MeasStatus measState;
            // Calls PollingMeasurement repeatedly with no delay until the status is anything other
            // than Measuring; ReadLatestData runs only after this loop ends.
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
            // ReadLatestData fills the Lv object it is given, and lv is read from it afterwards.
            Lv measData = new Lv();
            res = lightcolor.ReadLatestData(measData, 0);
            if (res.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error in ReadLatestData(): {0}", res.errorCode);
                return;
            }
            Console.WriteLine("Result");
            Console.WriteLine("Lv:{0}", measData.lv);
            res = lightcolor.DisConnect(0);
        }
    }
}

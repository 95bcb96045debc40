/*
 * Takes one luminance reading and prints it. The method connects, starts a measurement, polls
 * until the status leaves Measuring, sets the chosen luminance unit, reads the latest data into an
 * Lv and prints its lv value, then disconnects. Each SDK call returns a ReturnMessage whose
 * errorCode is compared with KmSuccess; any other code is printed with a label for the step and
 * the method returns there.
 */
using System;
using Dradevio;

namespace LS160Appplication
{
    class GetLumiMeasurement
    {
        public static void Execute(int Units)
        {
            var theInstance = LightColorMISDK.GetInstance();
            ReturnMessage result;
            LuminanceUnit unit;

            // 0 selects fL; any other value, including negatives, selects cd/m2.
            if (Units == 0)
                unit = LuminanceUnit.Fl;
            else
                unit = LuminanceUnit.Cdm2;
            
            result = theInstance.Connect();
            if (result.errorCode != ErrorDefine.KmSuccess)
            { 
                System.Console.WriteLine("Error Connecting: {0}", result.errorCode);
                return;
            }

            result = theInstance.Measure();
            if (result.errorCode != ErrorDefine.KmSuccess)
            {
                System.Console.WriteLine("Error Measuring: {0}", result.errorCode);
                return;
            }
            MeasStatus currStatus;
            // Polls back to back with no delay. The loop ends when the status is anything other
            // than Measuring, and a polling error ends the method.
            do
            {
                result = theInstance.PollingMeasurement(out currStatus);
                if (result.errorCode != ErrorDefine.KmSuccess)
                {
                    System.Console.WriteLine("Error Polling Measurement Status: {0}", result.errorCode);
                    return;
                }
            }
            while (currStatus == MeasStatus.Measuring);

            // The unit is set only after the measurement has finished, just before the read.
            result = theInstance.SetLuminanceUnit(unit);
            if (result.errorCode != ErrorDefine.KmSuccess)
            {
                System.Console.WriteLine("Error Setting Luminance Unit: {0}", result.errorCode);
                return;
            }

            // The Lv starts with the chosen unit and 0.0 and is handed to ReadLatestData. The
            // value printed afterwards is this same object's lv.
            Lv data = new Lv(unit, 0.0);
            result = theInstance.ReadLatestData(data);
            if (result.errorCode != ErrorDefine.KmSuccess)
            {
                System.Console.WriteLine("Error Reading Data: {0}", result.errorCode);
                return;
            }

            System.Console.WriteLine("{0}", data.lv);
            
            result = theInstance.DisConnect();
        }
    }
}

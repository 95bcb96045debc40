/*
 * Waits until instrument 0 is no longer measuring, then reads its latest luminance value in the
 * chosen unit and prints the bare number. The steps run in a fixed order: connect, poll the
 * status, set the unit, then read into an Lv object whose lv field holds the result.
 */
using System;
using Dradevio;

namespace LS160Appplication
{
    class GetLatestMeasurement
    {
        public static void Execute(int Units)
        {
            LightColorMISDK LCMISDK = LightColorMISDK.GetInstance();
            ReturnMessage rRet;
            LuminanceUnit CurrentUnits;

            // Only 0 selects LuminanceUnit.Fl; every other value, for example 1 or -3, selects
            // Cdm2.
            if (Units == 0)
            {
                CurrentUnits = LuminanceUnit.Fl;
            }
            else  CurrentUnits = LuminanceUnit.Cdm2;
            
            // Connect to instrument 0 (you can connect up to 10, 0-9)
            rRet = LCMISDK.Connect(0);
            
            if (rRet.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error Connecting: {0}", rRet.errorCode);
            }
            else
            {
                MeasStatus status;

                // Polling repeats while the status is Measuring and ends on any other status; a
                // polling error prints its code and returns from Execute at once.
                do
                {
                    rRet = LCMISDK.PollingMeasurement(out status, 0);
                   
                    if (rRet.errorCode != ErrorDefine.KmSuccess)
                    {
                        Console.WriteLine("Error Polling Measurement Status: {0}", rRet.errorCode);
                        return;
                    }

                } while (status == MeasStatus.Measuring);

                // The unit is set before ReadLatestData, and the Lv handed to the read is built
                // with the same CurrentUnits.
                rRet = LCMISDK.SetLuminanceUnit(CurrentUnits, 0);

                if (rRet.errorCode != ErrorDefine.KmSuccess)
                {
                    Console.WriteLine("Error Setting Luminance Unit: {0}", rRet.errorCode);
                }
                else
                {
                    Lv lv = new Lv(CurrentUnits, 0.0);

                    rRet = LCMISDK.ReadLatestData(lv, 0);

                    if (rRet.errorCode != ErrorDefine.KmSuccess)
                    {
                        Console.WriteLine("Error Reading Data: {0}", rRet.errorCode);
                    }
                    else {
                        Console.WriteLine("{0}", lv.lv);

                        rRet = LCMISDK.DisConnect(0);
                    }
                }
            }
        }
    }
}

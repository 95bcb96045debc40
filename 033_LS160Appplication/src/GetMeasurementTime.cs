/*
 * Reads the measurement time settings from instrument 0 and prints both parts: the manual
 * measurement time value and the mode, which selects between manual and automatic timing. Nothing
 * from the struct is printed unless Connect and GetMeasurementTime both succeed; a failed step
 * prints its errorCode.
 */
using System;
using Dradevio;

namespace LS160Appplication
{
    class GetMeasurementTime
    {
        public static void Execute()
        {
            LightColorMISDK LCMISDK = LightColorMISDK.GetInstance();
            ReturnMessage rRet;
            MeasurementTime MeasurementTimeStruct;

            // Connect to instrument 0 (you can connect up to 10, 0-9)
            rRet = LCMISDK.Connect(0);

            if (rRet.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error Connecting: {0}", rRet.errorCode);
            }
            else
            {
                // Gets the measurement times
                rRet = LCMISDK.GetMeasurementTime(out MeasurementTimeStruct, 0);

                if (rRet.errorCode != ErrorDefine.KmSuccess)
                {
                    Console.WriteLine("Error Setting the Measurement Time Setting: {0}", rRet.errorCode);
                }
                else
                {
                    // ManualMeasurementTime is printed even when the mode is automatic, since both
                    // fields come back in one value.
                    Console.WriteLine("Manual Measurement Time: {0}_", MeasurementTimeStruct.ManualMeasurementTime);
                    Console.WriteLine("Meas Time Mode: {0}_", MeasurementTimeStruct.MeasTimeMode);

                    // Tell the SDK we are done with the instrument, this releases connection.
                    rRet = LCMISDK.DisConnect(0);
                }
            }
        }
    }
}

/*
 * Writes instrument 0's measurement time settings: a manual time value, and a mode code where 0
 * means manual and 1 means automatic timing. Both fields are packed into one MeasurementTime and
 * sent in a single SetMeasurementTime call after a successful Connect.
 */
using System;
using Dradevio;

namespace LS160Appplication
{
    class SetMeasurementTime
    {
        public static void Execute(double MeasurementTimeInput, int MeasMode)
        {
            LightColorMISDK LCMISDK = LightColorMISDK.GetInstance();
            ReturnMessage rRet;
            MeasurementTime MeasurementTimeStruct = new MeasurementTime();

            // The manual time is stored in every case, so with MeasMode 1 it is still sent
            // alongside the automatic mode.
            MeasurementTimeStruct.ManualMeasurementTime = MeasurementTimeInput;

            // A MeasMode other than 0 or 1 leaves MeasTimeMode at the default held by the new
            // MeasurementTime.
            if (MeasMode == 0)
            {

                MeasurementTimeStruct.MeasTimeMode = MeasTimeMode.ManualMeasurementTime;
            }
            else if (MeasMode == 1) {
                MeasurementTimeStruct.MeasTimeMode = MeasTimeMode.AutoMeasurementTime;
            }

            // Connect to instrument 0 (you can connect up to 10, 0-9)
            rRet = LCMISDK.Connect(0);

            if (rRet.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error Connecting: {0}", rRet.errorCode);
            }
            else
            {
                // Sets the measurement times
                rRet = LCMISDK.SetMeasurementTime(MeasurementTimeStruct, 0);

                if (rRet.errorCode != ErrorDefine.KmSuccess)
                {
                    Console.WriteLine("Error Setting the Measurement Time Setting: {0}", rRet.errorCode);
                }
                else rRet = LCMISDK.DisConnect(0);
            }
        }
    }
}

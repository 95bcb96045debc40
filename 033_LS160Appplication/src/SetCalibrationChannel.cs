/*
 * Switches instrument 0 to the given calibration channel, passing CalibrationCh to the SDK without
 * any range check here. On failure the errorCode is printed; on success nothing is printed and the
 * connection is released.
 */
using System;
using Dradevio;

namespace LS160Appplication
{
    class SetCalibrationChannel
    {
        public static void Execute(int CalibrationCh)
        {
            LightColorMISDK LCMISDK = LightColorMISDK.GetInstance();
            ReturnMessage rRet;

            // Connect to instrument 0 (you can connect up to 10, 0-9)
            rRet = LCMISDK.Connect(0);

            if (rRet.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error Connecting: {0}", rRet.errorCode);
            }
            else
            {
                rRet = LCMISDK.SetCalibrationCh(CalibrationCh, 0);

                if (rRet.errorCode != ErrorDefine.KmSuccess)
                {
                    Console.WriteLine("Error Setting the Calibration Channel: {0}", rRet.errorCode);
                }
                else rRet = LCMISDK.DisConnect(0);
            }
        }
    }
}

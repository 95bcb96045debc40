using System;
using Dradevio;

namespace LS160Appplication
{
    /// <summary>
    /// Connects to instrument 0 and prints whether the periodic calibration notice is enabled.
    /// </summary>
    class GetPeriodicCalibNotify
    {
        public static void Execute()
        {
            LightColorMISDK LCMISDK = LightColorMISDK.GetInstance();
            ReturnMessage rRet;
            PeriodicCalibNotify enaDis;

            // Connect to instrument 0 (you can connect up to 10, 0-9)
            rRet = LCMISDK.Connect(0);

            if (rRet.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error Connecting: {0}", rRet.errorCode);
            }
            else
            {
                // Gets the periodic calibration notify setting
                rRet = LCMISDK.GetPeriodicCalibNotify(out enaDis, 0);

                if (rRet.errorCode != ErrorDefine.KmSuccess)
                {
                    // A failed read prints the error and leaves the connection open.
                    Console.WriteLine("Error getting the periodic calib notify Settings: {0}", rRet.errorCode);
                }
                else
                {
                    // The enum name is printed, followed by an underscore that is part of the
                    // output.
                    Console.WriteLine("Periodic Calib Notify Setting: {0}_", enaDis);

                    // Tell the SDK we are done with the instrument, this releases connection.
                    rRet = LCMISDK.DisConnect(0);
                }
            }
        }
    }
}

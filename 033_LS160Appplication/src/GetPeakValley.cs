/*
 * Reads the peak/valley setting of instrument 0 and prints the PeakValley enum value, which
 * SetPeakValley in this program writes as AVERAGE, PEAK or VALLEY. A failed connect or read prints
 * the SDK error code. On success the setting is printed and the connection is released.
 */
using System;
using Dradevio;

namespace LS160Appplication
{
    class GetPeakValley
    {
        public static void Execute()
        {
            LightColorMISDK LCMISDK = LightColorMISDK.GetInstance();
            ReturnMessage rRet;
            PeakValley pv;

            // Connect to instrument 0 (you can connect up to 10, 0-9)
            rRet = LCMISDK.Connect(0);

            if (rRet.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error Connecting: {0}", rRet.errorCode);
            }
            else
            {
                // Gets the Peak Valley settings
                rRet = LCMISDK.GetPeakValley(out pv, 0);

                if (rRet.errorCode != ErrorDefine.KmSuccess)
                {
                    Console.WriteLine("Error getting the Peak Valley Settings: {0}", rRet.errorCode);
                }
                else {
                    Console.WriteLine("Peak/Valley Setting: {0}_", pv);
                    rRet = LCMISDK.DisConnect(0);
                }
            }            
        }
    }
}

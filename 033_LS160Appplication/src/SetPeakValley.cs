/*
 * Sets the peak/valley option of instrument 0 from an integer code. After the SDK accepts it, the
 * method prints the enum value that was sent and then releases the connection. Codes 0, 1 and 2
 * select AVERAGE, PEAK and VALLEY; a failed connect or set prints the errorCode.
 */
using System;
using Dradevio;

namespace LS160Appplication
{
    class SetPeakValley
    {
        public static void Execute(int PeakValleySetting)
        {
            LightColorMISDK LCMISDK = LightColorMISDK.GetInstance();
            ReturnMessage rRet;
            // Codes outside 0 to 2, such as 5 or -1, match no branch, so this zero starting value
            // is what gets sent and printed.
            PeakValley pv = 0;

            //Sets the Peak Valley to Average, Peak (X2), or Valley (X0.5)
            if (PeakValleySetting == 0)
            {
                pv = PeakValley.AVERAGE;
            }
            else if (PeakValleySetting == 1)
            {
                pv = PeakValley.PEAK;
            }
            else if (PeakValleySetting == 2) {
                pv = PeakValley.VALLEY;
            }

            // Connect to instrument 0 (you can connect up to 10, 0-9)
            rRet = LCMISDK.Connect(0);

            if (rRet.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error Connecting: {0}", rRet.errorCode);
            }
            else
            {
                // Sets the Peak Valley option
                rRet = LCMISDK.SetPeakValley(pv, 0);

                if (rRet.errorCode != ErrorDefine.KmSuccess)
                {
                    Console.WriteLine("Error setting the Peak/Valley Settings: {0}", rRet.errorCode);
                }
                else {
                    Console.WriteLine("Peak/Valley Setting: {0}_", pv);

                    rRet = LCMISDK.DisConnect(0);
                }
            }
        }
    }
}

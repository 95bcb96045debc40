/*
 * Sets instrument 0's luminance unit from an integer code, where 0 maps to Fl and 1 to Cdm2.
 * Connect and SetLuminanceUnit are checked in turn, and a non-success errorCode is printed. A
 * successful set is followed by DisConnect.
 */
using System;
using Dradevio;

namespace LS160Appplication
{
    class SetLuminanceUnit
    {
        public static void Execute(int Unit)
        {
            LightColorMISDK LCMISDK = LightColorMISDK.GetInstance();
            ReturnMessage rRet;
            // Any input other than 0 or 1, such as 2, skips both branches and leaves this zero
            // value to be sent unchanged.
            LuminanceUnit Units = 0;

            // Sets the luminance units to either foot lambert or cd/m^2
            if (Unit == 0)
            {
                Units = LuminanceUnit.Fl;
            }
            else if (Unit == 1)
            {
                Units = LuminanceUnit.Cdm2;
            }

            // Connect to instrument 0 (you can connect up to 10, 0-9)
            rRet = LCMISDK.Connect(0);

            if (rRet.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error Connecting: {0}", rRet.errorCode);
            }
            else
            {
                rRet = LCMISDK.SetLuminanceUnit(Units, 0);

                if (rRet.errorCode != ErrorDefine.KmSuccess)
                {
                    Console.WriteLine("Error Setting Luminance Unit: {0}", rRet.errorCode);
                }
                else rRet = LCMISDK.DisConnect(0);
            }
        }
    }
}

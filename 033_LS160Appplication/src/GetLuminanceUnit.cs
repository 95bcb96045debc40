/*
 * Reads the luminance unit configured on instrument 0 and prints the enum value with no label, for
 * example Fl or Cdm2. Connect, GetLuminanceUnit and DisConnect run in order. If either of the
 * first two calls fails, its code is printed and the run ends there.
 */
using System;
using Dradevio;

namespace LS160Appplication
{
    class GetLuminanceUnit
    {
        public static void Execute()
        {
            LightColorMISDK LCMISDK = LightColorMISDK.GetInstance();
            ReturnMessage rRet;
            LuminanceUnit unit = 0;

            // Connect to instrument 0 (you can connect up to 10, 0-9)
            rRet = LCMISDK.Connect(0);

            if (rRet.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error Connecting: {0}", rRet.errorCode);
            }
            else
            {
                rRet = LCMISDK.GetLuminanceUnit(out unit, 0);

                if (rRet.errorCode != ErrorDefine.KmSuccess)
                {
                    Console.WriteLine("Error Getting Luminance Unit: {0}", rRet.errorCode);
                }
                else
                {
                    Console.WriteLine("{0}", unit);
                    rRet = LCMISDK.DisConnect(0);
                }
            }
        }
    }
}

using System;
using Dradevio;

namespace LS160Appplication
{
    /// <summary>
    /// Connects to instrument 0 and prints the current backlight mode by its enum name.
    /// </summary>
    class GetBackLightOnOff
    {
        public static void Execute()
        {
            LightColorMISDK LCMISDK = LightColorMISDK.GetInstance();
            ReturnMessage rRet;
            BackLightMode blo;

            // Connect to instrument 0 (you can connect up to 10, 0-9)
            rRet = LCMISDK.Connect(0);

            if (rRet.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error Connecting: {0}", rRet.errorCode);
            }
            else
            {
                // Gets the back light setting
                rRet = LCMISDK.GetBackLightOnOff(out blo, 0);

                if (rRet.errorCode != ErrorDefine.KmSuccess)
                {
                    // When the read fails, DisConnect is skipped.
                    Console.WriteLine("Error getting the back light on/off Settings: {0}", rRet.errorCode);
                }
                else
                {
                    // The trailing underscore is part of the output.
                    Console.WriteLine("BackLightOnOff Setting: {0}_", blo);

                    // Tell the SDK we are done with the instrument, this releases connection.
                    rRet = LCMISDK.DisConnect(0);
                }
            }
        }
    }
}

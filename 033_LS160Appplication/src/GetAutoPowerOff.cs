using System;
using Dradevio;

namespace LS160Appplication
{
    /// <summary>
    /// Connects to instrument 0 and prints the auto power-off setting by its enum name.
    /// </summary>
    class GetAutoPowerOff
    {
        public static void Execute()
        {
            LightColorMISDK LCMISDK = LightColorMISDK.GetInstance();
            ReturnMessage rRet;
            AutoPowerOff apf;

            // Connect to instrument 0 (you can connect up to 10, 0-9)
            rRet = LCMISDK.Connect(0);

            if (rRet.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error Connecting: {0}", rRet.errorCode);
            }
            else
            {
                // Gets the auto power off setting
                rRet = LCMISDK.GetAutoPowerOff(out apf, 0);

                if (rRet.errorCode != ErrorDefine.KmSuccess)
                {
                    // A failed read leaves the connection open.
                    Console.WriteLine("Error getting the auto power off Settings: {0}", rRet.errorCode);
                }
                else
                {
                    // The trailing underscore is part of the output.
                    Console.WriteLine("AutoPowerOff Setting: {0}_", apf);

                    // Tell the SDK we are done with the instrument, this releases connection.
                    rRet = LCMISDK.DisConnect(0);
                }
            }
        }
    }
}

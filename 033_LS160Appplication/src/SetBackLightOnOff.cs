using System;
using Dradevio;

namespace LS160Appplication
{
    /// <summary>
    /// Connects to instrument 0 and turns the display backlight on or off.
    /// </summary>
    class SetBackLightOnOff
    {
        public static void Execute(int Input)
        {
            LightColorMISDK LCMISDK = LightColorMISDK.GetInstance();
            ReturnMessage rRet;
            // Input 0 means ON and 1 means OFF. Other inputs send the enum's zero value unchanged.
            BackLightMode blo = 0;

            //Sets the back light to be On or Off
            if (Input == 0)
            {
                blo = BackLightMode.ON;
            }
            else if (Input == 1)
            {
                blo = BackLightMode.OFF;
            }

            // Connect to instrument 0 (you can connect up to 10, 0-9)
            rRet = LCMISDK.Connect(0);

            if (rRet.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error Connecting: {0}", rRet.errorCode);
            }
            else
            {
                // Sets the back light setting
                rRet = LCMISDK.SetBackLightOnOff(blo, 0);

                if (rRet.errorCode != ErrorDefine.KmSuccess)
                {
                    // DisConnect runs only when setting succeeded.
                    Console.WriteLine("Error setting the back light on/off Settings: {0}", rRet.errorCode);
                }
                // Tell the SDK we are done with the instrument, this releases connection.
                else rRet = LCMISDK.DisConnect(0);
            }
        }
    }
}

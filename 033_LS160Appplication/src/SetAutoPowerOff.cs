using System;
using Dradevio;

namespace LS160Appplication
{
    /// <summary>
    /// Connects to instrument 0 and turns auto power-off on or off.
    /// </summary>
    class SetAutoPowerOff
    {
        public static void Execute(int AutoPowerInput)
        {
            LightColorMISDK LCMISDK = LightColorMISDK.GetInstance();
            ReturnMessage rRet;
            // Input 0 means ON and 1 means OFF. Any other value sends the zero value of
            // AutoPowerOff.
            AutoPowerOff apo = 0;

            //Sets the auto power off to be On or Off
            if (AutoPowerInput == 0)
            {
                apo = AutoPowerOff.ON;
            }
            else if (AutoPowerInput == 1)
            {
                apo = AutoPowerOff.OFF;
            }

            // Connect to instrument 0 (you can connect up to 10, 0-9)
            rRet = LCMISDK.Connect(0);

            if (rRet.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error Connecting: {0}", rRet.errorCode);
            }
            else
            {
                // Sets the auto power off setting
                rRet = LCMISDK.SetAutoPowerOff(apo, 0);

                if (rRet.errorCode != ErrorDefine.KmSuccess)
                {
                    // On failure the connection is not released.
                    Console.WriteLine("Error setting the auto power off Settings: {0}", rRet.errorCode);
                }
                // Tell the SDK we are done with the instrument, this releases connection.
                else rRet = LCMISDK.DisConnect(0);
            }
        }
    }
}

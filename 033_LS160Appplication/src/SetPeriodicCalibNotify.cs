using System;
using Dradevio;
namespace LS160Appplication
{
    /// <summary>
    /// Connects to instrument 0 and switches the periodic calibration notice on or off.
    /// </summary>
    class SetPeriodicCalibNotify
    {
        public static void Execute(int input)
        {
            LightColorMISDK LCMISDK = LightColorMISDK.GetInstance();
            ReturnMessage rRet;
            // Input 0 enables and 1 disables. Any other input leaves the enum at its zero value,
            // which is sent as it stands.
            PeriodicCalibNotify enaDis = 0;

            //Sets the periodic calibration notify to be Enabled or Disabled
            if (input == 0)
            {
                enaDis = PeriodicCalibNotify.ENABLE;
            }
            else if (input == 1)
            {
                enaDis = PeriodicCalibNotify.DISABLE;
            }

            // Connect to instrument 0 (you can connect up to 10, 0-9)
            rRet = LCMISDK.Connect(0);

            if (rRet.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error Connecting: {0}", rRet.errorCode);
            }
            else
            {
                // Sets the periodic calibration notify setting
                rRet = LCMISDK.SetPeriodicCalibNotify(enaDis, 0);

                if (rRet.errorCode != ErrorDefine.KmSuccess)
                {
                    // On failure DisConnect is not called.
                    Console.WriteLine("Error setting the periodic calib notify Settings: {0}", rRet.errorCode);
                }
                // Tell the SDK we are done with the instrument, this releases connection.
                else rRet = LCMISDK.DisConnect(0);
            }
        }
    }
}

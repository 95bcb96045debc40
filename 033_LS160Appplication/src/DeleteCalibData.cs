/*
 * Deletes the stored calibration data for one channel on instrument 0, stopping at the first SDK
 * call whose errorCode is not KmSuccess and printing that code instead.
 */
using System;
using Dradevio;

namespace LS160Appplication
{
    class DeleteCalibData
    {
        public static void Execute(int CalibCh)
        {
            LightColorMISDK LCMISDK = LightColorMISDK.GetInstance();
            ReturnMessage rRet;

            rRet = LCMISDK.Connect(0);

            if (rRet.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error Connecting: {0}", rRet.errorCode);
            }
            else
            {
                // CalibCh is passed to the SDK unchanged, with no range check here.
                rRet = LCMISDK.DeleteCalibData(CalibCh, 0);

                if (rRet.errorCode != ErrorDefine.KmSuccess)
                {
                    Console.WriteLine("Error deleting calibration data: {0}", rRet.errorCode);
                }                
                else rRet = LCMISDK.DisConnect(0);
            }
        }
    }
}

/*
 * Reads the active calibration channel number from instrument 0 and prints it on a line with no
 * label. Connect, GetCalibrationCh and DisConnect run in that order. When Connect or
 * GetCalibrationCh does not return KmSuccess, its errorCode is printed and the later steps are
 * skipped.
 */
using System;
using Dradevio;

namespace LS160Appplication
{
    class GetCalibrationChannel
    {
        public static void Execute()
        {
            LightColorMISDK LCMISDK = LightColorMISDK.GetInstance();
            ReturnMessage rRet;
            int calib_ch;

            rRet = LCMISDK.Connect(0);

            if (rRet.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error Connecting: {0}", rRet.errorCode);
            }
            else
            {
                rRet = LCMISDK.GetCalibrationCh(out calib_ch, 0);
                
                if (rRet.errorCode != ErrorDefine.KmSuccess)
                {
                    Console.WriteLine("Error Getting the Calibration Channel: {0}", rRet.errorCode);
                }
                else
                {
                    Console.WriteLine("{0}", calib_ch);

                    // Tell the SDK we are done with the instrument, this releases connection.
                    rRet = LCMISDK.DisConnect(0);
                }
            }
        }
    }
}

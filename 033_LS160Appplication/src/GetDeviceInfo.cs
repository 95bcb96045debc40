/*
 * Fetches the device information block for instrument 0 and prints its product name, serial
 * number, firmware version parts, calibration expiry date and periodic calibration warning status
 * as labelled lines. Printing and DisConnect happen only after both Connect and GetDeviceInfo
 * return KmSuccess; otherwise the failing call's errorCode is printed.
 */
using System;
using Dradevio;

namespace LS160Appplication
{
    class GetDeviceInfo
    {
        public static void Execute()
        {
            LightColorMISDK LCMISDK = LightColorMISDK.GetInstance();
            ReturnMessage rRet;
            // This new instance is replaced by the out parameter of GetDeviceInfo before any of
            // its fields is read.
            DeviceInfo DT = new DeviceInfo();

            // Connect to instrument 0 (you can connect up to 10, 0-9)
            rRet = LCMISDK.Connect(0);

            if (rRet.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error Connecting: {0}", rRet.errorCode);
            }
            else {
                // Get some device information
                rRet = LCMISDK.GetDeviceInfo(out DT, 0);

                if (rRet.errorCode != ErrorDefine.KmSuccess)
                {
                    Console.WriteLine("Error Getting Device Info: {0}", rRet.errorCode);
                }
                else
                {
                    // Each value is written with a trailing underscore, so a name X appears as
                    // "Product Name: X_".
                    Console.WriteLine("Product Name: {0}_", DT.ProductName);
                    Console.WriteLine("Serial Number: {0}_", DT.SerialNumber);
                    Console.WriteLine("Firmware Major Version: {0}_", DT.SoftMajorVersion);
                    Console.WriteLine("Firmware Minor Version: {0}_", DT.SoftMinorVersion);
                    Console.WriteLine("Software Free Version: {0}_", DT.SoftFreeVersion);
                    Console.WriteLine("Calibration Expiration Date: {0}_", DT.PeriodicCalibrationExpirationDate);
                    Console.WriteLine("Needs Periodic Calibration Service: {0}_", DT.PeriodicCalibrationWarningStatus);
                    rRet = LCMISDK.DisConnect(0);
                }
            }
        }
    }
}

/*
 * Reads instrument 0's clock into a DateTime and prints its year, month, day, hour, minute and
 * second on separate labelled lines, each followed by an underscore. A failed connect or read
 * prints the SDK error code instead and skips the printing.
 */
using System;
using Dradevio;

namespace LS160Appplication
{
    class GetDateTime
    {
        public static void Execute()
        {
            LightColorMISDK LCMISDK = LightColorMISDK.GetInstance();
            ReturnMessage rRet;
            // This starting value is never used, because GetDateTime takes DevTime as an out
            // parameter and must overwrite it before the fields are printed.
            DateTime DevTime = new DateTime();

            // Connect to instrument 0 (you can connect up to 10, 0-9)
            rRet = LCMISDK.Connect(0);

            if (rRet.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error Connecting: {0}", rRet.errorCode);
            }
            else
            {

                // You need to pass in a Date Time structure
                rRet = LCMISDK.GetDateTime(out DevTime, 0);

                if (rRet.errorCode != ErrorDefine.KmSuccess)
                {
                    Console.WriteLine("Error Getting DateTime: {0}", rRet.errorCode);
                }

                else
                {
                    Console.WriteLine("Year: {0}_", DevTime.Year);
                    Console.WriteLine("Month: {0}_", DevTime.Month);
                    Console.WriteLine("Day: {0}_", DevTime.Day);
                    Console.WriteLine("Hour: {0}_", DevTime.Hour);
                    Console.WriteLine("Minute: {0}_", DevTime.Minute);
                    Console.WriteLine("Second: {0}_", DevTime.Second);
                    rRet = LCMISDK.DisConnect(0);
                }
            }
        }
    }
}

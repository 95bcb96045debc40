/*
 * Builds a DateTime from the six integer arguments and writes it to instrument 0's clock, printing
 * the SDK error code if connecting or setting fails.
 */
using System;
using Dradevio;

namespace LS160Appplication
{
    class SetDateTime
    {
        public static void Execute(int Year, int Month, int Day, int Hour, int Minute, int Second)
        {
            LightColorMISDK LCMISDK = LightColorMISDK.GetInstance();
            ReturnMessage rRet;
            // The DateTime constructor throws ArgumentOutOfRangeException for impossible values,
            // such as Month 13 or Day 31 with Month 4, before any connection is attempted.
            DateTime DevTime = new DateTime(Year, Month, Day, Hour, Minute, Second);

            // Connect to instrument 0 (you can connect up to 10, 0-9)
            rRet = LCMISDK.Connect(0);

            if (rRet.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error Connecting: {0}", rRet.errorCode);
            }
            else
            {
                rRet = LCMISDK.SetDateTime(DevTime, 0);

                if (rRet.errorCode != ErrorDefine.KmSuccess)
                {
                    Console.WriteLine("Error Setting DateTime: {0}", rRet.errorCode);
                }
                else rRet = LCMISDK.DisConnect(0);
            }
        }
    }
}

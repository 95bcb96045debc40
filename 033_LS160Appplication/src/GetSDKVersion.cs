using System;
using Dradevio;

namespace LS160Appplication
{
    /// <summary>
    /// Prints the SDK version string. A connection is opened first, although the version call takes
    /// no instrument index.
    /// </summary>
    class GetSDKVersion
    {
        public static void Execute()
        {
            LightColorMISDK LCMISDK = LightColorMISDK.GetInstance();
            ReturnMessage rRet;
            string version;

            // Connect to instrument 0 (you can connect up to 10, 0-9)
            rRet = LCMISDK.Connect(0);

            if (rRet.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error Connecting: {0}", rRet.errorCode);
            }
            else
            {
                // Gets the current SDK version
                rRet = LCMISDK.GetSDKVersion(out version);

                if (rRet.errorCode != ErrorDefine.KmSuccess)
                {
                    // On failure the connection is left open.
                    Console.WriteLine("Error getting the SDK Version Settings: {0}", rRet.errorCode);
                }
                else
                {
                    // The trailing underscore is part of the output.
                    Console.WriteLine("SDK Ver: {0}_", version);

                    // Tell the SDK we are done with the instrument, this releases connection.
                    rRet = LCMISDK.DisConnect(0);
                }
            }
        }
    }
}

using System;
using Dradevio;

namespace LS160Appplication
{
    /// <summary>
    /// Connects to instrument 0 and prints the close-up lens setting by its enum name.
    /// </summary>
    class GetCloseUpLens
    {
        public static void Execute()
        {
            LightColorMISDK LCMISDK = LightColorMISDK.GetInstance();
            ReturnMessage rRet;
            CloseUpLensType close;

            // Connect to instrument 0 (you can connect up to 10, 0-9)
            rRet = LCMISDK.Connect(0);

            if (rRet.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error Connecting: {0}", rRet.errorCode);
            }
            else
            {
                // Gets the close up lens setting
                rRet = LCMISDK.GetCloseUpLens(out close, 0);

                if (rRet.errorCode != ErrorDefine.KmSuccess)
                {
                    // A failed read leaves the connection open.
                    Console.WriteLine("Error getting the Close Up Lens Settings: {0}", rRet.errorCode);
                }
                else
                {
                    // The trailing underscore is part of the output.
                    Console.WriteLine("Close Up Lens Setting: {0}_", close);

                    // Tell the SDK we are done with the instrument, this releases connection.
                    rRet = LCMISDK.DisConnect(0);
                }
            }
        }
    }
}

using System;
using Dradevio;

namespace LS160Appplication
{
    /// <summary>
    /// Connects to instrument 0 and prints the colour correction mode and coefficient.
    /// </summary>
    class GetCCF
    {
        public static void Execute()
        {
            LightColorMISDK LCMISDK = LightColorMISDK.GetInstance();
            ReturnMessage rRet;
            ColorCorrectionFactor CCF;

            // Connect to instrument 0 (you can connect up to 10, 0-9)
            rRet = LCMISDK.Connect(0);

            if (rRet.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error Connecting: {0}", rRet.errorCode);
            }
            else
            {
                // Gets the color correction setting
                rRet = LCMISDK.GetCCF(out CCF, 0);

                if (rRet.errorCode != ErrorDefine.KmSuccess)
                {
                    // DisConnect is skipped when the read fails.
                    Console.WriteLine("Error getting the CCF Settings: {0}", rRet.errorCode);
                }
                else
                {
                    // Both lines end with an underscore that is part of the output.
                    Console.WriteLine("CCF Mode: {0}_", CCF.CcfMode);
                    Console.WriteLine("CCF Coef: {0}_", CCF.Coef);

                    // Tell the SDK we are done with the instrument, this releases connection.
                    rRet = LCMISDK.DisConnect(0);
                }
            }
        }
    }
}

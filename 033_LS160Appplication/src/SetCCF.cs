using System;
using Dradevio;

namespace LS160Appplication
{
    /// <summary>
    /// Builds a colour correction factor from a mode and a coefficient, then writes it to
    /// instrument 0.
    /// </summary>
    class SetCCF
    {
        public static void Execute(int CCFModeInput, double CCFCoef)
        {
            LightColorMISDK LCMISDK = LightColorMISDK.GetInstance();
            ReturnMessage rRet;
            // The coefficient is stored whatever the mode, even when the mode is None.
            ColorCorrectionFactor CCF = new ColorCorrectionFactor();

            //Sets the color correction coefficient and mode
            CCF.Coef = CCFCoef;
            // Input 0 selects Custom and 1 selects None. Other values keep the mode a new
            // ColorCorrectionFactor starts with.
            if (CCFModeInput == 0)
            {
                CCF.CcfMode = CCFMode.Custom;
            }
            else if (CCFModeInput == 1)
            {
                CCF.CcfMode = CCFMode.None;
            }

            // Connect to instrument 0 (you can connect up to 10, 0-9)
            rRet = LCMISDK.Connect(0);

            if (rRet.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error Connecting: {0}", rRet.errorCode);
            }
            else
            {
                // Sets the color correction factor setting
                rRet = LCMISDK.SetCCF(CCF, 0);

                if (rRet.errorCode != ErrorDefine.KmSuccess)
                {
                    // On failure the connection is left open.
                    Console.WriteLine("Error setting the CCF Settings: {0}", rRet.errorCode);
                }
                // Tell the SDK we are done with the instrument, this releases connection.
                else rRet = LCMISDK.DisConnect(0);
            }
        }
    }
}

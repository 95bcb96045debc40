using System;
using Dradevio;

namespace LS160Appplication
{
    /// <summary>
    /// Connects to instrument 0 and sets the close-up lens type.
    /// </summary>
    class SetCloseUpLens
    {
        public static void Execute(int CloseUpLensInput)
        {
            LightColorMISDK LCMISDK = LightColorMISDK.GetInstance();
            ReturnMessage rRet;
            // Inputs 0 to 4 map to LARGE, MEDIUM, SMALL, X20 and X40. Any other value sends the
            // enum's zero value.
            CloseUpLensType close = 0;

            //Sets the close up lens type
            if (CloseUpLensInput == 0)
            {
                close = CloseUpLensType.LARGE;
            }
            else if (CloseUpLensInput == 1)
            {
                close = CloseUpLensType.MEDIUM;
            }
            else if (CloseUpLensInput == 2)
            {
                close = CloseUpLensType.SMALL;
            }
            else if (CloseUpLensInput == 3)
            {
                close = CloseUpLensType.X20;
            }
            else if (CloseUpLensInput == 4)
            {
                close = CloseUpLensType.X40;
            }

            // Connect to instrument 0 (you can connect up to 10, 0-9)
            rRet = LCMISDK.Connect(0);

            if (rRet.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error Connecting: {0}", rRet.errorCode);
            }
            else
            {
                // Sets the close up lens setting
                rRet = LCMISDK.SetCloseUpLens(close, 0);

                if (rRet.errorCode != ErrorDefine.KmSuccess)
                {
                    // DisConnect runs only after a successful set.
                    Console.WriteLine("Error setting the Close Up Lens Settings: {0}", rRet.errorCode);
                }
                // Tell the SDK we are done with the instrument, this releases connection.
                else rRet = LCMISDK.DisConnect(0);
            }
        }
    }
}

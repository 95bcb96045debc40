/*
 * Connects through the shared LightColorMISDK instance, turns the backlight on, waits two seconds,
 * turns it off and disconnects. It stops at the first call whose errorCode is not KmSuccess.
 */
using Dradevio;
using System;
namespace SampleProgram
{
    class BackLightSettingSample
    {
        public static void Execute()
        {
            LightColorMISDK lightcolor = LightColorMISDK.GetInstance();
            ReturnMessage res = lightcolor.Connect(0);
            if (res.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error in Connect(): {0}", res.errorCode);
                return;
            }
            BackLightMode onoff = BackLightMode.ON;
            res = lightcolor.SetBackLightOnOff(onoff, 0);
            if (res.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error in SetBackLightOnOff(): {0}", res.errorCode);
                return;
            }
            // Blocks the thread for 2000 ms so the backlight stays on for two seconds before it is
            // turned off.
            System.Threading.Thread.Sleep(2000);
            onoff = BackLightMode.OFF;
            res = lightcolor.SetBackLightOnOff(onoff, 0);
            if (res.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error in SetBackLightOnOff(): {0}", res.errorCode);
                return;
            }
            res = lightcolor.DisConnect(0);
        }
    }
}

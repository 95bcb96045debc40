/*
 * Connects through the SDK object, fetches the device list into an integer-keyed dictionary and
 * prints each value on its own line, then disconnects. If connecting or listing returns anything
 * other than KmSuccess, the error code is printed and the method returns at once.
 */
using System.Collections.Generic;
using Dradevio;

namespace LS160Appplication
{
    class GetDeviceList
    {
        public static void Execute()
        {
            var theInstance = LightColorMISDK.GetInstance();
			ReturnMessage result;
            Dictionary<int, string> deviceList = new Dictionary<int, string>();

			result = theInstance.Connect();
            if (result.errorCode != ErrorDefine.KmSuccess)
            { 
                System.Console.WriteLine("Error Connecting: {0}", result.errorCode);
                return;
            }

            // The empty dictionary made above is replaced through the out parameter. An empty list
            // prints nothing and goes straight to DisConnect.
            result = theInstance.GetDeviceList(out deviceList);
            if (result.errorCode != ErrorDefine.KmSuccess)
            {
                System.Console.WriteLine("Error Getting Device List: {0}", result.errorCode);
                return;
            }

            foreach (var item in deviceList)
            {
                System.Console.WriteLine("{0}", item.Value);
            }

            result = theInstance.DisConnect();
        }
    }
}

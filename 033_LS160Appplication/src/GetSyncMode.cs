/*
 * Reads the synchronization settings of instrument 0 into a MeasurementFrequency value and prints
 * its Frequency and SyncMode, the same two fields SetSyncMode fills before writing them. The
 * output appears only when both Connect and GetSyncMode return KmSuccess; a failing call prints
 * its errorCode instead.
 */
namespace LS160Appplication
{
    using System;
    using Dradevio;

    class GetSyncMode
    {
        public static void Execute()
        {
            LightColorMISDK LCMISDK = LightColorMISDK.GetInstance();
            ReturnMessage rRet;
            MeasurementFrequency FreqSyncStruct;

           // Connect to instrument 0 (you can connect up to 10, 0-9)
            rRet = LCMISDK.Connect(0);

            if (rRet.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error Connecting: {0}", rRet.errorCode);
            }

            else
            {

                // Gets the synchronization mode
                rRet = LCMISDK.GetSyncMode(out FreqSyncStruct, 0);

                if (rRet.errorCode != ErrorDefine.KmSuccess)
                {
                    Console.WriteLine("Error Setting the sync mode Settings: {0}", rRet.errorCode);
                }

                else
                {
                    // Frequency is printed as the raw number returned, with no conversion.
                    Console.WriteLine("Synchronization Frequency: {0}_", FreqSyncStruct.Frequency);
                    Console.WriteLine("Synchronous Measurement Mode: {0}_", FreqSyncStruct.SyncMode);

                    // Tell the SDK we are done with the instrument, this releases connection.
                    rRet = LCMISDK.DisConnect(0);
                }
            }
        }
    }
}

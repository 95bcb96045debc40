/*
 * Configures synchronized measurement on instrument 0 by filling a MeasurementFrequency with a
 * frequency and a sync mode and sending both in one SetSyncMode call. Sync code 0 selects INTERNAL
 * and 1 selects EXTERNAL. The SDK error code is printed if connecting or setting fails.
 */
using System;
using Dradevio;

namespace LS160Appplication
{
    class SetSyncMode
    {
        public static void Execute(int MeasurementFreqInput, int SyncModeInput)
        {
            LightColorMISDK LCMISDK = LightColorMISDK.GetInstance();
            ReturnMessage rRet;
            // MeasurementFreqInput is copied into Frequency unchanged and unchecked. A
            // SyncModeInput other than 0 or 1 leaves SyncMode at this object's default.
            MeasurementFrequency FreqSyncStruct = new MeasurementFrequency();

            // Sets the frequency and sync mode for the instrument
            FreqSyncStruct.Frequency = MeasurementFreqInput;

            if (SyncModeInput == 0) {
                FreqSyncStruct.SyncMode = SyncMode.INTERNAL;
            }
            else if (SyncModeInput == 1) {
                FreqSyncStruct.SyncMode = SyncMode.EXTERNAL;
            }

            // Connect to instrument 0 (you can connect up to 10, 0-9)
            rRet = LCMISDK.Connect(0);

            if (rRet.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error Connecting: {0}", rRet.errorCode);
            }
            else
            {
                rRet = LCMISDK.SetSyncMode(FreqSyncStruct, 0);

                if (rRet.errorCode != ErrorDefine.KmSuccess)
                {
                    Console.WriteLine("Error Setting the sync mode Settings: {0}", rRet.errorCode);
                }
                else rRet = LCMISDK.DisConnect(0);
            }
        }
    }
}

/*
 * Static front for creating and cancelling hardware connections. Each call passes straight to
 * FactorySource, an internal IHardwareFactorySource that must be assigned before any method here
 * is used, or the call fails on a null reference. It keeps no other state, so the meters, sources,
 * displays and UIRT objects returned depend wholly on that source.
 */
namespace CalAppPlatform
{
    public static class HardwareFactory
    {
        internal static IHardwareFactorySource FactorySource { get; set; }

        #region Device Creation

        public static ICalMeter GetMeter(int meterSerial, IMeterDeviceInfo deviceInfo)
        {
            return FactorySource.GetMeter(meterSerial, deviceInfo);
        }

        public static ICalSource GetSource(ISourceHardwareInit sourceInit)
        {
            return FactorySource.GetSource(sourceInit);
        }
        public static ICalDisplay GetDisplay(IDisplayInitObject displayInit)
        {
            return FactorySource.GetDisplay(displayInit);
        }
        #endregion

        #region UIRT Creation

        public static ICalUIRT GetUIRT()
        {
            return FactorySource.GetUIRT();
        }
        #endregion

        #region Hardware Cancel

        public static void CancelMeterConnect()
        {
            FactorySource.CancelMeterConnect();
        }
        public static void CancelSourceConnect()
        {
            FactorySource.CancelSourceConnect();
        }
        public static void CancelDisplayConnect()
        {
            FactorySource.CancelDisplayConnect();
        }
        #endregion


        #region Unknown Hardware Discovery

        public static string InventoryMetersUSB()
        {
            string message = "";
            try
            {
                // Any exception from the source is caught, and the caller gets the empty string
                // instead.
                message = FactorySource.InventoryMetersUSB();               
            }
            catch (System.Exception exc)
            {
                var unhandledMessage = exc.Message;
            }
            return message;
        }
        
        /// <summary>
        /// Unlike the USB inventory, exceptions from the source propagate to the caller here.
        /// </summary>
        public static string InventoryMeterSerial(int manufacturerMask, int portNumber)
        {
            return FactorySource.InventoryMeterSerial(manufacturerMask, portNumber);
        }
        #endregion
    }
}

/*
 * Factory contract that builds meter, source, display and infrared-device objects from their init
 * descriptions, lists attached meters, and cancels pending connection attempts for each hardware
 * kind.
 */
namespace CalAppPlatform
{
    public interface IHardwareFactorySource
    {
        ICalMeter GetMeter(int meterSerial, IMeterDeviceInfo deviceInfo);
        ICalSource GetSource(ISourceHardwareInit sourceInit);
        ICalDisplay GetDisplay(IDisplayInitObject displayInit);
        ICalUIRT GetUIRT();
        string InventoryMetersUSB();
        string InventoryMeterSerial(int manufacturerMask, int portNumber);
        void CancelMeterConnect();
        void CancelSourceConnect();
        void CancelDisplayConnect();
    }
}

/*
 * Meter description passed to IHardwareFactorySource.GetMeter: type ID, DLL and serial key.
 */
namespace CalAppPlatform
{
    public interface IMeterDeviceInfo
    {
        int MeterTypeID { get; }
        string Dll { get; }
        string SerialKey { get; }
    }
}

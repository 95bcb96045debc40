/*
 * Reports serial-port information read-only, once as text and once as a number.
 */
namespace CalAppPlatform
{
    public interface ICalQuerySerialPorts
    {
        string SerialPortsEx { get; }
        int SerialPorts { get; }
    }

}

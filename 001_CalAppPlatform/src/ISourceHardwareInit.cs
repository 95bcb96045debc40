/*
 * Connection settings passed to IHardwareFactorySource.GetSource: the transport to use (EXE,
 * serial port or socket) and its address, plus DVD and IR flags, a delay and the instance
 * identity.
 */
namespace CalAppPlatform
{
    public interface ISourceHardwareInit
    {
        string SourceKey { get; }
        string Path { get; }
        bool DVD { get; }
        bool IR { get; }
        bool EXE { get; }
        bool COMM { get; }
        bool Addressable { get; }
        bool Socket { get; }
        string Dll { get; }
        int SocketPort { get; }
        int CommPort { get; }
        int CommGroup { get; }
        int CommID { get; }
        string IP { get; }
        double Delay { get; }
        int HadwareID { get; }
        int InstanceNumber { get; }
    }
}

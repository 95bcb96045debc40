namespace CalAppPlatform
{
    /// <summary>
    ///  connect as where to send command (i.e. DLL)
    /// </summary>
    public interface IDisplayInitObject
    {
        /// <summary>
        /// Contract for everything needed to open one display connection; the transport is picked
        /// by EXE, COMM, Socket or Dll.
        /// </summary>
        DisplayDeviceInfo DisplayInfo { get; }
        //
        // Summary:
        //     ID of display device
        int DisplayID { get; }
        /// <summary>
        /// Tells apart several displays of the same DisplayID opened at once.
        /// </summary>
        int InstanceNumber { get; }
        //
        // Summary:
        //     DLL, if present, to be used for internal connection
        string Dll { get; }
        //
        // Summary:
        //     Indicates this ID is to be fed as an EXE and not an embedded DLL call
        bool EXE { get; }
        //
        // Summary:
        //     Indicates this display is capable responding to commands vis COMM (RS-232)
        bool Addressable { get; }
        //
        // Summary:
        //     Indicates that this display should be connected via a socket
        bool Socket { get; }
        //
        // Summary:
        //     IP adrress on the network to connect to via socket
        string IP { get; }
        //
        // Summary:
        //     True if to use Comm port at CommPort
        bool COMM { get; }
        //
        // Summary:
        //     Comm port number where the display can be connected if  COMM is true
        int CommPort { get; }
        //
        // Summary:
        //     If Socket is true, the port of the socket that auto-connection should use
        int SocketPort { get; }
        //
        // Summary:
        //     Commands to insert different groupping, such as WAIT's to allow for longer delays in the response of monitors
        int GridX { get; }
        //
        // Summary:
        //     Commands to insert different groupping, such as WAIT's to allow for longer delays in the response of monitors
        int GridY { get; }
        //
        // Summary:
        //     Connect to display via grouped COM port (allows multiple of these devices to be routed together in communications)
        int CommGroup { get; }
        //
        // Summary:
        //     ID within a group which is added to the display ID to form the telegram ID used on a network
        int CommID { get; }
    }
}

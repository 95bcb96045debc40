namespace CalAppPlatform 
{
    /// <summary>
    /// Type of connection that is currently being used with the display
    /// </summary>
    public enum ConnectionMethod
    {
        /// <summary>
        /// ConnectionMethod is not defined.
        /// </summary>
		NONE,
        
        /// <summary>
        /// Type of connection is wiith cal presenter using an IR blaster
        /// </summary>
        IR, 
        
        /// <summary>
        /// Type of connection is direct via a DLL or EXE with no external connection type
        /// </summary>
        EXE, 
        
        /// <summary>
        /// Type of connection is via serial port
        /// </summary>
        RS232, 
        
        /// <summary>
        /// Type of connection is via mutlticast network
        /// </summary>
        Addressable,
        
        /// <summary>
        /// Type of connection is via uncast network
        /// </summary>
        Network
    }
}

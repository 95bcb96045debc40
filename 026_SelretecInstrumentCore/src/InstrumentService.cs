namespace Selretec.InstrumentCore
{  
    using Selretec.IDeviceCommand;
    using Selretec.IInstrumentServiceContract;
    using Selretec.Rest.DTO;

    /// <summary>
    /// Each call resolves the IDeviceCmd driver for the instrument code in the request and hands
    /// the request on to it unchanged.
    /// </summary>
    public class InstrumentService : IInstrumentService
    {
        /// <summary>
        /// Gets the User
        /// </summary>
        /// <value>User</value>
        public UserIdentity User { get; set; }

        /// <summary>
        /// Gets the service
        /// </summary>
        /// <param name="instrument">Instrument</param>
        /// <returns>gets an instance of InstrumentCommand</returns>
        public InstrumentCommand GetCommand(Instrument instrument)
        {
            TenantContext tenantContext = null;
            // The tenant context is null; driver resolution depends only on the instrument code.
            IDeviceCmd deviceCmd = (IDeviceCmd)ServiceLocator.GetInstrumentInstance(instrument.InstrumentCode, tenantContext, typeof(IDeviceCmd));
            InstrumentCommand instrumentCommandResult = deviceCmd.GetCommand(instrument);
            return instrumentCommandResult;
        }

        /// <summary>
        /// Gets the service
        /// </summary>
        /// <param name="responseFormatInput">Response Format Input</param>
        /// <returns>gets an instance of ResponseDictionary</returns>
        public ResponseDictionary GetFormatOutputResponse(ResponseFormatInput responseFormatInput)
        {
            TenantContext tenantContext = null;
            // The instrument code in the response input picks the driver that formats the output.
            IDeviceCmd deviceCmd = (IDeviceCmd)ServiceLocator.GetInstrumentInstance(responseFormatInput.InstrumentCode, tenantContext, typeof(IDeviceCmd));
            ResponseDictionary formatOutputResponse = deviceCmd.GetFormatOutputResponse(responseFormatInput);
            return formatOutputResponse;
        }

        /// <summary>
        /// Gets the service
        /// </summary>
        /// <param name="commandCapability">Command Capability</param>
        /// <returns>gets an instance of CommandCapability</returns>
        public CommandCapability GetCommandCapability(CommandCapability commandCapability)
        {
            TenantContext tenantContext = null;
            // Both the driver lookup and the query use the same capability object.
            IDeviceCmd deviceCmd = (IDeviceCmd)ServiceLocator.GetInstrumentInstance(commandCapability.InstrumentCode, tenantContext, typeof(IDeviceCmd));
            CommandCapability getCommandCapability = deviceCmd.GetCommandCapability(commandCapability);
            return getCommandCapability;
        }

        /// <summary>
        /// Gets the remote command
        /// </summary>
        /// <param name="remoteCommand">Remote Command</param>
        /// <returns>gets an instance of RemoteCommand</returns>
        public RemoteCommand GetRemoteCommand(RemoteCommand remoteCommand)
        {
            TenantContext tenantContext = null;
            // The remote command's own instrument code picks which driver handles it.
            IDeviceCmd deviceCmd = (IDeviceCmd)ServiceLocator.GetInstrumentInstance(remoteCommand.InstrumentCode, tenantContext, typeof(IDeviceCmd));
            RemoteCommand remoteCommandResult = deviceCmd.GetRemoteCommand(remoteCommand);
            return remoteCommandResult;
        }
    }
}

namespace Selretec.BusinessProxy
{
    using Selretec.IBusinessServicesContract;
    using Selretec.Rest.DTO;

    /// <summary>
    /// StartUp Business Proxy
    /// </summary>
    public class StartUpBALProxy
    {
        /// <summary>
        /// Perform StartUp Business validation
        /// </summary>
        /// <param name="startUpResponse"> StartUp Request</param>
        /// <param name="user"> User Details</param>
        /// <returns> StartUp Response</returns>
        public static StartUpResponse Execute(StartUpResponse startUpResponse, UserIdentity user)
        {
            // The instance is transient, so setting User here does not leak to other callers.
            var startUpService = (IStartUpService)ServiceLocator.GetInstance(typeof(IStartUpService));

            startUpService.User = user;
            // User must be set before Execute, which is why it is assigned on the line above.
            return startUpService.Execute(startUpResponse);
        }
    }
}

namespace Selretec.BusinessProxy
{
    using Selretec.IBusinessServicesContract;
    using Selretec.Rest.DTO;

    /// <summary>
    /// Defines Properties and behavior for Log Out
    /// </summary>
    public class LogOutBALProxy
    {
        /// <summary>
        /// Logs out the Platform for a given user
        /// </summary>
        /// <param name="logout">Log Out Request</param>
        /// <param name="user">User Details</param>
        /// <returns>Log Out Details</returns>
        public static LogOut Process(LogOut logout, UserIdentity user)
        {
            // Each call gets a new instance, so the user set below belongs to this request alone.
            var logoutService = (ILogOut)ServiceLocator.GetInstance(typeof(ILogOut));

            logoutService.User = user;
            // Process runs after User is assigned, so the service sees the caller.
            return logoutService.Process(logout);
        }
    }
}

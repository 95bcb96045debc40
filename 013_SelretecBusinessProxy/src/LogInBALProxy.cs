namespace Selretec.BusinessProxy
{
    using System;
    using Selretec.IBusinessServicesContract;
    using ServiceStack.ServiceInterface.Auth;

    /// <summary>
    ///   Login Business Proxy for invoking LoginService.
    /// </summary>
    public static class LogInBALProxy
    {
        /// <summary>
        ///   Login method to authenticate with the specified parameters.
        /// </summary>
        /// <param name = "auth"> Authentication parameters.</param>
        /// <param name="loginAs">the entity name that tries to authenticate against the Selretec platform</param>
        /// <param name="tenantId">tenant id on whose behalf the login operation takes place</param>
        /// <returns> Login Response</returns>
        public static Object Login(Auth auth, string loginAs, string tenantId)
        {
            // The first call to any proxy may load and verify the whole business library, so it
            // can be slow or throw for a missing directory.
            var login = (ILogInService)ServiceLocator.GetInstance(typeof(ILogInService));

            // The result is returned as a plain object, whatever the service gives back.
            return login.Login(auth, loginAs, tenantId);
        }
    }
}

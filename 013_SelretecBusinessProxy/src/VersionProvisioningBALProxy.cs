namespace Selretec.BusinessProxy
{
    using Selretec.IBusinessServicesContract;
    using Selretec.Rest.DTO;

    /// <summary>
    /// Version Service Details
    /// </summary>
    public class VersionProvisioningBALProxy
    {
        /// <summary>
        /// Executes the Version Provision request
        /// </summary>
        /// <param name="versionProvision">Version Provision</param>
        /// <param name="user">User Details</param>
        /// <returns>Version Provision</returns>
        public static bool Execute(VersionProvision versionProvision, UserIdentity user)
        {
            // Transient lifestyle: a fresh service for each call, so assigning User is not shared
            // between threads.
            var versionProvisionService = (IVersionProvisionService)ServiceLocator.GetInstance(typeof(IVersionProvisionService));
            versionProvisionService.User = user;
            // The service reports through its bool result whether an upgrade applies.
            bool isUpgrade = versionProvisionService.Execute(versionProvision);
            return isUpgrade;
        }
    }
}

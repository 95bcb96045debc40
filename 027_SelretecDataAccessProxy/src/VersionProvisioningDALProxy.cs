/*
 * Runs one VersionProvision through IVersionProvisioningService and returns its untyped object
 * result. Execute is an instance method, so callers must create a VersionProvisioningDALProxy
 * first.
 */
using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;

namespace Selretec.DataAccessProxy
{
    public class VersionProvisioningDALProxy
    {
        public object Execute(VersionProvision versionProvision, UserIdentity user)
        {
            IVersionProvisioningService service = (IVersionProvisioningService)ServiceLocator.GetInstance(typeof(IVersionProvisioningService));
            service.User = user;
            return service.Execute(versionProvision);
        }
    }
}

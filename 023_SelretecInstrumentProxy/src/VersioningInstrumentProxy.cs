/*
 * Resolves a version-provision service per call, sets the user on it, and returns the boolean that
 * its Execute reports.
 */
using Selretec.IInstrumentServiceContract;
using Selretec.Rest.DTO;

namespace Selretec.InstrumentProxy
{
    public class VersioningInstrumentProxy
    {
        public static bool Execute(VersionProvision versionProvision, UserIdentity user)
        {
            var serviceInstance = (IVersionProvisionService)ServiceLocator.GetInstance(typeof(IVersionProvisionService));
            serviceInstance.User = user;
            return serviceInstance.Execute(versionProvision);
        }
    }
}

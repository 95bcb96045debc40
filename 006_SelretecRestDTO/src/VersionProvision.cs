/*
 * Asks about or sets provisioning of a version for a tenant and instrument. The typed reply is a
 * bool.
 */
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/VersionProvision", "GET,POST")]
    [Api("To get the registered agent data")]
    public class VersionProvision: IReturn<bool>
    {
        public string Id { get; set; }
        public string TenantId { get; set; }
        public string VersionId { get; set; }
        public string InstrumentCode { get; set; }
        public bool? VersionStatus { get; set; }
    }
}

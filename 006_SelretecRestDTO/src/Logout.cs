/*
 * GET request to /auth/logout that names the tenant and user. IReturnVoid means no response body
 * is expected.
 */
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/auth/logout", "GET")]
    public class LogOut: IReturnVoid
    {
        public string TenantId { get; set; }
        public string UserName { get; set; }
        public string LoginAs { get; set; }
    }
}

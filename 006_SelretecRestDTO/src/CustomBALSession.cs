/*
 * Extends ServiceStack's AuthUserSession with the tenant, login details and the Agent or User
 * object held for the session.
 */
using ServiceStack.ServiceInterface.Auth;
namespace Selretec.Rest.DTO
{
    public class CustomBALSession : AuthUserSession
    {
        public string LoginAs { get; set; }
        public string TenantId { get; set; }
        public string Password { get; set; }
        public Agent LoginAgent { get; set; }
        public User LoginUser { get; set; }
    }
}

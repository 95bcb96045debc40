/*
 * Represents a logged-in user. It can be fetched by Id, listed by TenantId, or changed through the
 * base route. Its declared replies are one user, a list of users, or nothing.
 */
using ServiceStack.ServiceHost;
using System;
using System.Collections.Generic;
using Selretec.Rest.Interface;


namespace Selretec.Rest.DTO
{
    [Route("/onlineuser", "GET, POST, PUT, DELETE")]
    [Route("/onlineuser/{Id}", "GET")]
    [Api("To get the online logged user data")]
    [Route("/onlineuserTenant/{TenantId}", "GET")]

    public class OnlineUser : IOnlineUser, IReturn<OnlineUser>, IReturn<List<OnlineUser>>, IReturnVoid
    {
        public String TenantId { get; set; }
        public String Id { get; set; }
        public String UserName { get; set; }
        public String Password { get; set; }
        public String EmailId { get; set; }
    }
}

/*
 * Registered user with tenant, credentials, email and user type. It is routed for CRUD and for GET
 * by Id, and its typed replies are one user or a list.
 */
using System.Collections.Generic;
using ServiceStack.ServiceHost;
using System;
using Selretec.Rest.Interface;

namespace Selretec.Rest.DTO
{
    [Route("/user", "GET,POST,PUT,DELETE")]
    [Route("/user/{Id}", "GET")]
    [Api("To get the registered user data")]
    public class User : IUser, IReturn<User>, IReturn<List<User>>
    {
        public String TenantId { get; set; }
        public String Id { get; set; }
        public String UserName { get; set; }
        public String Password { get; set; }
        public String EmailId { get; set; }
        public String UserType { get; set; }
    }
}

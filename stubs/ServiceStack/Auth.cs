// Stand-in for the ServiceStack v3 authentication request, response and session types
// (ServiceStack.ServiceInterface.Auth), which no package serves. Plain data: no sign-in service stands behind them.
using System.Collections.Generic;

namespace ServiceStack.ServiceInterface.Auth
{
    public class Auth
    {
        public string UserName { get; set; }

        public string Password { get; set; }
    }

    public class AuthResponse
    {
        public string UserName { get; set; }

        public string SessionId { get; set; }
    }

    public class AuthUserSession
    {
        public string UserAuthId { get; set; }

        public string UserName { get; set; }

        public bool IsAuthenticated { get; set; }

        public List<string> Roles { get; set; }
    }
}

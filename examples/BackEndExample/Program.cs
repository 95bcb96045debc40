// Calls the back end's session and provisioning proxies (Selretec.BusinessProxy) as a host would, on the demo stores
// the configuration selects: BackEndExample <tier zip> [user name] [password].
using System;
using System.Configuration;
using System.IO;
using Newtonsoft.Json;
using Selretec.BusinessProxy;
using Selretec.DataAccessProxy;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using ServiceStack.ServiceInterface.Auth;

namespace BackEndExample
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // With no tier zip the program prints usage and exits with 2. A refused login exits
            // with 1 and a full run with 0, so a script can tell the three cases apart.
            if (args.Length < 1)
            {
                Console.WriteLine("usage: BackEndExample <tier zip> [user name] [password]");
                return 2;
            }
            // TenantId and UserId come from configuration, and every later call uses this one
            // identity or its TenantId.
            var user = new UserIdentity { TenantId = ConfigurationHelper.GetTenantId(), UserId = ConfigurationHelper.GetUserId() };
            var userName = ConfigurationManager.AppSettings["UserName"];
            // The configured user is written to the store before login. The command-line name and
            // password override only the login attempt, not this record, so other arguments can be
            // refused.
            UserDALProxy.Insert(new User { TenantId = user.TenantId, UserName = userName, Password = ConfigurationManager.AppSettings["Password"] });

            var auth = new Auth { UserName = args.Length > 1 ? args[1] : userName, Password = args.Length > 2 ? args[2] : ConfigurationManager.AppSettings["Password"] };
            try
            {
                // Login reports a refusal as ArgumentException, which is caught below; any other
                // exception is not caught and ends the program.
                var login = (AuthResponse)LogInBALProxy.Login(auth, "USER", user.TenantId);
                Console.WriteLine("Login {0}: session {1}", login.UserName, login.SessionId);
            }
            catch (ArgumentException ex)
            {
                Console.WriteLine("Login {0} refused: {1}", auth.UserName, ex.Message);
                return 1;
            }

            var startUp = StartUpBALProxy.Execute(new StartUpResponse { TenantId = user.TenantId, UserId = user.UserId }, user);
            var json = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
            // The userIdentity entry is skipped; every other start-up entry is printed as JSON
            // with null members left out.
            foreach (var output in startUp.OutputValue)
                if (output.Key != "userIdentity")
                    Console.WriteLine("Start-up {0}: {1}", output.Key, JsonConvert.SerializeObject(output.Value, json));

            // The inserted record supplies the Id and VersionId that provisioning reads, so the
            // insert must come first. InputUrlPath is the zip argument made absolute.
            var version = TenantTierVersionDALProxy.Insert(new TenantTierVersion { TenantId = user.TenantId, TierCode = "Business", VersionId = "1", DeploymentType = "FolderPath", InputUrlPath = Path.GetFullPath(args[0]), DllPath = "Business" });
            var provisioned = VersionProvisioningBALProxy.Execute(new VersionProvision { Id = version.Id, TenantId = user.TenantId, VersionId = version.VersionId }, user);
            // The folder listed is dllplugins/<VersionId>/<DllPath> under the executable's folder,
            // here dllplugins/1/Business. Directory.GetFiles throws if that folder does not exist.
            var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dllplugins", version.VersionId, version.DllPath);
            Console.WriteLine("Provisioning {0}: {1}", provisioned, folder);
            foreach (var file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                Console.WriteLine("  " + file.Substring(folder.Length + 1));

            var logOut = LogOutBALProxy.Process(new LogOut { TenantId = user.TenantId, UserName = auth.UserName, LoginAs = "USER" }, user);
            Console.WriteLine("Logout {0} ({1})", logOut.UserName, logOut.LoginAs);
            return 0;
        }
    }
}

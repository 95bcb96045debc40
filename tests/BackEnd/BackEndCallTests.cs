/*
 * Calls the back-end proxies directly against the tenant and user that ConfigurationHelper
 * supplies, so the data those ids already hold shapes the results. Records the tests insert get a
 * fresh GUID as their name or version, so repeated runs do not collide with rows left by earlier
 * ones. The tests cover the start-up output dictionary, user and agent log-in and log-out, and
 * tier version provisioning, which extracts a zip built on the fly and removes it again in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Selretec.BusinessProxy;
using Selretec.DataAccessProxy;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using ServiceStack.ServiceInterface.Auth;
using Xunit;

namespace Tests.BackEnd
{
    public class BackEndCallTests
    {
        /// <summary>
        /// Both ids come from configuration, so every test that uses this identity runs against the
        /// same tenant and user.
        /// </summary>
        static UserIdentity ConfiguredUser()
        {
            return new UserIdentity { TenantId = ConfigurationHelper.GetTenantId(), UserId = ConfigurationHelper.GetUserId() };
        }

        [Fact]
        public void StartUpReturnsNewDocumentGridListAndSettings()
        {
            var user = ConfiguredUser();

            // The request carries the same tenant and user ids as the identity; OutputValue is
            // keyed by IDS_OBJ names, and each entry is cast to the type the test expects.
            var output = StartUpBALProxy.Execute(new StartUpResponse { TenantId = user.TenantId, UserId = user.UserId }, user).OutputValue;

            Assert.Equal("New Document1", ((WindowDocument)output["IDS_OBJ_WINDOW_DOCUMENT"]).WindowDocumentName);
            // The exact count depends on the data configured for the tenant, so changing that data
            // breaks this assertion.
            Assert.Equal(59, ((List<WindowDocumentDataList>)output["IDS_OBJ_WINDOW_DATALIST"]).Count);
            Assert.False(((RemoteCommand)output["IDS_OBJ_REMOTECOMMAND"]).IsRemoteEnable);
            Assert.Equal("", ((UserInstrumentStatus)output["IDS_OBJ_INSTRUMENTSTATUS"]).InstrumentStatus["SerialNo"]);
            Assert.True(output.ContainsKey("IDS_OBJ_MEASUREMENT_SETTING"));
        }

        [Fact]
        public void UserLoginGivesASessionAndRefusesUnknownOrWrongPassword()
        {
            var tenantId = ConfigurationHelper.GetTenantId();
            // A new GUID name means the inserted user cannot clash with one left by an earlier
            // run.
            var name = Guid.NewGuid().ToString();
            UserDALProxy.Insert(new User { TenantId = tenantId, UserName = name, Password = "pw" });

            var response = (AuthResponse)LogInBALProxy.Login(new Auth { UserName = name, Password = "pw" }, "USER", tenantId);

            Assert.Equal(name, response.UserName);
            Assert.False(string.IsNullOrEmpty(response.SessionId));
            // A wrong password must give this exact message, so rewording it in the log-in code
            // breaks the test.
            Assert.Equal("Invalid UserName and Password", Assert.Throws<ArgumentException>(() => LogInBALProxy.Login(new Auth { UserName = name, Password = "other" }, "USER", tenantId)).Message);
            // Here the login type is passed as lowercase "user" together with an unknown name, so
            // the exception is expected whether or not the login type is matched
            // case-insensitively.
            Assert.Throws<ArgumentException>(() => LogInBALProxy.Login(new Auth { UserName = "nobody", Password = "pw" }, "user", tenantId));
        }

        [Fact]
        public void AgentLogsInAndOut()
        {
            var tenantId = ConfigurationHelper.GetTenantId();
            // Insert returns the stored agent, whose Id is compared later with the AgentId in the
            // log-in response.
            var agent = AgentDALProxy.Insert(new Agent { TenantId = tenantId, AgentName = Guid.NewGuid().ToString(), Password = "pw" });

            var response = LogInBALProxy.Login(new Auth { UserName = agent.AgentName, Password = "pw" }, "AGENT", tenantId);
            var logOut = LogOutBALProxy.Process(new LogOut { TenantId = tenantId, UserName = agent.AgentName, LoginAs = "AGENT" }, null);

            // The response type is not cast here, so AgentId and SessionId are read by reflection;
            // GetProperty returns null if either is renamed, and the test then fails with
            // NullReferenceException.
            Assert.Equal(agent.Id, response.GetType().GetProperty("AgentId").GetValue(response));
            Assert.NotNull(response.GetType().GetProperty("SessionId").GetValue(response));
            Assert.Equal(agent.AgentName, logOut.UserName);
            Assert.Throws<ArgumentException>(() => LogInBALProxy.Login(new Auth { UserName = "nobody", Password = "pw" }, "AGENT", tenantId));
        }

        [Fact]
        public void UserLogOutDefaultsToUser()
        {
            // LoginAs is left unset, and the response is expected to report "USER".
            var logOut = LogOutBALProxy.Process(new LogOut { TenantId = ConfigurationHelper.GetTenantId(), UserName = "nobody" }, null);

            Assert.Equal("USER", logOut.LoginAs);
        }

        [Fact]
        public void ProvisioningExtractsTheTierZipUnderItsVersionFolder()
        {
            var user = ConfiguredUser();
            var zip = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".zip");
            // The archive and the writer must be disposed before provisioning runs, because
            // ZipArchive writes its central directory only on dispose; without that the zip cannot
            // be read.
            using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
                using (var writer = new StreamWriter(archive.CreateEntry("sub/Plugin.txt").Open()))
                    writer.Write("plug-in");
            // The version points at the temp zip through the FolderPath deployment type. With
            // DllPath "/Business", sub/Plugin.txt is expected at
            // BaseDirectory/dllplugins/<VersionId>/Business/sub/Plugin.txt.
            var version = TenantTierVersionDALProxy.Insert(new TenantTierVersion { TenantId = user.TenantId, TierCode = "Business", VersionId = Guid.NewGuid().ToString(), DeploymentType = "FolderPath", InputUrlPath = zip, DllPath = "/Business" });
            var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dllplugins", version.VersionId);
            try
            {
                Assert.True(VersionProvisioningBALProxy.Execute(new VersionProvision { Id = version.Id, TenantId = user.TenantId, VersionId = version.VersionId }, user));
                Assert.Equal("plug-in", File.ReadAllText(Path.Combine(folder, "Business", "sub", "Plugin.txt")));
                // Id "none" matches no record, and the test expects this exact message.
                Assert.Equal("TenantTierVersion not Available", Assert.Throws<ArgumentException>(() => VersionProvisioningBALProxy.Execute(new VersionProvision { Id = "none", TenantId = user.TenantId }, user)).Message);
            }
            finally
            {
                File.Delete(zip);
                // The folder may be missing if extraction failed, so it is checked before the
                // recursive delete.
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }
    }
}

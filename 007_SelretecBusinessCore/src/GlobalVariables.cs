/*
 * Resolves business-tier services per tenant by loading plugin DLLs from a versioned dllplugins
 * folder into a SimpleInjector container cached by tenant id, and provisions those folders by
 * extracting zip packages while evicting cached containers. ServiceLocator and
 * VersionProvisioningService both take the single VersioningLock, so a container is never built
 * while a package for it is being extracted. The rest of the file is the service layer around
 * this: startup fills a response with user, window and instrument data from parallel loaders,
 * login and logout maintain online user and agent records, and device jobs are handed to the
 * workflow with the caller's identity.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Selretec.Rest.DTO;
using SimpleInjector;
using ServiceStack.ServiceInterface.Auth;

namespace Selretec.BusinessCore
{
    #region GlobalVariables

    /// <summary>
    /// Holds process-wide state shared between container loading and version provisioning.
    /// </summary>
    public static class GlobalVariables
    {
        /// <summary>
        /// Used only as a monitor object; ServiceLocator and UnZipDll lock on this same instance so
        /// loading and extraction exclude each other.
        /// </summary>
        public static readonly VersioningLock VersioningLock = new VersioningLock();
    }
    #endregion GlobalVariables
}

#region ServiceLocator
namespace Selretec.BusinessCore
{
    using Selretec.Rest.DTO;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Caches one dependency-injection container per tenant, built from plugin DLLs on first
    /// request and rebuilt after versioning evicts it.
    /// </summary>
    internal static class ServiceLocator
    {
        /// <summary>
        /// Keyed by TenantId alone, so a tenant holds one container whatever version it runs;
        /// entries are removed by AddToTenantContainer before rebuilding and by UnZipDll when a
        /// package is re-extracted.
        /// </summary>
        public static readonly ConcurrentDictionary<string, SimpleInjector.Container> AllContainer = new ConcurrentDictionary<string, Container>();
        /// <summary>
        /// Checks without a lock first, then takes the lock and checks again so that two threads
        /// racing on a missing tenant build its container only once. The final lookup happens under
        /// a second lock because eviction can occur between the two blocks.
        /// </summary>
        public static object GetTenantInstance(TenantTierVersion tenantTierVersion, Type serviceType)
        {
            var hasComponent = HasComponent(tenantTierVersion);
            Container declaringContainerOfBLType = null;
            if (!hasComponent)
            {
                lock (GlobalVariables.VersioningLock)
                {
                    hasComponent = HasComponent(tenantTierVersion);
                    if (!hasComponent)
                    {
                        declaringContainerOfBLType = LoadTenantContainer(tenantTierVersion, serviceType);
                    }
                }
            }
            // UnZipDll removes entries only while holding this lock, so the entry cannot vanish
            // between the check and the indexer read that follows.
            lock (GlobalVariables.VersioningLock)
            {
                // Versioning may have removed the container since the check above.
                if (!HasComponent(tenantTierVersion))
                    LoadTenantContainer(tenantTierVersion, serviceType);
                declaringContainerOfBLType = AllContainer[tenantTierVersion.TenantId];
            }
            // Resolution runs outside the lock; with the Transient registrations made below, each
            // call yields a new instance, and SimpleInjector throws if serviceType was never
            // registered.
            return declaringContainerOfBLType.GetInstance(serviceType);
        }

        /// <summary>
        /// Reads the shared dictionary without locking, so the answer can be stale by the time the
        /// caller acts on it; this is why callers check again under the lock.
        /// </summary>
        public static bool HasComponent(TenantTierVersion tenantTierVersion)
        {
            if ((AllContainer == null) || (!AllContainer.ContainsKey(tenantTierVersion.TenantId)) ||
                 AllContainer[tenantTierVersion.TenantId] == null)
                    return false;
            return true;
        }

        #region Private Methods
        /// <summary>
        /// Builds the plugin folder as BaseDirectory\dllplugins\{VersionId}\{DllPath}, provisions
        /// it once if missing, then builds and caches the container. It is called while
        /// VersioningLock is held, and DoVersioningForTenant takes that lock again in UnZipDll; C#
        /// locks are reentrant, so the same thread does not deadlock.
        /// </summary>
        private static Container LoadTenantContainer(TenantTierVersion tenantTierVersion, Type serviceType)
        {
            string dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dllplugins", tenantTierVersion.VersionId, tenantTierVersion.DllPath);
            string dllName = tenantTierVersion.DllName;
            var directoryInfo = new DirectoryInfo(dllPath);
            if (!directoryInfo.Exists)
            {
                // Only Id is passed, so provisioning looks up the version row by Id; if extraction
                // still leaves no folder, the request fails with an exception.
                VersionProvisioningService.DoVersioningForTenant(new VersionProvision() { Id = tenantTierVersion.Id });
                directoryInfo = new DirectoryInfo(dllPath);
                if (!directoryInfo.Exists)
                    throw new Exception("Dll Path not Found");
            }

            // The sequence is lazy, so assemblies are actually loaded when AddToTenantContainer
            // enumerates it.
            IEnumerable<Type> pluginTypes = GetPlugins(tenantTierVersion, dllPath, dllName);

            {
                Container container = AddToTenantContainer(tenantTierVersion, pluginTypes);
                return container;
            }
        }

        /// <summary>
        /// Loads every file whose extension ends in .dll, compared in lower case so ".DLL" also
        /// matches, and collects its exported types. It keeps only types from the module whose file
        /// name equals dllName (for example "Selretec.BusinessWorkflow.dll") and that implement at
        /// least one interface.
        /// </summary>
        private static IEnumerable<Type> GetPlugins(TenantTierVersion tenantModuleVersion, string dllPath, string dllName)
        {
            IEnumerable<Type> pluginTypes = new DirectoryInfo(dllPath)
                .GetFiles()
                .Where(kvp => kvp.Extension.ToLower().EndsWith(".dll"))
                .SelectMany(kvp => Assembly.LoadFile(kvp.FullName).GetExportedTypes());

            IEnumerable<Type> types = pluginTypes.Where(kvp => kvp.Module.Name == dllName && kvp.GetInterfaces().Any());
            return types;
        }

        /// <summary>
        /// Replaces the tenant's container with a new one. Each plugin is registered as Transient
        /// under the first interface GetInterfaces returns. Because overriding is allowed, a later
        /// type for the same interface replaces an earlier one instead of throwing.
        /// </summary>
        private static Container AddToTenantContainer(TenantTierVersion tenantTierVersion, IEnumerable<Type> pluginTypes)
        {
            Container container = null;
            lock (AllContainer)
            {
                // The old entry is removed before the new container is verified, so if Verify
                // throws, the tenant is left with no cached container and the next request
                // rebuilds it.
                if (AllContainer.ContainsKey(tenantTierVersion.TenantId))
                {
                    Container temp;
                    AllContainer.TryRemove(tenantTierVersion.TenantId, out temp);
                }
                container = new Container()
                {
                    Options = { AllowOverridingRegistrations = true }
                };
                foreach (var plugin in pluginTypes)
                {
                    container.Register(plugin.GetInterfaces().First(), plugin, Lifestyle.Transient);
                }
                container.Verify(); //Well, sort of mandatory for production stuff

                // Reached only after Verify succeeds, so only verified containers are ever
                // published to the cache.
                AllContainer.TryAdd(tenantTierVersion.TenantId, container);
            }

            return container;
        }
        #endregion
    }
}
#endregion ServiceLocator

#region Selretec.BusinessCore Tenant Context helper
namespace Selretec.BusinessCore
{
    using ContextServices;
    using DataAccessProxy;
    using Rest.DTO;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Builds the Business-tier context for a tenant, preferring data already held by the ambient
    /// user context.
    /// </summary>
    public class TenantContextHelper
    {
        public TenantContext GetTenantContext(string tenantId)
        {
            TenantContext tenantContextBusiness = new TenantContext();
            tenantContextBusiness.TenantId = tenantId;
            tenantContextBusiness.TierCode = "Business";

            // The ambient context is reused only for the same tenant; otherwise the context is
            // loaded through TenantContextDALProxy from the tenant id and tier code.
            if (ContextService.UserTenantContext != null && ContextService.UserTenantContext.TenantId == tenantId)
            {
                GetFromContextService(tenantContextBusiness);
            }
            else
            {
                tenantContextBusiness = TenantContextDALProxy.Get(tenantContextBusiness);
            }

            // Whatever the source, the current tier version is replaced with a fixed Business
            // entry naming the workflow DLL; it carries no VersionId or DllPath.
            tenantContextBusiness.CurrentTenantTierVersion = new TenantTierVersion()
            {
                TenantId = tenantId,
                TierCode = "Business",
                DllName = "Selretec.BusinessWorkflow.dll"
            };
            if (tenantContextBusiness.CurrentTenantTierVersion == null)
            {
                throw new ArgumentException("TenantModuleVersion is null in tenantContext For Business");
            }

            return tenantContextBusiness;
        }

        /// <summary>
        /// Copies tenant details, connection strings and tier versions from
        /// ContextService.UserTenantContext onto the new context.
        /// </summary>
        private static void GetFromContextService(TenantContext tenantContextBusiness)
        {
            tenantContextBusiness.TenantDetails = ContextService.UserTenantContext.TenantDetails;
            tenantContextBusiness.TenantAllConnectionStrings = ContextService.UserTenantContext.TenantAllConnectionStrings;
            tenantContextBusiness.TenantAllTierVersions = ContextService.UserTenantContext.TenantAllTierVersions;
        }
    }
}
#endregion Selretec.BusinessCore Tenant Context helper

#region Selretec.BusinessCore StartUp Service
namespace Selretec.BusinessCore
{
    using ContextServices;
    using DataAccessProxy;
    using IBusinessServicesContract;
    using Rest.DTO;
    using RuleEngineProxy;
    using System;
    using System.Threading.Tasks;
    using Utilities;

    /// <summary>
    /// Prepares everything a client needs after login: identity, tenant context, a new window
    /// document and per-user settings, gathered into startUpResponse.OutputValue under fixed keys.
    /// </summary>
    public class StartUpService : IStartUpService
    {
        public UserIdentity User { get; set; }

        /// <summary>
        /// The loaders run in parallel, and each one adds its own distinct key to OutputValue while
        /// locking that dictionary, because Dictionary is not safe for concurrent writes. WaitAll
        /// rethrows loader failures as an AggregateException, which is logged. The response is then
        /// returned holding whatever entries were added before the failure.
        /// </summary>
        public StartUpResponse Execute(StartUpResponse startUpResponse)
        {
            TenantContext tenantContext;
            try
            {
                // User must be assigned before the tasks start, because the loaders read TenantId,
                // UserId and the identity itself from this.User.
                User = new UserIdentity();
                User.UserId = startUpResponse.UserId;
                User.TenantId = startUpResponse.TenantId;
                tenantContext = new TenantContextHelper().GetTenantContext(startUpResponse.TenantId);
                User.UserTenantContext = tenantContext;
                startUpResponse.OutputValue = new System.Collections.Generic.Dictionary<string, object>();
                startUpResponse.OutputValue.Add("userIdentity", User);

                // Not added to taskList, so the method neither waits for the rule engines to load
                // nor sees their exceptions.
                new TaskFactory().StartNew(() => { LoadAllRuleEngine(); });

                var taskList = new System.Collections.Generic.List<System.Threading.Tasks.Task>();
                Task tempTask = new TaskFactory().StartNew(() => { LoadWindow(startUpResponse); });
                taskList.Add(tempTask);

                tempTask = new TaskFactory().StartNew(() => { this.LoadWindowDataList(startUpResponse); });
                taskList.Add(tempTask);

                tempTask = new TaskFactory().StartNew(() => { LoadInstrumentStatus(startUpResponse); });
                taskList.Add(tempTask);

                tempTask = new TaskFactory().StartNew(() => { this.LoadUserComSetting(startUpResponse); });
                taskList.Add(tempTask);

                tempTask = new TaskFactory().StartNew(() => { this.LoadMeasurementModeSetting(startUpResponse); });
                taskList.Add(tempTask);

                tempTask = new TaskFactory().StartNew(() => { this.LoadRemoteSetting(startUpResponse); });
                taskList.Add(tempTask);

                // Blocks until all six loaders finish; if any throws, this throws
                // AggregateException after every task has completed.
                System.Threading.Tasks.Task.WaitAll(taskList.ToArray());
                return startUpResponse;
             
            }
            catch (AggregateException ex)
            {
                // Only the first inner exception is logged; other loader failures in the same
                // aggregate are not.
                Logger.Error(ex.InnerException);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
            // Reached only after an exception has been logged.
            return startUpResponse;
        }

        #region Private Methods

        /// <summary>
        /// Creates an InstrumentRuleEngine and asks it to load all rule engines into context; it
        /// runs on a background task from Execute.
        /// </summary>
        public void LoadAllRuleEngine()
        {
            InstrumentRuleEngine instrumentRuleEngine = new InstrumentRuleEngine();
            instrumentRuleEngine.LoadAllRuleEnineInContext();
        }

        /// <summary>
        /// Makes no data call: it builds an instrument status with an empty instrument code and
        /// eight named fields, each holding an empty string.
        /// </summary>
        private static void LoadInstrumentStatus(StartUpResponse startUpResponse)
        {
            UserInstrumentStatus userInstrumentStatus = new UserInstrumentStatus();
            userInstrumentStatus.TenantId = startUpResponse.TenantId;
            userInstrumentStatus.UserId = startUpResponse.UserId;
            userInstrumentStatus.InstrumentCode = string.Empty;
            userInstrumentStatus.InstrumentStatus = new Dictionary<string, object>();
            userInstrumentStatus.InstrumentStatus.Add("SerialNo", string.Empty);
            userInstrumentStatus.InstrumentStatus.Add("ROMVersion", string.Empty);
            userInstrumentStatus.InstrumentStatus.Add("IDS_MEASUREMODE", string.Empty);
            userInstrumentStatus.InstrumentStatus.Add("IDS_GEOMETRY", string.Empty);
            userInstrumentStatus.InstrumentStatus.Add("IDS_MEASUREAREA", string.Empty);
            userInstrumentStatus.InstrumentStatus.Add("IDS_SPECULARCOMPONENT", string.Empty);
            userInstrumentStatus.InstrumentStatus.Add("IDS_UVTYPE", string.Empty);
            userInstrumentStatus.InstrumentStatus.Add("IDS_MEASURECONDITION", string.Empty);
            lock (startUpResponse.OutputValue)
            {
                startUpResponse.OutputValue.Add("IDS_OBJ_INSTRUMENTSTATUS", userInstrumentStatus);
            }
        }

        /// <summary>
        /// Uses the first remote setting for the user. IsTarget selects the target or sample
        /// measurement status. With a null or empty list, remote is disabled and RemoteMeasStatus
        /// keeps its default.
        /// </summary>
        private void LoadRemoteSetting(StartUpResponse startUpResponse)
        {
            RemoteSetting remoteSetting = new RemoteSetting();
            remoteSetting.TenantId = this.User.TenantId;
            remoteSetting.UserId = this.User.UserId;
            var remoteSettingList = RemoteSettingDALProxy.Get(remoteSetting, this.User);
            RemoteCommand rorCommand = new RemoteCommand();
            if (remoteSettingList != null && remoteSettingList.Count > 0)
            {
                remoteSetting = remoteSettingList.First();
                rorCommand.IsRemoteEnable = remoteSetting.RemoteEnable;
                if (remoteSetting.IsTarget)
                {
                    rorCommand.RemoteMeasStatus = "REMOTE_MEASURE_TARGET";
                }
                else
                {
                    rorCommand.RemoteMeasStatus = "REMOTE_MEASURE_SAMPLE";
                }
            }
            else
            {
                rorCommand.IsRemoteEnable = false;
            }
            lock (startUpResponse.OutputValue)
            {
                startUpResponse.OutputValue.Add("IDS_OBJ_REMOTECOMMAND", rorCommand);
            }

        }

        /// <summary>
        /// Whatever the DAL returns, including null, is added under the measurement setting key.
        /// </summary>
        private void LoadMeasurementModeSetting(StartUpResponse startUpResponse)
        {
            MeasurementModeSetting measurementModeSetting = new MeasurementModeSetting();
            measurementModeSetting.TenantId = this.User.TenantId;
            measurementModeSetting.UserId = this.User.UserId;
            measurementModeSetting = MeasurementModeSettingDALProxy.Get(measurementModeSetting, this.User);
            lock (startUpResponse.OutputValue)
            {
                startUpResponse.OutputValue.Add("IDS_OBJ_MEASUREMENT_SETTING", measurementModeSetting);
            }
        }

        /// <summary>
        /// Unlike the other loaders, this one adds its key only when at least one setting exists,
        /// so IDS_OBJ_USERCOMSETTING can be absent from the response.
        /// </summary>
        private void LoadUserComSetting(StartUpResponse startUpResponse)
        {
            var userComSettings = UserComSettingDALProxy.Get(new UserComSetting
            {
                TenantId = startUpResponse.TenantId,
                UserId = startUpResponse.UserId
            }
           , User
           );

            if (userComSettings != null && userComSettings.Count > 0)
                lock (startUpResponse.OutputValue)
                {
                    startUpResponse.OutputValue.Add("IDS_OBJ_USERCOMSETTING", userComSettings.First());
                }

        }

        /// <summary>
        /// Reads the tenant's GridListItem setting, which is expected to be an object[] of strings,
        /// and creates one data list entry per code; for example ["A","B"] gives two entries with
        /// DataListItemCode A and B. If the setting is missing, is not an array or is empty, null
        /// is added instead.
        /// </summary>
        private void LoadWindowDataList(StartUpResponse startUpResponse)
        {
            var tenantSetting = new TenantSetting
            {
                TenantId = this.User.TenantId
            };

            tenantSetting = TenantSettingDALProxy.Get(tenantSetting, this.User);
            List<WindowDocumentDataList> windowDataLists = null;
            if (tenantSetting != null && tenantSetting.NameValueCollection.ContainsKey("GridListItem"))
            {
                var gridListItemCodeArray = tenantSetting.NameValueCollection["GridListItem"] as object[];
                if (gridListItemCodeArray != null && gridListItemCodeArray.Length > 0)
                {
                    windowDataLists = new List<WindowDocumentDataList>();
                    // The foreach casts each element to string, so a non-string element throws
                    // InvalidCastException and fails this loader.
                    foreach (string gridListItemCode in gridListItemCodeArray)
                    {
                        WindowDocumentDataList windowDocumentDataList = new WindowDocumentDataList();
                        windowDocumentDataList.DataListItemCode = gridListItemCode;
                        windowDataLists.Add(windowDocumentDataList);
                    }
                }
            }
            lock (startUpResponse.OutputValue)
            {
                startUpResponse.OutputValue.Add("IDS_OBJ_WINDOW_DATALIST", windowDataLists);
            }
        }

        /// <summary>
        /// Inserts a new window document and records its id on User. User is the same object
        /// already stored under "userIdentity", so the id also shows up there.
        /// </summary>
        private void LoadWindow(StartUpResponse startUpResponse)
        {
            WindowDocument windowDocument = CreateWindow();
            User.WindowDocumentId = windowDocument.WindowDocumentId;
            lock (startUpResponse.OutputValue)
            {
                startUpResponse.OutputValue.Add("IDS_OBJ_WINDOW_DOCUMENT", windowDocument);
            }
        }

        /// <summary>
        /// Fills a detail document with a new GUID, a fixed default name and the user's ids, then
        /// returns the object that the DAL Insert gives back rather than the local one.
        /// </summary>
        private WindowDocument CreateWindow()
        {
            WindowDocument windowDocument = new WindowDocument();
            windowDocument.WindowDocumentId = Helper.GetGuid();
            windowDocument.WindowDocumentName = "New Document1";
            windowDocument.WindowDocumentType = "Detail";
            windowDocument.UserId = User.UserId;
            windowDocument.CreatedBy = User.UserId;
            windowDocument.Status = true;
            windowDocument.TenantId = User.TenantId;
            windowDocument = WindowDocumentDALProxy.Insert(windowDocument,this.User);
            return windowDocument;
        }
        #endregion Private Methods
    }
}
#endregion Selretec.BusinessCore StartUp Service

#region Selretec.BusinessCore Log In Service
namespace Selretec.BusinessCore
{
    using DataAccessProxy;
    using IBusinessServicesContract;
    using Rest.DTO;
    using ServiceStack.Common;
    using ServiceStack.ServiceInterface.Auth;
    using System.Linq;

    /// <summary>
    /// Validates credentials for either an agent or a user and records the outcome in Session.
    /// </summary>
    public class LogInService : ILogInService
    {
        /// <summary>
        /// Filled by IsValidLogin; Login reads LoginAgent or LoginUser from it afterwards, so
        /// validation has to run first.
        /// </summary>
        public CustomBALSession Session = new CustomBALSession();

        /// <summary>
        /// Throws ArgumentException on bad credentials. For loginAs "AGENT" (any case) it returns
        /// an anonymous object holding AgentId and a new SessionId; for any other value it returns
        /// an AuthResponse with UserName and a new SessionId. The session id is not stored in
        /// Session.
        /// </summary>
        public object Login(Auth auth, string loginAs, string tenantId)
        {
            var authResponse = new AuthResponse();
            var valid = IsValidLogin(loginAs, tenantId, auth.UserName, auth.Password);

            if (valid == false) throw new System.ArgumentException("Invalid UserName and Password");

            authResponse.UserName = auth.UserName;
            authResponse.SessionId = Utilities.Helper.GetGuid();

            // The comparison uses ToUpper, so "agent" and "Agent" both take the agent branch, and
            // a null loginAs throws.
            var id = loginAs.ToUpper() == "AGENT" ? Session.LoginAgent.Id : Session.LoginUser.Id;
            if (loginAs.ToUpper() == "AGENT")
            {
                return new { AgentId = id, SessionId = authResponse.SessionId };
            }
            return authResponse;
        }

        /// <summary>
        /// Resets Roles first, then validates against the agent or user store. If no online record
        /// exists, the account is passed to Update as an online record. On success, Roles ends as
        /// ["Agent","Admin"] or ["User","Admin"]. On failure it returns false, leaving Roles empty
        /// and the rest of Session unchanged.
        /// </summary>
        public bool IsValidLogin(string loginAs, string tenantId, string userName, string password)
        {
            this.Session.Roles = new System.Collections.Generic.List<string>();
            if (loginAs.ToUpper() == "AGENT")
            {
                var agent = this.LoginAgentValidate(tenantId, userName, password);

                if (agent == null) return false;
                var existing = new OnlineAgent() { Id = agent.Id };
                var onlineAgentsList = OnlineAgentDALProxy.Get(existing);
                if (onlineAgentsList == null || onlineAgentsList.Count <= 0)
                {
                    OnlineAgentDALProxy.Update(agent.TranslateTo<OnlineAgent>());
                }
                Session.LoginAgent = agent;
                this.Session.Roles.Add("Agent");
            }
            else
            {
                var user = this.LoginUserValidate(tenantId, userName, password);
                if (user == null) return false;
                var existing = new OnlineUser() { Id = user.Id };
                var onlineUsersList = OnlineUserDALProxy.Get(existing);
                if (onlineUsersList == null || onlineUsersList.Count <= 0)
                {
                    OnlineUserDALProxy.Update(user.TranslateTo<OnlineUser>());
                }

                Session.LoginUser = user;
                this.Session.Roles.Add("User");
            }

            this.Session.UserAuthId = userName;
            this.Session.UserName = userName;
            this.Session.Password = password;
            this.Session.LoginAs = loginAs;
            this.Session.IsAuthenticated = true;
            this.Session.TenantId = tenantId;
            this.Session.Roles.Add("Admin");
            return true;
        }

        /// <summary>
        /// Looks up agents by name and tenant and compares the first match's password with
        /// string.Equals, which is ordinal and case-sensitive. It returns null if there is no match
        /// or the password differs; a stored null Password throws.
        /// </summary>
        public Agent LoginAgentValidate(string tenantId, string userName, string password)
        {
            var agents = AgentDALProxy.Get(new Agent
            {
                AgentName = userName,
                TenantId = tenantId
            });

            if (agents == null || agents.Count <= 0 || !(agents.First().Password.Equals(password)))
                return null;

            return agents.First();
        }

        /// <summary>
        /// Same lookup and comparison as LoginAgentValidate, against users.
        /// </summary>
        public User LoginUserValidate(string tenantId, string userName, string password)
        {
            var users = UserDALProxy.Get(new User
            {
                UserName = userName,
                TenantId = tenantId
            });

            if (users == null || users.Count <= 0 || !(users.First().Password.Equals(password)))
                return null;
            return users.First();
        }
        #region Private Methods
        #endregion Private Methods
    }
}
#endregion Selretec.BusinessCore Log In Service

#region Selretec.BusinessCore Device Handler Service
namespace Selretec.BusinessCore
{
    using BusinessWorkflow;
    using CommunicationProxy;
    using IBusinessServicesContract;
    using Rest.DTO;
    /// <summary>
    /// Passes device work and COM port queries to the workflow and communication layers under the
    /// caller's identity.
    /// </summary>
    public class DeviceHandlerService : IDeviceHandlerService
    {
        public UserIdentity User { get; set; }

        /// <summary>
        /// User must be set by the caller; it is handed to ProcessDeviceJob unchanged along with
        /// the job.
        /// </summary>
        public DeviceJobResponse ExecuteJob(DeviceJob deviceJobObj)
        {
            DeviceJobBusiness deviceJobBusiness = new DeviceJobBusiness();
            var result = deviceJobBusiness.ProcessDeviceJob(User, deviceJobObj);
            return result;
        }

        /// <summary>
        /// Sends a new empty ComList and the caller's identity to the proxy and returns the proxy's
        /// result.
        /// </summary>
        public ComList GetComList(ComList comList)
        {
            ComList output = new ComList();
            output = UserComSettingCommProxy.GetComList(output, this.User);
            return output;
        }
    }
}
#endregion Selretec.BusinessCore Device Handler Service

#region Selretec.BusinessCore LogOut Service
namespace Selretec.BusinessCore
{
    using DataAccessProxy;
    using IBusinessServicesContract;
    using Rest.DTO;
    using ServiceStack.Common;
    using System.Linq;

    /// <summary>
    /// Removes the online record of the user or agent that is logging out.
    /// </summary>
    public class LogOutService : ILogOut
    {
        public UserIdentity User { get; set; }
        public CustomBALSession Session { get; set; }

        /// <summary>
        /// An empty LoginAs defaults to USER. The comparison ignores case, and any other value is
        /// treated as an agent. Only the first account matching name and tenant has its online
        /// record deleted, and nothing happens when none matches. The input object is returned
        /// unchanged apart from that default.
        /// </summary>
        public LogOut Process(LogOut logOut)
        {
            if (string.IsNullOrEmpty(logOut.LoginAs))
            {
                logOut.LoginAs = "USER";
            }
            if (logOut.LoginAs.ToUpper() == "USER")
            {
                var users = UserDALProxy.Get(new User
                {
                    UserName = logOut.UserName,
                    TenantId = logOut.TenantId
                });

                if (users != null && users.Count > 0)
                {
                    OnlineUserDALProxy.Delete(users.First().TranslateTo<OnlineUser>());
                }
            }
            else
            {
                var agent = new Agent();
                agent.AgentName = logOut.UserName;
                agent.TenantId = logOut.TenantId;

                var agents = AgentDALProxy.Get(agent);

                if (agents != null && agents.Count > 0)
                {
                    OnlineAgentDALProxy.Delete(agents.First().TranslateTo<OnlineAgent>());
                }
            }
            return logOut;
        }
        #region Private Methods
        #endregion Private Methods
    }
}
#endregion Selretec.BusinessCore LogOut Service

#region Selretec.BusinessCore Versioning
namespace Selretec.BusinessCore
{
    using DataAccessProxy;
    using IBusinessServicesContract;
    using Ionic.Zip;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using System.Diagnostics;
    using Rest.DTO;

    /// <summary>
    /// Serves only as a lock object; Dispose just suppresses finalization and releases nothing.
    /// </summary>
    public sealed class VersioningLock : IDisposable
    {
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Extracts business-tier plugin packages into the dllplugins folders and evicts the affected
    /// tenants' cached containers.
    /// </summary>
    public class VersionProvisioningService : IVersionProvisionService
    {
        public UserIdentity User { get; set; }
        /// <summary>
        /// Fetches every Business tier version with Status true and extracts them all; the catch
        /// rethrows, so failures reach the caller unchanged.
        /// </summary>
        public static bool DoVersioning()
        {
            try
            {
                var tenantTierVersion = new TenantTierVersion();
                tenantTierVersion.TierCode = "Business";
                tenantTierVersion.Status = true;
                var dicTenantTierVersion = TenantTierVersionDALProxy.Get(tenantTierVersion);
                UnZipDll(dicTenantTierVersion);
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Filters tier versions by Id, tenant and version, and by status only when VersionStatus
        /// has a value. LoadTenantContainer calls this with only Id set.
        /// </summary>
        public static bool DoVersioningForTenant(VersionProvision versionProvision)
        {
            try
            {
                var tenantTierVersion = new TenantTierVersion();
                tenantTierVersion.Id = versionProvision.Id;
                tenantTierVersion.TierCode = "Business";
                tenantTierVersion.TenantId = versionProvision.TenantId;
                tenantTierVersion.VersionId = versionProvision.VersionId;
                if (versionProvision.VersionStatus.HasValue)
                {
                    tenantTierVersion.Status = versionProvision.VersionStatus;
                }
                var dicTenantTierVersion = TenantTierVersionDALProxy.Get(tenantTierVersion);
                UnZipDll(dicTenantTierVersion);
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// A null request provisions every active Business version; otherwise only the versions
        /// matching the request are provisioned.
        /// </summary>
        public bool Execute(VersionProvision versionProvision)
        {
            bool success = false;
            if (versionProvision != null)
            {
                success = DoVersioningForTenant(versionProvision);
            }
            else
            {
                success = DoVersioning();
            }

            return success;
        }

        /// <summary>
        /// Throws if there is nothing to extract. A row is processed only if its folder-and-package
        /// key was not seen earlier in this call, so two rows with the same VersionId, DllPath and
        /// InputUrlPath extract once. Locks are taken in the order VersioningLock, then
        /// AllContainer, the same order as GetTenantInstance into AddToTenantContainer, so the two
        /// paths cannot deadlock on each other.
        /// </summary>
        private static void UnZipDll(List<TenantTierVersion> dicTenantTierVersion)
        {
            if (dicTenantTierVersion == null || dicTenantTierVersion.Count <= 0)
                throw new ArgumentException("TenantTierVersion not Available");

            List<string> versions = new List<string>();

            lock (GlobalVariables.VersioningLock)
            {
                foreach (TenantTierVersion tenantTierVersion in dicTenantTierVersion)
                {
                    string dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dllplugins", tenantTierVersion.VersionId, tenantTierVersion.DllPath);
                    string key = dllPath + "|" + tenantTierVersion.InputUrlPath;
                    if (!versions.Contains(key))
                    {
                        lock (ServiceLocator.AllContainer)
                        {
                            // Remove old container 
                            if (ServiceLocator.AllContainer.ContainsKey(tenantTierVersion.TenantId))
                            {
                                SimpleInjector.Container temp;
                                ServiceLocator.AllContainer.TryRemove(tenantTierVersion.TenantId, out temp);
                            }
                            versions.Add(key);
                            // Only the "FolderPath" deployment type extracts anything; it reads
                            // InputUrlPath as a local zip file path.
                            if (tenantTierVersion.DeploymentType == "FolderPath")
                            {
                                using (var zip = ZipFile.Read(tenantTierVersion.InputUrlPath))
                                {
                                    foreach (var entry in zip)
                                    {
                                        // Each entry is extracted under dllPath, keeping its path
                                        // within the archive and overwriting existing files
                                        // without prompting.
                                        entry.Extract(dllPath, ExtractExistingFileAction.OverwriteSilently);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


    }
}
#endregion Selretec.BusinessCore Versioning

/*
 * Loads data-access plug-in assemblies from the application directory and resolves services from
 * SimpleInjector containers built from them. A single shared container is filled on demand from
 * the storage DLL chosen by configuration. Each tenant gets its own container, stored in
 * AllContainer under its tenant id and built from the DLL that its TenantTierVersion names. Both
 * paths check for an existing registration without a lock, then recheck under a monitor before
 * loading, so concurrent first requests normally load only once. Loading scans the directory for
 * the exact file name, registers interface-implementing exported types as transient and verifies
 * the container before it is used.
 */
using Selretec.Rest.DTO;
using SimpleInjector;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ServiceStack.OrmLite;

namespace Selretec.DataAccessCore
{
    public static class InstanceHelper
    {
        /// <summary>
        /// Allowing overrides means a later plugin type registered for an interface that is already
        /// registered replaces the earlier one instead of throwing.
        /// </summary>
        public static readonly Container SelretecContainer = new Container { Options = { AllowOverridingRegistrations = true } };
        /// <summary>
        /// Per-tenant containers keyed by TenantTierVersion.TenantId; a rebuilt container for a
        /// tenant replaces the stored one.
        /// </summary>
        public static readonly ConcurrentDictionary<string, Container> AllContainer = new ConcurrentDictionary<string, Container>();

        /// <summary>
        /// Returns a service from the tenant's own container and builds that container on first
        /// use; the container is always read back from AllContainer, not taken from the load
        /// result.
        /// </summary>
        public static object GetTenantInstance(string provider, TenantTierVersion tenantTierVersion, Type serviceType)
        {
            // Unlocked first check, so a tenant whose container is already stored never waits on
            // the monitor.
            var flag = HasComponent(tenantTierVersion);
            Container container = null;

            if (!flag)
            {
                lock (GlobalVariables.VersioningLock)
                {
                    // Rechecked under the monitor because another thread may have stored this
                    // tenant's container while this one waited.
                    flag = HasComponent(tenantTierVersion);
                    if (!flag)
                    {

                        container = LoadTenantContainer(provider, tenantTierVersion, serviceType);
                    }
                }
            }

            using (GlobalVariables.VersioningLock)
            {
                // The indexer throws KeyNotFoundException when no container is stored under this
                // tenant id.
                container = AllContainer[tenantTierVersion.TenantId];
            }
            // Resolved outside the monitor; plugin types are registered as transient, so each call
            // builds a new instance.
            return container.GetInstance(serviceType);
        }
   
        public static object GetInstance(Type serviceType)
        {
            // True only once the library is loaded and this service type is registered, so an
            // unknown type, or any type while another thread is loading, triggers the locked path.
            var flag = _containerLoaded && HasComponent(SelretecContainer, serviceType);

            if (!flag)
            {
                // The container itself is the monitor, so concurrent loaders run one at a time.
                lock (SelretecContainer)
                {
                    // A thread that waited here may find the type already registered by the thread
                    // that held the monitor, and then skips loading.
                    flag = HasComponent(SelretecContainer, serviceType);
                    if (!flag)
                    {
                        LoadSelretecContainer();
                        // Set only after a load returns; a load that throws leaves it false, so
                        // the next call tries again.
                        _containerLoaded = true;
                    }
                }
            }
            return SelretecContainer.GetInstance(serviceType);
        }

        /// <summary>
        /// volatile, so the unlocked read in GetInstance sees the value written after loading.
        /// </summary>
        private static volatile bool _containerLoaded;

        public static void LoadSelretecContainer()
        {
            string dllPath = string.Empty;
            var isDALStandAlone = Selretec.Utilities.ConfigurationHelper.IsDALStandAlone();
            if (isDALStandAlone)
            {
                // Path.Combine with a single argument returns it unchanged, so standalone mode
                // searches the base directory itself.
                dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory);
            }
            else
            {
                dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin");

            }

            var dllName = string.Empty;
            var storageType = Helper.GetSelretecProvider();
            // Any other value, including null, selects the SQL DAL file.
            if (storageType == "Azure")
            {
                dllName = "Selretec.SelretecAzureDAL.dll";
            }
            else
            {
                dllName = "Selretec.SelretecSqlDAL.dll";
            }
          
            var info = new DirectoryInfo(dllPath);
            if (!info.Exists)
            {
                throw new ArgumentException(string.Format("Directory Path not Found for DAL {0}", dllPath));
            }
            // The file name must match exactly and case-sensitively; types without an interface
            // are dropped because each registration needs one as its service type.
            var pluginTypes =
                info.GetFiles().Where(kvp => kvp.Name == dllName)
                    .SelectMany(kvp => Assembly.LoadFile(kvp.FullName).GetExportedTypes())
                    .Where(kvp => kvp.GetInterfaces().Any());

            foreach (var pluginType in pluginTypes)
            {
                // Registered against the first interface that GetInterfaces returns; if two types
                // share it, the later one stays registered.
                SelretecContainer.Register(pluginType.GetInterfaces().First(), pluginType, Lifestyle.Transient);
            }
            // Verify builds every registration, so a plugin whose dependencies cannot be resolved
            // fails here rather than on first request.
            SelretecContainer.Verify();
        }
      
         // Check if the Component is Already registered in the container
        public static bool HasComponent(Container container, Type componentType)
        {
            if (container == null)
            {
                return false;
            }
            // Scans every current registration on each call.
            return container.GetCurrentRegistrations().Any(x => x.ServiceType == componentType);
        }

        /// <summary>
        /// True when a non-null container is stored for the tenant id; TenantId must be non-null,
        /// because ConcurrentDictionary rejects null keys with ArgumentNullException.
        /// </summary>
        public static bool HasComponent(TenantTierVersion tenantModuleVersion)
        {
            
            if (AllContainer == null || !(AllContainer.ContainsKey(tenantModuleVersion.TenantId)) || AllContainer[tenantModuleVersion.TenantId] == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds and stores the tenant's container from the file named by DllName, looked up in
        /// the base directory or its bin folder according to the standalone setting.
        /// </summary>
        private static Container LoadTenantContainer(string provider, TenantTierVersion tenantTierVersion, Type serviceType)
        {
            string dllPath = string.Empty;
            var isDALStandAlone = Selretec.Utilities.ConfigurationHelper.IsDALStandAlone();
            if (isDALStandAlone)
            {
                dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory);
            }
            else
            {
                dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin");

            }
            var dllName = tenantTierVersion.DllName;
            var info = new DirectoryInfo(dllPath);
            if (!info.Exists)
            {
                var versionProvision = new VersionProvision();
                versionProvision.Id = tenantTierVersion.Id;
                info = new DirectoryInfo(dllPath);
                if (!info.Exists)
                {
                    // A missing directory ends the load with a plain Exception before any stored
                    // container is touched.
                    throw new Exception("Dll Path not Found");
                }
            }
            // GetPlugins returns a deferred query, so the assembly is loaded only when
            // AddToTenantContainer enumerates it inside its lock.
            var pluginTypes = GetPlugins(tenantTierVersion, dllPath, dllName);
            var container = AddToTenantContainer(tenantTierVersion, pluginTypes);
            return container;
        }
        private static IEnumerable<Type> GetPlugins(TenantTierVersion tenantModuleVersion, string dllPath, string dllName)
        {
            var info = new DirectoryInfo(dllPath);
            var pluginTypes =
                info.GetFiles().Where(kvp => kvp.Name == dllName)
                    .SelectMany(kvp => Assembly.LoadFile(kvp.FullName).GetExportedTypes());

            // Keeps only types whose module file name equals dllName and that implement at least
            // one interface.
            var result = pluginTypes.Where(kvp => kvp.Module.Name == dllName && kvp.GetInterfaces().Any());
            return result;

        }

        /// <summary>
        /// Loads every .dll in dllPath as raw bytes into a new, uniquely named AppDomain, oldest
        /// write time first. It then returns the interface-implementing exported types of
        /// assemblies whose simple name, without extension, equals dllName.
        /// </summary>
        private static IEnumerable<Type> CreateAppDomain(string dllPath, string dllName)
        {
            string appRoot = AppDomain.CurrentDomain.BaseDirectory;
            AppDomainSetup domainSetup = new AppDomainSetup
            {
                ApplicationBase = appRoot,
                PrivateBinPath = appRoot,
                LoaderOptimization = LoaderOptimization.MultiDomainHost,
                ApplicationName = Guid.NewGuid().ToString()
            };

            var newAppDomain = AppDomain.CreateDomain(domainSetup.ApplicationName, AppDomain.CurrentDomain.Evidence, domainSetup);
            var info = new DirectoryInfo(dllPath);
            var fileInfoSet = info.GetFiles().Where(kvp => kvp.Extension.ToLower().EndsWith(".dll")).OrderBy(kvp => kvp.LastWriteTime);

            foreach (var fileInfo in fileInfoSet)
            {
                var bytes = File.ReadAllBytes(fileInfo.FullName);
                newAppDomain.Load(bytes);
            }


            var names0 = newAppDomain.GetAssemblies().Select(kvp => kvp.FullName).ToArray();
            var names = newAppDomain.GetAssemblies().Select(kvp => kvp.GetName().Name).ToArray();

            var pluginTypes =
           newAppDomain.GetAssemblies().Where(kvp => kvp.GetName().Name == dllName)
               .SelectMany(kvp => kvp.GetExportedTypes())
               .Where(kvp => kvp.GetInterfaces().Any());

            return pluginTypes;
        }

        private static Container AddToTenantContainer(TenantTierVersion tenantTierVersion, IEnumerable<Type> pluginTypes)
        {
            //Create the Container for the plugins. 
            Container container = null;
        
            lock (AllContainer)
            {

                // TryAdd does not overwrite, so the old entry must be removed first or the new
                // container would not be stored.
                if (AllContainer.ContainsKey(tenantTierVersion.TenantId))
                {
                    Container outValue;
                    AllContainer.TryRemove(tenantTierVersion.TenantId, out outValue);
                }
                container = new Container { Options = { AllowOverridingRegistrations = true } };

                foreach (var pluginType in pluginTypes)
                {
                    container.Register(pluginType.GetInterfaces().First(), pluginType, Lifestyle.Transient);
                }
                // If Verify throws, the old container has already been removed and nothing is
                // added, so the next request for this tenant starts a fresh load.
                container.Verify();
                AllContainer.TryAdd(tenantTierVersion.TenantId, container);
            }
            //Return the Container.
            return container;

        }
      
    }
}

/*
 * Resolves services from SimpleInjector containers filled with data-access DLLs found in the
 * application's base directory or its bin folder. The shared container's DLL follows the
 * configured storage type (Azure, MySQL or Dummy). Per-tenant containers in AllContainer come from
 * the DLL named by each TenantTierVersion, and a rebuilt container replaces the earlier one stored
 * for that tenant id. Both kinds of lookup take a monitor before checking or loading: the shared
 * container itself, or GlobalVariables.VersioningLock. The tenant path rechecks after loading and
 * rebuilds a container that has gone missing before reading it. Resolution happens outside the
 * locks, and registered types are transient, so every resolution builds a new instance.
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
    public static class ServiceLocator
    {
        /// <summary>
        /// Filled in place by LoadSelretecContainer; overrides are allowed, so a later type
        /// registered for the same interface replaces the earlier one.
        /// </summary>
        public static readonly Container SelretecContainer = new Container { Options = { AllowOverridingRegistrations = true } };
        /// <summary>
        /// Per-tenant containers keyed by TenantTierVersion.TenantId; AddToTenantContainer swaps in
        /// a new container whenever a tenant is reloaded.
        /// </summary>
        public static readonly ConcurrentDictionary<string, Container> AllContainer = new ConcurrentDictionary<string, Container>();

        /// <summary>
        /// Ensures the tenant's container exists, then reads it by tenant id under VersioningLock
        /// and resolves the service from it.
        /// </summary>
        public static object GetTenantInstance(string provider, TenantTierVersion tenantTierVersion, Type serviceType)
        {
            // Unlocked first check, so the first locked block is skipped once the container is
            // stored.
            var flag = HasComponent(tenantTierVersion);
            Container container = null;

            if (!flag)
            {
                lock (GlobalVariables.VersioningLock)
                {
                    // Repeated under the monitor because another thread may have built this
                    // tenant's container while this one waited.
                    flag = HasComponent(tenantTierVersion);
                    if (!flag)
                    {
                       
                        container = LoadTenantContainer(provider, tenantTierVersion, serviceType);
                    }
                }
            }

                lock (GlobalVariables.VersioningLock)
                {
                    // Versioning may have removed the container since the check above. Throws
                    // KeyNotFoundException if no container was stored for this tenant id.
                    if (!HasComponent(tenantTierVersion))
                        LoadTenantContainer(provider, tenantTierVersion, serviceType);
                    container = AllContainer[tenantTierVersion.TenantId];
                }
            // Resolved after the monitor is released, so a slow constructor does not hold up other
            // tenants.
            return container.GetInstance(serviceType);
        }
        /// <summary>
        /// Resolves from the shared container and loads the configured DAL whenever the requested
        /// type is still unregistered.
        /// </summary>
        public static object GetInstance(Type serviceType)
        {
            // Checked under the lock: reading the registrations while another thread loads them throws.
            bool flag;
            lock (SelretecContainer)
            {
                flag = HasComponent(SelretecContainer, serviceType);
            }

            // A missing type takes the monitor again, and the check is repeated inside because
            // another thread may have loaded between the two locked sections.
            if (!flag)
            {
                lock (SelretecContainer)
                {
                    flag = HasComponent(SelretecContainer, serviceType);
                    if (!flag)
                    {
                        LoadSelretecContainer();
                    }
                }
            }
            // Resolved outside the monitor, so concurrent resolutions do not wait on each other.
            return SelretecContainer.GetInstance(serviceType);
        }

        /// <summary>
        /// Fills SelretecContainer from one DAL assembly chosen by the configured storage type,
        /// then verifies it.
        /// </summary>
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
            // Example: "Dummy" selects Selretec.TelroLor.dll. Any other unlisted value leaves
            // dllName empty, so no file matches and nothing is registered before Verify.
            if (storageType == "Azure")
            {
                dllName = "Selretec.SelretecAzureDAL.dll";
            }
            else if (storageType == "MySQL")
            {
                dllName = "Selretec.SelretecSqlDAL.dll";
            }
            else if (storageType == "Dummy")
            {
                dllName = "Selretec.TelroLor.dll";
            }
            var info = new DirectoryInfo(dllPath);
            if (!info.Exists)
            {
                throw new ArgumentException(string.Format("Directory Path not Found for DAL {0}", dllPath));
            }
            // The file name must match exactly and case-sensitively; types that implement no
            // interface are skipped because each registration needs a service type.
            var pluginTypes =
                info.GetFiles().Where(kvp => kvp.Name == dllName)
                    .SelectMany(kvp => Assembly.LoadFile(kvp.FullName).GetExportedTypes())
                    .Where(kvp => kvp.GetInterfaces().Any());

            foreach (var pluginType in pluginTypes)
            {
                // Registered against the first interface that GetInterfaces returns, with a
                // transient lifestyle.
                SelretecContainer.Register(pluginType.GetInterfaces().First(), pluginType, Lifestyle.Transient);
            }
            // Verify builds each registration, so unresolvable plugin dependencies surface here
            // instead of on first request.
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
        /// True only when a non-null container is stored for the tenant id; a null TenantId makes
        /// ConcurrentDictionary throw ArgumentNullException.
        /// </summary>
        public static bool HasComponent(TenantTierVersion tenantModuleVersion)
        {
           
            if (AllContainer == null || !( AllContainer.ContainsKey(tenantModuleVersion.TenantId)) || AllContainer[tenantModuleVersion.TenantId] == null)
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
            // GetPlugins returns a deferred query, so the assembly file is loaded only when
            // AddToTenantContainer enumerates it under its lock.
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
            
            // Module.Name is the module's file name, so only types defined in a file whose name
            // equals dllName, and implementing an interface, are kept.
            var result =  pluginTypes.Where(kvp => kvp.Module.Name == dllName && kvp.GetInterfaces().Any());
            return result;

        }

        /// <summary>
        /// Loads every .dll in dllPath as raw bytes into a new, uniquely named AppDomain, ordered
        /// by last write time. It then returns the interface-implementing exported types of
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

            foreach(var fileInfo in fileInfoSet)
            {
                var bytes = File.ReadAllBytes(fileInfo.FullName);
                newAppDomain.Load(bytes);
            }


            var names0 = newAppDomain.GetAssemblies().Select(kvp=> kvp.FullName).ToArray();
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

                // TryAdd does not overwrite an existing key, so the old container is removed first
                // or the new one would never be stored.
                if (AllContainer.ContainsKey(tenantTierVersion.TenantId))
                {
                    Container outValue;
                    AllContainer.TryRemove(tenantTierVersion.TenantId, out outValue);
                }
                // A fresh container per load, so types registered for a previous version of the
                // tenant's DLL do not carry over.
                container = new Container { Options = { AllowOverridingRegistrations = true } };

                foreach (var pluginType in pluginTypes)
            {
                container.Register(pluginType.GetInterfaces().First(), pluginType, Lifestyle.Transient);
            }
            // If Verify throws, the tenant is left with no stored container, and the next request
            // triggers another load.
            container.Verify();
                AllContainer.TryAdd(tenantTierVersion.TenantId, container);
            }
            //Return the Container.
            return container;

        }
    }
}

/*
 * Resolves per-instrument service implementations from plugin assemblies on disk and caches one
 * SimpleInjector container per instrument id. GetInstrumentInstance checks the cache first. On a
 * miss it takes the shared versioning lock, checks again and calls LoadInstrumentContainer. That
 * method maps the instrument's category code to a DLL name, collects the DLL's
 * interface-implementing exported types through GetPlugins, and passes them to
 * AddToTenantContainer to register, verify and store. Every registration is transient, so each
 * resolve builds a new object. GetTenantPath separately checks an instrument against a tenant's
 * list and returns the plugin folder as a slash-normalized path.
 */
namespace Selretec.InstrumentCore
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using Selretec.Constants;
    using Selretec.Rest.DTO;
    using Selretec.Utilities;
    using SimpleInjector;

    public static class ServiceLocator
    {
        /// <summary>
        /// Cache of built containers keyed by instrument id; entries are only added or replaced in
        /// AddToTenantContainer.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Container> AllContainer = new ConcurrentDictionary<string, Container>();

        /// <summary>
        /// Returns tenant instrument path
        /// </summary>
        /// <param name="instrumentId"> tenant instrumentId</param>
        /// <param name="tenantContext">Tenant Context</param>
        /// <returns>tenant instrument path</returns>
        public static string GetTenantPath(string instrumentId, TenantContext tenantContext)
        {
            // The instrument id is matched against InstrumentCode, not Id; an id absent from the
            // tenant's list raises ArgumentException.
            var instrument = tenantContext.TenantAllInstruments.Where(lst => lst.InstrumentCode == instrumentId).FirstOrDefault();
            if (instrument == null)
            {
                throw new ArgumentException(string.Format("InstrumentId - {0} is not available for this tenant", instrumentId));
            }
            string directoryPath = string.Empty;
            // Stand-alone mode reads plugins from the base directory itself and otherwise from its
            // bin subfolder, the same choice LoadInstrumentContainer makes.
            bool instrumentMode = ConfigurationHelper.IsInstrumentStandAlone();
            if (!instrumentMode)
            {
                directoryPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin");
            }
            else
            {
                directoryPath = Path.Combine(new string[] { AppDomain.CurrentDomain.BaseDirectory });
            }

            DirectoryInfo dllDirectory = new DirectoryInfo(directoryPath);

            if (!dllDirectory.Exists)
            {
                VersionProvision versionProvision = new VersionProvision();
                versionProvision.Id = instrument.Id;

                dllDirectory = new DirectoryInfo(directoryPath);
                if (!dllDirectory.Exists)
                {
                    throw new Exception("Dll Path not Found");
                }
            }

            directoryPath = directoryPath + "/";
            // Normalizes to forward slashes with one trailing slash, e.g. C:\app\bin becomes
            // C:\app\bin/ and then C:/app/bin/; a base directory already ending in a backslash
            // gives a doubled slash that the // replacement collapses.
            directoryPath = directoryPath.Replace("%20", " ").Replace(@"\", "/").Replace("//", "/");

            return directoryPath;
        }

        /// <summary>
        /// Gets the tenant instrument instance by name
        /// </summary>
        /// <param name="instrumentId">Tenant instrumentId</param>
        /// <param name="tenantContext">Tenant Context</param>
        /// <param name="serviceType">Service Name</param>
        /// <returns>tenant instrument instance by name</returns>
        public static object GetInstrumentInstance(string instrumentId, TenantContext tenantContext, Type serviceType)
        {
            if (string.IsNullOrEmpty(instrumentId))
            {
                throw new ArgumentException("Please Enter instrumentId", "instrumentId");
            }

            Container cnt;

            // Fast path without locking: a container already in the cache is used directly.
            bool instrumentExists = HasComponent(instrumentId);

            if (!instrumentExists)
            {
                // Double-checked: another thread may have loaded the container while this one
                // waited, so the cache is tested again before loading.
                lock (GlobalVariables.VersioningLock)
                {
                    instrumentExists = HasComponent(instrumentId);

                    if (!instrumentExists)
                    {
                        cnt = LoadInstrumentContainer(instrumentId, tenantContext);
                    }
                }
            }

            // VersioningLock.Dispose only calls GC.SuppressFinalize, so this using block leaves
            // the shared object intact and does not itself synchronize.
            using (GlobalVariables.VersioningLock)
            {
                // Reads back the container stored by AddToTenantContainer, whether this call or an
                // earlier one built it.
                cnt = AllContainer[instrumentId];
            }

            // SimpleInjector resolves the type registered for this interface; if the container has
            // no registration for it, GetInstance throws.
            return cnt.GetInstance(serviceType);
        }

        /// <summary>
        /// Check has Component
        /// </summary>
        /// <param name="instrumentId">Tenant instrumentId</param>
        /// <returns>has component or not</returns>
        private static bool HasComponent(string instrumentId)
        {
            // A stored null counts as missing, so it leads to a reload.
            if (AllContainer == null || !AllContainer.ContainsKey(instrumentId) || AllContainer[instrumentId] == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Load instrument container
        /// </summary>
        /// <param name="instrumentId">Tenant instrumentId</param>
        /// <param name="tenantContext">Tenant Context</param>
        /// <returns>instrument container</returns>
        private static Container LoadInstrumentContainer(string instrumentId, TenantContext tenantContext)
        {
            string dllFileName = string.Empty;
            string directoryPath = string.Empty;

            bool instrumentMode = ConfigurationHelper.IsInstrumentStandAlone();
            if (instrumentMode)
            {
                directoryPath = Path.Combine(new string[] { AppDomain.CurrentDomain.BaseDirectory });
            }
            else
            {
                directoryPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin");
            }

            DirectoryInfo dllDirectory = new DirectoryInfo(directoryPath);

            if (!dllDirectory.Exists)
            {
                throw new Exception("Dll Path not Found");
            }

            // The container is keyed by instrument id while the DLL is chosen by category, so ids
            // mapping to one category load the same file into separate containers.
            string instrumentCategoryCode = InstrumentCodeConstant.GetInstrumentCategoryCode(instrumentId);

            using (GlobalVariables.VersioningLock)
            {
                switch (instrumentCategoryCode)
                {
                    case "CONNECT":
                        dllFileName = "Selretec.Instrument.ConnectDevice.dll";
                        break;
                    case "CM512m3A":
                        dllFileName = "Selretec.Instrument.CM512m3A.dll";
                        break;
                    case "CM700d":
                        dllFileName = "Selretec.Instrument.CM700d.dll";
                        break;
                    // CS100P and CS-150 share one assembly; any other category code is rejected
                    // with ArgumentException before any file is read.
                    case "CS100P":
                    case "CS-150":
                        dllFileName = "Selretec.Instrument.CS100P.dll";
                        break;
                    default:
                        throw new ArgumentException(string.Format("Invalid InstrumentCode"));
                }
            }

            IEnumerable<Type> plugins = GetPlugins(directoryPath, dllFileName);

            Container container = AddToTenantContainer(instrumentId, plugins);

            return container;
        }

        /// <summary>
        /// returns plugins
        /// </summary>
        /// <param name="dllPath">dll Path</param>
        /// <param name="dllName">dll Name</param>
        /// <returns>plugins</returns>
        private static IEnumerable<Type> GetPlugins(string dllPath, string dllName)
        {
            // File names are compared exactly, so a differently cased DLL name matches nothing and
            // yields no types rather than an error. The query is lazy: files are listed and loaded
            // only when AddToTenantContainer enumerates it.
            IEnumerable<Type> assemblyTypes = new DirectoryInfo(dllPath).GetFiles().Where(kvp => kvp.Name == dllName).SelectMany(kvp => Assembly.LoadFile(kvp.FullName).GetExportedTypes());

            // The module check keeps only types whose module is the named DLL itself, and types
            // with no interface are skipped because they could not be registered.
            IEnumerable<Type> plugins = assemblyTypes.Where(kvp => kvp.Module.Name == dllName && kvp.GetInterfaces().Any());

            return plugins;
        }

        /// <summary>
        /// adds tenant instrument to container
        /// </summary>
        /// <param name="instrumentId">Tenant instrumentId</param>
        /// <param name="pluginTypes">plugin Types</param>
        /// <returns>container</returns>
        private static Container AddToTenantContainer(string instrumentId, IEnumerable<Type> pluginTypes)
        {
            Container cnt = null;
            Container removed;
            // Removal, build and insert happen under a lock on the dictionary, so they act as one
            // step relative to other callers of this method.
            lock (AllContainer)
            {
                if (AllContainer.ContainsKey(instrumentId))
                {
                    AllContainer.TryRemove(instrumentId, out removed);
                }

                // Overriding is allowed so that when two plugin types share a first interface, the
                // later one replaces the earlier one instead of failing.
                cnt = new Container { Options = { AllowOverridingRegistrations = true } };
                foreach (Type item in pluginTypes)
                {
                     // Only the first interface reported by reflection is registered; other
                     // interfaces a type implements cannot be resolved from this container.
                     cnt.Register(item.GetInterfaces().First(), item, Lifestyle.Transient);
                }

                // Verify builds every registration once and throws if any cannot be constructed;
                // in that case the container is never stored.
                cnt.Verify();
                AllContainer.TryAdd(instrumentId, cnt);
            }

            return cnt;
        }
    }
}

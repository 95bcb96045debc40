/*
 * Loads rule engine plugin assemblies from the application folder and keeps one
 * dependency-injection container per instrument id, so callers can resolve a rule engine service
 * for an instrument. An instrument id maps to a category code, and the category code maps to a
 * fixed assembly file name. The exported types in that assembly that implement an interface are
 * registered in a fresh container, which is stored in a shared static dictionary keyed by
 * instrument id. Containers are built either all at once by the bulk loader or on the first
 * request for an id, and later requests reuse the stored container.
 */
using Selretec.Constants;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using SimpleInjector;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Selretec.RuleEngineProxy
{
    public static class ServiceLocator
    {
        /// <summary>
        /// Shared by every caller; building a container for an id replaces any existing entry
        /// rather than merging with it.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Container> AllContainer = new ConcurrentDictionary<string, Container>();

        /// <summary>
        /// Returns the instance based on the instrumentid and type
        /// </summary>
        /// <param name="instrumentId"></param>
        /// <param name="tenantContext"></param>
        /// <param name="serviceType"></param>
        /// <returns></returns>
        public static object GetRuleEngineInstance(string instrumentId, TenantContext tenantContext, Type serviceType)
        {
            if (string.IsNullOrEmpty(instrumentId))
            {
                throw new ArgumentException("Please Enter instrumentId", nameof(instrumentId));
            }
            // This is a double-checked load: the first test skips the lock when a container is
            // already cached, and the repeat test inside the lock stops two threads that both
            // missed from building the same container.
            var isContainerExists = HasComponent(instrumentId);
            Container container = null;
            if (!isContainerExists)
            {
                lock (GlobalVariables.VersioningLock)
                {
                    isContainerExists = HasComponent(instrumentId);
                    if (!isContainerExists)
                    {
                        container = LoadRuleEngineContainer(instrumentId, tenantContext);
                    }
                }
            }
            using (GlobalVariables.VersioningLock)
            {
                // Both branches end here because the container is read back from the dictionary
                // rather than taken from the load; the indexer throws KeyNotFoundException if no
                // entry exists.
                container = AllContainer[instrumentId];
            }
            // Registrations are transient, so each call returns a new instance of the type
            // registered for serviceType.
            return container.GetInstance(serviceType);
        }

        /// <summary>
        /// Builds a container for each rule engine assembly found; a failure on one file is logged
        /// and the loop moves on to the next.
        /// </summary>
        public static void LoadAllRuleEngineContainer()
        {
            string dllName = string.Empty;
            string dllPath = string.Empty;

            var isStandAlone = ConfigurationHelper.IsBusinessStandAlone();

            // Standalone hosts look in the base directory itself; other hosts look in its bin
            // subfolder.
            if (isStandAlone == true)
            {
                dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory);
            }
            else
            {
                dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin");
            }

            var dirInfo = new DirectoryInfo(dllPath);
            if (!dirInfo.Exists)
            {
                throw new Exception("Dll Path not Found for Rule Engine");
            }

            // The search includes subfolders, but GetPlugins loads only from the top level of
            // dllPath, using the name from GetDllName rather than this file's path.
            var allFiles = Directory.GetFiles(dllPath, "Selretec.RuleEngine.*.dll", SearchOption.AllDirectories).ToList();
            allFiles.Remove("Design");
            foreach (string file in allFiles)
            {
                try
                {
                    var filePath = Path.Combine(dllPath, file);
                    dllName = Path.GetFileNameWithoutExtension(filePath);
                    // The instrument id is the last dot segment of the file name. For example,
                    // "Selretec.RuleEngine.CM700d.dll" gives the name
                    // "Selretec.RuleEngine.CM700d", so the id is "CM700d".
                    var instrumentId = dllName.Split('.').Last();
                    // The category code, not the file name, decides which assembly is loaded; an
                    // unknown code makes GetDllName throw, and the catch below logs it.
                    var instrumentCategoryCode = InstrumentCodeConstant.GetInstrumentCategoryCode(instrumentId);
                    using (GlobalVariables.VersioningLock)
                    {

                        dllName = GetDllName(dllName, instrumentCategoryCode);


                        var pluginTypes = GetPlugins(dllPath, dllName);
                        // Files that yield the same instrument id overwrite each other, because
                        // AddToTenantContainer replaces the existing entry.
                        AddToTenantContainer(instrumentId, pluginTypes);
                    }


                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }

            }

        }
        /// <summary>
        /// Maps a category code to an assembly file name that includes the .dll extension, because
        /// GetPlugins compares against file and module names; the incoming dllName is ignored. For
        /// example, "CS-150" and "CS100P" both give "Selretec.RuleEngine.CS100P.dll".
        /// </summary>
        private static string GetDllName(string dllName, string instrumentCategoryCode)
        {
            switch (instrumentCategoryCode)
            {
                case "CM512m3A":
                    dllName = "Selretec.RuleEngine.CM512m3A.dll";
                    break;

                case "CM700d":
                    dllName = "Selretec.RuleEngine.CM700d.dll";
                    break;

                case "CS100P":
                case "CS-150":
                    dllName = "Selretec.RuleEngine.CS100P.dll";
                    break;

                default:
                    throw new ArgumentException("Invalid instrumentCategoryCode while Loading RuleEngineContainer");

            }
            return dllName;
        }

        /// <summary>
        /// Returns true only when a non-null container is stored for the id.
        /// </summary>
        private static bool HasComponent(string instrumentId)
        {
            if (AllContainer == null)
            {
                return false;
            }
            else if (!AllContainer.ContainsKey(instrumentId))
            {
                return false;
            }
            else if (AllContainer[instrumentId] == null)
            {
                return false;
            }
            else
            {

                return true;
            }

        }

        /// <summary>
        /// Returns the Container based on the Instrument Id
        /// </summary>
        /// <param name="instrumentId"></param>
        /// <param name="tenantContext"></param>
        /// <returns></returns>

        private static Container LoadRuleEngineContainer(string instrumentId, TenantContext tenantContext)
        {
            string dllName = string.Empty;
            string dllPath = string.Empty;

            var isStandAlone = ConfigurationHelper.IsBusinessStandAlone();

            if (isStandAlone == true)
            {
                dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory);
            }
            else
            {
                dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin");
            }

            var dirInfo = new DirectoryInfo(dllPath);
            if (!dirInfo.Exists)
            {
                throw new Exception("Dll Path not Found for Rule Engine");
            }

            // Uses the same folder and category lookup as the bulk loader, but catches nothing, so
            // a bad id or a missing folder reaches the caller of GetRuleEngineInstance.
            var instrumentCategoryCode = InstrumentCodeConstant.GetInstrumentCategoryCode(instrumentId);
            Container container = null;


            using (GlobalVariables.VersioningLock)
            {
                dllName = GetDllName(dllName, instrumentCategoryCode);

                var pluginTypes = GetPlugins(dllPath, dllName);
                container = AddToTenantContainer(instrumentId, pluginTypes);

            }

            return container;
        }

        /// <summary>
        /// Returns a lazy query, so the assembly is loaded and scanned only when
        /// AddToTenantContainer enumerates it. If no top-level file matches dllName, the result is
        /// empty and the container gets no registrations.
        /// </summary>
        private static IEnumerable<Type> GetPlugins(string dllPath, string dllName)
        {
            var exportedTypeCollection = new DirectoryInfo(dllPath).GetFiles().Where(kvp => kvp.Name == dllName)
                        .SelectMany(kvp => Assembly.LoadFile(kvp.FullName).GetExportedTypes());

            // Module.Name is the file name with its extension, so this keeps only public types
            // from that module that implement at least one interface.
            var pluginTypes = exportedTypeCollection.Where(kvp => kvp.Module.Name == dllName && kvp.GetInterfaces().Any());

            return pluginTypes;
        }

        private static Container AddToTenantContainer(string instrumentId, IEnumerable<Type> pluginTypes)
        {
            Container tenantPluginContainer = null;
            Container removedContainer;
            // Holding this lock makes the remove, build and add a single step for concurrent
            // callers.
            lock (AllContainer)
            {
                if (AllContainer.ContainsKey(instrumentId))
                {
                    AllContainer.TryRemove(instrumentId, out removedContainer);
                }
                // Overriding is allowed so that two plugin types sharing a first interface do not
                // fail; the later registration replaces the earlier one.
                tenantPluginContainer = new Container { Options = { AllowOverridingRegistrations = true } };
                foreach (var pluginType in pluginTypes)
                {
                    // Each type is registered only under the first interface GetInterfaces
                    // returns.
                    tenantPluginContainer.Register(pluginType.GetInterfaces().First(), pluginType, Lifestyle.Transient);
                }
                // Verify throws if any registration cannot be built; in that case the old entry is
                // already removed and nothing is added for the id.
                tenantPluginContainer.Verify();
                AllContainer.TryAdd(instrumentId, tenantPluginContainer);
            }

            return tenantPluginContainer;
        }
    }

}

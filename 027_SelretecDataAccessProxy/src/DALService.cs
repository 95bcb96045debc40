/*
 * Builds a SimpleInjector container on demand by loading one data access assembly from disk and
 * registering its exported types, then resolves service interfaces from it. InstanceHelper and
 * ServiceLocator hold the same logic, but each owns its own static container and load flag, so
 * loading one does not fill the other. The proxies in this namespace resolve through
 * ServiceLocator. GetInstance checks for the requested registration, loads the container under a
 * lock when it is missing, and then asks the container for an instance. Configuration flags pick
 * both the folder and the file name of the assembly.
 */
using SimpleInjector;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;
using Selretec.Utilities;

namespace Selretec.DataAccessProxy
{
    /// <summary>
    /// InstanceHelper to for the DI
    /// </summary>
    public class InstanceHelper
    {
        /// <summary>
        /// Lock
        /// </summary>
        public static readonly Container SelretecContainer = new Container { Options = { AllowOverridingRegistrations = true } };

        #region Public Method

        /// <summary>
        /// To get instance of respective object
        /// </summary>
        /// <param name="serviceType"></param>
        /// <returns></returns>
        public static object GetInstance(Type serviceType)
        {
            // Fast path: once the flag is set and the type is registered, no lock is taken.
            // Otherwise the check is repeated under the lock, so two threads that race here cause
            // only one load.
            if (!_containerLoaded || !HasComponent(SelretecContainer, serviceType))
            {
                // The static container itself serves as the lock object.
                lock (SelretecContainer)
                {
                    if (!HasComponent(SelretecContainer, serviceType))
                    {
                        //register all services here
                        LoadSelretecContainer();
                        _containerLoaded = true;
                    }
                }
            }
            // Registrations are transient, so each call returns a new implementation instance.
            return SelretecContainer.GetInstance(serviceType);
        }

        /// <summary>
        /// Marked volatile so that a thread reading the flag outside the lock sees the write made
        /// inside it.
        /// </summary>
        private static volatile bool _containerLoaded;

        #endregion

        #region Private Method

        /// <summary>
        /// To Create Register Containers With COntracts
        /// </summary>
        public static void LoadSelretecContainer()
        {
            //Directory default
            var directory = GetDllPath();

            //DAL Dlls
            var knownAssemblies = GetDllName();

            var dirInfo = new DirectoryInfo(directory);
            // A missing folder fails with an ArgumentException that names the path, before any
            // assembly is loaded.
            if (!dirInfo.Exists)
            {
                throw new ArgumentException(string.Format("Directory Path not Found for DAL {0}", directory));
            }

            // File names are compared with ordinal, case-sensitive ==, so only an exact name match
            // loads. The query is lazy: Assembly.LoadFile runs only when the foreach below
            // enumerates it. GetExportedTypes yields public types only.
            var dlls = dirInfo.GetFiles().Where(kvp => kvp.Name == knownAssemblies)
                .SelectMany(kvp => Assembly.LoadFile(kvp.FullName).GetExportedTypes());

            //Each concrete types
            var concreteTypes = dlls.Where(kvp => kvp.GetInterfaces().Any());

            //Registering contract with object
            foreach (var concreteType in concreteTypes)
            {
                // Every exported type with at least one interface is registered against the last
                // interface that GetInterfaces reports. Because overriding is enabled on the
                // container, a second type for the same interface replaces the first instead of
                // throwing.
                SelretecContainer.Register(concreteType.GetInterfaces().Last(), concreteType, Lifestyle.Transient);
            }

            // Verify builds every registration once, so an unresolvable dependency shows up here
            // rather than on the first resolve.
            SelretecContainer.Verify();
        }

        /// <summary>
        /// To Check wether container has a particular type
        /// </summary>
        /// <param name="container"></param>
        /// <param name="componentType"></param>
        /// <returns></returns>
        public static bool HasComponent(Container container, Type componentType)
        {
            // A null container counts as not having the component, rather than throwing.
            if (container == null)
            {
                return false;
            }
            // Looks only at registrations listed by GetCurrentRegistrations and compares the
            // service type exactly.
            return container.GetCurrentRegistrations().Any(x => x.ServiceType == componentType);
        }

        private static string GetDllPath()
        {
            string dllPath = string.Empty;

            bool isDALStandAlone = ConfigurationHelper.IsDALStandAlone();


            // Standalone and agent hosts look in the base directory itself. Any other host looks
            // in its bin subfolder, so a base directory D yields D\bin.
            if (isDALStandAlone)
            {
                dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory);
            }
            else if (ConfigurationHelper.IsAgentApp())
            {
                dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory);
            }
            else
            {
                dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"bin");
            }
            return dllPath;
        }

        private static string GetDllName()
        {
            string dllName = string.Empty;
            bool isDALStandAlone = ConfigurationHelper.IsDALStandAlone();


            // Standalone mode loads the core data access assembly and every other mode loads the
            // JSON client assembly. The agent flag changes only the folder, not the name.
            if (isDALStandAlone)
            {
                dllName = "Selretec.DataAccessCore.dll";
            }
            else
            {
                dllName = "Selretec.DataAccessJsonClient.dll";
            }
            return dllName;
        }

        #endregion


    }

    /// <summary>
    /// ServiceLocator to for the DI
    /// </summary>
    public class ServiceLocator
    {
        /// <summary>
        /// Lock
        /// </summary>
        public static readonly Container SelretecContainer = new Container { Options = { AllowOverridingRegistrations = true } };

        #region Public Method

        /// <summary>
        /// To get instance of respective object
        /// </summary>
        /// <param name="serviceType"></param>
        /// <returns></returns>
        public static object GetInstance(Type serviceType)
        {
            // Same lazy load as InstanceHelper.GetInstance, but against this class's own
            // container, which is the one the proxies resolve from.
            if (!_containerLoaded || !HasComponent(SelretecContainer, serviceType))
            {
                lock (SelretecContainer)
                {
                    if (!HasComponent(SelretecContainer, serviceType))
                    {
                        //register all services here
                        LoadSelretecContainer();
                        _containerLoaded = true;
                    }
                }
            }
            return SelretecContainer.GetInstance(serviceType);
        }

        /// <summary>
        /// This flag is separate from InstanceHelper's, so each class loads its container
        /// independently.
        /// </summary>
        private static volatile bool _containerLoaded;

        #endregion

        #region Private Method

        /// <summary>
        /// To Create Register Containers With COntracts
        /// </summary>
        public static void LoadSelretecContainer()
        {
            //Directory default
            var directory = GetDllPath();

            //DAL Dlls
            var knownAssemblies = GetDllName();

            var dirInfo = new DirectoryInfo(directory);
            if (!dirInfo.Exists)
            {
                throw new ArgumentException(string.Format("Directory Path not Found for DAL {0}", directory));
            }

            var dlls = dirInfo.GetFiles().Where(kvp => kvp.Name == knownAssemblies)
                .SelectMany(kvp => Assembly.LoadFile(kvp.FullName).GetExportedTypes());

            //Each concrete types
            var concreteTypes = dlls.Where(kvp => kvp.GetInterfaces().Any());

            //Registering contract with object
            foreach (var concreteType in concreteTypes)
            {
                SelretecContainer.Register(concreteType.GetInterfaces().Last(), concreteType, Lifestyle.Transient);
            }

            SelretecContainer.Verify();
        }

        /// <summary>
        /// To Check wether container has a particular type
        /// </summary>
        /// <param name="container"></param>
        /// <param name="componentType"></param>
        /// <returns></returns>
        public static bool HasComponent(Container container, Type componentType)
        {
            if (container == null)
            {
                return false;
            }
            return container.GetCurrentRegistrations().Any(x => x.ServiceType == componentType);
        }

        private static string GetDllPath()
        {
            string dllPath = string.Empty;

            bool isDALStandAlone = ConfigurationHelper.IsDALStandAlone();


            if (isDALStandAlone)
            {
                dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory);
            }
            else if (ConfigurationHelper.IsAgentApp())
            {
                dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory);
            }
            else
            {
                dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"bin");
            }
            return dllPath;
        }

        private static string GetDllName()
        {
            string dllName = string.Empty;
            bool isDALStandAlone = ConfigurationHelper.IsDALStandAlone();


            if (isDALStandAlone)
            {
                dllName = "Selretec.DataAccessCore.dll";
            }
            else
            {
                dllName = "Selretec.DataAccessJsonClient.dll";
            }
            return dllName;
        }

        #endregion


    }
}

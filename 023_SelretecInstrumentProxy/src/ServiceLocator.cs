/*
 * Serves as the service locator that the instrument proxies call, building a SimpleInjector
 * container on demand from one instrument assembly and resolving interfaces from it. On a miss,
 * GetInstance takes a lock and rechecks before loading. The load scans a folder chosen by
 * configuration, registers each exported class with exactly one interface as a transient mapping,
 * and verifies the container. Unlike InstanceHelper, a volatile flag records a finished load so
 * that later resolutions run outside the lock.
 */
using System;
using Selretec.Utilities;
using System.IO;
using System.Reflection;
using System.Linq;
using SimpleInjector;

namespace Selretec.InstrumentProxy
{
    public static class ServiceLocator
    {
        /// <summary>
        /// Overriding is allowed so that a repeated registration for the same interface replaces
        /// the earlier one.
        /// </summary>
        private static readonly Container SelretecContainer = new Container
        {
            Options = { AllowOverridingRegistrations = true }
        };

        public static object GetInstance(Type serviceType)
        {
            // The lock guards only the load; once it has finished, the unlocked check lets registered
            // types resolve without waiting.
            if (!_containerLoaded || !HasComponent(SelretecContainer, serviceType))
            {
                lock (SelretecContainer)
                {
                    // Rechecked under the lock so that a thread which waited while another thread
                    // loaded does not load again.
                    if (!HasComponent(SelretecContainer, serviceType))
                    {
                        LoadSelretecContainer();
                        // Set only after LoadSelretecContainer returns; if the load throws, the
                        // flag stays false and the next call tries again.
                        _containerLoaded = true;
                    }
                }
            }
            return SelretecContainer.GetInstance(serviceType);
        }

        /// <summary>
        /// Volatile so that a write by the loading thread is seen by threads that read it without
        /// the lock.
        /// </summary>
        private static volatile bool _containerLoaded;

        private static void LoadSelretecContainer()
        {
            var dllPath = GetDllPath();
            var dllName = GetDllName();
            var d = new DirectoryInfo(dllPath);

            if (!d.Exists)
            {
                throw new ArgumentException(string.Format("Directory Path not Found for Instrument {0}",dllPath));
            }

            // The file name must match exactly with ordinal comparison; each matching file is
            // loaded and only its public types are considered.
            var files = d.GetFiles().Where(kvp => kvp.Name == dllName).SelectMany(kvp => Assembly.LoadFile(kvp.FullName).GetExportedTypes());
            var concreteTypes = files.Where(kvp =>
                                kvp.GetInterfaces().Any()
                                && kvp.GetInterfaces().Count() == 1
                                && kvp.IsClass).ToList();

            foreach (var concreteType in concreteTypes)
            {
                SelretecContainer.Register(concreteType.GetInterfaces().Last(), concreteType, Lifestyle.Transient);
            }
            SelretecContainer.Verify();
        }

        private static string GetDllPath()
        {
            string dllPath = string.Empty;
            // For example, when this flag is false and the host is not an agent app, the search
            // folder is the bin subfolder of the base directory.
            var standalone = ConfigurationHelper.IsInstrumentStandAlone();
            if (standalone)
            {
                dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory);
            }
            else
            {
                if (ConfigurationHelper.IsAgentApp())
                {
                    dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory);
                }
                else
                {
                    dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin");
                }
            }
            return dllPath;
        }

        private static string GetDllName()
        {
            var dllPath = string.Empty;
            var standalone = ConfigurationHelper.IsInstrumentStandAlone();
            if (standalone)
            {
                dllPath = "Selretec.InstrumentCore.dll";
            }
            else
            {
                dllPath = "Selretec.InstrumentJsonClient.dll";
            }
            return dllPath;
        }

        private static bool HasComponent(Container container, Type componentType)
        {
            if (container == null)
            {
                return false;
            }

            return container.GetCurrentRegistrations().Any(x => x.ServiceType == componentType);
        }
    }
}

/*
 * Builds a SimpleInjector container lazily from one instrument assembly on disk and resolves
 * services from it. GetInstance loads the container when a requested interface is not yet
 * registered, using a double-checked lock on the container. Loading picks a folder and file name
 * from configuration flags. It registers each exported class that implements exactly one interface
 * as a transient mapping from that interface, then verifies the container.
 */
using System;
using Selretec.Utilities;
using System.IO;
using System.Reflection;
using System.Linq;
using SimpleInjector;

namespace Selretec.InstrumentProxy
{
    public static class InstanceHelper
    {
        /// <summary>
        /// Overriding is allowed so that registering an interface a second time replaces the
        /// earlier mapping instead of throwing.
        /// </summary>
        private static readonly Container SelretecContainer = new Container
        {
            Options = { AllowOverridingRegistrations = true }
        };

        public static object GetInstance(Type serviceType)
        {
            if (!HasComponent(SelretecContainer, serviceType))
            {
                lock (SelretecContainer)
                {
                    if (!HasComponent(SelretecContainer, serviceType))
                    {
                        LoadSelretecContainer();
                    }
                }
            }
            // Resolution also takes the lock, so a lookup here never runs alongside a load.
            lock (SelretecContainer)
            {
                return SelretecContainer.GetInstance(serviceType);
            }
        }

        private static void LoadSelretecContainer()
        {
            var dllPath = GetDllPath();
            var dllName = GetDllName();
            var d = new DirectoryInfo(dllPath);

            if (!d.Exists)
            {
                throw new ArgumentException(string.Format("Directory Path not Found for Instrument {0}",dllPath));
            }

            // Only files whose name equals the chosen name exactly, compared ordinally and
            // case-sensitively, are loaded; if none match, nothing is registered.
            var files = d.GetFiles().Where(kvp => kvp.Name == dllName).SelectMany(kvp => Assembly.LoadFile(kvp.FullName).GetExportedTypes());
            var concreteTypes = files.Where(kvp =>
                                kvp.GetInterfaces().Any()
                                && kvp.GetInterfaces().Count() == 1
                                && kvp.IsClass).ToList();

            foreach (var concreteType in concreteTypes)
            {
                // Last() returns the single interface the filter above allows, and Transient means
                // each resolution creates a new object.
                SelretecContainer.Register(concreteType.GetInterfaces().Last(), concreteType, Lifestyle.Transient);
            }
            SelretecContainer.Verify();
        }

        /// <summary>
        /// For example, a standalone host or an agent app uses the base directory as is, while any
        /// other host looks in its bin subfolder.
        /// </summary>
        private static string GetDllPath()
        {
            string dllPath = string.Empty;
            var standalone = ConfigurationHelper.IsDALStandAlone();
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
            var standalone = ConfigurationHelper.IsDALStandAlone();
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

/*
 * Acts as the service locator used by CalculateColorProxy. Its SimpleInjector container is filled
 * lazily by scanning one colour assembly, chosen by the stand-alone setting, and registering every
 * exported type that implements an interface. GetInstance triggers that load whenever the
 * requested service type is not yet registered, then resolves it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Selretec.Utilities;
using SimpleInjector;

namespace Selretec.ColorProxy
{
    public static class ServiceLocator
    {
        public static readonly Container SelretecContainer = new Container { Options = { AllowOverridingRegistrations = true } };

        public static object GetInstance(Type serviceType)
        {
            if (!_containerLoaded || !HasComponent(SelretecContainer, serviceType))
            {
                lock (SelretecContainer)
                {
                    if (!HasComponent(SelretecContainer, serviceType))
                    {
                        LoadSelretecContainer();
                        _containerLoaded = true;
                    }
                }
            }
            return SelretecContainer.GetInstance(serviceType);
        }

        private static volatile bool _containerLoaded;

        public static void LoadSelretecContainer()
        {
            string path = string.Empty;
            var dllName = string.Empty;
            var isColorStandAlone = ConfigurationHelper.IsColorStandAlone();
            // In stand-alone mode, Selretec.ColorCore.dll is read from the base directory.
            // Otherwise, Selretec.ColorJsonClient.dll is taken from the bin subfolder.
            if (isColorStandAlone)
            {
                path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory);
                dllName = "Selretec.ColorCore.dll";
            }
            else
            {
                path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin");
                dllName = "Selretec.ColorJsonClient.dll";
            }
            var di = new DirectoryInfo(path);
            if (!di.Exists)
            {
                throw new ArgumentException($"Directory Path not Found for Color {path}");
            }
            // Only a file whose name matches exactly is loaded. If none matches, nothing is
            // registered and Verify still runs, so the later GetInstance call fails for the
            // unregistered type.
            var allColorJsonClientTypes = di.GetFiles().Where(kvp => kvp.Name == dllName).SelectMany(kvp => Assembly.LoadFile(kvp.FullName).GetExportedTypes());
            var allComponentTypes = allColorJsonClientTypes.Where(kvp => kvp.GetInterfaces().Any());
            foreach (var service in allComponentTypes)
            {
                SelretecContainer.Register(service.GetInterfaces().Last(), service, Lifestyle.Transient);
            }
            // Verify builds each registration once, so a type whose dependencies cannot be
            // resolved makes loading throw here rather than at first use.
            SelretecContainer.Verify();
        }

        public static bool HasComponent(Container container, Type componentType)
        {
            if (container == null)
            {
                return false;
            }
            return container.GetCurrentRegistrations().Any(x => (x.ServiceType == componentType));
        }
    }
}

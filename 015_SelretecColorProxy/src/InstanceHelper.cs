/*
 * Resolves services from a SimpleInjector container that is filled on demand by reflection. When a
 * requested service type has no registration, one colour assembly is loaded from the application
 * folder and each of its exported types that implements an interface is registered. The
 * stand-alone colour setting decides which assembly and folder are used. This class keeps its own
 * container and load flag, separate from ServiceLocator's.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Selretec.Utilities;
using SimpleInjector;

namespace Selretec.ColorProxy
{
    internal static class InstanceHelper
    {
        public static readonly Container SelretecContainer = new Container { Options = { AllowOverridingRegistrations = true } };

        public static object GetInstance(Type ServiceType)
        {
            // The lock is skipped once loading has happened and the type is registered. Inside the
            // lock the registration is checked again, so only one of several threads that miss at
            // the same moment does the load.
            if (!_containerLoaded || !HasComponent(SelretecContainer, ServiceType))
            {
                lock (SelretecContainer)
                {
                    if (!HasComponent(SelretecContainer, ServiceType))
                    {
                        LoadSelretecContainer();
                        _containerLoaded = true;
                    }
                }
            }
            return SelretecContainer.GetInstance(ServiceType);
        }

        private static volatile bool _containerLoaded;

        public static void LoadSelretecContainer()
        {
            string path = string.Empty;
            var dllName = string.Empty;
            var isColorStandAlone = ConfigurationHelper.IsColorStandAlone();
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
            var allColorJsonClientTypes = di.GetFiles().Where(kvp => kvp.Name == dllName).SelectMany(kvp => Assembly.LoadFile(kvp.FullName).GetExportedTypes());
            var allComponentTypes = allColorJsonClientTypes.Where(kvp => kvp.GetInterfaces().Any());
            foreach (var service in allComponentTypes)
            {
                // Each type is registered transiently under the last interface it reports.
                // Overriding is allowed, so a later type with the same interface replaces an
                // earlier one.
                SelretecContainer.Register(service.GetInterfaces().Last(), service, Lifestyle.Transient);
            }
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

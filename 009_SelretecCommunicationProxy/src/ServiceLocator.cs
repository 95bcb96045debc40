/*
 * Resolves service interfaces from one shared SimpleInjector container, which is filled from a
 * single assembly chosen by configuration. GetInstance checks whether the requested interface is
 * registered. If it is not, it locks the container, loads the assembly, registers each exported
 * class that has exactly one interface against that interface as transient, and verifies the
 * container. GetDllPath picks the folder and GetDllName picks the file name, both from
 * ConfigurationHelper flags.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using SimpleInjector;
using System.Collections.Generic;
using Selretec.Utilities;

namespace Selretec.CommunicationProxy
{
    public static class ServiceLocator
    {
        /// <summary>
        /// Overriding is allowed so that loading again re-registers the same interfaces instead of
        /// failing on duplicates.
        /// </summary>
        public static readonly Container SelretecContainer = new Container
            { Options = { AllowOverridingRegistrations = true } };

        /// <summary>
        /// A load runs whenever serviceType has no registration, even if an earlier load already
        /// ran.
        /// </summary>
        public static object GetInstance(Type serviceType)
        {
            // Double-checked lock: the outer check avoids locking once loaded; the inner one
            // stops two threads loading at once.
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
            var dllPath = GetDllPath();
            var dllName = GetDllName();

            var currentDir = new DirectoryInfo(dllPath);

            if (!currentDir.Exists)
            {
                throw new ArgumentException(string.Format("Directory Path not Found for Communication {0}", dllPath));
            }

            // Only files whose name equals dllName exactly are loaded. If none match, nothing is
            // registered.
            IEnumerable<Type> exportedTypes = currentDir
                .GetFiles()
                .Where(kvp => kvp.Name == dllName)
                .SelectMany(kvp => Assembly.LoadFile(kvp.FullName).GetExportedTypes());

            // GetInterfaces includes inherited interfaces, so a class whose interface extends
            // another reports two and is skipped.
            var validTypes = exportedTypes
            .Where(kvp => kvp.GetInterfaces().Any() && kvp.GetInterfaces().Count() == 1 && kvp.IsClass);

            foreach (var type in validTypes)
            {
                // With exactly one interface, Last() is that interface, and it becomes the service
                // type.
                var concreteType = type.GetInterfaces().Last();
                SelretecContainer.Register(concreteType, type, Lifestyle.Transient);
            }

            // Verify builds every registration once, so a constructor dependency that cannot be
            // resolved fails here rather than on first use.
            SelretecContainer.Verify();
        }

        private static string GetDllPath()
        {
            var dllPath = string.Empty;
            var standAloneFlag = ConfigurationHelper.IsCommunicationStandAlone();

            // Stand-alone and agent hosts load from the base directory itself. Any other host
            // loads from its bin subfolder.
            if (standAloneFlag)
            {
               dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory);
            }
            //For Agent
            else if (ConfigurationHelper.IsAgentApp())
            {
                dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory);
            }
            else
            {
                dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin");

            }
            return dllPath;
        }

        private static string GetDllName()
        {
            var dllName = string.Empty;

            //Reads App Settings key values          
            var communicationMode = ConfigurationHelper.CommunicationServiceMode();
            var standAloneFlag = ConfigurationHelper.IsCommunicationStandAlone();

            // DEMO picks the mock assembly whatever the stand-alone flag is. CORE picks the core
            // assembly only when stand-alone. Every other case, including an empty mode, uses the
            // JSON client.
            if (!string.IsNullOrEmpty(communicationMode) && communicationMode == "DEMO")
            {
                dllName = "Selretec.Mock.CommunicationCore.dll";
                return dllName;
            }
            if (standAloneFlag && !string.IsNullOrEmpty(communicationMode) && communicationMode == "CORE")
            {
                dllName = "Selretec.CommunicationCore.dll";

            }
            else
            {
                dllName = "Selretec.CommunicationJsonClient.dll";

            }

            return dllName;
        }

        /// <summary>
        /// Returns false for a null container. Otherwise it is true when any current registration
        /// has exactly this service type.
        /// </summary>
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

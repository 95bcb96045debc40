namespace Selretec.BusinessProxy
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using Selretec.Utilities;
    using SimpleInjector;

    /// <summary>
    /// ServiceLocator
    /// </summary>
    public static class ServiceLocator
    {
        /// <summary>
        /// Container holding the business services; it is filled from the business library on first use.
        /// </summary>
        public static readonly Container SelretecContainer = new Container
            {
                Options = { AllowOverridingRegistrations = true }
            };

        /// <summary>
        ///   GetInstance.
        /// </summary>
        /// <param name = "serviceType">Service Type.</param>
        /// <returns>Instance</returns>
        public static object GetInstance(Type serviceType)
        {
            // Cheap check outside the lock so calls after the first load skip locking; a type the
            // library never registers still rescans the registrations and takes the lock every
            // time.
            if (!_containerLoaded || !HasComponent(SelretecContainer, serviceType))
            {
                lock (SelretecContainer)
                {
                    // Checked again under the lock so two threads that both missed the first check
                    // do not both load the library.
                    if (!HasComponent(SelretecContainer, serviceType))
                    {
                        // Registers every type from the library, not just the one asked for, so
                        // one load serves all proxies.
                        LoadSelretecContainer();
                        _containerLoaded = true;
                    }
                }
            }

            // Throws if the library did not register this type, for example when the chosen
            // library lacks an implementation.
            return SelretecContainer.GetInstance(serviceType);
        }

        private static volatile bool _containerLoaded;

        /// <summary>
        /// Loads the container.
        /// </summary>
        public static void LoadSelretecContainer()
        {
            var directory = GetDllPath();

            var file = GetDllName();

            var d = new DirectoryInfo(directory);
            if (!d.Exists)
            {
                throw new ArgumentException(string.Format("Directory Path not Found for Business {0}", directory));
            }

            // Lazy query: the file is loaded only when the loop below enumerates it; zero or one
            // file matches, since names within a directory are unique.
            var plugins =
                d.GetFiles().
                    Where(kvp => kvp.Name == file).
                    SelectMany(kvp => Assembly.LoadFile(kvp.FullName).GetExportedTypes());

            // Types with no interfaces are skipped, since there is nothing to register them under.
            var consistencyTypes = plugins.Where(kvp => kvp.GetInterfaces().Any());

            foreach (var consistencyType in consistencyTypes)
            {
                // Each of its interfaces is a service key, so the contract resolves whatever else
                // the type implements; AllowOverridingRegistrations lets a later type take over a
                // key already registered, and a repeat load replace earlier entries.
                foreach (var serviceType in consistencyType.GetInterfaces())
                    SelretecContainer.Register(serviceType, consistencyType, Lifestyle.Transient);
            }

            // Fails here, not on first use, if any registered type cannot be built.
            SelretecContainer.Verify(VerificationOption.VerifyOnly);
        }

        private static string GetDllPath()
        {
            var strDllPath = string.Empty;
            var busStandAlone = ConfigurationHelper.IsBusinessStandAlone();
            if (busStandAlone)
            {
                // Path.Combine with one argument returns it unchanged, so this is the base
                // directory itself.
                strDllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory);
            }
            else if (ConfigurationHelper.IsAgentApp())
            {
                // Business run from the agent application
                strDllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory);
            }
            else
            {
                // Any other host looks in a bin folder under the base directory.
                strDllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin");
            }

            return strDllPath;
        }

        private static string GetDllName()
        {
            var strDllName = string.Empty;

            // Check if demo service needs to be used
            var serviceMode = ConfigurationHelper.BusinessServiceMode();
            // DEMO wins over the stand-alone setting; the match is case-sensitive.
            if (!string.IsNullOrEmpty(serviceMode) && serviceMode == "DEMO")
            {
                strDllName = "Selretec.Business.Demo.Service.dll";
                return strDllName;
            }

            var busStandAlone = ConfigurationHelper.IsBusinessStandAlone();
            if (busStandAlone)
            {
                strDllName = "Selretec.BusinessCore.dll";
            }
            else
            {
                // Not stand-alone, so the client library is used instead of the core one.
                strDllName = "Selretec.BusinessJsonClient.dll";
            }

            return strDllName;
        }

        /// <summary>
        /// Determines whether the component exists in the container.
        /// </summary>
        /// <param name="container">
        /// The container.
        /// </param>
        /// <param name="componentType">
        /// Type of the component.
        /// </param>
        /// <returns>
        /// True if component exists, else false.
        /// </returns>
        public static bool HasComponent(Container container, Type componentType)
        {
            // A null container is reported as having nothing, not as an error.
            if (container == null)
            {
                return false;
            }

            return container.GetCurrentRegistrations().Any(x => x.ServiceType == componentType);
        }
    }
}

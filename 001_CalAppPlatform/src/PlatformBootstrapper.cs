using System;
using System.Reflection;
using System.IO;

namespace CalAppPlatform
{
    public abstract class PlatformBootstrapper : IDisposable
    {
        #region Constructors

        /// <summary>
        /// Constructor for setting up an Appplication Bootstrapper.
        /// </summary>
        public PlatformBootstrapper(ILoaderPaths loaderPaths, string userName, int logLevel = 1)
        {
            SetupBootstrapper(loaderPaths, userName, logLevel);
        }

        /// <summary>
        /// Constructor for setting up an Appplication Bootstrapper, and allows a user provided delegate to be used
        /// for any other things that need to be performed before starting the Bootstrapper. This is used
        /// in the application startup sequence.
        /// </summary>
        public PlatformBootstrapper(ILoaderPaths loaderPaths, string userName, VoidDelegate executeBeforeInit, int logLevel = 1)
        {
            // Runs before the logger, loader and factory exist, so the delegate must not use any
            // of them.
            executeBeforeInit();
            SetupBootstrapper(loaderPaths, userName, logLevel);
        }
        #endregion


        #region Initial Setup
        /// <summary>
        /// Order matters. The log writer comes before the loader, and the licensing setup must come
        /// after it. FactorySource is set last, so HardwareFactory cannot be used until setup has
        /// finished.
        /// </summary>
        private void SetupBootstrapper(ILoaderPaths loaderPaths, string userName, int logLevel)
        {
            this.LoaderPaths = loaderPaths;
            var logger = GetLogWriter(logLevel);
            this.Loader = GetLoader(loaderPaths.LoaderFilePath, userName); 
            Logging = new AppLogger(logger);
            string platformversion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            AppLogger.LogMessageOverrideLogLevel(LoggingCategory.Startup, "Calman Version: " + platformversion);

            QuerySerialPorts = this.GetQuerySerialPorts();
            LicenseControler = this.GetLicenseControler(); //must happen after initialize.
            HardwareFactory.FactorySource = this.GetFactorySource();
        }
        protected abstract ICalLoader GetLoader(string calLoaderFullPath, string username);
        protected abstract ICalLogWriter GetLogWriter(int logLevel);
        protected abstract ICalLicensing GetLicenseControler();
        protected abstract ICalQuerySerialPorts GetQuerySerialPorts();

        protected abstract IHardwareFactorySource GetFactorySource();

        /// <summary>
        /// Path information for the Calman database
        /// </summary>
        public ILoaderPaths LoaderPaths { get; private set; }

        /// <summary>
        /// Calibration Manager for talking with a Calman Database.
        /// </summary>
        public ICalLoader Loader { get; private set; }

        /// <summary>
        /// Application level logger.
        /// </summary>
        public AppLogger Logging { get; private set; }

        /// <summary>
        /// Licensing of the Platform
        /// </summary>
        public ICalLicensing LicenseControler { get; private set; }

        /// <summary>
        /// Interface for QuerySerialPorts
        /// </summary>
        public ICalQuerySerialPorts QuerySerialPorts { get; private set; }
        #endregion

        #region Disposal
        private bool disposedValue; // To detect redundant calls

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Indicates if the Bootstrap has been called to dispose.
        /// </summary>
        public bool DisposedValue => disposedValue;

        /// <summary>
        /// Dispose Internal routine.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Runs the disposal steps only once. Loader is disposed only on explicit Dispose,
            // never from the finalizer.
            if (!disposedValue)
            {
                if (disposing)
                {
                    DisposeManaged();
                    Loader.Dispose();
                }
                DisposeNative();
            }
            this.disposedValue = true;
        }

        /// <summary>
        /// Dispose processing for managed resources
        /// </summary>
        protected virtual void DisposeManaged()
        {
        }
        /// <summary>
        /// Dispose processing for unmanaged resources
        /// </summary>
        protected virtual void DisposeNative()
        {
        }

        ~PlatformBootstrapper()
        {
            Dispose(false);
        }
        #endregion
    }
}

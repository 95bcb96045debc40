/*
 * Bootstraps the COM platform by serving the loader, log writer, serial port query and licensing
 * from one lazily created CalLoaderCOM, and hardware from a new COM_HardwareFactorySource. The
 * reliable time is stored in a static field through a callback given to the base constructor, and
 * the loader reads that field when it is created.
 */
using System;
using CalAppPlatform;

namespace CalWinCOM
{
    public class WinCOM_Bootstrapper : PlatformBootstrapper
    {
        /// <summary>
        /// Static, so all instances share it, and the last callback to run sets what a later loader
        /// creation sees.
        /// </summary>
        static DateTime? _ReliableTime;
        CalLoaderCOM PrivateLoader;
        public WinCOM_Bootstrapper(ILoaderPaths loaderPaths, string userName, DateTime? reliableTime)
            :
            base(loaderPaths, userName, () => { _ReliableTime = reliableTime; }, 1)
        {
        }

        CalLoaderCOM _Loader
        {
            get
            {
                // Double-checked locking: the outer check skips the lock once the loader exists,
                // and the inner check stops two threads that both saw null from creating two
                // loaders.
                if (PrivateLoader == null)
                {
                    lock (this)
                    {
                        if (PrivateLoader == null)
                        {
                            // The user name passed here is a fixed string, not the constructor's
                            // userName.
                            PrivateLoader = new CalLoaderCOM(this.LoaderPaths.LoaderFilePath, "CalMAN User", _ReliableTime);
                        }
                    }
                }
                return PrivateLoader;
            }
        }

        #region PlatformBootstrapper Abstract Overrides

        /// <summary>
        /// Both arguments are ignored, and the shared loader is returned.
        /// </summary>
        protected override ICalLoader GetLoader(string calLoaderFullPath, string userName)
        {
            return this._Loader;
        }

        protected override ICalLogWriter GetLogWriter(int LogLevel)
        {
            return this._Loader;
        }

        protected override ICalQuerySerialPorts GetQuerySerialPorts()
        {
            return this._Loader;
        }

        protected override ICalLicensing GetLicenseControler()
        {
            return this._Loader;
        }

        protected override IHardwareFactorySource GetFactorySource()
        {
            return new COM_HardwareFactorySource();
        }

        #endregion
    }
}

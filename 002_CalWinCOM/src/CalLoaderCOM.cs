/*
 * Wraps a COM loader object behind the platform's loader, logging, licensing and serial-port
 * interfaces, mostly by forwarding each call and turning the COM layer's numeric status codes into
 * bools or exceptions. The constructor must succeed first: it creates the COM object, optionally
 * pins its clock, and loads the loader file for a user, throwing if either check fails. Encryption
 * and decryption move bytes in and out of the COM object through short-lived named memory-mapped
 * files, with one lock serialising each set, transform and get sequence. Dispose releases the COM
 * object, after which every member that touches it fails.
 */
using CalAppPlatform;
using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Runtime.InteropServices;
using System.Text;
using COM = CALMANV5Lib;



namespace CalWinCOM
{
    public class CalLoaderCOM : ICalLoader, IDisposable, ICalLogWriter, ICalLicensing, ICalQuerySerialPorts
    {
        /// <summary>
        /// COM object created in the constructor and released in Dispose; null once disposed.
        /// </summary>
        private COM.Loader loader;
        private bool disposedValue = false;

        #region ICalLoader Properties

        public string LoaderXMLPath { get; private set; }

        public string UserName { get; private set; }

        public string LicenseCachePath { get; set; }

        #endregion

        public event EventHandler LicenseChange;

        /// <summary>
        /// Guards the shared crypto buffer inside the COM object so one caller's set, transform and
        /// get steps cannot interleave with another's.
        /// </summary>
        private object cryptoLockObject = new object();

        public CalLoaderCOM(string calLoaderFullPath, string userName, DateTime? loaderTime)
        {
            // load COMObject
            loader = new COM.LoaderClass();

            if (loaderTime != null)
            {
                // Roundtrip test will use the dll instance GetUserLoader and then will spawn the exe instance. Since this dll will really be spawning the exe and cannot do a roundtrip test, this will send the runtime so the spawned instance will have the clock of the original system clock.
                DateTime bench = new DateTime(2000, 1, 1);
                // Runtime is whole seconds since the fixed bench time, for example a loaderTime 90
                // seconds after the bench gives runtime 90, and fractional seconds are truncated
                // by the uint cast.
                long diff = loaderTime.Value.Ticks - bench.Ticks;
                TimeSpan diffFromBench = new TimeSpan(diff);
                uint runtime = (uint)(diffFromBench.TotalSeconds > 0 ? diffFromBench.TotalSeconds : 0); // guard aginst negative diffFromBench
                // Done before LoadV4 so the loader runs with the supplied clock from the start.
                loader.SetRuntime(runtime);
            }

            this.LoaderXMLPath = calLoaderFullPath;
            this.UserName = userName;

            FileInfo fileInfo = new FileInfo(calLoaderFullPath);
            // The existence check runs after the COM object is created and the runtime set, so a
            // missing file still leaves a created COM object behind.
            if (!fileInfo.Exists)
            {
                throw new DirectoryNotFoundException(fileInfo.FullName + " does not exist.");
            }


            // LoadV4 reports success as 1; any other value is treated as an error code and put
            // into the exception message.
            int lastResult = loader.LoadV4(fileInfo.FullName, userName);
            if (lastResult != 1)
            {
                throw new ArgumentException($"Loader failed, last error: {lastResult} |Loader Location: {calLoaderFullPath} |User Name: {userName}");
            }
        }

        #region Counter Methods

        public uint CounterStart
        {
            get {
                string sTimestamp = string.Empty;
                // The timestamp the COM call returns is discarded here; StartCounter below keeps
                // it.
                return loader.get_StartCounter(out sTimestamp);
                
            }
        }

        public uint CounterEnd
        {
            get {
                string sTimestamp = string.Empty;
                return loader.get_EndCounter(out sTimestamp);
             }
        }

        public uint CounterReport
        {
            get {
                string sTimestamp = string.Empty;
                return loader.get_ReportCounter(out sTimestamp);
                }
        }

        public void CounterIncrement(string sCounter)
        {
            // Case-insensitive match on the counter name; a name matching none of the three does
            // nothing, and a null name throws a NullReferenceException.
            if (sCounter.ToUpper().Equals("STARTCOUNTER"))
                loader.StartCounterInc();
            if (sCounter.ToUpper().Equals("ENDCOUNTER"))
                loader.EndCounterInc();
            if (sCounter.ToUpper().Equals("REPORTCOUNTER"))
                loader.ReportCounterInc();
        }

        public byte[] EncryptObject(string passphrase, string signature, string key, string buffer)
        {
            byte[] byOut = null;
            lock (cryptoLockObject)
            {
                // ASCII encoding turns any non-ASCII character into '?', and an empty string gives
                // a zero-length buffer that CreateNew rejects with an ArgumentOutOfRangeException.
                this.SetCryptoObject(Encoding.ASCII.GetBytes(buffer));

                uint length;
                // The COM call reports the size of its result through length, and a return of 0
                // means failure; the output array is sized from it before fetching.
                if (loader.EncryptCryptoObject(passphrase, signature, key, out length) == 0)
                {
                    throw new Exception("Could not encrypt / decrypt data. Check logs for additional details.");
                }

                byOut = new byte[length];
                // Must run inside the same lock as the set and transform calls, or another thread
                // could replace the crypto object in between.
                this.GetCryptoObject(byOut);
            }

            return byOut;
        }

        public string DecryptObject(string passphrase, string signature, string key, byte[] buffer)
        {
            byte[] byOut = null;
            lock (cryptoLockObject)
            {
                this.SetCryptoObject(buffer);

                uint length;
                if (loader.DecryptCryptoObject(passphrase, signature, key, out length) == 0)
                {
                    throw new Exception("Could not encrypt / decrypt data. Check logs for additional details.");
                }

                byOut = new byte[length];
                this.GetCryptoObject(byOut);
            }
            // The decrypted bytes are read back as ASCII, so only ASCII plaintext round-trips
            // unchanged.
            return Encoding.ASCII.GetString(byOut);
        }

        private void SetCryptoObject(byte[] buffer)
        {
            // The current tick count is appended to the fixed prefix so each call gets a new map
            // name.
            string mapName = string.Format("2DA79C06-5131-4ADD-BC7F-CF7EC69AFBAD-{0}", DateTime.Now.Ticks);

            // The map exists only inside these using blocks, so the loader must be given the name
            // and length while they are still open.
            using (MemoryMappedFile mmf = MemoryMappedFile.CreateNew(mapName, buffer.Length))
            {
                using (MemoryMappedViewStream mms = mmf.CreateViewStream())
                {
                    mms.Write(buffer, 0, buffer.Length);
                    // The loader is handed the map name and byte count; a return of 0 means it
                    // rejected the object.
                    if (loader.SetCryptoObject(mapName, (uint)buffer.Length) == 0)
                    {
                        throw new Exception("Could not encrypt / decrypt data. Check logs for additional details.");
                    }
                }
            }
        }

        private void GetCryptoObject(byte[] buffer)
        {
            string mapName = string.Format("2DA79C06-5131-4ADD-BC7F-CF7EC69AFBAD-{0}", DateTime.Now.Ticks);
            // The map is sized to the caller's array, which EncryptObject and DecryptObject size
            // from the length the COM call reported.
            using (MemoryMappedFile mmf = MemoryMappedFile.CreateNew(mapName, buffer.Length))
            {
                using (MemoryMappedViewStream mms = mmf.CreateViewStream())
                {
                    if (loader.GetCryptoObject(mapName, (uint)buffer.Length) == 0)
                    {
                        throw new Exception("Could not encrypt / decrypt data. Check logs for additional details.");
                    }
                    // The view is read only after the loader call, so it returns whatever the
                    // loader placed in the named map.
                    mms.Read(buffer, 0, buffer.Length);
                }
            }
        }

        public uint StartCounter(out DateTime timestamp)
        {
            string sTimestamp = string.Empty;
            uint counter = loader.get_StartCounter(out sTimestamp);
            // If the COM timestamp string does not parse, TryParse leaves timestamp at
            // DateTime.MinValue and the counter is still returned.
            DateTime.TryParse(sTimestamp, out timestamp);
            return counter;
        }

        public uint EndCounter(out DateTime timestamp)
        {
            string sTimestamp = string.Empty;
            uint counter = loader.get_EndCounter(out sTimestamp);
            DateTime.TryParse(sTimestamp, out timestamp);
            return counter;
        }

        public uint ReportCounter(out DateTime timestamp)
        {
            string sTimestamp = string.Empty;
            uint counter = loader.get_ReportCounter(out sTimestamp);
            DateTime.TryParse(sTimestamp, out timestamp);
            return counter;
        }
        #endregion

        public string ReadCatFileXML(string catFilePath)
        {
            return loader.ReadFeatures(catFilePath);
        }

        #region License Management Methods

        public bool LicenseAdd(string license, string serialNumber)
        {
            var lReturnValue = loader.LicenseAdd(license, serialNumber);
            // The COM layer reports success as 1; every other value maps to false.
            return lReturnValue == 1;
        }

        public string LicenseEnum(string serialNumber)
        {
            return loader.get_LicenseEnum(serialNumber);
        }

        public void LicenseErase(string serialNumber)
        {
            loader.LicenseErase(serialNumber);
        }

        public string LicenseInformation(string serialNumber)
        {
            return loader.get_LicenseInformation(serialNumber);
        }

        public string LicenseLicenses(string serialNumber)
        {
            return loader.get_LicenseLicenses(serialNumber);
        }

        #endregion

        #region Log Methods

        public int LogLevel {
            get { return loader.LogLevel; }
            set {
                // SetLogLevel returns 1 on success; anything else becomes an exception and the
                // level is assumed unchanged.
                if (loader.SetLogLevel(value) != 1)
                {
                    throw new Exception("Could not set log level.");
                }
            }
        }

        public void WriteLog(string device, string message)
        {
            loader.WriteLog(device, message);
        }

        public void WriteLogError(string device, string message)
        {
            loader.WriteLogError(device, message);
        }

        public void SetLogPath(string path)
        {
            loader.SetLogPath(path);
        }

        #endregion

        #region Copy License Methods

        public string LicenseDevices
        {
            get { return loader.LicenseDevices; }
        }

        #endregion

        #region CalAppServer Properties 

        public string LicensedClientList
        {
            get { return loader.ClientLicenses; }
        }

        public string Version
        {
            get { return loader.Version; }
        }

        public string SerialPortsEx
        {
            get { return loader.SerialPortsEx; }
        }

        public int SerialPorts
        {
            get { return loader.SerialPorts; }
        }

        #endregion 

        #region IDisposable Support

        protected virtual void Dispose(bool disposing)
        {
            // disposedValue makes repeated Dispose calls do nothing.
            if (!disposedValue)
            {
                // handle releasing unmanaged resources.
                try
                {
                    if (loader != null)
                    {
                        // FinalReleaseComObject drops every runtime reference to the COM object;
                        // any error is swallowed so disposal never throws.
                        Marshal.FinalReleaseComObject(loader);
                        loader = null;
                    }
                }
                catch { /* suppress errors */ }

                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}

/*
 * Adapts a COM pattern-generator object to ICalSource: the constructor creates it and passes every
 * connection setting of the init object to Create, after which most members forward straight to
 * the COM object. Integer COM results become bool by comparing with 1, and only EnableFullScreen
 * raises PropertyChanged. Dispose, or the finalizer, destroys and releases the COM object at most
 * once.
 */
using CalAppPlatform;
using System;
using System.ComponentModel;
using System.Globalization;
using COM = CALMANV5Lib;

namespace CalWinCOM
{
    /// <summary>
    /// Wraps a COM Source (pattern generator) object. The connection kinds come from the init
    /// object; the constructor throws HardwareCreationException when the source does not connect.
    /// </summary>
    public class CalSourceCOM : ICalSource
    {
        /// <summary>
        /// Null once disposed, including after a failed connect in the constructor.
        /// </summary>
        private COM.Source mySource = null;

        private readonly ISourceHardwareInit sourceInit;

        private bool disposedValue = false; // To detect redundant calls

        public event PropertyChangedEventHandler PropertyChanged;

        internal CalSourceCOM(ISourceHardwareInit sourceInit)
        {
            this.sourceInit = sourceInit;
            mySource = new COM.SourceClass();
            // Create reports success as 1; any other value is a failed connection.
            if (mySource.Create(sourceInit.HadwareID, sourceInit.SourceKey, sourceInit.Dll, sourceInit.Path, sourceInit.CommPort, sourceInit.IP, sourceInit.SocketPort) != 1)
            {
                // The error code is read before Dispose, because Dispose sets mySource to null.
                int error = mySource.Error;
                // Releases the half-made COM object before the throw; Dispose also suppresses
                // finalisation, so the finalizer will not release it again.
                Dispose();
                throw new HardwareCreationException(error);
            }
            // The init object's delay is applied only after a successful connection.
            mySource.SetDelay(sourceInit.Delay);
        }

        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #region ICalSource Members

        public string Name { get { return mySource.Name; } }
        public int SourceID { get { return mySource.SourceID; } }
        public string Version { get { return mySource.Version; } }
        public bool IsLicensed { get { return mySource.IsLicensed; } }
        public int Error { get { return mySource.Error; } }
        public int Bits { get { return mySource.Bits; } }
        public bool IsRGB { get { return mySource.IsRGB; } }
        public bool IsPercent { get { return mySource.IsPercent; } }
        public bool IsIR { get { return sourceInit.IR; } }
        public bool IsDVD { get { return sourceInit.DVD; } }
        public bool IsConnected { get { return mySource.IsConnected; } }
        public bool IsAutomated { get { return mySource.IsAutomated; } }
        public bool IsEXE { get { return sourceInit.EXE; } }
        public bool IsSerial { get { return sourceInit.COMM; } }
        public bool IsSocket { get { return sourceInit.Socket; } }
        public bool IsMessage { get { return mySource.IsMessage; } }
        public string Message { get { return mySource.Message; } }
        public string Patterns { get { return mySource.Patterns; } }
        /// <summary>
        /// True only when none of the five connection flags is set, e.g. Socket true gives false.
        /// </summary>
        public bool IsLocal { get { return !(sourceInit.EXE || sourceInit.COMM || sourceInit.Socket || sourceInit.IR || sourceInit.DVD); } }
        public bool IsFullscreen { get { return mySource.IsFullscreen; } }

        public void SetDelay(double delay) { mySource.SetDelay(delay); }
        public void SetRange(bool isVideo) { mySource.SetRange(isVideo); }

        public void EnableFullScreen(bool mode)
        {
            mySource.EnableFullScreen(mode);
            NotifyPropertyChanged("IsFullscreen");
        }

        public bool CommandRGB(int redLevel, int greenLevel, int blueLevel, bool isTenBit, int windowSize)
        {
            // Any result other than 1, including error codes, is false.
            return mySource.CommandRGB(redLevel, greenLevel, blueLevel, isTenBit, windowSize) == 1;
        }

        public bool CommandV4(string command, int level, bool isTenBit) { return mySource.CommandV4(command, level, isTenBit) == 1; }
        public bool ANSI_Command(int cols, int rows, bool isInverse) { return mySource.ANSI_Command(cols, rows, isInverse) == 1; }
        public bool ReSync() { return mySource.ReSync() == 1; }
        public bool SetDVDPlayer(int playerID) { return mySource.SetDVDPlayer(playerID) == 1; }
        public bool SetColorspace(string bytesAsString, string name) { return mySource.SetColorspace(bytesAsString, name) == 1; }

        /// <summary>
        /// Numeric controls travel as invariant-culture strings under the same key.
        /// </summary>
        public bool SetControlValue(string key, double value)
        {
            // "R" keeps enough digits to read back the same double, and invariant culture keeps
            // the dot separator, e.g. 0.1 is sent as "0.1" in any locale; updateNow is always true
            // here.
            return SetControlString(key, value.ToString("R", CultureInfo.InvariantCulture), true);
        }

        public bool SetControlString(string key, string value, bool updateNow) { return mySource.SetControlString(key, value, updateNow) == 1; }

        public double GetControlValue(string key)
        {
            double value;
            // The TryParse result is ignored: a missing or non-numeric string makes value 0.
            double.TryParse(GetControlString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            return value;
        }

        public string GetControlString(string key) { return mySource.GetControlString(key); }
        public string GetControlList(string key) { return mySource.GetControlList(key); }

        #endregion

        #region IDisposable Support
        protected virtual void Dispose(bool disposing)
        {
            // disposedValue makes a second call do nothing.
            if (!disposedValue)
            {
                try
                {
                    if (mySource != null)
                    {
                        // Destroy runs before the runtime wrapper is released;
                        // FinalReleaseComObject drops every reference the wrapper holds.
                        mySource.Destroy();
                        System.Runtime.InteropServices.Marshal.FinalReleaseComObject(mySource);
                    }
                }
                catch { /* suppress errors */ }
                // Cleared even when Destroy or the release throws, so a failed release is not
                // retried.
                mySource = null;
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~CalSourceCOM()
        {
            // Dispose(false) still destroys and releases the COM object, since the disposing flag
            // is not checked.
            Dispose(false);
        }
        #endregion
    }
}

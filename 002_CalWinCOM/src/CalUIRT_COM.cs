/*
 * Wraps a COM infrared transceiver object that is created on a dedicated MTA thread while the
 * constructor blocks until creation has finished. Connected reports whether the device's Create
 * call succeeded, and the learn and send members forward straight to the COM object. Dispose or
 * the finalizer destroys and releases it once.
 */
using CalAppPlatform;
using System;
using System.ComponentModel;
using System.Threading;
using COM = CALMANV5Lib;

namespace CalWinCOM
{

    public class CalUIRT_COM : ICalUIRT, INotifyPropertyChanged, IDisposable
    {

        #region Class Fields and Properties

        private COM.UIRT myUIRT = null;

        private bool connected = false;

        private bool disposedValue = false; // To detect redundant calls

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Constructors

        internal CalUIRT_COM()
        {
            // The constructor blocks on this event until CreateUIRT signals, so myUIRT and
            // connected are settled when construction returns.
            using (AutoResetEvent autoResetEvent = new AutoResetEvent(false))
            {
                // A foreground thread set to MTA so the COM object is created in a multithreaded
                // apartment.
                Thread TMTAThread = new Thread(CreateUIRT){IsBackground = false};
                TMTAThread.SetApartmentState(ApartmentState.MTA);
                TMTAThread.Start(autoResetEvent);
                autoResetEvent.WaitOne();
            }
        }

        #endregion

        #region Private Methods and Properties
        private void CreateUIRT(Object objWaitHandle)
        {
            try
            {
                myUIRT = new COM.UIRTClass();
                // Connected becomes true only when Create returns 1.
                if (myUIRT.Create() == 1) { connected = true; }
            }
            catch { /* connected stays false */ }
            finally
            {
                ((AutoResetEvent)objWaitHandle).Set();
            }
        }


        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion

        #region Public Methods and Properties

        public bool Connected { get { return connected; } }

        public bool Learn() { return (myUIRT.Learn() == 1); }

        public int LearnPercent { get { return myUIRT.LearnPercent; } }

        public int LearnSignalStrength { get { return myUIRT.LearnSignal; } }

        public string LearnPronto { get { return myUIRT.LearnPronto; } }

        public void SendPronto(string prontoCode) { myUIRT.Send(prontoCode); }

        #endregion



        #region IDisposable Support
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // handle releasing unmanaged resources.
                try
                {
                    if (myUIRT != null)
                    {
                        // Destroy runs before the runtime reference is released, and errors from
                        // either are suppressed.
                        myUIRT.Destroy();
                        System.Runtime.InteropServices.Marshal.FinalReleaseComObject(myUIRT);
                        myUIRT = null;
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
        ~CalUIRT_COM()
        {
            // The finalizer also releases the COM object, so a wrapper that was never disposed
            // still frees it.
            Dispose(false);
        }

        #endregion
    }
}

/*
 * Wraps a COM color library object behind a managed class. The parameterless constructor creates
 * and initializes that object, and the configuring constructor then sends gamut, EOTF, exponent,
 * bit depth, meter and white/black targets to it. Execute and generate methods return true only
 * when the COM call returns 1. Setters convert bools to 0/1 shorts and ints to shorts, forward the
 * value and return true without checking a result. Dispose or the finalizer destroys and releases
 * the COM object once.
 */
using CALMANV5Lib;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace CalWinCOM
{
    public class CalColorLibCOM : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Gamma formula codes the configuring constructor forwards to SetGammaType; codes 11 and
        /// 12 both map to "HLG", and a code not listed here is not sent at all.
        /// </summary>
        public static Dictionary<short, string> SupportedEOTF = new Dictionary<short, string>()
        {
              {1, "PowerFunction"}
            , {9, "ST_2084_HDR"}
            , {11, "HLG"}
            , {12, "HLG"}
            , {8, "ITU_BT1886"}
            , {3, "sRGB"}
            , {99, "CustomGamma" }
        };
        ColorLibrary oColorLibrary;
        public event PropertyChangedEventHandler PropertyChanged;
        public CalColorLibCOM()
        {
            try
            {
                oColorLibrary = new ColorLibrary();

                // A result other than 1 is only reported; construction still completes, so later
                // calls reach the object as it was created.
                if (oColorLibrary.Create() != 1)
                {
                    CalAppPlatform.DllMessages.ReportError(this, -1, "");
                }
            }
            catch (Exception e)
            {
                CalAppPlatform.AppLogger.WriteExceptionMessage(e);
                // A bare throw rethrows after logging and keeps the original stack trace.
                throw;
            }
        }
        /// <summary>
        /// Chains to this() so the library object exists and is initialized before any setter below
        /// runs.
        /// </summary>
        public CalColorLibCOM(double Wxy_x, double Wxy_y, double Red_x, double Red_y, double Green_x, double Green_y, double Blue_x, double Blue_y, double GammaExp
                , bool UseMeasuredWhite, double WhiteLevelTarget, bool UseMeasuredBlack, double BlackLevelTarget, short GammaFormula, int MeterTypeID) : this()
        {
            SetGamut(Wxy_x, Wxy_y, Red_x, Red_y, Green_x, Green_y, Blue_x, Blue_y);

            if(SupportedEOTF.ContainsKey(GammaFormula))
            {
                SetGammaType(GammaFormula);
            }

            // The exponent is sent only for codes 1 and 12; for example code 9 or 99 leaves
            // GammaExp unused.
            if ((GammaFormula == 1) || (GammaFormula == 12))
            {
                SetGammaExponent(GammaExp);
            }

            SetBitDepth(8);
            SetMeterID(MeterTypeID);
           
            // -1 is passed when the measured value should be used: UseMeasuredWhite true gives
            // SetLuminance(-1), false with a target of 100 gives SetLuminance(100). Black follows
            // the same rule.
            double white = UseMeasuredWhite ? -1 : WhiteLevelTarget;
            SetLuminance(white);

            double black = UseMeasuredBlack ? -1 : BlackLevelTarget;
            SetBlackLevel(black);
        }

        /// <summary>
        /// Any COM result other than 1, including 0, yields false; the trailing 0 argument is
        /// always the same.
        /// </summary>
        public bool ExecuteCVT(string mdff_in, string mdff_out)
        {
            return oColorLibrary.ExecuteCVT(mdff_in, mdff_out, 0) == 1;
        }

        public bool ExecuteCGT(string mdff_in, string mdff_out)
        {
            return oColorLibrary.ExecuteCGT(mdff_in, mdff_out, 0) == 1;
        }

        public bool SetCGTCommand(string s)
        {
            return oColorLibrary.SetCGTCommand(s) == 1;
        }

        public bool GenerateMDFF(string csvpath, string mdffpath)
        {
            return oColorLibrary.GenerateMDFF(csvpath, mdffpath) == 1;
        }

        public bool GenerateMDFF_PQ(string colorset_csv, string output_mdff, string gamut_mdff)
        {
            return oColorLibrary.GenerateMDFF_PQ(colorset_csv, output_mdff, gamut_mdff, 0) == 1;
        }

        public bool SetValidateMDFF(bool v)
        {
            // The library takes a short flag, so true becomes 1 and false becomes 0.
            short farg = (short)(v ? 1 : 0);
            oColorLibrary.SetValidateMDFF(farg);
            return true;
        }

        public bool SetGamut(double Wxy_x, double Wxy_y, double Red_x, double Red_y, double Green_x, double Green_y, double Blue_x, double Blue_y)
        {
            oColorLibrary.SetGamut(
                 new double[] { Wxy_x, Wxy_y }
                , new double[] { Red_x , Red_y}
                , new double[] { Green_x, Green_y }
                , new double[] { Blue_x, Blue_y });

            return true;
        }

        public bool SetMeterID(int meterid)
        {
            // The cast is unchecked by default, so an id outside the short range wraps, for
            // example 40000 becomes -25536.
            oColorLibrary.SetMeterID((short)meterid);
            return true;
        }

        public bool SetGammaType(short g)
        {
            oColorLibrary.SetGammaType(g);
            return true;
        }

        public bool SetGammaExponent(double exp)
        {
            oColorLibrary.SetGammaExponent(exp);
            return true;
        }

        public bool SetBitDepth(int d)
        {
            oColorLibrary.SetBitDepth((short)d);
            return true;
        }

        public bool SetLuminance(double  l)
        {
            oColorLibrary.SetLuminance(l);
            return true;
        }

        public bool SetAdjustBlack(int v)
        {
            oColorLibrary.SetAdjustBlack((short)v);
            return true;
        }

        public bool SetBlackLevel(double l)
        {
            oColorLibrary.SetBlackLevel(l);
            return true;
        }

        public bool SetMDFFDataRange(short v)
        {
            oColorLibrary.SetMDFFDataRange(v);
            return true;
        }

        public bool SetSkipPQClipping(bool v)
        {
            short farg = (short)(v ? 1 : 0);
            oColorLibrary.SetSkipPQClipping(farg);
            return true;
        }

        public bool SetSkipPeakRGB(bool v)
        {
            short farg = (short)(v ? 1 : 0);
            // Forwards to the library's SetSkipPeakPRGB.
            oColorLibrary.SetSkipPeakPRGB(farg);
            return true;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a null reference.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant calls

        /// <summary>
        /// Both the Dispose and finalizer paths release the COM object; Destroy runs before
        /// FinalReleaseComObject, and nulling the field prevents a second release.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                try
                {
                    if (oColorLibrary != null)
                    {
                        oColorLibrary.Destroy();
                        System.Runtime.InteropServices.Marshal.FinalReleaseComObject(oColorLibrary);
                        oColorLibrary = null;
                    }
                }
                catch
                {

                }
            }

            // Set even when release threw, so a failed cleanup is never retried.
            disposedValue = true;
        }

        ~CalColorLibCOM()
        {
            Dispose(false);
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            // The object is already released, so the finalizer would have nothing left to do.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}

/*
 * Supplies the platform's meter, source, display and UIRT objects by wrapping COM-backed classes,
 * and makes short-lived calls into the CALMANV5Lib COM library. The cancel and inventory methods
 * each create a new COM object, make one call on it, then call Destroy and FinalReleaseComObject.
 * The inventory methods swallow any exception and return an empty string instead.
 */
using CalAppPlatform;
using CALMANV5Lib;

namespace CalWinCOM
{
    using System.Runtime.InteropServices;

    public class COM_HardwareFactorySource : CalAppPlatform.IHardwareFactorySource
    {
        #region IHardwareFactorySource Members

        public ICalMeter GetMeter(int meterSerial, IMeterDeviceInfo deviceInfo)
        {
            return new CalMeterCom(meterSerial, deviceInfo);
        }

        public ICalSource GetSource(ISourceHardwareInit sourceInit)
        {
            return new CalSourceCOM(sourceInit);
        }

        public CalAppPlatform.ICalDisplay GetDisplay(IDisplayInitObject displayInit)
        {
            return new CalDisplayCOM(displayInit);
        }

        public CalAppPlatform.ICalUIRT GetUIRT()
        {
            return new CalUIRT_COM();
        }

        public void CancelMeterConnect()
        {
            // There is no try/catch here, so an exception from CancelConnect propagates to the
            // caller.
            CALMANV5Lib.Meter meter = new CALMANV5Lib.MeterClass();
            meter.CancelConnect();
            meter.Destroy();
            // FinalReleaseComObject drops the wrapper's reference count to zero, so the COM object
            // is released now rather than at garbage collection.
            System.Runtime.InteropServices.Marshal.FinalReleaseComObject(meter);
        }

        public void CancelSourceConnect()
        {
            CALMANV5Lib.Source source = new CALMANV5Lib.SourceClass();
            source.CancelConnect();
            source.Destroy();
            System.Runtime.InteropServices.Marshal.FinalReleaseComObject(source);
        }

        public void CancelDisplayConnect()
        {
            CALMANV5Lib.Display display = new CALMANV5Lib.DisplayClass();
            display.CancelConnect();
            display.Destroy();
            System.Runtime.InteropServices.Marshal.FinalReleaseComObject(display);
        }

        public string InventoryMetersUSB()
        {
            CALMANV5Lib.Meter meter = new CALMANV5Lib.MeterClass();
            // The caller gets this empty string if the property read throws.
            string result = string.Empty;
            try
            {
                result = meter.InventoryUSB;
            }
            catch
            {

            }
            // Destroy and release come after the try/catch, so they run whether or not the read
            // failed.
            meter.Destroy();
            Marshal.FinalReleaseComObject(meter);

            return result;
        }

        public string InventoryMeterSerial(int manufacturerMask, int portNumber)
        {
            CALMANV5Lib.Meter meter = new CALMANV5Lib.MeterClass();
            string result = string.Empty;
            try
            {
                // A port number of 0 uses the mask-only query; any nonzero value, such as 3, is
                // passed with the mask to the per-port query.
                if (portNumber == 0)
                {
                    result = meter.get_InventoryManufacture(manufacturerMask);
                }
                else
                {
                    result = meter.get_InventoryManufacturePort(manufacturerMask, portNumber);
                }
            }
            catch
            {

            }
            meter.Destroy();
            Marshal.FinalReleaseComObject(meter);

            return result;
        }

        #endregion
    }
}

using System;
using Dradevio;

namespace LS160Appplication
{
    /// <summary>
    /// Connects to instrument 0, optionally sets the trigger on, then takes NumberOfMeasurements
    /// readings and prints each one. A zero or negative count takes no readings and still
    /// disconnects.
    /// </summary>
    class GetMultipleMeasurements
    {
        public static void Execute(int Units, int NumberOfMeasurements)
        {
            LightColorMISDK LCMISDK = LightColorMISDK.GetInstance();
            ReturnMessage rRet;
            LuminanceUnit CurrentUnits;

            // Units 0 selects foot-lamberts. Any other value, not just 1, selects cd/m^2.
            if (Units == 0)
            {
                CurrentUnits = LuminanceUnit.Fl;
            }
            else CurrentUnits = LuminanceUnit.Cdm2;

            // Connect to instrument 0 (you can connect up to 10, 0-9)
            rRet = LCMISDK.Connect(0);

            if (rRet.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error Connecting: {0}", rRet.errorCode);
            }

            // Set the trigger to on, so the instrument will wait for a command via 
            // the SDK to start measuring.  If you are setup to take a measurement 
            // via a button on the instrument then you can skip this step.  Trigger 
            // remains on or off between measurements.  You can read back the current 
            // setting with GetTriggerOnOff.
            else
            {
                rRet = LCMISDK.SetTriggerOnOff(TriggerStatus.On, 0);

                if (rRet.errorCode != ErrorDefine.KmSuccess)
                {
                    Console.WriteLine("Error Setting Trigger On: {0}", rRet.errorCode);
                }

                else
                {
                    // The loop counts from 1 to NumberOfMeasurements inclusive, so 3 gives i = 1,
                    // 2, 3.
                    for (int i = 1; i < NumberOfMeasurements + 1; i++)
                    {
                        MeasStatus status;

                        // This loop checks for a change in the measurement status form 
                        // measurement ready to measurement busy.  The trigger must be on 
                        // in order for this to return.  The measurement status can also 
                        // change when a measurement is started from the instruments own 
                        // button.
                        do
                        {
                            // Each reading first waits for the status to leave READY. With no
                            // trigger or button press this loop never ends.
                            rRet = LCMISDK.PollingMeasurement(out status, 0);

                            if (rRet.errorCode != ErrorDefine.KmSuccess)
                            {
                                Console.WriteLine("Error Polling Measurement Status: {0}", rRet.errorCode);
                                // Returning here skips DisConnect, so the connection stays open
                                // after a polling error.
                                return;
                            }

                        } while (status == MeasStatus.READY);

                        // The loop waits till the measurement is done.
                        do
                        {
                            rRet = LCMISDK.PollingMeasurement(out status, 0);

                            if (rRet.errorCode != ErrorDefine.KmSuccess)
                            {
                                Console.WriteLine("Error Polling Measurement Status: {0}", rRet.errorCode);
                                return;
                            }

                        } while (status == MeasStatus.Measuring);

                        // The unit is set again on every pass, after the measurement has finished
                        // and before the data is read, so the value comes back in CurrentUnits.
                        rRet = LCMISDK.SetLuminanceUnit(CurrentUnits, 0);

                        if (rRet.errorCode != ErrorDefine.KmSuccess)
                        {
                            Console.WriteLine("Error Setting Luminance Unit: {0}", rRet.errorCode);
                            return;
                        }

                        // The Lv is created in the requested unit and filled by ReadLatestData.
                        Lv lv = new Lv(CurrentUnits, 0.0);

                        // Read the measurement data.  The loop above makes sure 
                        // there is data available to be read.
                        rRet = LCMISDK.ReadLatestData(lv, 0);

                        if (rRet.errorCode != ErrorDefine.KmSuccess)
                        {
                            Console.WriteLine("Error Reading Data: {0}", rRet.errorCode);
                            return;
                        }

                        // Only argument {1}, the value, is printed. The index i is passed but
                        // never appears, and the trailing underscore is part of the output.
                        Console.WriteLine("Measurement = {1}_",
                                        i,
                                        lv.lv);
                    }

                    // Tell the SDK we are done with the instrument, this releases connection.
                    rRet = LCMISDK.DisConnect(0);
                }
            }            
        }
    }
}

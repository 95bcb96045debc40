/*
 * Reads an integer command code from standard input and dispatches it to one of thirty cases, 0
 * through 29, each calling a static Execute on a command class. Commands that need arguments read
 * them one per line in a fixed order, using int.Parse or double.Parse. A FormatException prints an
 * error naming the field and ends the program before Execute is called. A code that parses but
 * matches no case does nothing. Prompts are written as empty strings, so nothing appears before
 * any read.
 */
using System;

namespace LS160Appplication
{
    /// <summary>
    /// No instances are created; Main is the entry point and all its state is local.
    /// </summary>
    class StartConsole
    {
        /// <summary>
        /// Handles exactly one command per run. After the chosen case finishes, Main only does the
        /// debugger check and exits.
        /// </summary>
        static void Main(string[] args)
        {
            // Writes an empty string, so no prompt text appears. The same empty Write comes before
            // most argument reads below.
            System.Console.Write("");
            // This is only an initial value: if parsing fails the method returns, so the switch
            // only sees a parsed integer.
            int code = -1;
            // Each argument variable is assigned only inside its own case, and each catch returns.
            // This satisfies definite assignment before every Execute call.
            int Units, CalibrationChannel, Year, Month, Day, Hour, Minutes, Seconds, Freq, SyncMode;
            int PeakVallay, CloseUpLens, AutoPowerOff, BackLightOnOff;
            int CCFMode, numberOfMeasurements, PeriodicCalibNotify;
            double KnownLuminance, MeasurementTime, CCFCoef;

            try
            {
                // A non-integer command ends the program with no message, whereas argument parse
                // errors below print one naming the field.
                code = int.Parse(System.Console.ReadLine());
            }
            catch (FormatException)
            {
                return;
            }

            // An integer outside 0 to 29 matches no case and reaches the debugger check with no
            // output.
            switch (code)
            {
                // Reads one unit code, then GetLumiMeasurement takes and prints one reading.
                case 0://dll_GetLumiMeasurement_CS
                    System.Console.Write("");
                    try
                    {
                        // 0 selects fL and any other integer selects cd/m2, as in commands 9, 10
                        // and 29.
                        Units = int.Parse(System.Console.ReadLine());
                    }
                    catch (FormatException)
                    {
                        // Each argument error prints a message naming the field and returns, so
                        // Execute never runs with a partly read command.
                        System.Console.WriteLine("Error with Unit input value. System.FormatException: -1");
                        return;
                    }
                    // Execute receives the raw integer and maps it to a unit itself.
                    GetLumiMeasurement.Execute(Units);
                    break;

                // Two lines are read, channel then known luminance, and both must parse before
                // SinglePointCalibration connects.
                case 1://dll_SinglePointCalibration_CS
                    System.Console.Write("");
                    try
                    {
                        // The channel is read first, so a failure here returns before the
                        // luminance line is read.
                        CalibrationChannel = int.Parse(System.Console.ReadLine());
                    }
                    catch (FormatException)
                    {
                        System.Console.WriteLine("Error with calibration channel input value. System.FormatException: -1");
                        return;
                    }

                    System.Console.Write("");
                    try
                    {
                        // double.Parse follows the current culture, so whether 100.5 or 100,5 is
                        // accepted depends on the system settings.
                        KnownLuminance = double.Parse(System.Console.ReadLine());
                    }
                    catch (FormatException)
                    {
                        System.Console.WriteLine("Error with known luminance user input value. System.FormatException: -1");
                        return;
                    }

                    // For example, inputs 2 and 100 calibrate channel 2 toward 100 cd/m2, the unit
                    // SinglePointCalibration uses for its target.
                    SinglePointCalibration.Execute(CalibrationChannel, KnownLuminance);
                    break;

                // Commands 2 and 19 read a channel the same way as command 1 but pass it alone to
                // their Execute.
                case 2:
                    System.Console.Write("");
                    try
                    {
                        CalibrationChannel = int.Parse(System.Console.ReadLine());
                    }
                    catch (FormatException)
                    {
                        System.Console.WriteLine("Error with calibration channel input value. System.FormatException: -1");
                        return;
                    }
                    // The channel goes on as parsed, with no range check here.
                    SetCalibrationChannel.Execute(CalibrationChannel);
                    break;

                // Cases that read nothing, such as 3 through 6, call Execute straight away.
                case 3:
                    GetCalibrationChannel.Execute();
                    break;
                    
                case 4:
                    GetDeviceList.Execute();
                    break;

                case 5:
                    GetDeviceInfo.Execute();
                    break;

                case 6:
                    GetDateTime.Execute();
                    break;
                
                // Six integers are read in order: year, month, day, hour, minutes, seconds. A bad
                // value at any point stops before SetDateTime, so no partial date is passed on.
                case 7:
                    System.Console.Write("");
                    try
                    {
                        Year = int.Parse(System.Console.ReadLine());
                    }
                    catch (FormatException)
                    {
                        System.Console.WriteLine("Error with Year input value. System.FormatException: -1");
                        return;
                    }

                    System.Console.Write("");
                    try
                    {
                        Month = int.Parse(System.Console.ReadLine());
                    }
                    catch (FormatException)
                    {
                        System.Console.WriteLine("Error with Month input value. System.FormatException: -1");
                        return;
                    }

                    System.Console.Write("");
                    try
                    {
                        Day = int.Parse(System.Console.ReadLine());
                    }
                    catch (FormatException)
                    {
                        System.Console.WriteLine("Error with Day input value. System.FormatException: -1");
                        return;
                    }

                    System.Console.Write("");
                    try
                    {
                        Hour = int.Parse(System.Console.ReadLine());
                    }
                    catch (FormatException)
                    {
                        System.Console.WriteLine("Error with Hour input value. System.FormatException: -1");
                        return;
                    }

                    System.Console.Write("");
                    try
                    {
                        Minutes = int.Parse(System.Console.ReadLine());
                    }
                    catch (FormatException)
                    {
                        System.Console.WriteLine("Error with Minute input value. System.FormatException: -1");
                        return;
                    }

                    System.Console.Write("");
                    try
                    {
                        Seconds = int.Parse(System.Console.ReadLine());
                    }
                    catch (FormatException)
                    {
                        System.Console.WriteLine("Error with Second input value. System.FormatException: -1");
                        return;
                    }

                    // The six values go on as parsed, with no range check here; for example, month
                    // 13 reaches SetDateTime unchanged.
                    SetDateTime.Execute(Year, Month, Day, Hour, Minutes, Seconds);
                    break;

                case 8:
                    GetLuminanceUnit.Execute();
                    break;

                // Command 9 passes the unit code to SetLuminanceUnit, and command 10 reads one the
                // same way for GetLatestMeasurement.
                case 9:
                    System.Console.Write("");
                    try
                    {
                        Units = int.Parse(System.Console.ReadLine());
                    }
                    catch (FormatException)
                    {
                        System.Console.WriteLine("Error with Unit input value. System.FormatException: -1");
                        return;
                    }
                    SetLuminanceUnit.Execute(Units);
                    break;

                case 10:
                    System.Console.Write("");
                    try
                    {
                        Units = int.Parse(System.Console.ReadLine());
                    }
                    catch (FormatException)
                    {
                        System.Console.WriteLine("Error with Unit input value. System.FormatException: -1");
                        return;
                    }
                    GetLatestMeasurement.Execute(Units);
                    break;

                case 11:
                    GetMeasurementTime.Execute();
                    break;

                case 12:
                    System.Console.Write("");
                    try
                    {
                        // Input order is measurement time, then measurement time mode.
                        MeasurementTime = double.Parse(System.Console.ReadLine());
                    }
                    catch (FormatException)
                    {
                        // A failure on this first line returns before the mode line is read.
                        System.Console.WriteLine("Error with Measurement Time input value. System.FormatException: -1");
                        return;
                    }
                    
                    System.Console.Write("");
                    try
                    {
                        // The measurement time mode is read into the AutoPowerOff variable and
                        // becomes the second argument of SetMeasurementTime.
                        AutoPowerOff = int.Parse(System.Console.ReadLine());
                    }
                    catch (FormatException)
                    {
                        System.Console.WriteLine("Error with Measurement Time Mode input value. System.FormatException: -1");
                        return;
                    }
                    SetMeasurementTime.Execute(MeasurementTime, AutoPowerOff);
                    break;

                case 13:
                    GetSyncMode.Execute();
                    break;

                // Frequency is read first and sync mode second, the same order as the parameters
                // of SetSyncMode.
                case 14:
                    System.Console.Write("");
                    try
                    {
                        Freq = int.Parse(System.Console.ReadLine());
                    }
                    catch (FormatException)
                    {
                        System.Console.WriteLine("Error with Freq input value. System.FormatException: -1");
                        return;
                    }

                    System.Console.Write("");
                    try
                    {
                        SyncMode = int.Parse(System.Console.ReadLine());
                    }
                    catch (FormatException)
                    {
                        System.Console.WriteLine("Error with SyncMode input value. System.FormatException: -1");
                        return;
                    }
                    // For example, inputs 60 and 1 pass Freq 60 and SyncMode 1 unchanged.
                    SetSyncMode.Execute(Freq, SyncMode);
                    break;

                case 15:
                    GetPeakValley.Execute();
                    break;

                // Commands 16, 18, 25 and 28 each read one integer and pass it unchanged to their
                // Execute.
                case 16:
                    System.Console.Write("");
                    try
                    {
                        PeakVallay = int.Parse(System.Console.ReadLine());
                    }
                    catch (FormatException)
                    {
                        System.Console.WriteLine("Error with Peak/Valley Setting input value. System.FormatException: -1");
                        return;
                    }
                    SetPeakValley.Execute(PeakVallay);
                    break;

                case 17:
                    GetCloseUpLens.Execute();
                    break;

                case 18:
                    System.Console.Write("");
                    try
                    {
                        CloseUpLens = int.Parse(System.Console.ReadLine());
                    }
                    catch (FormatException)
                    {
                        System.Console.WriteLine("Error with Close Up Lens input value. System.FormatException: -1");
                        return;
                    }
                    SetCloseUpLens.Execute(CloseUpLens);
                    break;

                // Commands 19, 21, 23, 25, 28 and 29 skip the empty Write before reading. This
                // makes no visible difference, since that Write prints nothing.
                case 19:
                    try
                    {
                        CalibrationChannel = int.Parse(System.Console.ReadLine());
                    }
                    catch (FormatException)
                    {
                        System.Console.WriteLine("Error with calibration channel input value. System.FormatException: -1");
                        return;
                    }
                    // The channel goes to DeleteCalibData as parsed, with no range check here.
                    DeleteCalibData.Execute(CalibrationChannel);
                    break;

                // Commands 20, 22, 24, 26 and 27 take no input and call Execute directly.
                case 20:
                    GetCCF.Execute();
                    break;

                // Two lines are read: the mode as an integer, then the coefficient as a double,
                // for example 1 and 1.05.
                case 21:
                    try
                    {
                        CCFMode = int.Parse(System.Console.ReadLine());
                    }
                    catch (FormatException)
                    {
                        System.Console.WriteLine("Error with CCF Mode input value. System.FormatException: -1");
                        return;
                    }
                    try
                    {
                        // Like the known luminance, the coefficient is parsed with the current
                        // culture's decimal separator.
                        CCFCoef = double.Parse(System.Console.ReadLine());
                    }
                    catch (FormatException)
                    {
                        System.Console.WriteLine("Error with CCF Coef input value. System.FormatException: -1");
                        return;
                    }
                    // SetCCF receives mode and coefficient in the order they were read.
                    SetCCF.Execute(CCFMode, CCFCoef);
                    break;

                case 22:
                    GetAutoPowerOff.Execute();
                    break;

                case 23:
                    try
                    {
                        // This value is passed to SetAutoPowerOff even though it reuses the
                        // CCFMode variable.
                        CCFMode = int.Parse(System.Console.ReadLine());
                    }
                    catch (FormatException)
                    {
                        System.Console.WriteLine("Error with auto power off input value. System.FormatException: -1");
                        return;
                    }
                    SetAutoPowerOff.Execute(CCFMode);
                    break;

                case 24:
                    GetBackLightOnOff.Execute();
                    break;

                case 25:
                    try
                    {
                        BackLightOnOff = int.Parse(System.Console.ReadLine());
                    }
                    catch (FormatException)
                    {
                        System.Console.WriteLine("Error with backlight on/off input value. System.FormatException: -1");
                        return;
                    }
                    SetBackLightOnOff.Execute(BackLightOnOff);
                    break;

                case 26:
                    GetSDKVersion.Execute();
                    break;

                case 27:
                    GetPeriodicCalibNotify.Execute();
                    break;

                case 28:
                    try
                    {
                        PeriodicCalibNotify = int.Parse(System.Console.ReadLine());
                    }
                    catch (FormatException)
                    {
                        System.Console.WriteLine("Error with periodic calib notify input value. System.FormatException: -1");
                        return;
                    }
                    // The parsed integer is passed straight to SetPeriodicCalibNotify.
                    SetPeriodicCalibNotify.Execute(PeriodicCalibNotify);
                    break;

                // Reads the unit code, then the count. For example, inputs 1 and 5 pass Units 1
                // and numberOfMeasurements 5 to GetMultipleMeasurements, with no check here that
                // the count is positive.
                case 29:
                    try
                    {
                        Units = int.Parse(System.Console.ReadLine());
                    }
                    catch (FormatException)
                    {
                        System.Console.WriteLine("Error with multiple measurement unit input value. System.FormatException: -1");
                        return;
                    }

                    try
                    {
                        numberOfMeasurements = int.Parse(System.Console.ReadLine());
                    }
                    catch (FormatException)
                    {
                        System.Console.WriteLine("Error with multiple measurement number of measurements input value. System.FormatException: -1");
                        return;
                    }

                    GetMultipleMeasurements.Execute(Units, numberOfMeasurements);
                    break;
            }

            // With a debugger attached, Main blocks on one more input line before returning;
            // without one it ends at once.
            if (System.Diagnostics.Debugger.IsAttached) System.Console.ReadLine();
        }
    }
}

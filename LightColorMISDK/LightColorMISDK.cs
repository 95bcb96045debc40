/*
 * A single shared SDK object keeps one UserIdentity per instrument slot and routes every
 * instrument call through a short chain: the public method builds the input dictionary, Set, Get,
 * Fetch or Run pick the slot's identity, and Execute sends the DeviceJob to DeviceHandlerBALProxy
 * and maps the reply to an error code. Connect must succeed at an index before any other
 * instrument call at that index; until then Run answers NotOpenPortErr without contacting the
 * proxy. Reply values arrive in the nested IdsObjReturnValue dictionary, which the getters convert
 * into enums, numbers, strings and MeasurementData objects. GetDeviceList and GetSDKVersion work
 * without a connection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Selretec.BusinessProxy;
using Selretec.Constants;
using Selretec.Rest.DTO;
using Selretec.Utilities;

namespace Dradevio
{
    /// <summary>
    /// The instrument SDK: each call runs one device job (a FunctionalityConstant name and the input settings its
    /// rule engine reads) through the business proxy for the instrument at index (0-9, in the order of the COM
    /// port list), and turns the job's response into a ReturnMessage and the out values.
    /// </summary>
    public class LightColorMISDK
    {
        /// <summary>
        /// Created once at type initialisation; with the constructor private, every caller of
        /// GetInstance shares the same ten slots.
        /// </summary>
        private static readonly LightColorMISDK instance = new LightColorMISDK();

        // Names of the colour values per colour-space code (0 Lv,x,y; 1 Lv,u',v'; 2 Lv,Tcp,Duv; 3 XYZ; 4 Lv,Dw,Pe; 5 Lv).
        private static readonly string[][] ColorSpaceParts =
        {
            new[] { "Lv", "x", "y" }, new[] { "Lv", "u'", "v'" }, new[] { "Lv", "Tcp", "Duv" },
            new[] { "X", "Y", "Z" }, new[] { "Lv", "Dw", "Pe" }, new[] { "Lv" }
        };

        // Calibration slots stored per calibration type (LUV, Sensor, WRGB).
        private static readonly string[][] CalibSlots = { new[] { "W" }, new[] { "R", "G", "B" }, new[] { "W", "R", "G", "B" } };

        /// <summary>
        /// Slot per connection index: set only by a successful Connect, cleared by DisConnect. A
        /// null slot makes User return null, which Run and the other entry points turn into
        /// NotOpenPortErr.
        /// </summary>
        private readonly UserIdentity[] users = new UserIdentity[10];

        private LightColorMISDK()
        {
        }

        public static LightColorMISDK GetInstance()
        {
            return instance;
        }

        public ReturnMessage Connect(int index = 0)
        {
            // Rejects indexes outside 0-9 before any port query, since a slot must exist to hold
            // the connection.
            if (index < 0 || index >= users.Length)
            {
                return Result(CommonError.NotOpenPortErr);
            }
            if (users[index] != null)
            {
                // The port list may have changed since: start again from the device now at this index.
                DisConnect(index);
            }
            // Each connection gets a fresh identity with the configured tenant and user; the port
            // query below runs under it, so the list reflects the ports present now.
            UserIdentity user = NewUser();
            List<ComPortDetail> ports = GetPorts(user);
            // The index is a position in that list: with two ports found, index 2 fails here with
            // NotOpenPortErr.
            if (index >= ports.Count)
            {
                return Result(CommonError.NotOpenPortErr);
            }
            user.ComPort = ports[index].ComPort;
            user.ComInstrumentType = ports[index].ComInstrumentType;
            Dictionary<string, object> output;
            // Execute is called directly because the identity is not in its slot yet, so Run would
            // find no user.
            ReturnMessage ret = Execute(user, FunctionalityConstant.DEVICE_CONNECT, null, out output);
            if (ret.errorCode == ErrorDefine.KmSuccess)
            {
                // Stored only on success: after a failed connect the slot stays empty, and any
                // previous connection at this index has already been dropped above.
                users[index] = user;
            }
            return ret;
        }

        public ReturnMessage DisConnect(int index = 0)
        {
            Dictionary<string, object> output;
            // With an empty or out-of-range slot, Run returns NotOpenPortErr, User is null and the
            // fallback below is skipped.
            ReturnMessage ret = Run(index, FunctionalityConstant.DEVICE_DISCONNECT, null, out output);
            if (ret.errorCode != ErrorDefine.KmSuccess && User(index) != null)
            {
                // The instrument did not take the disconnect: release its port all the same.
                Execute(User(index), FunctionalityConstant.SIMPLE_DEVICE_DISCONNECT, null, out output);
            }
            // The slot is cleared whatever the outcome; the returned code is that of the first
            // disconnect job, and the fallback's result is discarded.
            if (index >= 0 && index < users.Length)
            {
                users[index] = null;
            }
            return ret;
        }

        /// <summary>
        /// Lists the instruments found on the COM ports: key = the index Connect takes, value =
        /// "code(serial)".
        /// </summary>
        public ReturnMessage GetDeviceList(out Dictionary<int, string> devices)
        {
            devices = new Dictionary<int, string>();
            // Any connected identity will do for the query; before any Connect a fresh one is
            // made, so the list works without a connection.
            UserIdentity user = users.FirstOrDefault(u => u != null) ?? NewUser();
            List<ComPortDetail> ports = GetPorts(user);
            Dictionary<string, object> output;
            ReturnMessage ret = Execute(user, FunctionalityConstant.GET_DEVICE_LIST, null, out output);
            // The reply maps port names to instrument names. Ports missing from it are skipped, so
            // keys can have gaps: ports COM3 and COM5 with only COM5 named give {1: ...}. A null
            // reply leaves devices empty even when ret reports success.
            for (int i = 0; output != null && i < ports.Count; i++)
            {
                object name;
                if (output.TryGetValue(ports[i].ComPort, out name))
                {
                    devices.Add(i, name.ToString());
                }
            }
            return ret;
        }

        public ReturnMessage GetDeviceInfo(out DeviceInfo info, int index = 0)
        {
            info = new DeviceInfo();
            Dictionary<string, object> output;
            // Fetch turns a success without reply values into ErGetFailed, so on success the
            // lookups below can index output directly.
            ReturnMessage ret = Fetch(index, FunctionalityConstant.GET_DEVICE_INFO, null, out output);
            if (ret.errorCode == ErrorDefine.KmSuccess)
            {
                info.ProductName = Text(output, "ProductName");
                info.SerialNumber = Text(output, "SerialNo");
                info.SoftMajorVersion = Text(output, "SoftMajorVersion");
                info.SoftMinorVersion = Text(output, "SoftMinorVersion");
                info.SoftFreeVersion = Text(output, "SoftFreeVersion");
                info.PeriodicCalibrationExpirationDate = Text(output, "PeriodicCalibrationExpirationDate");
                // Due once the instrument's own date (yyyymmdd) has reached its recommended calibration date.
                long today = Convert.ToInt64(output["Year"]) * 10000 + Convert.ToInt64(output["Month"]) * 100 + Convert.ToInt64(output["Date"]);
                // The comparison is stored as the text of a bool, "True" or "False", and only when
                // the info job succeeded; otherwise it keeps the DeviceInfo default.
                info.PeriodicCalibrationWarningStatus = (today >= Convert.ToInt64(output["PeriodicCalibrationRecommendedDate"])).ToString();
            }
            return ret;
        }

        public ReturnMessage GetSDKVersion(out string version)
        {
            // Reads this assembly's version, so it needs no connection and always reports
            // KmSuccess.
            version = typeof(LightColorMISDK).Assembly.GetName().Version.ToString();
            return Result(ErrorDefine.KmSuccess);
        }

        public ReturnMessage Measure(int index = 0)
        {
            // A null key makes Set send no input at all, so the job receives an empty
            // InputSettings dictionary.
            return Set(index, FunctionalityConstant.MEASURE, null, null);
        }

        public ReturnMessage PollingMeasurement(out MeasStatus status, int index = 0)
        {
            object value;
            ReturnMessage ret = Get(index, FunctionalityConstant.POLLING_MEASUREMENT, "MeasurementState", out value);
            // Convert.ToInt32(null) is 0, so when Get fails the status is the enum value 0; the
            // other enum and number getters behave the same way.
            status = (MeasStatus)Convert.ToInt32(value);
            return ret;
        }

        /// <summary>
        /// Fills the passed Lv (in the instrument's luminance unit) or XYZ with the latest reading.
        /// </summary>
        public ReturnMessage ReadLatestData(MeasurementData data, int index = 0)
        {
            return ReadData(index, FunctionalityConstant.READ_LATEST_DATA, data, null);
        }

        public ReturnMessage SetTriggerOnOff(TriggerStatus status, int index = 0)
        {
            return Set(index, FunctionalityConstant.SET_TRIGGER_ONOFF, "TriggerMode", (int)status);
        }

        public ReturnMessage GetNumberOfSampleData(out int num, int index = 0)
        {
            object value;
            ReturnMessage ret = Get(index, FunctionalityConstant.GET_NO_OF_SAMPLE_DATA, "StoredSampleDataNum", out value);
            num = Convert.ToInt32(value);
            return ret;
        }

        /// <summary>
        /// Fills data with stored sample dataNumber (1-based).
        /// </summary>
        public ReturnMessage ReadSampleData(int dataNumber, MeasurementData data, int index = 0)
        {
            return ReadData(index, FunctionalityConstant.READ_SAMPLE_DATA, data, dataNumber);
        }

        /// <summary>
        /// Deletes stored sample dataNumber, or all of them for Target.All (-1).
        /// </summary>
        public ReturnMessage DeleteSampleData(int dataNumber, int index = 0)
        {
            // The number is passed through unchanged; -1 gets no special handling here.
            return Set(index, FunctionalityConstant.DELETE_SAMPLE_DATA, "SampleDataNo", dataNumber);
        }

        public ReturnMessage SetCalibrationCh(int ch, int index = 0)
        {
            return Set(index, FunctionalityConstant.SET_CURRENT_COLOR_VALUE_CALIB_CH, "UserCalibrationNo", ch);
        }

        public ReturnMessage GetCalibrationCh(out int ch, int index = 0)
        {
            object value;
            ReturnMessage ret = Get(index, FunctionalityConstant.GET_CURRENT_COLOR_VALUE_CALIB_CH, "UserCalibrationNo", out value);
            ch = Convert.ToInt32(value);
            return ret;
        }

        /// <summary>
        /// Stores on channel ch the user calibration that maps the readings in before to the known values in after,
        /// paired by position: one white point (LUV), red, green, blue (Sensor), or white, red, green, blue (WRGB).
        /// Lv entries calibrate luminance only; an Lv without chromaticity takes that of its reading.
        /// </summary>
        public ReturnMessage SetMatrixCalib<T>(int ch, List<T> before, List<T> after, CalibType type, string calibId, int index = 0)
            where T : MeasurementData
        {
            UserIdentity user = User(index);
            int calibType = (int)type;
            if (user == null)
            {
                return Result(CommonError.NotOpenPortErr);
            }
            // The type indexes CalibSlots, and both lists must hold exactly one entry per slot:
            // Sensor needs three readings and three known values, WRGB four of each; anything else
            // is InputDataCountErr.
            if (calibType < 0 || calibType >= CalibSlots.Length || before.Count != CalibSlots[calibType].Length || after.Count != before.Count)
            {
                return Result(CommonError.InputDataCountErr);
            }
            // The colour space comes from T, not from each entry's runtime type; on LS150/LS160 it
            // is 5 whatever T is.
            int colorSpace = ColorSpace(user, typeof(T));
            var input = new Dictionary<string, object>
            {
                { "ColorSpace", colorSpace }, { "UserCalibrationType", calibType },
                { "UserCalibrationNo", ch }, { "UserCalibrationDataName", calibId }
            };
            // All four slots are always sent; a slot the type does not use gets a zero triple. For
            // Sensor, W is zeros and R, G, B take list positions 0, 1 and 2; for LUV only W is
            // filled.
            foreach (string slot in CalibSlots[2])
            {
                int i = Array.IndexOf(CalibSlots[calibType], slot);
                input["UserCalibrationMeasData" + slot] = i < 0 ? new double[3] : Triple(before[i], before[i], colorSpace);
                input["UserCalibrationMasterColorValue" + slot] = i < 0 ? new double[3] : Triple(after[i], before[i], colorSpace);
            }
            Dictionary<string, object> output;
            return Execute(user, FunctionalityConstant.CALC_AND_SET_COLOR_VALUE_CALIB_COEF, input, out output);
        }

        /// <summary>
        /// Reads back the readings (before) and known values (after) stored on calibration channel
        /// ch.
        /// </summary>
        public ReturnMessage GetCalibData(int ch, out List<MeasurementData> before, out List<MeasurementData> after, out UserCalibData data, int index = 0)
        {
            before = new List<MeasurementData>();
            after = new List<MeasurementData>();
            data = new UserCalibData();
            Dictionary<string, object> output;
            // On failure the empty lists and default UserCalibData are returned with the error.
            ReturnMessage ret = Fetch(index, FunctionalityConstant.GET_COLOR_VALUE_CALIB_COEF_ALL_DATA, Input("UserCalibrationNo", ch), out output);
            if (ret.errorCode != ErrorDefine.KmSuccess)
            {
                return ret;
            }
            data.UserCalibrationType = Convert.ToInt32(output["UserCalibrationType"]);
            data.UserCalibrationDataName = Text(output, "UserCalibrationDataName");
            // Entries take the shape of the colour space stored with the calibration rather than
            // one derived from the instrument.
            int colorSpace = Convert.ToInt32(output["UserCalibrationMasterColorSpace"]);
            // A reply without LuminanceUnit labels the Lv entries as Cdm2.
            LuminanceUnit unit = output.ContainsKey("LuminanceUnit") ? (LuminanceUnit)Convert.ToInt32(output["LuminanceUnit"]) : LuminanceUnit.Cdm2;
            // Slots follow the stored type, so each list holds 1, 3 or 4 entries in W, R, G, B
            // order, and before[i] pairs with after[i].
            foreach (string slot in CalibSlots[data.UserCalibrationType])
            {
                before.Add(Entry(output["UserCalibrationMeasData" + slot], colorSpace, unit));
                after.Add(Entry(output["UserCalibrationMasterColorValue" + slot], colorSpace, unit));
            }
            return ret;
        }

        public ReturnMessage DeleteCalibData(int ch, int index = 0)
        {
            return Set(index, FunctionalityConstant.DELETE_COLOR_VALUE_CALIB_DATA, "UserCalibrationNo", ch);
        }

        public ReturnMessage SetBackLightOnOff(BackLightMode mode, int index = 0)
        {
            return Set(index, FunctionalityConstant.SET_BACK_LIGHT_ONOFF, "BackLight", (int)mode);
        }

        public ReturnMessage GetBackLightOnOff(out BackLightMode mode, int index = 0)
        {
            object value;
            ReturnMessage ret = Get(index, FunctionalityConstant.GET_BACK_LIGHT_ONOFF, "BackLight", out value);
            mode = (BackLightMode)Convert.ToInt32(value);
            return ret;
        }

        public ReturnMessage SetMeasurementTime(MeasurementTime time, int index = 0)
        {
            // Mode and manual time travel together in one job; the manual time is sent whatever
            // the mode.
            var input = Input("MeasurementTimeMode", (int)time.MeasTimeMode);
            input["ManualMeasurementTime"] = time.ManualMeasurementTime;
            Dictionary<string, object> output;
            // Run rather than Fetch: a setter reads no reply values, so success needs no output.
            return Run(index, FunctionalityConstant.SET_MEASUREMENT_TIME, input, out output);
        }

        public ReturnMessage GetMeasurementTime(out MeasurementTime time, int index = 0)
        {
            time = new MeasurementTime();
            Dictionary<string, object> output;
            ReturnMessage ret = Fetch(index, FunctionalityConstant.GET_MEASUREMENT_TIME, null, out output);
            if (ret.errorCode == ErrorDefine.KmSuccess)
            {
                time.MeasTimeMode = (MeasTimeMode)Convert.ToInt32(output["MeasurementTimeMode"]);
                time.ManualMeasurementTime = Convert.ToDouble(output["ManualMeasurementTime"]);
            }
            return ret;
        }

        public ReturnMessage SetLuminanceUnit(LuminanceUnit unit, int index = 0)
        {
            return Set(index, FunctionalityConstant.SET_LUMINANCE_UNIT, "LuminanceUnit", (int)unit);
        }

        public ReturnMessage GetLuminanceUnit(out LuminanceUnit unit, int index = 0)
        {
            object value;
            ReturnMessage ret = Get(index, FunctionalityConstant.GET_LUMINANCE_UNIT, "LuminanceUnit", out value);
            unit = (LuminanceUnit)Convert.ToInt32(value);
            return ret;
        }

        public ReturnMessage SetSyncMode(MeasurementFrequency frequency, int index = 0)
        {
            var input = Input("SynchronizingMode", (int)frequency.SyncMode);
            input["SynchronizingFrequency"] = frequency.Frequency;
            Dictionary<string, object> output;
            return Run(index, FunctionalityConstant.SET_SYNC_MODE, input, out output);
        }

        public ReturnMessage GetSyncMode(out MeasurementFrequency frequency, int index = 0)
        {
            frequency = new MeasurementFrequency();
            Dictionary<string, object> output;
            ReturnMessage ret = Fetch(index, FunctionalityConstant.GET_SYNC_MODE, null, out output);
            if (ret.errorCode == ErrorDefine.KmSuccess)
            {
                frequency.SyncMode = (SyncMode)Convert.ToInt32(output["SynchronizingMode"]);
                frequency.Frequency = Convert.ToDouble(output["SynchronizingFrequency"]);
            }
            return ret;
        }

        public ReturnMessage SetPeakValley(PeakValley mode, int index = 0)
        {
            return Set(index, FunctionalityConstant.SET_PEAK_VALLEY, "PeakValley", (int)mode);
        }

        public ReturnMessage GetPeakValley(out PeakValley mode, int index = 0)
        {
            object value;
            ReturnMessage ret = Get(index, FunctionalityConstant.GET_PEAK_VALLEY, "PeakValley", out value);
            mode = (PeakValley)Convert.ToInt32(value);
            return ret;
        }

        public ReturnMessage SetCloseUpLens(CloseUpLensType lens, int index = 0)
        {
            return Set(index, FunctionalityConstant.SET_CLOSE_UP_LENS, "CloseUpLens", (int)lens);
        }

        public ReturnMessage GetCloseUpLens(out CloseUpLensType lens, int index = 0)
        {
            object value;
            ReturnMessage ret = Get(index, FunctionalityConstant.GET_CLOSE_UP_LENS, "CloseUpLens", out value);
            lens = (CloseUpLensType)Convert.ToInt32(value);
            return ret;
        }

        public ReturnMessage SetCCF(ColorCorrectionFactor ccf, int index = 0)
        {
            var input = Input("CCFMode", (int)ccf.CcfMode);
            input["CCFCoefficient"] = ccf.Coef;
            Dictionary<string, object> output;
            return Run(index, FunctionalityConstant.SET_CCF, input, out output);
        }

        public ReturnMessage GetCCF(out ColorCorrectionFactor ccf, int index = 0)
        {
            ccf = new ColorCorrectionFactor();
            Dictionary<string, object> output;
            ReturnMessage ret = Fetch(index, FunctionalityConstant.GET_CCF, null, out output);
            if (ret.errorCode == ErrorDefine.KmSuccess)
            {
                ccf.CcfMode = (CCFMode)Convert.ToInt32(output["CCFMode"]);
                ccf.Coef = Convert.ToDouble(output["CCFCoefficient"]);
            }
            return ret;
        }

        public ReturnMessage SetAutoPowerOff(AutoPowerOff mode, int index = 0)
        {
            return Set(index, FunctionalityConstant.SET_AUTO_POWER_OFF, "AutoPowerOff", (int)mode);
        }

        public ReturnMessage GetAutoPowerOff(out AutoPowerOff mode, int index = 0)
        {
            object value;
            ReturnMessage ret = Get(index, FunctionalityConstant.GET_AUTO_POWER_OFF, "AutoPowerOff", out value);
            mode = (AutoPowerOff)Convert.ToInt32(value);
            return ret;
        }

        public ReturnMessage SetPeriodicCalibNotify(PeriodicCalibNotify mode, int index = 0)
        {
            return Set(index, FunctionalityConstant.SET_PERIODIC_CALIB_NOTIFY, "PeriodicCalibrationNotice", (int)mode);
        }

        public ReturnMessage GetPeriodicCalibNotify(out PeriodicCalibNotify mode, int index = 0)
        {
            object value;
            ReturnMessage ret = Get(index, FunctionalityConstant.GET_PERIODIC_CALIB_NOTIFY, "PeriodicCalibrationNotice", out value);
            mode = (PeriodicCalibNotify)Convert.ToInt32(value);
            return ret;
        }

        /// <summary>
        /// Sets the instrument clock (years 2000-2255: the instrument keeps the year from 2000).
        /// </summary>
        public ReturnMessage SetDateTime(DateTime dateTime, int index = 0)
        {
            // Only whole components are sent: milliseconds and DateTimeKind are dropped, and the
            // year goes as the full number.
            var input = Input("Year", dateTime.Year);
            input["Month"] = dateTime.Month;
            input["Date"] = dateTime.Day;
            input["Hour"] = dateTime.Hour;
            input["Minute"] = dateTime.Minute;
            input["Second"] = dateTime.Second;
            Dictionary<string, object> output;
            return Run(index, FunctionalityConstant.SET_DATE_TIME, input, out output);
        }

        public ReturnMessage GetDateTime(out DateTime dateTime, int index = 0)
        {
            // MinValue stays when the job fails; on success the DateTime constructor throws if the
            // instrument reports an impossible date such as month 0.
            dateTime = DateTime.MinValue;
            Dictionary<string, object> output;
            ReturnMessage ret = Fetch(index, FunctionalityConstant.GET_DATE_TIME, null, out output);
            if (ret.errorCode == ErrorDefine.KmSuccess)
            {
                dateTime = new DateTime(Convert.ToInt32(output["Year"]), Convert.ToInt32(output["Month"]), Convert.ToInt32(output["Date"]),
                    Convert.ToInt32(output["Hour"]), Convert.ToInt32(output["Minute"]), Convert.ToInt32(output["Second"]));
            }
            return ret;
        }

        public ReturnMessage SetCurrentTargetCh(int ch, int index = 0)
        {
            return Set(index, FunctionalityConstant.SET_CURRENT_TARGET_CH, "TargetNo", ch);
        }

        public ReturnMessage GetCurrentTargetCh(out int ch, int index = 0)
        {
            object value;
            ReturnMessage ret = Get(index, FunctionalityConstant.GET_CURRENT_TARGET_CH, "TargetNo", out value);
            ch = Convert.ToInt32(value);
            return ret;
        }

        public ReturnMessage SetDataSaveMode(DataSaveMode mode, int index = 0)
        {
            return Set(index, FunctionalityConstant.SET_DATA_SAVE_MODE, "SaveMode", (int)mode);
        }

        public ReturnMessage GetDataSaveMode(out DataSaveMode mode, int index = 0)
        {
            object value;
            ReturnMessage ret = Get(index, FunctionalityConstant.GET_DATA_SAVE_MODE, "SaveMode", out value);
            mode = (DataSaveMode)Convert.ToInt32(value);
            return ret;
        }

        /// <summary>
        /// Shared by the latest-data and stored-sample reads: fills the caller's object in place
        /// and returns only the error code.
        /// </summary>
        private ReturnMessage ReadData(int index, string functionality, MeasurementData data, int? dataNumber)
        {
            UserIdentity user = User(index);
            if (user == null)
            {
                return Result(CommonError.NotOpenPortErr);
            }
            int colorSpace = ColorSpace(user, data.GetType());
            var input = Input("ColorSpace", colorSpace);
            // SampleDataNo is sent only for stored samples; the latest-data read leaves it out.
            if (dataNumber.HasValue)
            {
                input["SampleDataNo"] = dataNumber.Value;
            }
            LuminanceUnit unit = LuminanceUnit.Cdm2;
            ReturnMessage ret;
            // XYZ (space 3) needs no unit, so unit stays Cdm2; any other space first runs a
            // GET_LUMINANCE_UNIT job, whose failure ends the read, and passes the unit on, so one
            // read costs two jobs.
            if (colorSpace != 3)
            {
                ret = GetLuminanceUnit(out unit, index);
                if (ret.errorCode != ErrorDefine.KmSuccess)
                {
                    return ret;
                }
                input["LuminanceUnit"] = (int)unit;
            }
            Dictionary<string, object> output;
            ret = Execute(user, functionality, input, out output);
            if (ret.errorCode != ErrorDefine.KmSuccess)
            {
                return ret;
            }
            // The colour values are the first nested dictionary among the reply values; a reply
            // with none gives ErGetFailed and leaves data untouched.
            var values = output == null ? null : output.Values.OfType<Dictionary<string, object>>().FirstOrDefault();
            if (values == null)
            {
                return Result(ErrorDefine.ErGetFailed);
            }
            // Replaces any earlier values with doubles, e.g. {Lv: 120, x: 0.313, y: 0.329} for
            // space 0.
            data.ColorSpaceValue = values.ToDictionary(v => v.Key, v => Convert.ToDouble(v.Value));
            var lv = data as Lv;
            if (lv != null)
            {
                lv.unit = unit;
                // Lv data needs an Lv entry among the colour values.
                lv.lv = data.ColorSpaceValue["Lv"];
            }
            var xyz = data as XYZ;
            if (xyz != null)
            {
                // X, Y and Z are read from the top level of the reply, not from the nested colour
                // values.
                xyz.X = Convert.ToDouble(output["X"]);
                xyz.Y = Convert.ToDouble(output["Y"]);
                xyz.Z = Convert.ToDouble(output["Z"]);
            }
            return ret;
        }

        // Colour space the back end computes for this data type: Lv only on LS instruments, else Lv,x,y for Lv and XYZ for XYZ.
        private static int ColorSpace(UserIdentity user, Type dataType)
        {
            // LS150 and LS160 get space 5 (Lv only) for every data type.
            if (user.InstrumentId == InstrumentCodeConstant.LS150 || user.InstrumentId == InstrumentCodeConstant.LS160)
            {
                return 5;
            }
            // IsAssignableFrom counts types derived from XYZ as XYZ too; every other type is read
            // as Lv, x, y.
            return typeof(XYZ).IsAssignableFrom(dataType) ? 3 : 0;
        }

        // The three values of one calibration entry in the colour space, luminance in cd/m2.
        private static double[] Triple(MeasurementData data, MeasurementData reading, int colorSpace)
        {
            var xyz = data as XYZ;
            if (colorSpace == 3)
            {
                return new[] { xyz.X, xyz.Y, xyz.Z };
            }
            var lv = (Lv)data;
            // Any unit other than Cdm2 is converted with ConvertFlToCd before sending.
            double cd = lv.unit == LuminanceUnit.Cdm2 ? lv.lv : ConvertLuminanceUnit.ConvertFlToCd(lv.lv);
            if (colorSpace == 5)
            {
                // Space 5 carries no chromaticity, so the last two values are zeros.
                return new[] { cd, 0.0, 0.0 };
            }
            // Uses the entry's own x and y when present, else those of the paired reading; from
            // SetMatrixCalib a reading passes itself as both arguments.
            var chroma = data.ColorSpaceValue.ContainsKey("x") ? data.ColorSpaceValue : reading.ColorSpaceValue;
            return new[] { cd, chroma["x"], chroma["y"] };
        }

        private static MeasurementData Entry(object values, int colorSpace, LuminanceUnit unit)
        {
            // The reply holds a sequence of numbers per slot; e.g. space 0 with [120, 0.31, 0.33]
            // becomes an Lv of 120 in the given unit whose ColorSpaceValue holds Lv 120, x 0.31, y
            // 0.33.
            double[] v = ((IEnumerable)values).Cast<object>().Select(Convert.ToDouble).ToArray();
            string[] parts = ColorSpaceParts[colorSpace];
            // Only space 3 builds an XYZ; every other space becomes Lv with the first value as
            // luminance, and space 5 names only that first value.
            MeasurementData entry = colorSpace == 3 ? new XYZ(v[0], v[1], v[2]) : (MeasurementData)new Lv(unit, v[0]);
            for (int i = 0; i < parts.Length; i++)
            {
                entry.ColorSpaceValue[parts[i]] = v[i];
            }
            return entry;
        }

        private ReturnMessage Set(int index, string functionality, string key, object value)
        {
            Dictionary<string, object> output;
            return Run(index, functionality, key == null ? null : Input(key, value), out output);
        }

        private ReturnMessage Get(int index, string functionality, string key, out object value)
        {
            Dictionary<string, object> output;
            ReturnMessage ret = Fetch(index, functionality, null, out output);
            value = null;
            // Fetch has already ensured output is non-null on success; a reply lacking the key is
            // also ErGetFailed, with value left null.
            if (ret.errorCode == ErrorDefine.KmSuccess && !output.TryGetValue(key, out value))
            {
                ret.errorCode = ErrorDefine.ErGetFailed;
            }
            return ret;
        }

        // Runs a job whose reply values are read: a job that returns none fails with ErGetFailed.
        private ReturnMessage Fetch(int index, string functionality, Dictionary<string, object> input, out Dictionary<string, object> output)
        {
            ReturnMessage ret = Run(index, functionality, input, out output);
            if (ret.errorCode == ErrorDefine.KmSuccess && output == null)
            {
                ret.errorCode = ErrorDefine.ErGetFailed;
            }
            return ret;
        }

        private ReturnMessage Run(int index, string functionality, Dictionary<string, object> input, out Dictionary<string, object> output)
        {
            output = null;
            UserIdentity user = User(index);
            // No identity at the index, including an index outside 0-9, answers NotOpenPortErr
            // without calling the proxy.
            return user == null ? Result(CommonError.NotOpenPortErr) : Execute(user, functionality, input, out output);
        }

        /// <summary>
        /// Runs one device job and maps its response: an ER1/ER2 reply, a port that fails or a
        /// device that does not answer, any other failure.
        /// </summary>
        private static ReturnMessage Execute(UserIdentity user, string functionality, Dictionary<string, object> input, out Dictionary<string, object> output)
        {
            output = null;
            // InputSettings is never null: setters and reads without input send an empty
            // dictionary.
            var job = new DeviceJob
            {
                FunctionalityName = functionality,
                TenantId = user.TenantId,
                FromUserID = user.UserId,
                InstrumentCode = user.InstrumentId,
                InputSettings = input ?? new Dictionary<string, object>()
            };
            DeviceJobResponse response;
            try
            {
                response = DeviceHandlerBALProxy.ExecuteJob(job, user);
            }
            catch (Exception e)
            {
                // A proxy exception is logged and reported as ExceptionErr with output left null.
                Logger.Error(e);
                return Result(CommonError.ExceptionErr);
            }
            object value;
            if (response.OutputValue.TryGetValue("IdsObjReturnValue", out value))
            {
                // Only a Dictionary<string, object> under IdsObjReturnValue counts as reply
                // values; anything else leaves output null.
                output = value as Dictionary<string, object>;
            }
            object code;
            // The ResponseCode check runs first, so an ER reply wins even when FailMessage is also
            // set; codes not starting with ER fall through.
            if (output != null && output.TryGetValue("ResponseCode", out code) && code.ToString().StartsWith("ER"))
            {
                // Matched by prefix: ER1 and any code starting ER1 is CriticalErr, ER2 or any
                // other ER code is NormalErr.
                return Result(code.ToString().StartsWith("ER1") ? CommonError.CriticalErr : CommonError.NormalErr);
            }
            if (!string.IsNullOrEmpty(response.FailMessage))
            {
                // The IDS_MS_COM_ERR failure message maps to RecvTimeout, the no-response code.
                if (response.FailMessage == "IDS_MS_COM_ERR")
                {
                    return Result(CommonError.RecvTimeout);
                }
                // Any other failure message is a port problem when the outputs carry
                // IDS_OBJ_VIEW_COMM_STATUS, otherwise ExceptionErr.
                return Result(response.OutputValue.ContainsKey("IDS_OBJ_VIEW_COMM_STATUS") ? CommonError.NotOpenPortErr : CommonError.ExceptionErr);
            }
            // Success does not require reply values; Fetch adds that check for readers.
            return Result(ErrorDefine.KmSuccess);
        }

        private static List<ComPortDetail> GetPorts(UserIdentity user)
        {
            ComList list = DeviceHandlerBALProxy.GetComList(new ComList(), user);
            // A null list or null port collection becomes an empty list, so Connect then fails at
            // every index.
            return list == null || list.ConnectedComPorts == null ? new List<ComPortDetail>() : list.ConnectedComPorts;
        }

        private UserIdentity User(int index)
        {
            // Out-of-range indexes read as not connected rather than throwing.
            return index >= 0 && index < users.Length ? users[index] : null;
        }

        private static UserIdentity NewUser()
        {
            // The tenant is read once so the identity and its tenant context carry the same value;
            // ComPort and instrument type are left for Connect to fill.
            string tenantId = ConfigurationHelper.GetTenantId();
            return new UserIdentity
            {
                UserId = ConfigurationHelper.GetUserId(),
                TenantId = tenantId,
                UserTenantContext = new TenantContext { TenantId = tenantId }
            };
        }

        private static Dictionary<string, object> Input(string key, object value)
        {
            return new Dictionary<string, object> { { key, value } };
        }

        private static string Text(Dictionary<string, object> output, string key)
        {
            object value;
            // A missing key or null value gives an empty string; other values are trimmed.
            return output.TryGetValue(key, out value) && value != null ? value.ToString().Trim() : string.Empty;
        }

        private static ReturnMessage Result(int errorCode)
        {
            // Only errorCode is set; every other ReturnMessage member keeps its default.
            return new ReturnMessage { errorCode = errorCode };
        }
    }
}

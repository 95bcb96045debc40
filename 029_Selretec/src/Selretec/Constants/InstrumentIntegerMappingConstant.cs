/*
 * Holds lookup tables that turn integer codes for an instrument capability into string keys. The
 * static constructor calls one private Set method per capability, and each builds an inner table
 * stored under an InstrumentPropertyConstant name such as IDS_GEOMETRY. GetValue looks up the
 * capability and then the code, and returns null when either is absent. The runtime runs the
 * static constructor once, before first use. No member here changes the tables afterwards or hands
 * out an inner table, so callers only ever read single values.
 */
using System.Collections.Generic;

namespace Selretec.Constants
{
    /// <summary>
    /// Class to contain the integer to value mapping table consants.
    /// </summary>
    public static class InstrumentIntegerMappingConstant
    {
        /// <summary>
        ///  Private member variable to store mapping constanst in memory.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<int, string>> CapabilityIntegerValue;

        /// <summary>
        /// Initializes static members of the <see cref="InstrumentIntegerMappingConstant"/> class.
        /// </summary>
        static InstrumentIntegerMappingConstant()
        {
            // Created before any Set call, because each one adds its table here; without it the
            // first Add would throw and the class would fail to initialise.
            CapabilityIntegerValue = new Dictionary<string, Dictionary<int, string>>();
            // Fourteen capabilities are registered, each under its own key. Dictionary.Add throws
            // on a duplicate, so two Set methods using the same property name would make the
            // static constructor fail and every later use of the class throw
            // TypeInitializationException. The order of the calls has no effect on lookups.
            SetCalibrationMode();
            SetDensityWhite();
            SetGeometry();
            SetIlluminant();
            SetMeasureArea();
            SetMeasureCondition();
            SetMeasureDataType();
            SetMeasureMode();
            SetObserver();
            SetSpecularComponent();
            SetSpeed();
            SetSync();
            SetUvCut();
            SetUvType();
        }

        /// <summary>
        /// Gets the value mapped to an integer code for the given capability.
        /// </summary>
        /// <param name="key">
        /// The capability key of the mapping table.
        /// </param>
        /// <param name="integerCode">The integer.</param>
        /// <returns>
        /// The mapped value, or null if the key or the code is unknown.
        /// </returns>
        public static string GetValue(string key, int integerCode)
        {
            // A null key makes ContainsKey throw ArgumentNullException instead of returning null;
            // an unknown non-null key returns null here.
            if (!CapabilityIntegerValue.ContainsKey(key))
            {
                return null;
            }

            // Example: GetValue(IDS_GEOMETRY, 3) finds the geometry table and returns
            // "IDS_GEO_45"; GetValue(IDS_GEOMETRY, 6) returns null because that table ends at 5.
            var intergerResourceDictionary = CapabilityIntegerValue[key];
            if (!intergerResourceDictionary.ContainsKey(integerCode))
            {
                return null;
            }

            // Reached only after both checks pass, so this indexer never throws
            // KeyNotFoundException.
            return intergerResourceDictionary[integerCode];
        }

        /// <summary>
        /// Sets the geometry.
        /// </summary>
        private static void SetGeometry()
        {
            // Codes run 1 to 5 and 0 has no entry, so a zero code returns null from GetValue;
            // every table here works that way except the measure data type one.
            Dictionary<int, string> intValue = new Dictionary<int, string>();
            intValue.Add(1, "IDS_GEO_D8");
            intValue.Add(2, "IDS_GEO_D0");
            intValue.Add(3, "IDS_GEO_45");
            intValue.Add(4, "IDS_GEO_MULTI");
            intValue.Add(5, "IDS_GEO_D0_TRA");
            // Stored under IDS_GEOMETRY, which is the exact key GetValue callers must pass for
            // geometry codes.
            CapabilityIntegerValue.Add(InstrumentPropertyConstant.IDS_GEOMETRY, intValue);
        }

        /// <summary>
        /// Sets the measure mode.
        /// </summary>
        private static void SetMeasureMode()
        {
            // Measure mode codes run 1 to 5; code 1 returns "IDS_MODE_REF".
            Dictionary<int, string> intValue = new Dictionary<int, string>();
            intValue.Add(1, "IDS_MODE_REF");
            intValue.Add(2, "IDS_MODE_PER");
            intValue.Add(3, "IDS_MODE_RAD");
            intValue.Add(4, "IDS_MODE_PET");
            intValue.Add(5, "IDS_MODE_FLD");
            CapabilityIntegerValue.Add(InstrumentPropertyConstant.IDS_MEASUREMODE, intValue);
        }

        /// <summary>
        /// Sets the specular component.
        /// </summary>
        private static void SetSpecularComponent()
        {
            // Four codes, 1 to 4; anything outside that range gives null.
            Dictionary<int, string> intValue = new Dictionary<int, string>();
            intValue.Add(1, "IDS_REF_SCI");
            intValue.Add(2, "IDS_REF_SCE");
            intValue.Add(3, "IDS_REF_SCIE");
            intValue.Add(4, "IDS_REF_OTHER");
            CapabilityIntegerValue.Add(InstrumentPropertyConstant.IDS_SPECULARCOMPONENT, intValue);
        }

        /// <summary>
        /// Sets the measure area.
        /// </summary>
        private static void SetMeasureArea()
        {
            // Codes 1 to 9 are contiguous, then only 11 and 14 follow, e.g. 11 gives
            // "IDS_AREA_R3_N"; 10, 12 and 13 have no entry and return null.
            Dictionary<int, string> intValue = new Dictionary<int, string>();
            intValue.Add(1, "IDS_AREA_R3");
            intValue.Add(2, "IDS_AREA_3M5");
            intValue.Add(3, "IDS_AREA_R4");
            intValue.Add(4, "IDS_AREA_R8");
            intValue.Add(5, "IDS_AREA_R12");
            intValue.Add(6, "IDS_AREA_R25");
            intValue.Add(7, "IDS_AREA_R254");
            intValue.Add(8, "IDS_AREA_R30");
            intValue.Add(9, "IDS_AREA_R50");
            intValue.Add(11, "IDS_AREA_R3_N");
            intValue.Add(14, "IDS_AREA_R8_N");

            CapabilityIntegerValue.Add(InstrumentPropertyConstant.IDS_MEASUREAREA, intValue);
        }

        /// <summary>
        /// Sets the uv type.
        /// </summary>
        private static void SetUvType()
        {
            // Codes 1 to 8 and 12 to 18 are listed; 9, 10 and 11 have no entry and give null.
            Dictionary<int, string> intValue = new Dictionary<int, string>();
            intValue.Add(1, "IDS_UV_FULL");
            intValue.Add(2, "IDS_UV_400");
            intValue.Add(3, "IDS_UV_420");
            intValue.Add(4, "IDS_UV_400N");
            intValue.Add(5, "IDS_UV_400L");
            intValue.Add(6, "IDS_UV_420N");
            intValue.Add(7, "IDS_UV_420L");
            intValue.Add(8, "IDS_UV_ADJUST");
            intValue.Add(12, "IDS_UV_FLCT400");
            intValue.Add(13, "IDS_UV_FLCT420");
            intValue.Add(14, "IDS_UV_FL400N");
            intValue.Add(15, "IDS_UV_FL400L");
            intValue.Add(16, "IDS_UV_420N");
            intValue.Add(17, "IDS_UV_420L");
            intValue.Add(18, "IDS_UV_FLADJ");
            CapabilityIntegerValue.Add(InstrumentPropertyConstant.IDS_UVTYPE, intValue);
        }

        /// <summary>
        /// Sets the uv cut.
        /// </summary>
        private static void SetUvCut()
        {
            // Only codes 1 and 2 exist for UV cut.
            Dictionary<int, string> intValue = new Dictionary<int, string>();
            intValue.Add(1, "IDS_UVCUT_NONE");
            intValue.Add(2, "IDS_UVCUT_LINEAR");
            CapabilityIntegerValue.Add(InstrumentPropertyConstant.IDS_UVCUT, intValue);
        }

        /// <summary>
        /// Sets the speed.
        /// </summary>
        private static void SetSpeed()
        {
            // Codes 1 to 4, one key each.
            Dictionary<int, string> intValue = new Dictionary<int, string>();
            intValue.Add(1, "IDS_SPEED_AUTO");
            intValue.Add(2, "IDS_SPEED_FAST");
            intValue.Add(3, "IDS_SPEED_NORMAL");
            intValue.Add(4, "IDS_SPEED_SLOW");
            CapabilityIntegerValue.Add(InstrumentPropertyConstant.IDS_SPEED, intValue);
        }

        /// <summary>
        /// Sets the sync.
        /// </summary>
        private static void SetSync()
        {
            // Seven codes, 1 to 7, with no gaps.
            Dictionary<int, string> intValue = new Dictionary<int, string>();
            intValue.Add(1, "IDS_SYNC_AUTO");
            intValue.Add(2, "IDS_SYNC_EXT");
            intValue.Add(3, "IDS_SYNC_INT");
            intValue.Add(4, "IDS_SYNC_MANU");
            intValue.Add(5, "IDS_SYNC_NTSC");
            intValue.Add(6, "IDS_SYNC_PAL");
            intValue.Add(7, "IDS_SYNC_UNIV");
            CapabilityIntegerValue.Add(InstrumentPropertyConstant.IDS_SYNC, intValue);
        }

        /// <summary>
        /// Sets the calibration mode.
        /// </summary>
        private static void SetCalibrationMode()
        {
            // Built from CalibrationModeConstant fields rather than literals, so the returned text
            // always matches those constants: code 2 gives IDS_CAL_MATRIX.
            Dictionary<int, string> intValue = new Dictionary<int, string>();
            intValue.Add(1, CalibrationModeConstant.IDS_CAL_ONE);
            intValue.Add(2, CalibrationModeConstant.IDS_CAL_MATRIX);
            intValue.Add(3, CalibrationModeConstant.IDS_CAL_FLUORE);
            intValue.Add(4, CalibrationModeConstant.IDS_CAL_LEVEL);
            intValue.Add(5, CalibrationModeConstant.IDS_CAL_WAVE);
            intValue.Add(6, CalibrationModeConstant.IDS_CAL_MULTI);

            // Registered under IDS_CALIBRATIONMODE, the key callers pass to GetValue to decode a
            // calibration mode integer.
            CapabilityIntegerValue.Add(InstrumentPropertyConstant.IDS_CALIBRATIONMODE, intValue);
        }

        /// <summary>
        /// Sets the observer.
        /// </summary>
        private static void SetObserver()
        {
            // Only two observer codes: 1 gives "IDS_OBS_02" and 2 gives "IDS_OBS_10".
            Dictionary<int, string> intValue = new Dictionary<int, string>();
            intValue.Add(1, "IDS_OBS_02");
            intValue.Add(2, "IDS_OBS_10");
            CapabilityIntegerValue.Add(InstrumentPropertyConstant.IDS_OBSERVER, intValue);
        }

        /// <summary>
        /// Sets the illuminant.
        /// </summary>
        private static void SetIlluminant()
        {
            // Eleven codes, 1 to 11, in order without gaps.
            Dictionary<int, string> intValue = new Dictionary<int, string>();
            intValue.Add(1, "IDS_ILL_A");
            intValue.Add(2, "IDS_ILL_C");
            intValue.Add(3, "IDS_ILL_D50");
            intValue.Add(4, "IDS_ILL_D65");
            intValue.Add(5, "IDS_ILL_F2");
            intValue.Add(6, "IDS_ILL_F6");
            intValue.Add(7, "IDS_ILL_F7");
            intValue.Add(8, "IDS_ILL_F8");
            intValue.Add(9, "IDS_ILL_F10");
            intValue.Add(10, "IDS_ILL_F11");
            intValue.Add(11, "IDS_ILL_F12");
            CapabilityIntegerValue.Add(InstrumentPropertyConstant.IDS_ILLUMINANT, intValue);
        }

        /// <summary>
        /// Sets the measure data type.
        /// </summary>
        private static void SetMeasureDataType()
        {
            // The one table that starts at 0, so code 0 is valid here and returns
            // "IDS_DATA_SPECTRAL_LIGHT"; codes run 0 to 4.
            Dictionary<int, string> intValue = new Dictionary<int, string>();
            intValue.Add(0, "IDS_DATA_SPECTRAL_LIGHT");
            intValue.Add(1, "IDS_DATA_SPECTRAL_OBJECT");
            intValue.Add(2, "IDS_DATA_XYZ");
            intValue.Add(3, "IDS_DATA_SPECTRAL_RAD");
            intValue.Add(4, "IDS_DATA_XYZ_RAD");

            CapabilityIntegerValue.Add(InstrumentPropertyConstant.IDS_MEASUREDATATYPE, intValue);
        }

        /// <summary>
        /// Sets the measure condition.
        /// </summary>
        private static void SetMeasureCondition()
        {
            // Sixteen codes, 1 to 16, with no gaps; 14 gives "IDS_MEAS_USER".
            Dictionary<int, string> intValue = new Dictionary<int, string>();
            intValue.Add(1, "IDS_MEAS_M0");
            intValue.Add(2, "IDS_MEAS_C");
            intValue.Add(3, "IDS_MEAS_M1");
            intValue.Add(4, "IDS_MEAS_D65");
            intValue.Add(5, "IDS_MEAS_F2");
            intValue.Add(6, "IDS_MEAS_F6");
            intValue.Add(7, "IDS_MEAS_F7");
            intValue.Add(8, "IDS_MEAS_F8");
            intValue.Add(9, "IDS_MEAS_F10");
            intValue.Add(10, "IDS_MEAS_F11");
            intValue.Add(11, "IDS_MEAS_F12");
            intValue.Add(12, "IDS_MEAS_M2");
            intValue.Add(13, "IDS_MEAS_F9");
            intValue.Add(14, "IDS_MEAS_USER");
            intValue.Add(15, "IDS_MEAS_ID50");
            intValue.Add(16, "IDS_MEAS_ID65");
            CapabilityIntegerValue.Add(InstrumentPropertyConstant.IDS_MEASURECONDITION, intValue);
        }

        /// <summary>
        /// Sets the density white.
        /// </summary>
        private static void SetDensityWhite()
        {
            // Two codes only: 1 and 2.
            Dictionary<int, string> intValue = new Dictionary<int, string>();
            intValue.Add(1, "IDS_DEN_ABS");
            intValue.Add(2, "IDS_DEN_PAPER");
            CapabilityIntegerValue.Add(InstrumentPropertyConstant.IDS_DENSITYWHITE, intValue);
        }
    }
}

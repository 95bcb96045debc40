/*
 * Routes a request to a process flow by its FunctionalityName and returns that flow's result. Each
 * name maps to one flow class, several names share a flow, and most names go to
 * GetDataGenericProcessFlow. A name with no case yields null. A new flow instance is made on every
 * call, so state that a flow keeps in its fields is not shared between requests.
 */
using Selretec.Constants;
using Selretec.Rest.DTO;
using Selretec.Utilities;

namespace Selretec.Instrument.CS100P
{
    public class FunctionalityProcess : Selretec.IDeviceCommand.IFunctionalityProcess
    {
        /// <summary>
        /// Matching is exact and case-sensitive, because a C# string switch compares ordinally. A
        /// null or unknown FunctionalityName reaches default and returns null instead of a setting,
        /// so callers must handle a null result.
        /// </summary>
        public FunctionalitySetting ExceuteProcess(Selretec.Rest.DTO.FunctionalitySetting functionalitySetting)
        {
            // Every case replaces this value and default returns early, so the returned object is
            // whatever the chosen flow returns.
            var resultSetting = new FunctionalitySetting();

            switch (functionalitySetting.FunctionalityName)
            {
                // DEVICE_CONNECT builds and stores the connect, COM setting and calibration
                // records. DEVICE_DISCONNECT only reports the last device response and flags ER
                // response codes.
                case "DEVICE_CONNECT":
                    resultSetting = new ConnectProcessFlow().ExceuteProcess(functionalitySetting);
                    break;
                case "DEVICE_DISCONNECT":
                    resultSetting = new DisconnectProcessFlow().ExceuteProcess(functionalitySetting);
                    break;
                case "POLLING_MEASUREMENT_STATUS":
                    resultSetting = new PollingMeasurementStatusProcessFlow().ExceuteProcess(functionalitySetting);
                    break;
                case "GET_MEASUREMENT_TIME":
                    resultSetting = new GetMeasurementTimeProcessFlow().ExceuteProcess(functionalitySetting);
                    break;
                case "GET_SYNC_MODE":
                    resultSetting = new GetSyncModeProcessFlow().ExceuteProcess(functionalitySetting);
                    break;

                case "GET_DATE_TIME":
                    resultSetting = new GetDateTimeProcessFlow().ExceuteProcess(functionalitySetting);
                    break;

                case "READ_TARGET_DATA":
                    resultSetting = new ReadTargetDataProcessFlow().ExceuteProcess(functionalitySetting);
                    break;

                case "READ_TARGET_INPUT_DATA":
                    resultSetting = new ReadTargetInputDataProcessFlow().ExceuteProcess(functionalitySetting);
                    break;

                case "GET_COLOR_MODE_DISPLAY_ONOFF":
                    resultSetting = new GetColorModeDisplayOnOffProcessFlow().ExceuteProcess(functionalitySetting);
                    break;

                // Stacked labels share one flow, so GET_COLOR_MODE and READ_DISPLAY_VALUE both
                // reach GetColorModeProcessFlow. That flow receives the same setting, including
                // FunctionalityName, in either case.
                case "GET_COLOR_MODE":
                case "READ_DISPLAY_VALUE":
                    resultSetting = new GetColorModeProcessFlow().ExceuteProcess(functionalitySetting);
                    break;
                case "GET_INSTRUMENT_ALL_SETTINGS":
                    resultSetting = new GetInstrumentAllSettingsProcessFlow().ExceuteProcess(functionalitySetting);
                    break;

                case "GET_MAINTENANCE_INFO":
                    resultSetting = new GetMaintenanceInfoProcessFlow().ExceuteProcess(functionalitySetting);
                    break;
                case "GET_COLOR_VALUE_CALIB_COEF_ALL_DATA":
                    resultSetting = new GetColorValueCalibCoefAllDataProcessFlow().ExceuteProcess(functionalitySetting);
                    break;

                case "GET_DEVICE_INFO":
                    resultSetting = new GetDeviceInfoProcessFlow().ExceuteProcess(functionalitySetting);
                    break;

                // All six average and interval measurement variants, for samples and for targets,
                // go to one flow.
                case "MEASURE_SAMPLE_AVERAGE":
                case "MEASURE_SAMPLE_INTERVAL":
                case "MEASURE_SAMPLE_INT_AVG":
                case "MEASURE_TARGET_AVERAGE":
                case "MEASURE_TARGET_INTERVAL":
                case "MEASURE_TARGET_INT_AVG":
                    resultSetting = new AverageMeasurementProcessFlow().ExceuteProcess(functionalitySetting);
                    break;

                case "READ_RANGE_SAMPLE_DATA":
                    resultSetting = new ReadRangeSampleDataProcessFlow().ExceuteProcess(functionalitySetting);
                    break;

                case "READ_SAMPLE_DATA_INCLUDE_CONDITION":
                    resultSetting = new ReadSampleDataIncludeConditionProcessFlow().ExceuteProcess(functionalitySetting);
                    break;

                // Every label from here down to POLLING_UPLOADED_LATEST_MEAS_DATA falls through to
                // GetDataGenericProcessFlow. The blank line below does not start a new group.
                case "POLLING_MEASUREMENT":
                case "READ_LATEST_DATA":
                case "READ_LATEST_DATA_INCLUDE_TARGET":
                case "READ_LATEST_DATA_INCLUDE_CONDITION":
                case "READ_LATEST_DATA_ALL_COLOR_SPACE":
                case "READ_LATEST_NON_USER_CALIBRATED_DATA":
                case "READ_SAMPLE_DATA":
                case "READ_SAMPLE_DATA_INCLUDE_TARGET":
                case "READ_SAMPLE_DATA_ALL_COLOR_SPACE":
                case "GET_TOGGLE_ONOFF":
                case "GET_COLOR_VALUE_CALIB_COEF":
                case "GET_CCF":
                case "GET_CCF_ONOFF":
                case "GET_CURRENT_TARGET_CH":
                case "GET_CURRENT_COLOR_VALUE_CALIB_CH":
                case "GET_DISPLAY_LANGUAGE":
                case "SET_MEASUREMENT_TIME":
                case "GET_CALIBRATION_STATUS":
                case "CALC_COLOR_VALUE_CALIB_COEF":
                case "CALC_AND_SET_COLOR_VALUE_CALIB_COEF":
                case "SET_TRIGGER_ONOFF":
                case "GET_TRIGGER_ONOFF":
                case "SET_TOGGLE_ONOFF":
                case "SET_CURRENT_TARGET_CH":
                case "GET_NO_OF_SAMPLE_DATA":
                case "MEASURE":
                case "START_MEASUREMENT":
                case "STOP_MEASUREMENT":

                // Write, delete and set commands share the generic flow with the read and get
                // commands above it.
                case "WRITE_TARGET_DATA":
                case "DELETE_TARGET_DATA":
                case "DELETE_SAMPLE_DATA":
                case "SET_CURRENT_COLOR_VALUE_CALIB_CH":
                case "SET_COLOR_VALUE_CALIB_COEF":
                case "DELETE_COLOR_VALUE_CALIB_DATA":
                case "SET_CCF":
                case "SET_CCF_ONOFF":
                case "SET_DISPLAY_TYPE":
                case "GET_DISPLAY_TYPE":
                case "SET_COLOR_MODE":
                case "SET_COLOR_MODE_DISPLAY_ONOFF":
                case "SET_SYNC_MODE":
                case "SET_BACK_LIGHT_ONOFF":
                case "GET_BACK_LIGHT_ONOFF":
                case "SET_DATE_TIME":
                case "SET_DISPLAY_LANGUAGE":
                case "SET_DATE_FORMAT":
                case "GET_DATE_FORMAT":
                case "SET_AUTO_POWER_OFF":
                case "GET_AUTO_POWER_OFF":
                case "SET_BACK_LIGHT_LEVEL":
                case "GET_BACK_LIGHT_LEVEL":
                case "SET_CLOSE_UP_LENS":
                case "SET_CONVERTER_LENS":
                case "SET_LUMINANCE_UNIT":
                case "SET_PEAK_VALLEY":
                case "SET_DATA_SAVE_MODE":
                case "SET_COLOR_DISP_DIGIT":
                case "GET_CLOSE_UP_LENS":
                case "GET_CONVERTER_LENS":
                case "GET_LUMINANCE_UNIT":
                case "GET_PEAK_VALLEY":
                case "GET_DATA_SAVE_MODE":
                case "GET_COLOR_DISP_DIGIT":
                case "GET_INSTRUMENT_STATUS":
                case "SET_PERIODIC_CALIB_NOTIFY":
                case "GET_PERIODIC_CALIB_NOTIFY":
                case "GET_REMOTE_MODE":
                case "SET_INSTRUMENT_ALL_SETTINGS":
                case "SET_MAINTENANCE_INFO":
                case "SET_SUPPORT_MEMO":
                case "GET_SUPPORT_MEMO":
                case "GET_AVAILABLE_TARGET_CH":
                case "GET_AVAILABLE_COLOR_VALUE_CALIB_CH":
                case "POLLING_UPLOADED_LATEST_MEAS_DATA":
                    // Adding a name to this group is enough to route it to the generic flow. A
                    // name that needs different handling needs its own case above.
                    resultSetting = new GetDataGenericProcessFlow().ExceuteProcess(functionalitySetting);
                    break;

                default:
                    return null;
            }

            return resultSetting;
        }
    }
}

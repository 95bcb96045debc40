/*
 * Names seven workflow steps as upper-case literals with underscores rather than nameof, so each
 * value differs from its identifier and a rename leaves the string unchanged.
 */
namespace Selretec.Constants
{
    public static class WorkFlowStep
    {
        public const string CheckOnlineAgent = "CHECK_ONLINE_AGENT";
        /// <summary>
        /// "DEVICEJOB" has no underscore between the words here, while UpdateDeviceJob uses
        /// "DEVICE_JOB", so the two step strings spell the job differently.
        /// </summary>
        public const string InsertDeviceJobInprogress = "INSERT_DEVICEJOB_INPROGRESS";
        public const string UpdateDeviceJob = "UPDATE_DEVICE_JOB";
        public const string ExecuteInstrumentRuleEngine = "EXECUTE_INSTRUMENT_RULE_ENGINE";
        public const string ExecuteFunctionProcessFlow = "EXECUTE_FUNCTION_PROCESS_FLOW";
        /// <summary>
        /// The value runs "CALCULATECOLOR" together, without an underscore between the words.
        /// </summary>
        public const string ExecuteCalculateColor = "EXECUTE_CALCULATECOLOR";
        public const string SendMail = "SEND_MAIL";
    }
}

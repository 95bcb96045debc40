/*
 * Names six calibration states as string keys: not done, completed, failed, connecting, in
 * progress and warning, each value equal to its constant name.
 */
namespace Selretec.Constants
{
    /// <summary>
    /// Calibration status constant
    /// </summary>
    public static class CalibrationStatusConstant
    {
        public const string IDS_CALSTATUS_NOTDONE = "IDS_CALSTATUS_NOTDONE";

        public const string IDS_CALSTATUS_COMPLETED = "IDS_CALSTATUS_COMPLETED";

        public const string IDS_CALSTATUS_FAILED = "IDS_CALSTATUS_FAILED";
     
        public const string IDS_CALSTATUS_CONNECTING = "IDS_CALSTATUS_CONNECTING";

        public const string IDS_CALSTATUS_INPROGRESS = "IDS_CALSTATUS_INPROGRESS";

        public const string IDS_CALSTATUS_WARNING = "IDS_CALSTATUS_WARNING";      
    }
}

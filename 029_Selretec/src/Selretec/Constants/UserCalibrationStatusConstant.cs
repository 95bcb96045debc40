/*
 * Holds one key, "UserCalibrationStatus", equal to its identifier through nameof.
 */
namespace Selretec.Constants
{
    public static class UserCalibrationStatusConstant
    {
        public const string UserCalibrationStatus = nameof(UserCalibrationStatus);
    }
}

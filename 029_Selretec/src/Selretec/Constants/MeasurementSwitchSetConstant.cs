/*
 * Holds the RemoteStatus key as one string constant.
 */
namespace Selretec.Constants
{
    public static class MeasurementSwitchSetConstant
    {
        public const string RemoteStatus = "RemoteStatus";
    }
}

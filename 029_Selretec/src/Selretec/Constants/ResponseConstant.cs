/*
 * Keys for the ResponseCode and DeviceStatus fields, as plain-word strings.
 */
namespace Selretec.Constants
{
    public static class ResponseConstant
    {
        public const string ResponseCode = "ResponseCode";
        public const string DeviceStatus = "DeviceStatus";
    }
}

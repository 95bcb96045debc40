/*
 * Holds the key strings for instrument identification fields; unlike the IDS_ classes, the values
 * here are plain words.
 */
namespace Selretec.Constants
{
    public static class IdentificationReadConstant
    {
        /// <summary>
        /// The value is ProductName, not the identifier's own text, so code matching on the key
        /// must use this value.
        /// </summary>
        public const string ProductType = "ProductName";
        public const string ROMVersion = "ROMVersion";
        /// <summary>
        /// The value is the shorter SerialNo.
        /// </summary>
        public const string SerialNumber = "SerialNo";
        public const string Geometry = "Geometry";
        public const string ProductSpecification = "ProductSpecification";
        public const string StartWavelength = "StartWavelength";
        public const string EndWavelength = "EndWavelength";
        public const string WavelengthPitch = "WavelengthPitch";
        public const string DeviceReceiveBufferLimit = "DeviceReceiveBufferLimit";
        public const string DevicePacketBufferLimit = "DevicePacketBufferLimit";
        public const string ResponseTimeLimit = "ResponseTimeLimit";
    }
}

namespace Dradevio
{
    /// <summary>
    /// The lens numbers in the names do not match the enum values; No153 is 1 and No110 is 4, so
    /// map lenses by the numeric value, not by the lens number.
    /// </summary>
    public enum CloseUpLensType : int
    {
        /// <summary>
        /// Standard Lens
        /// </summary>
        Standard = 0x00,

        /// <summary>
        /// Close-up lens No.153
        /// </summary>
        No153 = 0x01,

        /// <summary>
        /// Close-up lens No.135
        /// </summary>
        No135 = 0x02,

        /// <summary>
        /// Close-up lens No.122
        /// </summary>
        No122 = 0x03,

        /// <summary>
        /// Close-up lens No.110
        /// </summary>
        No110 = 0x04,

        // Other names the SDK's callers use for the same values.
        Off = Standard,
        LARGE = Standard,
        MEDIUM = No153,
        SMALL = No135,
        X20 = No122,
        X40 = No110,
    }
}

namespace Dradevio
{
    /// <summary>
    /// The lens numbers in the summaries do not match the enum values; No153 is 1 and No110 is 4, so
    /// map lenses by the numeric value, not by the lens number.
    /// </summary>
    public enum CloseUpLensType : int
    {
        /// <summary>
        /// Standard Lens
        /// </summary>
        LARGE = 0x00,

        /// <summary>
        /// Close-up lens No.153
        /// </summary>
        MEDIUM = 0x01,

        /// <summary>
        /// Close-up lens No.135
        /// </summary>
        SMALL = 0x02,

        /// <summary>
        /// Close-up lens No.122
        /// </summary>
        X20 = 0x03,

        /// <summary>
        /// Close-up lens No.110
        /// </summary>
        X40 = 0x04,

    }
}

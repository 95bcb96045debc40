namespace Dradevio
{
    /// <summary>
    /// NA is 0 and is also the default value, so an uninitialised status reads as not applied and
    /// not as a failure.
    /// </summary>
    public enum CalibStatus : int
    {
        /// <summary>
        /// not applied
        /// </summary>
        NA = 0x00,

        /// <summary>
        /// normal end
        /// </summary>
        OK = 0x01,

        /// <summary>
        /// White caluration Error
        /// </summary>
        WR = 0x02,

        /// <summary>
        /// completed Abnormally
        /// </summary>
        NG = 0x03
    }
}

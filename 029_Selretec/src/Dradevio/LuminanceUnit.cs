namespace Dradevio
{
    /// <summary>
    /// Only cd/m2 has a code of its own; every foot-lambert spelling listed below maps to 1.
    /// </summary>
    public enum LuminanceUnit : int
    {
        /// <summary>
        /// cdm2
        /// </summary>
        Cdm2 = 0x00,

        /// <summary>
        /// FtL: footlambert
        /// FL: foot lambert
        /// fL: footlambert
        /// </summary>
        Fl = 0x01
    }
}

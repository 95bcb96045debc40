namespace Dradevio
{
    /// <summary>
    /// Codes 0x01 to 0x10 are contiguous; the user illuminants start at 0x28, so the gap from 0x11
    /// to 0x27 has no member and a range check cannot treat the codes as one block.
    /// </summary>
    public enum Illuminant : int
    {
        /// <summary>
        /// ILLUMINANT_NONE
        /// </summary>
        None = 0x00,
        /// <summary>
        /// CCT 2848 Planck radiator
        /// </summary>
        A = 0x01,

        /// <summary>
        /// CCT 6774 Phase 1 approximation
        /// </summary>
        C = 0x02,

        /// <summary>
        /// CCT 5000 photopic
        /// </summary>
        D50 = 0x03,

        /// <summary>
        /// CCT 5503 photopic
        /// </summary>
        D55 = 0x04,

        /// <summary>
        /// CCT 6504 photopic
        /// </summary>
        D65 = 0x05,

        /// <summary>
        /// CCT 7500 photopic
        /// </summary>
        D75 = 0x06,

        /// <summary>
        /// F02 CIE F02
        /// </summary>
        F2 = 0x07,

        /// <summary>
        /// F06 CIE F06
        /// </summary>
        F6 = 0x08,

        /// <summary>
        /// F07 CIE F07
        /// </summary>
        F7 = 0x09,

        /// <summary>
        /// F08 CIE F08
        /// </summary>
        F8 = 0x0A,

        /// <summary>
        /// F10 CIE F10
        /// </summary>
        F10 = 0x0B,

        /// <summary>
        /// F11 CIE F11
        /// </summary>
        F11 = 0x0C,

        /// <summary>
        /// F12 CIE F12
        /// </summary>
        F12 = 0x0D,

        /// <summary>
        /// CCT 5000 scotopic  (*1)
        /// </summary>
        U50 = 0x0E,

        /// <summary>
        /// CCT 5000 2° PXY
        /// </summary>
        ID50 = 0x0F,

        /// <summary>
        /// CCT 6505 2° PXY
        /// </summary>
        ID65 = 0x10,

        /// <summary>
        /// User Illuminant 1
        /// </summary>
        User01 = 0x28,

        /// <summary>
        /// User Illuminant 2
        /// </summary>
        User02 = 0x29,

        /// <summary>
        /// User Illuminant 3
        /// </summary>
        User03 = 0x2A
    }
}

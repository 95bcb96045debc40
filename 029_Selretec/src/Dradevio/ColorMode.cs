namespace Dradevio
{
    /// <summary>
    /// The values 0 to 5 are the codes the device exchanges; XYZ is 3, not 0, so do not reorder to
    /// group by colour space.
    /// </summary>
    public enum ColorMode : int
    {
        /// <summary>
        /// Lv,x,y obtained from XYZ
        /// </summary>
        Lvxy = 0x00,

        /// <summary>
        /// 1976UCS Lv,u’,v’
        /// </summary>
        Lvudvd = 0x01,

        /// <summary>
        /// Calculated verticalcorrelated color Tcp,Duv
        /// </summary>
        LvTcpDuv = 0x02,

        /// <summary>
        /// XYZ
        /// </summary>
        XYZ = 0x03,

        /// <summary>
        /// Dominant wavelength [nm] and excitation puritylambdaD  purity[%]
        /// </summary>
        LvDwPe = 0x04,

        /// <summary>
        /// Self-Luminous Color (Lv only)
        /// </summary>
        Lv = 0x05,
    }
}

namespace Dradevio
{
    /// <summary>
    /// The levels start at 1 and there is no 0 member, so default(BackLightLevel) is 0 and names no
    /// level.
    /// </summary>
    public enum BackLightLevel : int
    {
        /// <summary>
        /// Level 1
        /// </summary>
        Level1 = 0x01,

        /// <summary>
        /// Level 2
        /// </summary>
        Level2 = 0x02,

        /// <summary>
        /// Level 3
        /// </summary>
        Level3 = 0x03,

        /// <summary>
        /// Level 4
        /// </summary>
        Level4 = 0x04,

        /// <summary>
        /// Level 5
        /// </summary>
        Level5 = 0x05
    }
}

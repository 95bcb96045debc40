namespace Selretec.Constants
{
    /// <summary>
    /// Business unit constant
    /// </summary>
    public static class BusinessUnitConstant
    {
        /// <summary>
        /// Contains the Constants Business code NONE
        /// </summary>
        public const string IDS_BU_NONE = "IDS_BU_NONE";

        /// <summary>
        /// Contains the Constants Business code OBJECT
        /// </summary>
        public const string IDS_BU_OBJECT = "IDS_BU_OBJECT";

        /// <summary>
        /// Contains the Constants Business code LIGHT
        /// </summary>
        public const string IDS_BU_LIGHT = "IDS_BU_LIGHT";

        /// <summary>
        /// Contains the Constants Business code COMMON
        /// </summary>
        public const string IDS_BU_COMMON = "IDS_BU_COMMON";       
    }
}

/*
 * Lists the illuminant keys as const strings equal to their identifiers, from IDS_ILL_NONE through
 * three user slots. IDS_SYNC_NTSC sits among them with a different prefix, so a
 * StartsWith("IDS_ILL_") filter over these values would skip it.
 */
namespace Selretec.Constants
{
    public static class IlluminantConstant
    {
        public const string IDS_ILL_NONE = "IDS_ILL_NONE";
        public const string IDS_ILL_A = "IDS_ILL_A";
        public const string IDS_ILL_C = "IDS_ILL_C";
        public const string IDS_ILL_D50 = "IDS_ILL_D50";
        public const string IDS_ILL_D65 = "IDS_ILL_D65";
        public const string IDS_ILL_F2 = "IDS_ILL_F2";
        public const string IDS_ILL_F6 = "IDS_ILL_F6";
        public const string IDS_ILL_F7 = "IDS_ILL_F7";
        public const string IDS_ILL_F8 = "IDS_ILL_F8";
        public const string IDS_ILL_F10 = "IDS_ILL_F10";
        public const string IDS_ILL_F11 = "IDS_ILL_F11";
        public const string IDS_ILL_F12 = "IDS_ILL_F12";
        /// <summary>
        /// IDS_ILL_ID50 and IDS_ILL_ID65 differ from IDS_ILL_D50 and IDS_ILL_D65 by one letter and
        /// are distinct strings.
        /// </summary>
        public const string IDS_ILL_ID50 = "IDS_ILL_ID50";
        public const string IDS_ILL_ID65 = "IDS_ILL_ID65";
        public const string IDS_ILL_D55 = "IDS_ILL_D55";
        public const string IDS_ILL_D75 = "IDS_ILL_D75";
        public const string IDS_ILL_U50 = "IDS_ILL_U50";
        public const string IDS_SYNC_NTSC = "IDS_SYNC_NTSC";
        public const string IDS_ILL_USER1 = "IDS_ILL_USER1";
        public const string IDS_ILL_USER2 = "IDS_ILL_USER2";
        public const string IDS_ILL_USER3 = "IDS_ILL_USER3";
    }
}

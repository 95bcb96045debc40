/*
 * Four reflectance keys: SCI, SCE, the combined SCIE, and OTHER; IDS_REF_SCI is a prefix of
 * IDS_REF_SCIE.
 */
namespace Selretec.Constants
{
    public static class SpecularComponentConstant
    {
        public const string IDS_REF_SCI = "IDS_REF_SCI";
        public const string IDS_REF_SCE = "IDS_REF_SCE";
        public const string IDS_REF_SCIE = "IDS_REF_SCIE";
        public const string IDS_REF_OTHER = "IDS_REF_OTHER";
    }
}

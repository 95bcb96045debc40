/*
 * Names two user kinds, WEBUSER and STANDALONEUSER, as strings equal to their identifiers.
 */
namespace Selretec.Constants
{
    public static class UserTypeConstant
    {
        public const string WEBUSER = nameof(WEBUSER);
        public const string STANDALONEUSER = nameof(STANDALONEUSER);
    }
}

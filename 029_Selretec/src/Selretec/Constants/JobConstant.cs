/*
 * Job status values NEW, COMPLETED and FAILED, in upper case unlike their identifiers.
 */
namespace Selretec.Constants
{
    public static class JobConstant
    {
        public const string New = "NEW";
        public const string Completed = "COMPLETED";
        public const string Failed = "FAILED";
    }
}

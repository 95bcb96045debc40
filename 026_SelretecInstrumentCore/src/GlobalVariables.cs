/*
 * Holds the single process-wide object that ServiceLocator locks container loading on.
 */
namespace Selretec.InstrumentCore
{
    internal static class GlobalVariables
    {
        public static readonly VersioningLock VersioningLock = new VersioningLock();
    }  
}

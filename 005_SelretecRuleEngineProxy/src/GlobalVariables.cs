/*
 * Holds one process-wide VersioningLock instance, a disposable type whose Dispose only suppresses
 * finalization.
 */
using System;

namespace Selretec.RuleEngineProxy
{
    internal static class GlobalVariables
    {
        public static readonly VersioningLock VersioningLock = new VersioningLock();
    }

    internal sealed class VersioningLock : IDisposable
    {
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }

}

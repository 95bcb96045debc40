/*
 * Lock object; its Dispose only suppresses finalization, so disposing it leaves it usable.
 */
using System;

namespace Selretec.InstrumentCore
{
    internal sealed class VersioningLock : IDisposable
    {
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}

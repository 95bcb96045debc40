/*
 * Disposable type whose Dispose has an empty body and releases nothing.
 */
using System;

namespace Selretec.ContextServices
{
    public class ContextLock: IDisposable
    {
        public void Dispose()
        {
            
        }
    }


}

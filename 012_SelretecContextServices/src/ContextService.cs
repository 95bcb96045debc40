/*
 * Holds a per-thread user identity and exposes that identity's tenant context, returning null when
 * the current thread has no identity set.
 */
using Selretec.Rest.DTO;
using System;

namespace Selretec.ContextServices
{
    public class ContextService
    {
        /// <summary>
        /// ThreadStatic gives each thread its own copy, so a value set on one thread is not seen by
        /// another, and every thread starts with null.
        /// </summary>
        [ThreadStatic]
        static UserIdentity userIdentity;
        public static UserIdentity UserIdentityObj
        {
            get
            {
                UserIdentity currentUserObj;
                using (ContextService.ContextLockObj)
                {
                    currentUserObj = userIdentity;
                }

                return currentUserObj;
            }

            set
            {
                // Writes lock on the shared static ContextLockObj instance.
                lock (ContextService.ContextLockObj)
                {
                    userIdentity = value;
                }
            }
        }

        public static TenantContext UserTenantContext
        {
            get {
                if (UserIdentityObj == null)
                {
                    return null;
                }
                return UserIdentityObj.UserTenantContext; }
        }
        public static readonly ContextLock ContextLockObj = new ContextLock();
    }
}

using SimpleInjector;
using System;
using System.Collections.Generic;

namespace Selretec.DataAccessCore
{
    /// <summary>
    /// Maintains Variables that are global and should be used through out the Application
    /// </summary>
    public static class GlobalVariables
    {
        /// <summary>
        /// Object of Container class
        /// </summary>
        public static readonly Dictionary<string, Container> TenantContainer = new Dictionary<string, Container>();

        /// <summary>
        /// Taken as a monitor by GetTenantInstance around each tenant container load and lookup;
        /// the unused InstanceHelper copy still disposes it in a using block.
        /// </summary>
        internal static readonly VersioningLock VersioningLock = new VersioningLock();
    }
}

using System.Collections.Generic;

namespace Selretec.CommunicationCore
{
    /// <summary>
    /// Process-wide registries keyed by instance name. Both properties are static and start out
    /// null until assigned.
    /// </summary>
    public class CommunicationContext
    {
        //instance name, instance
        public static Dictionary<string, HostConnectionWrapper> AllHostWrapper { get; set; }
        //instance name, normal status
        public static Dictionary<string, bool> AllHostWrapperStatus { get; set; }
    }


    
}

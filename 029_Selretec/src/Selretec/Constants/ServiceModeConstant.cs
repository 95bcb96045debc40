/*
 * Names the four service modes. GetAllCode builds a new list of them on each call, in declaration
 * order, so callers may change their copy freely.
 */
using System.Collections.Generic;

namespace Selretec.Constants
{
    public static class ServiceModeConstant
    {
        public const string BusinessServiceMode = "BusinessServiceMode";
        public const string DALServiceMode = "DALServiceMode";
        public const string CommunicationServiceMode = "CommunicationServiceMode";
        public const string ColorServiceMode = "ColorServiceMode";

        public static List<string> GetAllCode()
        {
            return new List<string>
            {
                BusinessServiceMode,
                DALServiceMode,
                CommunicationServiceMode,
                ColorServiceMode
            };
        }
    }
}

/*
 * Declares the DEMO and CORE mode codes; GetAllCode returns both in a new list on every call.
 */
using System.Collections.Generic;

namespace Selretec.Constants
{
    public static class ApplicationModeConstant
    {
        public const string DEMO = "DEMO";
        public const string CORE = "CORE";

        public static List<string> GetAllCode()
        {
            return new List<string>
            {
                DEMO,
                CORE,
            };
        }
    }
}

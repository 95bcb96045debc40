/*
 * Request for /CalculateColor over GET or POST; IReturn<CalculateColor> tells ServiceStack typed
 * clients that the reply deserializes into this same type, so inputs and results share one shape.
 */
using ServiceStack.ServiceHost;
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    [Api("GET Calculate color value")]
    [Route("/CalculateColor", "GET,POST")]
    public class CalculateColor : IReturn<CalculateColor>
    {
        #region Properties

        public string CalculateColorCode { get; set; }
        
        public string SpectralData { get; set; }

        public Dictionary<string, string> CalculateColorData { get; set; }

        public int SuccessCode { get; set; }
        
        public string DllPath { get; set; }

        public string Variation { get; set; }

        public string BusinessUnit { get; set; }
        /// <summary>
        /// Two-level string map: each outer key owns its own inner table of string keys and string
        /// values.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> ObsIllum { get; set; }

        #endregion
    }
}

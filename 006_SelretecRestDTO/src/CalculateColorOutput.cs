/*
 * Calculated color results for one target: one ColorData for the target, plus string-keyed
 * ColorData for statistics and for each sample.
 */
using ServiceStack.ServiceHost;
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    [Route("/CalculateColorOutput", "GET,POST,PUT,DELETE")]
    public class CalculateColorOutput
    {
        public ColorData TargetColorDataDictionary { get; set; }
        public Dictionary<string, ColorData> StatisticsDataDictionary { get; set; }
        public Dictionary<string, ColorData> SampleColorDataDictionary { get; set; }
    }

    [Route("/ColorData", "GET,POST,PUT,DELETE")]
    public class ColorData
    {
        /// <summary>
        /// Two levels of string keys lead to untyped values, so readers must cast each entry.
        /// </summary>
        public Dictionary<string, Dictionary<string, object>> CalculatedData { get; set; }
    }
}

/*
 * Averaging and interval measurement options: counts, an interval TimeSpan, enable flags and the
 * source connection name.
 */
using System;

namespace Selretec.Rest.DTO
{
    public class MeasurementSetting
    {
        public int AverageCount { get; set; }
        public string FromConnectionName { get; set; }
        public int IntervalCount { get; set; }
        public TimeSpan IntervalTime { get; set; }
        public bool IsAverageEnabled { get; set; }
        public bool IsIntervalEnabled { get; set; }      
    }
}

/*
 * Measurement options for a view: remote, auto average, beep and interval settings as strings,
 * plus bool flags for remote, averaging and interval that default to false.
 */
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    public class ViewMeasurementOptions
    {
        public bool IsRemoteEnable { get; set; }
        public string RemoteMeasurement { get; set; }
        public string AutoAverage { get; set; }
        public string Beep { get; set; }
        public string Interval { get; set; }
        public bool IsAverageEnabled { get; set; }
        public bool IsIntervalEnabled { get; set; }
    }
}

/*
 * View model for a measurement list window: two summary strings, one DisplayTarget for absolute
 * data, and a list of all targets.
 */
using System;
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    public class ViewMeasurementListWindow
    {
        public string AllDataTarget { get; set; }
        public string AllDataSample { get; set; }
        public DisplayTarget AbsoluteData { get; set; }
        public List<DisplayTarget> AllTarget { get; set; }
        public String WindowId { get; set; }     
    }
}

/*
 * Holds a high-range exposure list and its Default value as read from XML, shaped like
 * LowLightExposureModes but without LLH or LowTrigger. Default lives in one double field, reached
 * through a string property bound to the XML attribute and a typed property for code.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Xml.Serialization;

namespace CalAppPlatform {
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MeterDeviceExposuresHigh {
        
        private ExposureMode[] exposureField;
        
        private double defaultField;
        
        [System.Xml.Serialization.XmlElementAttribute("Exposure")]
        public ExposureMode[] Exposure {
            get {
                return this.exposureField;
            }
            set {
                this.exposureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Default")]
        public string Default_String {
            get { return defaultField.ToString(CultureInfo.InvariantCulture); }
            // Parses with invariant culture; on failure, such as an empty attribute, the field
            // keeps its prior value, which is 0 for a new object.
            set {
                double parsed;
                if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed))
                    this.defaultField = parsed;
            }
        }
        
        public double Default {
            get {
                return this.defaultField;
            }
            set {
                this.defaultField = value;
            }
        }
    }
}

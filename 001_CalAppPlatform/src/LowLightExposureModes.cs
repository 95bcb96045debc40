/*
 * Holds the low-light exposure settings read from XML: a list of ExposureMode entries, an LLH
 * flag, and two numbers, Default and LowTrigger. Each scalar lives in one typed field that is
 * reached through two properties: a string one bound to the XML attribute, and a typed one for
 * code. The string setters parse leniently, so a missing or malformed attribute leaves the field
 * at its previous value instead of failing deserialization.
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
    public class LowLightExposureModes {
        
        private ExposureMode[] exposureField;
        
        private bool lLHField;
        
        private double defaultField;

        /// <summary>
        /// Starts at 0 and keeps that value when the LowTrigger attribute is absent or does not
        /// parse.
        /// </summary>
        double lowTriggerField = 0;
        
        [System.Xml.Serialization.XmlElementAttribute("Exposure")]
        public ExposureMode[] Exposure {
            get {
                return this.exposureField;
            }
            set {
                this.exposureField = value;
            }
        }

        [XmlAttribute("LLH")]
        public string LLH_String {
            get {
                if( !this.lLHField )
                    return "0";
                return "1";
            }
            set {
                // Only the exact text "1" sets the flag; "true", "TRUE", " 1" or a null value all
                // clear it.
                this.lLHField = value == "1";
            }
        }

        public bool LLH {
            get {
                return this.lLHField;
            }
            set {
                this.lLHField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Default")]
        public string Default_String {
            get { return defaultField.ToString(CultureInfo.InvariantCulture); }
            set {
                double parsed;
                // Parses with invariant culture and NumberStyles.Float, so "1.5e-3" gives 0.0015,
                // while "1,5" fails and the previous value stays.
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

        [XmlAttribute("LowTrigger")]
        public string LowTrigger_String {
            get { return lowTriggerField.ToString(CultureInfo.InvariantCulture); }
            set {
                double parsed;
                if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed))
                    this.lowTriggerField = parsed;
            }
        }

        public double LowTrigger {
            get { return lowTriggerField; }
            set { lowTriggerField = value; }
        }
    }
}

/*
 * Mirrors one meter setup element: every setting is a string attribute copied verbatim by the
 * XmlSerializer, except ShowRemainingTime, a bool that defaults to true. No value is parsed,
 * range-checked or compared with another here, so code that reads these properties must convert
 * the text itself and cope with null when an attribute is absent. Several settings come in pairs
 * or triples: Ymin and Ymax, Emin and Emax, the calibration levels, the black and border limits,
 * and the Range values. Nothing in this class enforces that the lower member is below the upper
 * one.
 */
namespace CalAppPlatform {
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MeterDeviceSetup {
        
        /// <summary>
        /// Raw attribute text; null when the XML omits the attribute, and then left out again on
        /// serialization.
        /// </summary>
        private string yminField;
        
        private string ymaxField;
        
        /// <summary>
        /// Kept as text like MinCalibrationLevel; the two are independent and may be in either
        /// order or non-numeric.
        /// </summary>
        private string maxCalibrationLevelField;
        
        /// <summary>
        /// A string, not a bool, so whatever text the XML holds is passed on unchanged.
        /// </summary>
        private string reCalibrateField;
        
        private string eminField;
        
        private string emaxField;
        
        private string minCalibrationLevelField;
        
        private string diffuserCRTField;
        
        private string diffuserLCDField;
        
        private string maxDeviationField;
        
        private string minBlackField;
        
        private string maxBlackField;
        
        private string minBorderField;
        
        private string maxBorderField;
        
        private string splitTimeField;
        
        private string rangeBeginField;
        
        private string rangeEndField;
        
        private string rangeStepField;
        
        /// <summary>
        /// Defaults to true so files without a ShowRemainingTime attribute keep that setting on.
        /// When present, the attribute must be an XML boolean ("true", "false", "1" or "0") or
        /// deserialization fails.
        /// </summary>
        private bool showRemainingTimeField = true;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Ymin {
            get {
                return this.yminField;
            }
            set {
                this.yminField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Ymax {
            get {
                return this.ymaxField;
            }
            set {
                this.ymaxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MaxCalibrationLevel {
            get {
                return this.maxCalibrationLevelField;
            }
            set {
                this.maxCalibrationLevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ReCalibrate {
            get {
                return this.reCalibrateField;
            }
            set {
                this.reCalibrateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ShowRemainingTime {
            get {
                return this.showRemainingTimeField;
            }
            set {
                this.showRemainingTimeField = value;
            }
        }
        
        /// <summary>
        /// Emin and Emax are read separately; a file may supply one without the other, leaving the
        /// missing one null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Emin {
            get {
                return this.eminField;
            }
            set {
                this.eminField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Emax {
            get {
                return this.emaxField;
            }
            set {
                this.emaxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MinCalibrationLevel {
            get {
                return this.minCalibrationLevelField;
            }
            set {
                this.minCalibrationLevelField = value;
            }
        }
        
        /// <summary>
        /// DiffuserCRT and DiffuserLCD are separate text settings; neither is checked against the
        /// other.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DiffuserCRT {
            get {
                return this.diffuserCRTField;
            }
            set {
                this.diffuserCRTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DiffuserLCD {
            get {
                return this.diffuserLCDField;
            }
            set {
                this.diffuserLCDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MaxDeviation {
            get {
                return this.maxDeviationField;
            }
            set {
                this.maxDeviationField = value;
            }
        }
        
        /// <summary>
        /// MinBlack and MaxBlack, like MinBorder and MaxBorder below, are stored as given, with no
        /// check that the minimum is not above the maximum.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MinBlack {
            get {
                return this.minBlackField;
            }
            set {
                this.minBlackField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MaxBlack {
            get {
                return this.maxBlackField;
            }
            set {
                this.maxBlackField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MinBorder {
            get {
                return this.minBorderField;
            }
            set {
                this.minBorderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MaxBorder {
            get {
                return this.maxBorderField;
            }
            set {
                this.maxBorderField = value;
            }
        }
        
        /// <summary>
        /// Stored as text with no unit or format implied by this class.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SplitTime {
            get {
                return this.splitTimeField;
            }
            set {
                this.splitTimeField = value;
            }
        }
        
        /// <summary>
        /// RangeBegin, RangeEnd and RangeStep are three separate strings; a caller that steps from
        /// begin to end must parse them and handle a zero, negative or missing step itself.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RangeBegin {
            get {
                return this.rangeBeginField;
            }
            set {
                this.rangeBeginField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RangeEnd {
            get {
                return this.rangeEndField;
            }
            set {
                this.rangeEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RangeStep {
            get {
                return this.rangeStepField;
            }
            set {
                this.rangeStepField = value;
            }
        }

        /// <summary>
        /// Auto-property bound to the Notes attribute; null when absent, like the string fields
        /// above.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Notes { get; set; }
    }
}

/*
 * Carries three plain string attributes of a meter calibration entry, Key, Image and Name, as the
 * XmlSerializer reads them from the element's attributes of the same names. Nothing is parsed or
 * checked. An absent attribute leaves its property null, and a null property is left out when the
 * object is written back.
 */
namespace CalAppPlatform {
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MeterDeviceCalibration {
        
        private string keyField;
        
        private string imageField;
        
        private string nameField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Image {
            get {
                return this.imageField;
            }
            set {
                this.imageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
}

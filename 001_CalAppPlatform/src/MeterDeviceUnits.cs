/*
 * Groups the measurement units a meter offers under a Name attribute, with each unit read from a
 * repeated Unit child element.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace CalAppPlatform {
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MeterDeviceUnits {
        
        private MeterDeviceUnitsUnit[] unitField;
        
        private string nameField;
        
        /// <summary>
        /// Unit elements sit directly under this element with no wrapping array element, and are
        /// written without a namespace prefix.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Unit", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public MeterDeviceUnitsUnit[] Unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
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

/*
 * Maps one meter unit entry. Key and Name are plain string attributes. The unit's value is stored
 * as a MeterInternalLumaUnits enum but read and written through the integer Value attribute, so
 * the XmlSerializer sees only ValueAsInt while code uses Value.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace CalAppPlatform {

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MeterDeviceUnitsUnit {
        
        private string keyField;
        
        private string nameField;
        
        private MeterInternalLumaUnits valueField;
        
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
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
		[XmlIgnoreAttribute()]
        public MeterInternalLumaUnits Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

		/// <summary>
		/// Casts in both directions without checking, so any integer, including one that names no
		/// MeterInternalLumaUnits member, is stored as is. An absent attribute leaves the enum at
		/// its zero value.
		/// </summary>
		[XmlAttributeAttribute("Value")]
        public int ValueAsInt {
            get {
                return (int)this.valueField;
            }
            set {
                this.valueField = (MeterInternalLumaUnits)value;
            }
        }
    }
}

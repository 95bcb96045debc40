/*
 * Holds list items and dependencies for a display control, each bridging a string XML attribute to
 * a typed field. Every setter parses with invariant culture through TryParse, which writes its out
 * field even on failure. Unparseable text therefore sets Value to 0 and Enables to false instead
 * of keeping the earlier value.
 */
using System.Globalization;
using System.Xml.Serialization;

namespace CalAppPlatform
{
    public class DisplayControlValue_XML
    {
        [XmlAttribute]
        public string Name;

        [XmlAttribute("Value")]
        public string Value_XML
        {
            get { return Value.ToString(CultureInfo.InvariantCulture); }
            set { double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out this.Value); }
        }
        [XmlIgnore]
        public double Value;
    }

    public class DisplayControlDependency_XML
    {
        private string _Key; 

        [XmlAttribute]
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        [XmlAttribute("Value")]
        public string Value_XML
        {
            get { return Value.ToString(CultureInfo.InvariantCulture); }
            set { double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out this.Value); }
        }
        [XmlIgnore]
        public double Value;

        /// <summary>
        /// Serialized under the attribute name "Enabled", while the field is Enables.
        /// </summary>
        [XmlAttribute("Enabled")]
        public string Enables_XML
        {
            get { return Enables.ToString(); }
            set { bool.TryParse(value, out this.Enables); }
        }
        [XmlIgnore]
        public bool Enables;
    }
}

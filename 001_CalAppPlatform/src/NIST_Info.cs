/*
 * XML description of NIST certificate support: a flag, plus serial patterns inside a
 * SerialPatterns wrapper element, each tagged with a NIST_SerialType.
 */
using System.Xml;
using System.Xml.Serialization;
namespace CalAppPlatform {
    public class NIST_Info {
        [XmlAttribute]
        public bool SupportsNIST { get; set; }

        [XmlArray]
        [XmlArrayItem("SerialPattern")]
        public NIST_Cert_Pattern[] SerialPatterns { get; set; }
    }

    public class NIST_Cert_Pattern {
        [XmlAttribute]
        public NIST_SerialType SerialType;

        [XmlAttribute]
        public string Pattern;
    }
}

/*
 * XML root holding display devices, the root's key, name and version, and cube input formats read
 * as Format elements inside an InputFormats element.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using System.Windows.Forms;

namespace CalAppPlatform
{
    [XmlRoot]
    public class DisplaysRoot
    {
        [XmlElement("Device", Form = XmlSchemaForm.Unqualified)]
        public DisplayDeviceInfo[] Device { get; set; }

        [XmlAttribute]
        public string Key { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Version { get; set; }

        [XmlArray]
        [XmlArrayItem("Format")]
        public CubeFileFormat[] InputFormats;
    }
}

/*
 * Root XML element holding command-RGB saturation descriptions, window sizes, device entries, and
 * key, name and version attributes. The two arrays start empty, while Device starts null.
 */
using System;
using System.Xml.Serialization;

namespace CalAppPlatform
{
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class SourcesRoot
    {
        [XmlArray("CommandRGB_Saturations")]
        [XmlArrayItem("Saturation")]
        public SourceSaturationDescription[] Saturations = new SourceSaturationDescription[0];

        [XmlArray("WindowSizes")]
        [XmlArrayItem("Size")]
        public SourceSize[] WindowSizes = new SourceSize[0];


        [XmlElement("Device")]
        public SourceDeviceInfo[] Device;

        [XmlAttribute]
        public string Key;
        [XmlAttribute]
        public string Name;
        [XmlAttribute]
        public string Version;
    }
}

using System.Xml.Serialization;

namespace CalAppPlatform {
    /// <summary>
    /// Stores general information about a given source device.   All of these
    /// details are read in via the XmlSerializer from the XML node of the device
    /// entry.
    /// </summary>
    public class SourceDeviceInfo {
        /// <summary>
        /// A SourceDeviceSetup is created only when a Setup element is present. SourceInitObject
        /// reads Setup without checking it, so a missing Setup element throws there.
        /// </summary>
        [XmlElement]
        public SourceDeviceSetup Setup;

        [XmlElement("Levels")]
        public SourceLevels SupportedLevels;

        [XmlArray]
        [XmlArrayItem("Command")]
        public SourceCommandDefinition[] Commands;

        [XmlAttribute]
        public string Key;
        [XmlAttribute]
        public string Manufacture;
        [XmlAttribute]
        public string Model;
        /// <summary>
        /// Used as the hardware ID and as SourceDeviceUserDefaults.SourceID.
        /// </summary>
        [XmlAttribute]
        public int Value;
        [XmlAttribute]
        public string Hidden;
        [XmlAttribute]
        public string Parent;
        [XmlAttribute]
        public string Path;
        [XmlAttribute]
        public string Type;
        [XmlAttribute]
        public string Dll;

        [XmlArray]
        [XmlArrayItem("Control")]
        public DisplayControl_XML[] Controls;

        /// <summary>
        /// Starts as an empty array so code can loop over it when the file has no Patterns element.
        /// </summary>
        [XmlArray]
        [XmlArrayItem("Pattern")]
        public SpecialtyPattern[] Patterns = {};

        [XmlAttribute]
        public bool SupportsICC;

        [XmlElement]
        public SourcesSizes_XML Sizes { get; set; }
    }
}

using System.Xml.Serialization;

namespace CalAppPlatform {
    /// <summary>
    /// This XML node stores the setup information for a given device.  Their default
    /// ports, the boolean flags used to determine which paths that device would go through
    /// during the different CalMAN programs, etc.  Also stores whether or not the device
    /// is addressable. 
    /// </summary>
    public class SourceDeviceSetup {
        /// <summary>
        /// The bool is kept out of serialization and is filled through the Com attribute by
        /// ComSerializer.
        /// </summary>
        [XmlIgnore]
        public bool Comm;

        [XmlAttribute]
        public string Addressable { get; set; }
        [XmlAttribute]
        public string Address { get; set; }
        /// <summary>
        /// As a typed attribute, non-numeric text makes the whole XmlSerializer read fail, while
        /// the string settings accept any text.
        /// </summary>
        [XmlAttribute]
        public int Bits;
        [XmlAttribute]
        public string Delay { get; set; }
        [XmlAttribute]
        public string DVD { get; set; }
        [XmlAttribute]
        public bool QueryBits;
        [XmlAttribute]
        public string Range;
        [XmlAttribute]
        public string IR { get; set; }
        [XmlAttribute]
        public string Exe { get; set; }
        [XmlAttribute("Com")]
        public string ComSerializer {
            get {
                return Comm.ToString();
            }
            set {
                // Text that does not parse sets Comm to false, since TryParse resets its output.
                bool.TryParse(value, out Comm);
            }
        }

        [XmlAttribute]
        public string Socket { get; set; }
        [XmlAttribute]
        public string Resync { get; set; }
        [XmlAttribute]
        public string Port { get; set; }
        [XmlAttribute]
        public string Repeat { get; set; }
        [XmlAttribute]
        public string Format { get; set; }
        [XmlAttribute]
        public bool SupportsCalmanDiscovery { get; set; }
        [XmlAttribute]
        public bool WaitConnect { get; set; }
        [XmlAttribute]
        public bool RespectsFullscreen { get; set; }
    }
}

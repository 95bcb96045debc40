using System.Xml.Serialization;

namespace CalAppPlatform {
    /// <summary>
    /// A command supported by the device which will have to be treated specially.
    /// </summary>
    public class SourceCommandDefinition {
        /// <summary>
        /// All fields are raw attribute text; none are parsed or checked here.
        /// </summary>
        [XmlAttribute]
        public string Key;
        [XmlAttribute]
        public string Name;
        [XmlAttribute]
        public string RGB;
        [XmlAttribute]
        public string Level;
        [XmlAttribute]
        public string Option;
        [XmlAttribute]
        public string Action;
    }
}

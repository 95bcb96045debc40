/*
 * Lists 1D LUT file formats, read from Format1D elements, alongside Control elements for LUT
 * settings. Each format carries an id, extension, search filter and name, with defaults of 10
 * entries, 10 output and 1 range expansion when those attributes are absent.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using System.Windows.Forms;

namespace CalAppPlatform
{
    public class LUT1DFormats
    {
        [XmlElement("Format1D")]
        public LUT1DFormat[] Formats;

        [XmlElement("Control")]
        public DisplayControl_XML[] LUT_Controls;
    }

    public class LUT1DFormat
    {
        [XmlAttribute()]
        public int Format { get; set; }

        [XmlAttribute()]
        public string Extension { get; set; }

        [XmlAttribute()]
        public string FileSearchFilter { get; set; }

        [XmlAttribute]
        public string Name { get; set; }



        [XmlAttribute]
        public int EntiresDefault = 10;      

        [XmlAttribute]
        public int OutputDefault = 10;

        [XmlAttribute]
        public int RangeExpansionDefault = 1;
        
    }
}

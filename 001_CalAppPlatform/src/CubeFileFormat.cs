/*
 * Describes one cube file input format read from XML: a numeric format id, file extension, file
 * search filter, display name, header controls, default bit depth, datapoint set key and grayscale
 * interpolation method. The bit depth arrives as a string attribute through Bitdepth_XML and is
 * stored as an int in CubeBitDepth. ToString supplies the label shown for the format.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using System.Windows.Forms;

namespace CalAppPlatform
{
    public class CubeFileFormat
    {
        [XmlAttribute()]
        public int Format { get; set; }

        [XmlAttribute()]
        public string Extension { get; set; }

        [XmlAttribute()]
        public string FileSearchFilter { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlElement("Control")]
        public DisplayControl_XML[] HeaderControls;

        /// <summary>
        /// this is default bit depth, may be overriden
        /// </summary>
        [XmlAttribute("CubeBitDepth")]
        public string Bitdepth_XML
        {
            get { return CubeBitDepth.ToString(); }
            // Text that does not parse as an int is ignored, so CubeBitDepth keeps its current
            // value.
            set
            {
                int x;
                if (int.TryParse(value, out x))
                {
                    this.CubeBitDepth = x;
                }
            }
        }
        /// <summary>
        /// Stays -1 when no parsable CubeBitDepth attribute is read.
        /// </summary>
        private int _CubeBitDepth = -1;

        public int CubeBitDepth
        {
            get { return _CubeBitDepth; }
            set { _CubeBitDepth = value; }
        }


        [XmlAttribute]
        public string CubeDatapoints_Key { get; set; }

        [XmlAttribute]
        public GrayscalePriorityInterpolationMethod GSInterpolation= GrayscalePriorityInterpolationMethod.Percentage;

        public override string ToString()
        {
            // When Name is null, empty or whitespace, the type name from object.ToString is
            // returned instead.
            if (string.IsNullOrWhiteSpace(Name))
                return base.ToString();
            return Name;
        }
    }

}

/*
 * Two XML-serializable point types, each pairing a saturation label with red, green and blue
 * values: fractional values in one and 16-bit unsigned values in the other.
 */
using System.Xml.Serialization;

namespace CalAppPlatform
{
    public class SourceSaturationPoint
    {
        [XmlAttribute]
        public double SaturationPercentLabel { get; set; }

        [XmlAttribute]
        public double Red { get; set; }

        [XmlAttribute]
        public double Green { get; set; }

        [XmlAttribute]
        public double Blue { get; set; }
    }

    public class SourceSaturationBitPoint
    {
        [XmlAttribute]
        public double SaturationPercentLabel { get; set; }

        [XmlAttribute]
        public ushort Red { get; set; }

        [XmlAttribute]
        public ushort Green { get; set; }

        [XmlAttribute]
        public ushort Blue { get; set; }

        /// <summary>
        /// The ushort components are passed to AppUtility.EncodeRGB_Index, which produces the
        /// 64-bit index.
        /// </summary>
        public ulong GetColorspaceIndex()
        {
            return AppUtility.EncodeRGB_Index(Red, Green, Blue);
        }
    }
}

/*
 * Maps a list of window sizes and a Default attribute to XML, and defines SourceSize, whose
 * equality and hash use both Key and Value.
 */
using System.Xml.Serialization;

namespace CalAppPlatform
{
    public class SourcesSizes_XML
    {
        [XmlElement("Size")]
        public SourceSize[] Sizes;

        [XmlAttribute("Default")]
        public int DefaultSize;
    }
    public class SourceSize
    {
        [XmlAttribute]
        public string Key { get; set; }

        [XmlAttribute]
        public int Value { get; set; }
        public static bool operator ==(SourceSize lhObj, SourceSize rhObj)
        {
            // Two nulls are equal and a single null never is; otherwise both Key and Value must
            // match.
            if (lhObj is null || rhObj is null)
            {
                return ReferenceEquals(lhObj, rhObj);
            }
            else
            {
                return lhObj.Key == rhObj.Key && lhObj.Value == rhObj.Value;
            }
        }

        public static bool operator !=(SourceSize lhObj, SourceSize rhObj)
        {
            return !(lhObj == rhObj);
        }
        public override bool Equals(object obj)
        {
            var other = obj as SourceSize;
            return this == other;
        }
        public override int GetHashCode()
        {
            return (Key.GetHashCode() ^ Value.GetHashCode());
        }
        public override string ToString()
        {
            // Joins the two with a hyphen, so Key "A" and Value 10 give "A-10".
            return Key + "-" + Value.ToString();
        }
    }
}

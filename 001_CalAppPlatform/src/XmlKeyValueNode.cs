/*
 * Key and Value pair stored as two XML attributes, with value equality: two nodes match when both
 * strings match, and ==, Equals and the hash code all follow that rule. The parameterless
 * constructor lets XmlSerializer create instances.
 */
using System.Xml.Serialization;

namespace CalAppPlatform
{
    /// <summary>
    /// The db file uses a key,value combination of schema to list points in the list or addtional info about a particular object
    /// This classes enforces this requirement
    /// </summary>
    public class XmlKeyValueNode
    {
        public XmlKeyValueNode() { }
        public XmlKeyValueNode(string key, string value)
        {
            this.Key = key;
            this.Value = value;
        }
        [XmlAttribute]
        public string Key { get; set; }
        [XmlAttribute]
        public string Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }
        private string _Value;
        /// <summary>
        /// Casting to object avoids recursion into this operator, and null equals only null.
        /// Strings compare case-sensitively.
        /// </summary>
        public static bool operator ==(XmlKeyValueNode lhObj, XmlKeyValueNode rhObj)
        {
            if ((object)lhObj == null || (object)rhObj == null)
            {
                return (object)lhObj == (object)rhObj;
            }

            return (lhObj.Key == rhObj.Key && lhObj.Value == rhObj.Value);
        }
        public static bool operator !=(XmlKeyValueNode lhObj, XmlKeyValueNode rhObj)
        {
            return !(lhObj == rhObj);
        }
        /// <summary>
        /// XORs the two string hashes, using 0 for null, so equal nodes hash alike. Swapping Key
        /// and Value gives the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            var lhName = Key == null ? 0 : Key.GetHashCode();
            var rhName = Value == null ? 0 : Value.GetHashCode();

            return lhName ^ rhName;
        }
        public override bool Equals(object obj)
        {
            XmlKeyValueNode other = obj as XmlKeyValueNode;
            if (other == null)
            {
                return false;
            }
            // Reached only with a non-null node, after the null check above.
            return other == this;
        }
        public override string ToString()
        {
            // Key "a" with Value "b" gives 'a' = 'b'.
            return string.Format("'{0}' = '{1}'", this.Key, this.Value);
        }
    }

}

/*
 * Describes a selectable meter mode read from XML, with equality defined by Key, Name and Value
 * only. Query and CustomEDRPath play no part in ==, Equals or GetHashCode. Copy returns a new
 * instance equal to the source under that rule.
 */
using System.Xml;
using System.Xml.Serialization;

namespace CalAppPlatform {
  public class MeterMode {
		[XmlAttribute]
		public string Key { set; get; }

		[XmlAttribute]
		public string Name { set; get; }

		[XmlAttribute]
		public int Value { set; get; }

		[XmlIgnore]
		public bool Query;

		[XmlAttribute("Query")]
		public string QueryString {
			// bool.ToString writes "True" or "False"; the setter accepts those case-insensitively
			// and leaves Query unchanged for anything else, such as "1".
			get { return Query.ToString(); }
		    set {
                bool q;
                if(bool.TryParse(value, out q))
				    Query = q;
            }
		}

        [XmlAttribute]
        public string CustomEDRPath { get; set; }

		public static bool operator ==(MeterMode lhObj, MeterMode rhObj) {
			// When either side is null, the two are equal only if both are null.
			if((object)rhObj == null || (object)lhObj == null)
				return (object)rhObj==(object)lhObj;
			if(lhObj.Key != rhObj.Key)
				return false;
			if(lhObj.Name != rhObj.Name)
				return false;
			if(lhObj.Value != rhObj.Value)
				return false;
			return true;
		}

		public static bool operator !=(MeterMode lhObj, MeterMode rhObj) {
			return !(lhObj == rhObj);
		}


		public override bool Equals(object obj) {
			if (obj == null)
				return false;
			if (obj.GetType() != typeof(MeterMode))
				return false;
			return (this == (MeterMode)obj);
		}

		public override int GetHashCode() {
			return
				Key.GetHashCode() ^
				Name.GetHashCode() ^
				Value.GetHashCode();
		}

		public MeterMode Copy() {
			return new MeterMode { Key = Key, Name = Name, Value = Value, Query = Query };
		}
	}
}

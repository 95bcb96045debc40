/*
 * Describes one saturation pattern set: a name, numeric attributes and one Source_Saturation_Color
 * for each of six gamut colors, serialized as XML attributes and elements. Identity rests on Key
 * alone, so ==, Equals and GetHashCode agree even when names or colors differ. Get100PercentOnly
 * builds a single ready-made description with one full-saturation point per color.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CalAppPlatform
{
    public class SourceSaturationDescription
    {
        public SourceSaturationDescription()
        {
            // New objects start with SingleSatOnly false and GamutPrimaries Custom. The other
            // attributes keep their type defaults until set.
            SingleSatOnly = false;
            GamutPrimaries = GamutPrimaryTypes.Custom;
        }
        [XmlAttribute]
        public string Name { get; set; }
        [XmlAttribute]
        public double Level { get; set; }
        [XmlAttribute]
        public int Key { get; set; }
        [XmlAttribute]
        public SourceInputType InputType { get; set; }
        [XmlAttribute]
        public double StepSize { get; set; }
        [XmlAttribute]
        public bool SingleSatOnly { get; set; }
        [XmlAttribute]
        public GamutPrimaryTypes GamutPrimaries { get; set; }

        [XmlIgnore]
        public Dictionary<GamutColor, Source_Saturation_Color> ColorLookUp
        {
            get
            {
                // A new dictionary is built on every get, so adding or removing entries never
                // changes this object. The values are the same color objects, though, and any
                // unset color appears as a null value.
                return new Dictionary<GamutColor, Source_Saturation_Color>()
                {
                    { GamutColor.Red, Red },
                    { GamutColor.Green, Green },
                    { GamutColor.Blue, Blue },
                    { GamutColor.Cyan, Cyan },
                    { GamutColor.Magenta, Magenta },
                    { GamutColor.Yellow, Yellow }
                };
            }
        }

        [XmlElement]
        public Source_Saturation_Color Red { get; set; }

        [XmlElement]
        public Source_Saturation_Color Green { get; set; }

        [XmlElement]
        public Source_Saturation_Color Blue { get; set; }

        [XmlElement]
        public Source_Saturation_Color Cyan { get; set; }

        [XmlElement]
        public Source_Saturation_Color Magenta { get; set; }
        [XmlElement]
        public Source_Saturation_Color Yellow { get; set; }

        public static SourceSaturationDescription[] Get100PercentOnly()
        {
            SourceSaturationDescription new100 = new SourceSaturationDescription();

            new100.Name = "100% Only";
            // int.MaxValue is the Key, and Key alone decides equality, so this description equals
            // any other with that Key.
            new100.Key = int.MaxValue;
            new100.StepSize = 1;
            new100.Red = Source_Saturation_Color.GetFullSaturationOnly(GamutColor.Red);
            new100.Green = Source_Saturation_Color.GetFullSaturationOnly(GamutColor.Green);
            new100.Blue = Source_Saturation_Color.GetFullSaturationOnly(GamutColor.Blue);
            new100.Cyan = Source_Saturation_Color.GetFullSaturationOnly(GamutColor.Cyan);
            new100.Magenta = Source_Saturation_Color.GetFullSaturationOnly(GamutColor.Magenta);
            new100.Yellow = Source_Saturation_Color.GetFullSaturationOnly(GamutColor.Yellow);
            return new SourceSaturationDescription[] { new100 };
        }

        public static bool operator ==(SourceSaturationDescription lhObj, SourceSaturationDescription rhObj)
        {
            // Two nulls are equal, and a null never equals an object; otherwise only Key is
            // compared.
            if (lhObj is null || rhObj is null)
            {
                return ReferenceEquals(lhObj, rhObj);
            }
            return lhObj.Key == rhObj.Key;
        }

        public static bool operator !=(SourceSaturationDescription lhObj, SourceSaturationDescription rhObj)
        {
            return !(lhObj == rhObj);
        }

        public override int GetHashCode()
        {
            return this.Key;
        }

        public override bool Equals(object obj)
        {
            // A null argument, or one that is not a SourceSaturationDescription, becomes null
            // through as, and == then returns false because this is never null.
            return (obj as SourceSaturationDescription) == this;
        }
    }
}

/*
 * Describes which pattern levels a source supports: four level masks for white and color windows
 * and fields, a nominal range, and a set of saturation descriptions. CompareTo drives both == and
 * Equals. It checks the masks in a fixed order, then the range, then the saturations by Key, and
 * it does not compare Bits, BitDepth or IsCommandRGB. And intersects two descriptions of equal
 * BitDepth, starting from a copy of the first. Assigning Saturations also rebuilds SaturationsRO.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Serialization;

namespace CalAppPlatform
{
    public class SourceLevels : IComparable<SourceLevels>
    {
        /// <summary>
        /// Not serialized, so a deserialized object keeps the default range value until it is set.
        /// </summary>
        [XmlIgnore]
        public NominalRanges RangeSupport;
        [XmlAttribute]
        public int Bits = 0;
        /// <summary>
        /// Has no XmlAttribute, so XmlSerializer writes it as a child element, unlike Bits. And
        /// refuses to combine objects whose BitDepth differs.
        /// </summary>
        public int BitDepth = 0;

        [XmlElement("WhiteWindow")]
        public SourceLevelSupport WhiteWindowLevels = new SourceLevelSupport()
        {
        };
        [XmlElement("WhiteField")]
        public SourceLevelSupport WhiteFieldLevels = new SourceLevelSupport()
        {
        };
        [XmlElement("ColorWindow")]
        public SourceLevelSupport ColorWindowLevels = new SourceLevelSupport()
        {
        };
        [XmlElement("ColorField")]
        public SourceLevelSupport ColorFieldLevels = new SourceLevelSupport()
        {
        };
        private SourceSaturationDescription[] _Saturations = new SourceSaturationDescription[0];
        [XmlElement("Saturation")]
        public SourceSaturationDescription[] Saturations
        {
            set
            {
                // The read-only view wraps this same array rather than a copy, so replacing
                // elements in the array shows through SaturationsRO. Assigning a new array here
                // rebuilds the view.
                _Saturations = value;
                if (_Saturations != null)
                {
                    SaturationsRO = new ReadOnlyCollection<SourceSaturationDescription>(_Saturations);
                }
                else
                {
                    // Null still leaves SaturationsRO non-null by wrapping an empty array,
                    // although Saturations itself then returns null.
                    SaturationsRO = new ReadOnlyCollection<SourceSaturationDescription>(new SourceSaturationDescription[0]);
                }
            }
            get
            {
                return _Saturations;
            }
        }

        [XmlIgnore]
        public ReadOnlyCollection<SourceSaturationDescription> SaturationsRO { get; set; }

        public bool IsCommandRGB { get; set; }

        public SourceLevels()
        {
            // The field initializer for _Saturations bypasses the Saturations setter, so the view
            // has to be created here as well.
            SaturationsRO = new ReadOnlyCollection<SourceSaturationDescription>(new SourceSaturationDescription[0]);
        }
           
        public int CompareTo(SourceLevels compareObj)
        {
            // A null compareObj gives -1, so a non-null object sorts before null.
            if (compareObj == null)
            {
                return -1;
            }
            else
            {
                int ret = WhiteWindowLevels.CompareTo(compareObj.WhiteWindowLevels);
                if (ret != 0)
                {
                    return ret;
                }
                ret = WhiteFieldLevels.CompareTo(compareObj.WhiteFieldLevels);
                if (ret != 0)
                {
                    return ret;
                }
                ret = ColorWindowLevels.CompareTo(compareObj.ColorWindowLevels);
                if (ret != 0)
                {
                    return ret;
                }
                ret = ColorFieldLevels.CompareTo(compareObj.ColorFieldLevels);
                if (ret != 0)
                {
                    return ret;
                }
                ret = RangeSupport.CompareTo(compareObj.RangeSupport);
                if (ret != 0)
                {
                    return ret;
                }

                // Saturations are compared only by count and then pairwise by Key, in order. Any
                // difference returns -1 whichever object is the receiver.
                if (Saturations.Length != compareObj.Saturations.Length)
                {
                    return -1;
                }
                for (int loop = 0; loop < Saturations.Length; loop++)
                {
                    if (Saturations[loop] != compareObj.Saturations[loop])
                    {
                        return -1;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Masks are rebuilt through MaskAsString, so the copy shares no BitArray with this object.
        /// Saturation entries are shared references in a new array.
        /// </summary>
        public SourceLevels Copy()
        {
            SourceLevels returnCopy = new SourceLevels();
            returnCopy.Bits = this.Bits;
            returnCopy.BitDepth = this.BitDepth;
            returnCopy.IsCommandRGB = this.IsCommandRGB;
            returnCopy.WhiteWindowLevels = this.WhiteWindowLevels.Copy();
            returnCopy.WhiteFieldLevels = this.WhiteFieldLevels.Copy();
            returnCopy.ColorWindowLevels = this.ColorWindowLevels.Copy();
            returnCopy.ColorFieldLevels = this.ColorFieldLevels.Copy();
            returnCopy.RangeSupport = this.RangeSupport;
            if (Saturations != null)
            {
                returnCopy.Saturations = this.Saturations.ToArray();
            }
            else
            {
                returnCopy.Saturations = new SourceSaturationDescription[0];
            }            
            return returnCopy;
        }

        public static bool operator ==(SourceLevels lhObj, SourceLevels rhObj)
        {
            if (lhObj is null)
            {
                return rhObj is null;
            }
            else if (rhObj is null)
            {
                return lhObj is null;
            }
            else
            {
                return lhObj.CompareTo(rhObj) == 0;
            }
        }

        public static bool operator !=(SourceLevels lhObj, SourceLevels rhObj)
        {
            return !(lhObj == rhObj);
        }

        public static SourceLevels And(SourceLevels levels1, SourceLevels levels2)
        {
            // Different bit depths cannot be combined and give null, so callers must check the
            // result.
            if (levels1.BitDepth != levels2.BitDepth)
            {
                return null;
            }
            SourceLevels levels = levels1.Copy();
            // When ranges differ, the result starts with levels1's range and the switch on levels2
            // decides. Bit keeps it, PC applies unless levels1 has the default value, Video always
            // applies, and Both applies only over Bit. For example, levels1 Bit with levels2 Both
            // gives Both, while levels1 PC with levels2 Both stays PC.
            if (levels1.RangeSupport != levels2.RangeSupport)
            {
                switch (levels2.RangeSupport)
                {
                    case NominalRanges.Bit:
                        break;
                    case NominalRanges.PC:
                        if (levels1.RangeSupport != default(NominalRanges))
                        {
                            levels.RangeSupport = NominalRanges.PC;
                        }
						break;
                    case NominalRanges.Video:
                        levels.RangeSupport = NominalRanges.Video;
                        break;
                    case NominalRanges.Both:
                        if (levels1.RangeSupport == NominalRanges.Bit)
                        {
                            levels.RangeSupport = NominalRanges.Both;
                        }
                        break;
                }
            }
            // PatternMask returns clones, and BitArray.And changes that clone in place and returns
            // it, so neither input is modified. The result goes back in through MaskAsString. If
            // levels1 has bits 5 and 9 and levels2 has bits 9 and 12, only bit 9 survives.
            // Saturations, Bits and IsCommandRGB stay as in levels1.
            levels.WhiteWindowLevels.MaskAsString = AppUtility.BitArrayToString(levels.WhiteWindowLevels.PatternMask.And(levels2.WhiteWindowLevels.PatternMask));
            levels.WhiteFieldLevels.MaskAsString = AppUtility.BitArrayToString(levels.WhiteFieldLevels.PatternMask.And(levels2.WhiteFieldLevels.PatternMask));
            levels.ColorWindowLevels.MaskAsString = AppUtility.BitArrayToString(levels.ColorWindowLevels.PatternMask.And(levels2.ColorWindowLevels.PatternMask));
            levels.ColorFieldLevels.MaskAsString = AppUtility.BitArrayToString(levels.ColorFieldLevels.PatternMask.And(levels2.ColorFieldLevels.PatternMask));
            return levels;
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // Only objects of exactly this type can compare equal; a derived type is rejected
            // before CompareTo runs.
            if (obj.GetType() != typeof(SourceLevels))
                return false;
            var other = (SourceLevels)obj;

            return (this.CompareTo(other) == 0);
        }

        /// <summary>
        /// Built only from the mask contents, so objects that differ only in range or saturations
        /// can share a hash; they still compare unequal.
        /// </summary>
        public override int GetHashCode()
        {
            return (
                WhiteWindowLevels.MaskAsString.GetHashCode() ^
                WhiteFieldLevels.MaskAsString.GetHashCode() ^
                ColorWindowLevels.MaskAsString.GetHashCode() ^
                ColorFieldLevels.MaskAsString.GetHashCode()
                );
        }
    }
}

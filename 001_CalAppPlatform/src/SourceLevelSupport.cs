/*
 * Holds a 256-entry bit mask of supported levels plus a bit depth, and serializes the mask as one
 * string attribute through MaskAsString. PatternMask hands out and takes in copies, so no caller
 * shares the internal BitArray through that property. CompareTo, == and Equals look only at the
 * mask, and BitDepth plays no part in them. VerifyMinimumSupport makes sure a mask has at least
 * the bit for 100 percent set.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace CalAppPlatform
{
    public class SourceLevelSupport : IComparable<SourceLevelSupport>
    {
        [XmlAttribute("Value")]
        public string MaskAsString
        {
            get
            {
                return AppUtility.BitArrayToString(this.currentMask);
            }
            set
            {
                // A null or empty attribute gives an all-false 256-bit mask rather than keeping
                // the previous mask.
                if (string.IsNullOrEmpty(value))
                {
                    this.currentMask = new BitArray(256, false);
                }
                else
                {
                    this.currentMask = AppUtility.StringToBitArray(value);
                }
            }
        }

        [XmlIgnore]
        public BitArray PatternMask 
        {
            get
            {
                if (currentMask != null)
                {
                    return ((BitArray)currentMask.Clone());
                }
                else
                {
                    return new BitArray(256, false);
                }
            }

            set
            {
                // Null, or an array of any other length, is replaced with an all-false mask, so
                // this setter always leaves 256 bits. The clone keeps later changes to the
                // caller's array out of this object.
                if (value != null && value.Length == 256)
                {
                    currentMask = (BitArray)value.Clone();
                }
                else
                {
                    currentMask = new BitArray(256, false);
                }
            }
        }

        public int BitDepth = 0;

        #region Comparisons
        public int CompareTo(SourceLevelSupport compareObj)
        {
            if (compareObj == null)
            {
                return -1;
            }
            if (compareObj.currentMask == null)
            {
                return -1;
            }
            if (this.currentMask == null)
            {
                return 1;
            }            
            // Lengths are compared first, and equal lengths fall through to a bit-by-bit scan.
            int ret = this.currentMask.Length - compareObj.currentMask.Length;
            if (ret != 0)
            {
                return ret;
            }
            for (int loop = 0; loop < this.currentMask.Length; loop++)
            {
                if (this.currentMask[loop] != compareObj.currentMask[loop])
                {
                    // The result is the first differing index plus 2, positive when this mask has
                    // that bit set. A first difference at index 3 returns 5 from this side and -5
                    // from the other.
                    if (this.currentMask[loop])
                    {
                        return loop + 2;
                    }
                    else
                    {
                        return -(loop + 2);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Copying through MaskAsString rebuilds the mask from its string form, so the copy does
        /// not share the BitArray.
        /// </summary>
        public SourceLevelSupport Copy()
        {
            SourceLevelSupport newSupport = new SourceLevelSupport()
            {
                MaskAsString = this.MaskAsString,
                BitDepth = this.BitDepth
            };
            return newSupport;
        }

        public static bool operator ==(SourceLevelSupport lhObj, SourceLevelSupport rhObj)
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
                return AppUtility.CompareBitArrays(lhObj.currentMask, rhObj.currentMask);
            }
        }

        public static bool operator !=(SourceLevelSupport lhObj, SourceLevelSupport rhObj)
        {
            return !(lhObj == rhObj);
        }

        /// <summary>
        /// Hashes the mask content, which == and Equals compare.
        /// </summary>
        public override int GetHashCode()
        {
            if (currentMask != null)
            {
                return MaskAsString.GetHashCode();
            }
            else
            {
                return 0;
            }
        }
        public override bool Equals(object obj)
        {
            if (obj == null || typeof(SourceLevelSupport) != obj.GetType())
            {
                return false;
            }
            var other = (SourceLevelSupport)obj;
            return (this == other);
        }
        #endregion

        #region Trim and Cleanup.

        private BitArray currentMask = new BitArray(256, false);

        public static void VerifyMinimumSupport(SourceLevelSupport sourceToCheck)
        {
            bool bits8 = (sourceToCheck.BitDepth == 8);
            // Only an empty mask is changed. bits8 selects how GetBitFromPercent maps 100 percent,
            // and it is true only when BitDepth is exactly 8.
            if (sourceToCheck.currentMask.CountActiveBits() == 0)
            {
                sourceToCheck.currentMask[AppUtility.GetBitFromPercent(100.0, bits8, true)] = true;
            }
        }
        #endregion
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Data;
namespace CalAppPlatform
{
    /// <summary>
    /// Extension helpers shared across the tool for file names, bit masks, floating point
    /// comparison and range checks.
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// Strips every character the file system rejects in a file name, so "a:b?.txt" becomes
        /// "ab.txt". A name made only of such characters comes back empty.
        /// </summary>
        public static string MakeFileNameSafe(this string filename)
        {
            var InvalidCharacters = Path.GetInvalidFileNameChars();
            foreach (var item in InvalidCharacters)
            {
                filename = filename.Replace(item.ToString(), String.Empty);
            }
            return filename;
        }

        /// <summary>
        /// Swaps each invalid file name character for replacementChar, so the length stays the
        /// same, e.g. "a:b" with '_' gives "a_b".
        /// </summary>
        public static string MakeFileNameSafe(this string filename, char replacementChar)
        {
            var InvalidCharacters = Path.GetInvalidFileNameChars();
            foreach (var item in InvalidCharacters)
            {
                filename = filename.Replace(item, replacementChar);
            }
            return filename;
        }

        /// <summary>
        /// Goes through all of the bit values and retrieves the index values from already set bits
        /// </summary>
        public static int[] GetActiveBitIndexes(this BitArray testArray)
        {
            List<int> list = new List<int>();

            // A null array yields an empty result rather than an exception.
            if (testArray != null)
            {
                for (int i = 0; i < testArray.Length; i++)
                {
                    if (testArray[i])
                    {
                        list.Add(i);
                    }
                }
            }
            return list.ToArray();
        }
        /// <summary>
        /// Goes through all of the bit values and retrieves the index values from already set bits
        /// </summary>
        public static ushort[] GetActiveBitIndexesAsShorts(this BitArray testArray)
        {
            List<ushort> list = new List<ushort>();

            // The index is a ushort, so arrays of ushort.MaxValue bits or more are skipped and
            // give an empty result instead of wrapping the counter.
            if (testArray != null && testArray.Length < ushort.MaxValue)
            {
                for (ushort i = 0; i < testArray.Length; i++)
                {
                    if (testArray[i])
                    {
                        list.Add(i);
                    }
                }
            }
            return list.ToArray();
        }

        public static bool IsARealNumber(this double test)
        {
            return !double.IsNaN(test) && !double.IsInfinity(test);
        }

        /// <summary>
        /// This is a safe merge for different datatables since it will remove 
        /// any additions that would add columns that do not match already
        /// </summary>
        public static bool TransferTableData(this DataTable target, DataTable source)
        {
            if (source == null)
                return false;
            if (target == null)
                return false;

            target.Rows.Clear();

            // The target rows are cleared first, so the result holds only the source rows.
            // MissingSchemaAction.Ignore drops any source columns the target lacks.
            target.Merge(source, true, MissingSchemaAction.Ignore);
            return true;
        }

        public static bool ContainsActiveBit(this BitArray testArray)
        {
            if (testArray != null)
            {
                // Scans from the top down and stops at the first set bit. Null and empty arrays
                // give false.
                for (int i = testArray.Length - 1; i >= 0; i--)
                {
                    if (testArray[i])
                    {
                        return true;
                    }
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        public static int CountActiveBits(this BitArray testArray)
        {
            int count = 0;
            if (testArray != null)
            {
                for (int i = testArray.Length - 1; i >= 0; i--)
                {
                    if (testArray[i])
                    {
                        count++;
                    }
                }
                return count;
            }
            else
            {
                return count;
            }
        }

        /// <summary>
        /// Ties between two equally close active bits resolve to the higher one.
        /// </summary>
        public static ushort GetNearestActiveBit(this BitArray testArray, double Percent, bool is8Bit, bool isVideo)
        {
            return testArray.GetNearestActiveBit(Percent, is8Bit, isVideo, true);
        }

        /// <summary>
        /// This will take a percentage from 0-100 and determine what bit in a series of bits would be enabled when taking the off bit assuming bit 0 is off.
        /// It goes to the nearest active bit, and to the higher one when both neighbours are equally close
        /// </summary>
        public static ushort GetNearestActiveBit(this BitArray testArray, double percent, bool is8Bit, bool isVideo, bool equidistantGetsHigher)
        {
            ushort result = 0;
            // The percentage is mapped to a bit index first; the rest of the method works in bit
            // indexes.
            ushort targetBit = (ushort)AppUtility.GetBitFromPercent(percent, is8Bit, isVideo);

            //if it is the target bit then we can save the processing time and simply return the result
            if (testArray != null && targetBit < testArray.Length && testArray[targetBit])
            {
                return targetBit;
            }

            ushort? higherActiveBit = null;
            ushort? lowerActiveBit = null;
            bool found = false;
            if (testArray != null && testArray.Length < ushort.MaxValue)
            {
                // Indexes come back in ascending order. The last one below the target wins, and
                // the first one above it is kept.
                foreach (var mark in testArray.GetActiveBitIndexesAsShorts())
                {
                    if (mark < targetBit)
                    {
                        lowerActiveBit = mark;
                    }
                    if (mark > targetBit && !higherActiveBit.HasValue)
                    {
                        higherActiveBit = mark;
                    }
                    found = (higherActiveBit != null && lowerActiveBit != null);
                    // Once both neighbours are known, no later bit can be closer, so the scan
                    // stops.
                    if (found)
                    {
                        break;
                    }
                }



                if (found)
                {
                    // Distances to each neighbour. For target 50 with active bits 40 and 56, the
                    // distances are 10 and 6, so 56 is chosen.
                    int upperMarkDifference = targetBit - lowerActiveBit.Value;
                    int lowerMarkDifference = higherActiveBit.Value - targetBit;
                    if (upperMarkDifference == lowerMarkDifference)
                    {
                        //on the next higher mark
                        if (equidistantGetsHigher)
                        {
                            result = higherActiveBit.Value;
                        }
                        else
                        {
                            result = lowerActiveBit.Value;
                        }
                    }
                    else if (upperMarkDifference < lowerMarkDifference)
                    {
                        result = lowerActiveBit.Value;
                    }
                    else
                    {
                        result = higherActiveBit.Value;
                    }
                }
                else
                {
                    //use what we have
                    if (!higherActiveBit.HasValue && !lowerActiveBit.HasValue)
                    {
                        throw new Exception("No commands could be found close to stimLevel :" + targetBit.ToString());
                    }
                    else if (!lowerActiveBit.HasValue)
                    {
                        result = higherActiveBit.Value;
                    }
                    else
                    {
                        result = lowerActiveBit.Value;
                    }
                }
            }

            return result;
        }

        public static bool IsOdd(this int number)
        {
            // The low-bit test also gives the right answer for negative numbers, where number % 2
            // would be -1.
            return (number & 1) == 1;
        }

        /// <summary>
        /// Returns true if both doubles are equal within the default double relative accuracy.
        /// 0.15 + 0.05 == 0.2 is false => is true
        /// </summary>
        public static bool AlmostEqual(this double a, double b)
        {
            // The default tolerance is ten times 2^-53, about 1.1e-15.
            return a.AlmostEqualWithError(b, _defaultDoubleRelativeAccuracy);
        }

        /// <summary>
        /// Returns true if both doubles are equal within maximumDoubleError.
        /// 0.15 + 0.05 == 0.2 is false => is true
        /// </summary>
        public static bool AlmostEqualWithError(this double a, double b, double maximumError)
        {
            // An infinity only matches the same infinity, and NaN never matches anything, even
            // itself.
            if (double.IsInfinity(a) || double.IsInfinity(b))
            {
                return a == b;
            }
            if (double.IsNaN(a) || double.IsNaN(b))
            {
                return false;
            }

            // Near zero a relative error means nothing, so values smaller than 2^-53 are compared
            // with an absolute tolerance.
            if (Math.Abs(a) < _doubleMachinePrecision || Math.Abs(b) < _doubleMachinePrecision)
            {
                return a.AlmostEqualWithAbsoluteError(b, maximumError);
            }

            return a.AlmostEqualWithRelativeError(b, maximumError);
        }

        /// <summary>
        /// Returns true if the two doubles are almost equal, given the maximum relative error.
        /// Relative error method is preferable when testing two doubles that are large in magnitude
        /// </summary>
        public static bool AlmostEqualWithRelativeError(this double a, double b, double maximumRelativeError)
        {
            if (double.IsInfinity(a) || double.IsInfinity(b))
            {
                return a == b;
            }
            if (double.IsNaN(a) || double.IsNaN(b))
            {
                return false;
            }

            // A zero compared with a tiny value would fail a relative test whatever the tolerance,
            // so such pairs count as equal when the other value is below the tolerance.
            if ((a == 0.0 && Math.Abs(b) < maximumRelativeError) ||
                (b == 0.0 && Math.Abs(a) < maximumRelativeError))
            {
                // To avoid a.AlmostEquals(b) = false, where a = 0.0 and b = 0.000000000001234
                // Here b is too small to make a relative test
                return true;
            }

            double difference = a - b;
            // The tolerance scales with the larger magnitude. For 1000 and 1000.5 with 0.001, the
            // limit is 1.0005, so they count as equal.
            double scaledMaximumRelativeError = Math.Abs(maximumRelativeError) * Math.Max(Math.Abs(a), Math.Abs(b));

            return Math.Abs(difference) < scaledMaximumRelativeError;
        }

        /// <summary>
        /// Returns true if the two doubles are almost equal, given the maximum absolute error.
        /// Absolute error method is preferable when testing two doubles that are small in magnitude
        /// </summary>
        public static bool AlmostEqualWithAbsoluteError(this double a, double b, double maximumAbsoluteError)
        {
            double difference = a - b;

            if (double.IsInfinity(a) || double.IsInfinity(b))
            {
                return a == b;
            }
            if (double.IsNaN(a) || double.IsNaN(b))
            {
                return false;
            }

            return Math.Abs(difference) < maximumAbsoluteError;
        }

        private static readonly double _doubleMachinePrecision = Math.Pow(2, -53);
        private static readonly double _singleMachinePrecision = Math.Pow(2, -24);
        private static readonly double _defaultDoubleRelativeAccuracy = _doubleMachinePrecision * 10;
        private static readonly float _defaultSingleRelativeAccuracy = (float)(_singleMachinePrecision * 10);
        private const int DoublePrecision = 53;
        private const int SinglePrecision = 24;
        private const int BinaryBaseNumber = 2;

        /// <summary>
        /// Defines if supplied value is between stated range
        /// </summary>
        /// <typeparam name="T">any type that implements <see cref="IComparable{T}"/></typeparam>
        /// <param name="value">value to compare</param>
        /// <param name="from">lower boundary (exclusive)</param>
        /// <param name="to">higher boundary (exclusive)</param>
        /// <returns>true when <paramref name="value"/> is between <paramref name="from"/> and <paramref name="to"/>, exclusive</returns>
        public static bool InRange<T>(this T value, T from, T to) where T : IComparable<T>
        {
            // CompareTo >= 1 needs a strictly positive result, so both ends are excluded.
            return value.CompareTo(from) >= 1 && value.CompareTo(to) < 0;
        }

        public static bool AlmostInRange(this float value, float from, float to, float margin)
        {
            // Both ends are widened by margin and the comparison stays strict. For 0..1 with
            // margin 0.1, any value above -0.1 and below 1.1 passes.
            return from - margin < value && value < to + margin;
        }
        public static bool AlmostInRange(this double value, double from, double to, double margin)
        {
            return from - margin < value && value < to + margin;
        }
    }
}

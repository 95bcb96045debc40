/*
 * Builds per-channel interpolation curves for red, green and blue values keyed by a shared list of
 * indexes. SetupRampWithAnchors copies the caller's data and pads the low end through
 * SetLowAnchorsOld. It then pads the high end through SetHighAnchorsOld and hands each channel to
 * GetMostAdvancedSpline, which picks Akima, natural cubic or linear interpolation by point count.
 * Every anchor routine inserts the same number of entries into the index list and each value list
 * at the same position, so position k means the same sample in all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Numerics.Interpolation;

namespace CalAppPlatform
{
    public static class Splines
    {
        /// <summary>
        /// Value lists must be as long as originalIndexes. Ramp channels are extended linearly past
        /// the data, and non-ramp channels are held flat. The three out splines all share one index
        /// list.
        /// </summary>
        public static void SetupRampWithAnchors(List<double> originalIndexes, List<double> origRedVals, List<double> origGreenVals, List<double> origBlueVals, bool isRedRamp, bool isGreenRamp, bool isBlueRamp, double minIndex, double minValue, out IInterpolation redValSpline, out IInterpolation greenValSpline, out IInterpolation blueValSpline)
        {
            List<double> rkeys, gkeys, bkeys;
            // Copies are made so that the anchors inserted below never change the caller's lists.
            List<double> rvals = new List<double>(origRedVals), gvals = new List<double>(origGreenVals), bvals = new List<double>(origBlueVals);
            List<double> indexes = new List<double>(originalIndexes);
            
            // is8Bit is fixed to true here. Black-rooting is requested off, but SetLowAnchorsOld
            // turns it on itself when all three channels are ramps.
            SetLowAnchorsOld(indexes, rvals, isRedRamp, gvals, isGreenRamp, bvals, isBlueRamp, is8Bit: true, isBlackRooted: false);
            // Runs after the low anchors, so it reads the true last index and values. Ramp
            // channels are extended along the line through (minIndex, minValue).
            SetHighAnchorsOld(indexes, rvals, gvals, bvals, minIndex, minValue, isRedRamp, isGreenRamp, isBlueRamp);
            // All three key variables refer to the same list object, which holds both the low and
            // the high anchors.
            rkeys = indexes;
            gkeys = indexes;
            bkeys = indexes;
            redValSpline = GetMostAdvancedSpline(rkeys, rvals, false); //we don't want to use cubic when than is a ramp/curved
            greenValSpline = GetMostAdvancedSpline(gkeys, gvals, false);
            blueValSpline = GetMostAdvancedSpline(bkeys, bvals, false);
        }

        /// <summary>
        /// Chooses by sample count alone, and the value list must have as many entries as indexes.
        /// </summary>
        public static IInterpolation GetMostAdvancedSpline(IList<double> indexes, IList<double> vals, bool allowCubic)
        {
            // With five or more points Akima is used whatever allowCubic says. For example, three
            // data points plus two low anchors and one high anchor give six points, so
            // SetupRampWithAnchors gets Akima even with allowCubic false.
            if (indexes.Count >= 5)
            {
                
                return CubicSpline.InterpolateAkima(indexes, vals);
            }
            else if ((indexes.Count > 2) & allowCubic)
            {
                // Reached only for three or four points when allowCubic is true.
                return CubicSpline.InterpolateNatural(indexes, vals);
            }
            else
            {
                // Used for two or fewer points, or for three or four when cubic is not allowed.
                return LinearSpline.Interpolate(indexes, vals);
            }
        }

        /// <summary>
        /// Appends one anchor past the last index, at about 10% further out. It reads the list's
        /// last entry as the top of the range, so indexes are expected in ascending order.
        /// </summary>
        private static void SetHighAnchorsOld(List<double> existingIndexes, List<double> redVals, List<double> greenVals, List<double> blueVals, double minIndex, double minValue, bool isRedRamp, bool isGreenRamp, bool isBlueRamp)
        {
            double upperIndexMax, ratio, newRedVal, newGreenVal, newBlueVal;
            if (existingIndexes.Count > 0)
            {
                upperIndexMax = existingIndexes.Last();
                // Rounded and cast to ushort. For example, a last index of 200 gives 220.
                ushort upperIndex = (ushort)Math.Round(upperIndexMax * 1.1);
                double lastRedVal = redVals.Last();
                double lastGreenVal = greenVals.Last();
                double lastBlueVal = blueVals.Last();
                // This is the stretch factor from minIndex out to the new index. With minIndex 0
                // and last index 200, ratio = 220/200 = 1.1.
                ratio = ((double)upperIndex - minIndex) / (upperIndexMax - minIndex);
                if (isRedRamp)
                {
                    // Extends the straight line through (minIndex, minValue) and the last point.
                    // For example, a last value of 80 with minValue 0 and ratio 1.1 gives 88.
                    newRedVal = (lastRedVal - minValue) * ratio + minValue;
                }
                else
                {
                    // A non-ramp channel stays flat by repeating its last value.
                    newRedVal = lastRedVal;
                }
                if (isGreenRamp)
                {
                    newGreenVal = (lastGreenVal - minValue) * ratio + minValue;
                }
                else
                {
                    newGreenVal = lastGreenVal;
                }
                if (isBlueRamp)
                {
                    newBlueVal = (lastBlueVal - minValue) * ratio + minValue;
                }
                else
                {
                    newBlueVal = lastBlueVal;
                }
                // The index and all three values are appended together so the lists stay aligned.
                existingIndexes.Add(upperIndex);
                redVals.Add(newRedVal);
                greenVals.Add(newGreenVal);
                blueVals.Add(newBlueVal);
            }
        }

        /// <summary>
        /// Works the same way as SetHighAnchorsOld, but for a single value list.
        /// </summary>
        private static void SetHighAnchorsOldSingle(List<double> existingIndexes, List<double> vals, double minIndex, double minValue, bool isRamp)
        {
            double upperIndexMax, ratio, newVal;
            if (existingIndexes.Count > 0)
            {
                upperIndexMax = existingIndexes.Last();
                ushort upperIndex = (ushort)Math.Round(upperIndexMax * 1.1);
                double lastVal = vals.Last();
                ratio = ((double)upperIndex - minIndex) / (upperIndexMax - minIndex);
                if (isRamp)
                {
                    newVal = (lastVal - minValue) * ratio + minValue;
                }
                else
                {
                    newVal = lastVal;
                }

                existingIndexes.Add(upperIndex);
                vals.Add(newVal);
            }
        }


        /// <summary>
        /// Needs at least two indexes, and does nothing otherwise. It appends one more step of the
        /// same spacing as the final interval.
        /// </summary>
        private static void SetHighAnchors(List<double> existingIndexes, List<double> redVals, List<double> greenVals, List<double> blueVals, double minIndex, double minValue, bool isRedRamp, bool isGreenRamp, bool isBlueRamp)
        {
            double upperIndexMax;

            if (existingIndexes.Count > 1)
            {
                int maxIdx = existingIndexes.Count - 1;
                // Last index plus the last gap. For example, indexes …, 100, 200 give 300.
                upperIndexMax = existingIndexes[maxIdx] - existingIndexes[maxIdx - 1] + existingIndexes[maxIdx];
                existingIndexes.Add(upperIndexMax);
                if (isRedRamp)
                {
                    // Repeats the last rise on a ramp channel. For example, values 40 then 80 give
                    // 120.
                    double newRedVal = redVals[maxIdx] - redVals[maxIdx - 1] + redVals[maxIdx];
                    redVals.Add(newRedVal);
                }
                else
                {
                    // A non-ramp channel is held at its last value.
                    redVals.Add(redVals[maxIdx]);
                }
                if (isGreenRamp)
                {
                    double newGreenVal = greenVals[maxIdx] - greenVals[maxIdx - 1] + greenVals[maxIdx];
                    greenVals.Add(newGreenVal);
                }
                else
                {
                    greenVals.Add(greenVals[maxIdx]);
                }
                if (isBlueRamp)
                {
                    double newBlueVal = blueVals[maxIdx] - blueVals[maxIdx - 1] + blueVals[maxIdx];
                    blueVals.Add(newBlueVal);
                }
                else
                {
                    blueVals.Add(blueVals[maxIdx]);
                }
            }
        }

        /// <summary>
        /// Needs at least two indexes. When no index is 0, it first inserts index 0 with a starting
        /// value for each channel. It then mirrors the first step below zero and extends every
        /// channel linearly, whatever its ramp flag says.
        /// </summary>
        private static void SetLowAnchors(List<double> existingIndexes, List<double> redVals, bool redIsRamp, List<double> greenVals, bool greenIsRamp, List<double> blueVals, bool blueIsRamp, bool is8Bit, bool isBlackRooted)
        {
            double minIndex;

            if (existingIndexes.Count > 1)
            {
                // Only prepends index 0 when it is absent, so an existing 0 entry is never
                // duplicated.
                if (!existingIndexes.Contains(0))
                {
                    double delta;
                    minIndex = existingIndexes[0];
                    // delta is computed from the first existing index, truncated to int. It is
                    // subtracted from a ramp channel's first value when that channel is not
                    // black-rooted.
                    delta = AppUtility.GetPercentActualFromBit((int)minIndex, is8Bit, false);
                    existingIndexes.Insert(0, 0);                   
                    if (redIsRamp)
                    {
                        if (isBlackRooted)
                        {
                            // When black-rooted, a ramp channel starts from 0.0 at index 0.
                            redVals.Insert(0, 0.0);
                        }
                        else
                        {
                            redVals.Insert(0, redVals[0] - delta);
                        }
                    }
                    else
                    {
                        // A non-ramp channel copies its first value, which keeps it flat at the
                        // low end.
                        redVals.Insert(0, redVals[0]);
                    }
                    if (greenIsRamp)
                    {
                        if (isBlackRooted)
                        {
                            greenVals.Insert(0, 0.0);
                        }
                        else
                        {
                            greenVals.Insert(0, greenVals[0] - delta);
                        }
                    }
                    else
                    {
                        greenVals.Insert(0, greenVals[0]);
                    }
                    if (blueIsRamp)
                    {
                        if (isBlackRooted)
                        {
                            blueVals.Insert(0, 0.0);
                        }
                        else
                        {
                            blueVals.Insert(0, blueVals[0] - delta);
                        }
                    }
                    else
                    {
                        blueVals.Insert(0, blueVals[0]);
                    }
                }
                
                // With ascending indexes starting at 0, this is the first index above zero. For
                // example, 0, 16, 32 gives 16.
                minIndex = existingIndexes[1];

                // Prepends the mirror point, so 0, 16, 32 becomes -16, 0, 16, 32.
                existingIndexes.Insert(0, -minIndex);
                
                // v0 - (v1 - v0) continues the first slope below zero. For example, values 0 and
                // 10 give -10.
                double minRedDelta = redVals[1] - redVals[0];
                redVals.Insert(0, redVals[0] - minRedDelta);
                double minGreenDelta = greenVals[1] - greenVals[0];
                greenVals.Insert(0, greenVals[0] - minGreenDelta);
                double minBlueDelta = blueVals[1] - blueVals[0];
                blueVals.Insert(0, blueVals[0] - minBlueDelta);
            }
        }

        /// <summary>
        /// Same zero-insertion as SetLowAnchors, but it needs only one index. Its mirror point
        /// below zero is extrapolated only for ramp channels, while non-ramp channels repeat their
        /// first value.
        /// </summary>
        private static void SetLowAnchorsOld(List<double> existingIndexes, List<double> redVals, bool redIsRamp, List<double> greenVals, bool greenIsRamp, List<double> blueVals, bool blueIsRamp, bool is8Bit, bool isBlackRooted)
        {
            // this routine add limit values for each pixel value breakpoint

            double minIndex, newRedVal, newGreenVal, newBlueVal;
            // When all three channels are ramps, black-rooting is forced regardless of the
            // argument, so each channel gets 0.0 at index 0.
            if (redIsRamp & greenIsRamp & blueIsRamp)
            {
                isBlackRooted = true;
            }
            if (existingIndexes.Count > 0)
            {
                if (!existingIndexes.Contains(0))
                {
                    double delta;
                    minIndex = existingIndexes[0];
                    delta = AppUtility.GetPercentActualFromBit((int)minIndex, is8Bit, false);

                    existingIndexes.Insert(0, 0);
                    if (redIsRamp)
                    {
                        if (isBlackRooted)
                        {
                            redVals.Insert(0, 0.0);
                        }
                        else
                        {
                            redVals.Insert(0, redVals[0] - delta);
                        }
                    }
                    else
                    {
                        redVals.Insert(0, redVals[0]);
                    }
                    if (greenIsRamp)
                    {
                        if (isBlackRooted)
                        {
                            greenVals.Insert(0, 0.0);
                        }
                        else
                        {
                            greenVals.Insert(0, greenVals[0] - delta);
                        }
                    }
                    else
                    {
                        greenVals.Insert(0, greenVals[0]);
                    }
                    if (blueIsRamp)
                    {
                        if (isBlackRooted)
                        {
                            blueVals.Insert(0, 0.0);
                        }
                        else
                        {
                            blueVals.Insert(0, blueVals[0] - delta);
                        }
                    }
                    else
                    {
                        blueVals.Insert(0, blueVals[0]);
                    }
                }

                // After the zero insertion this is the first index above 0. For example, an input
                // of 16, 32 becomes 0, 16, 32, so minIndex is 16.
                minIndex = existingIndexes[1];

                existingIndexes.Insert(0, -minIndex);
                // A black-rooted ramp with 0.0 at index 0 and 10 at index 16 gets 0 - (10 - 0) =
                // -10 at index -16.
                if (redIsRamp)
                {
                    newRedVal = redVals[0] - (redVals[1] - redVals[0]);
                    redVals.Insert(0, newRedVal);
                }
                else
                {
                    // A non-ramp channel is held flat below zero.
                    redVals.Insert(0, redVals[0]);
                }
                if (greenIsRamp)
                {
                    newGreenVal = greenVals[0] - (greenVals[1] - greenVals[0]);
                    greenVals.Insert(0, newGreenVal);
                }
                else
                {
                    greenVals.Insert(0, greenVals[0]);
                }
                if (blueIsRamp)
                {
                    newBlueVal = blueVals[0] - (blueVals[1] - blueVals[0]);
                    blueVals.Insert(0, newBlueVal);
                }
                else
                {
                    blueVals.Insert(0, blueVals[0]);
                }
            }
        }

        /// <summary>
        /// Single-list form of SetLowAnchorsOld. It has no forced black-rooting, and redIsRamp
        /// governs the one list.
        /// </summary>
        private static void SetLowAnchorsOldSingle(List<double> existingIndexes, List<double> vals, bool redIsRamp, bool is8Bit, bool isBlackRooted)
        {

            double minIndex, newVal;

            if (existingIndexes.Count > 0)
            {
                if (!existingIndexes.Contains(0))
                {
                    double delta;
                    minIndex = existingIndexes[0];
                    delta = AppUtility.GetPercentActualFromBit((int)minIndex, is8Bit, false);

                    existingIndexes.Insert(0, 0);
                    if (redIsRamp)
                    {
                        if (isBlackRooted)
                        {
                            vals.Insert(0, 0.0);
                        }
                        else
                        {
                            vals.Insert(0, vals[0] - delta);
                        }
                    }
                    else
                    {
                        vals.Insert(0, vals[0]);
                    }
                }

                minIndex = existingIndexes[1];

                // Mirrors the first positive index below zero, as the three-channel version does.
                existingIndexes.Insert(0, -minIndex);
                if (redIsRamp)
                {
                    newVal = vals[0] - (vals[1] - vals[0]);
                    vals.Insert(0, newVal);
                }
                else
                {
                    vals.Insert(0, vals[0]);
                }

            }
        }
    }
}

/*
 * Checks level masks built from hex text, including parsing, equality and hashing by content,
 * copying, the And intersection and the minimum-support rule. It also checks the anchored ramp
 * splines that Splines.SetupRampWithAnchors builds.
 */
using System.Collections.Generic;
using CalAppPlatform;
using MathNet.Numerics.Interpolation;
using Xunit;

namespace Tests.CalPlatform
{
    public class LevelsAndSplineTests
    {
        /// <summary>
        /// Bits and IsCommandRGB are given values other than their defaults so the Copy test can
        /// show they are carried over.
        /// </summary>
        static SourceLevels Levels(string mask, int bitDepth)
        {
            var levels = new SourceLevels { BitDepth = bitDepth, Bits = 8, IsCommandRGB = true };
            levels.WhiteWindowLevels.MaskAsString = mask;
            return levels;
        }

        [Fact]
        public void MaskTextRoundTripsAndFindsTheNearestLevel()
        {
            // 64 hex digits give 256 bits. The trailing 10001 maps to bits 0 and 16 and the
            // leading 8 to bit 255, so the lowest bit is written last.
            var support = new SourceLevelSupport { MaskAsString = "8000000000000000000000000000000000000000000000000000000000010001" };
            Assert.Equal(new[] { 0, 16, 255 }, support.PatternMask.GetActiveBitIndexes());
            Assert.Equal(support, new SourceLevelSupport { MaskAsString = support.MaskAsString });
            // 10.0 lies 6 from bit 16 and 10 from bit 0, so 16 is the nearest active bit with
            // these flag values.
            Assert.Equal(16, support.PatternMask.GetNearestActiveBit(10.0, true, false));
        }

        [Fact]
        public void LevelsHashByContentAndCopyKeepsTheBitDepth()
        {
            SourceLevels first = Levels("FF", 8), second = Levels("FF", 8);
            Assert.Equal(first.GetHashCode(), first.GetHashCode());
            // first and second are separate instances, so the HashSet finds second only if Equals
            // and GetHashCode compare content.
            Assert.Contains(second, new HashSet<SourceLevels> { first });
            Assert.Contains(second.WhiteWindowLevels, new HashSet<SourceLevelSupport> { first.WhiteWindowLevels });

            SourceLevels copy = first.Copy();
            Assert.Equal(8, copy.BitDepth);
            Assert.Equal(8, copy.Bits);
            Assert.True(copy.IsCommandRGB);
            // FF and 0F intersect to 0F, which is bits 0 to 3; And-ing with FF again leaves that
            // unchanged.
            SourceLevels both = SourceLevels.And(SourceLevels.And(first, Levels("0F", 8)), second);
            Assert.NotNull(both);
            Assert.Equal(new[] { 0, 1, 2, 3 }, both.WhiteWindowLevels.PatternMask.GetActiveBitIndexes());

            var empty = new SourceLevelSupport { BitDepth = 8 }.Copy();
            // An empty 8-bit mask is expected to come back holding level 235 alone.
            SourceLevelSupport.VerifyMinimumSupport(empty);
            Assert.Equal(new[] { 235 }, empty.PatternMask.GetActiveBitIndexes());
        }

        [Fact]
        public void RampAnchorsStepDownByTheEightBitLevel()
        {
            IInterpolation red, green, blue;
            // Anchors sit at inputs 16, 128 and 235, with red outputs 10, 50 and 100 and constant
            // green and blue.
            Splines.SetupRampWithAnchors(new List<double> { 16, 128, 235 }, new List<double> { 10, 50, 100 }, new List<double> { 40, 40, 40 }, new List<double> { 60, 60, 60 },
                true, false, false, 0, 0, out red, out green, out blue);
            // Below the first anchor, red drops by the 8-bit level scaled to 100: 10 - 16/255*100
            // = 10 - 6.2745 = 3.7255 at input 0.
            Assert.Equal(10 - 16 / 255.0 * 100, red.Interpolate(0), 6);
            Assert.Equal(50, red.Interpolate(128), 6);
            // Green is 40 at every anchor, so any input, here 64, gives 40.
            Assert.Equal(40, green.Interpolate(64), 6);
        }
    }
}

// Part of the CALMANV5Lib COM server stand-in: the one simulated screen that the stand-in
// pattern source draws on and the stand-in meter measures, so a reading follows the last patch.
using System;

namespace CALMANV5Lib
{
    internal static class Screen
    {
        /// <summary>Luminance of full white in cd/m2.</summary>
        internal const double WhiteLuminance = 100.0;

        /// <summary>Signal of the patch shown, 0..1 per channel.</summary>
        internal static double Red, Green, Blue;

        /// <summary>
        /// Rec.709 primaries, D65 white and a 2.4 display gamma turn the signal into XYZ.
        /// </summary>
        internal static void GetXYZ(out double x, out double y, out double z)
        {
            double r = Math.Pow(Red, 2.4), g = Math.Pow(Green, 2.4), b = Math.Pow(Blue, 2.4);
            x = WhiteLuminance * (0.4124 * r + 0.3576 * g + 0.1805 * b);
            y = WhiteLuminance * (0.2126 * r + 0.7152 * g + 0.0722 * b);
            z = WhiteLuminance * (0.0193 * r + 0.1192 * g + 0.9505 * b);
        }
    }
}

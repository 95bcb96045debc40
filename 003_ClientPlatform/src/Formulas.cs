/*
 * Colour-measurement arithmetic, kept as static helpers: conversions between XYZ, xyY
 * chromaticity, L*a*b* and L*u*v*, colour-difference formulas, gamma and DICOM luminance curves,
 * unit conversions, and mapping between code levels and percentages. The entry points dExyY and
 * dExy link the pieces. They turn readings into XYZ with XZ and xyz, rescale them with XYZnormal,
 * and derive Lab and Luv values against a white point with LabCH, LuvCH and Luv. Then they pass
 * the results to the DeltaE method that a DeltaEFormula value selects. No state is kept between
 * calls, and most methods replace a NaN result with 0 instead of throwing. LowLightHandler is the
 * one method that writes into a caller's object, filling an XYZ with averaged samples.
 */
using System;
using CalAppPlatform;

namespace ClientPlatform
{
    internal static class Formulas
    {
        /// <summary>
        /// Threshold on a ratio to the white point: LabCH, LuvCH and Luv take a cube root above it
        /// and use the linear K segment at or below it.
        /// </summary>
        public const double E = 0.008856451679035631;

        /// <summary>
        /// Slope of the linear segment used at or below E; LuvXYZ divides L by it to invert that
        /// segment for L up to 8.
        /// </summary>
        public const double K = 903.2962962962963;

        /// <summary>
        /// Degrees per radian: results of Math.Atan2 are multiplied by it, and angles in degrees
        /// are divided by it before Math.Cos or Math.Sin.
        /// </summary>
        public const double DEGREES = 57.29577951308232;

        /// <summary>
        /// Factor between foot-candles and lux; Lux multiplies by it and ftC divides by it.
        /// </summary>
        public const double SQFT = 10.76391041670972;

        /// <summary>
        /// Floor that the gamma power curves return instead of an exact 0.
        /// </summary>
        public const double MIN = 1E-08;

        /// <summary>
        /// DICOM_a to DICOM_m are the coefficients of the rational polynomial in GammaDICOM: a, c,
        /// e, g and m form the numerator, and b, d, f, h and k the denominator.
        /// </summary>
        private const double DICOM_a = -1.3011877;

        private const double DICOM_b = -0.025840191;

        private const double DICOM_c = 0.080242636;

        private const double DICOM_d = -0.10320229;

        private const double DICOM_e = 0.13646699;

        private const double DICOM_f = 0.02874562;

        private const double DICOM_g = -0.025468404;

        private const double DICOM_h = -0.0031978977;

        private const double DICOM_k = 0.00012992634;

        private const double DICOM_m = 0.0013635334;

        /// <summary>
        /// DICOM_A to DICOM_I are the nine coefficients, constant term first, of the polynomial in
        /// log10 luminance that JND evaluates.
        /// </summary>
        private const double DICOM_A = 71.498068;

        private const double DICOM_B = 94.593053;

        private const double DICOM_C = 41.912053;

        private const double DICOM_D = 9.8247004;

        private const double DICOM_E = 0.28175407;

        private const double DICOM_F = -1.1878455;

        private const double DICOM_G = -0.18014349;

        private const double DICOM_H = 0.14710899;

        private const double DICOM_I = -0.017046845;

        /// <summary>
        /// Returns the x of the point where the line through R and G crosses the line through B and
        /// W, solving m1·x + c1 = m2·x + c2 as x = (c1 − c2)/(m2 − m1). Nothing is guarded: two
        /// points with equal x, or parallel lines, make the double result infinite or NaN.
        /// </summary>
        public static double Yx(double Wx, double Wy, double Rx, double Ry, double Gx, double Gy, double Bx, double By)
        {
            return (Ry - (Ry - Gy) / (Rx - Gx) * Rx - (By - (By - Wy) / (Bx - Wx) * Bx)) / ((By - Wy) / (Bx - Wx) - (Ry - Gy) / (Rx - Gx));
        }

        /// <summary>
        /// y of the same crossing as Yx, found by putting that x back into the R–G line.
        /// </summary>
        public static double Yy(double Wx, double Wy, double Rx, double Ry, double Gx, double Gy, double Bx, double By)
        {
            return (Ry - Gy) / (Rx - Gx) * (Ry - (Ry - Gy) / (Rx - Gx) * Rx - (By - (By - Wy) / (Bx - Wx) * Bx)) / ((By - Wy) / (Bx - Wx) - (Ry - Gy) / (Rx - Gx)) + Ry - (Ry - Gy) / (Rx - Gx) * Rx;
        }

        /// <summary>
        /// x of the crossing of the line through R and W with the line through G and B, solved the
        /// same way as Yx.
        /// </summary>
        public static double Cx(double Wx, double Wy, double Rx, double Ry, double Gx, double Gy, double Bx, double By)
        {
            return (Ry - (Ry - Wy) / (Rx - Wx) * Rx - (By - (By - Gy) / (Bx - Gx) * Bx)) / ((By - Gy) / (Bx - Gx) - (Ry - Wy) / (Rx - Wx));
        }

        /// <summary>
        /// y of the Cx crossing, evaluated on the G–B line.
        /// </summary>
        public static double Cy(double Wx, double Wy, double Rx, double Ry, double Gx, double Gy, double Bx, double By)
        {
            return (By - Gy) / (Bx - Gx) * (Ry - (Ry - Wy) / (Rx - Wx) * Rx - (By - (By - Gy) / (Bx - Gx) * Bx)) / ((By - Gy) / (Bx - Gx) - (Ry - Wy) / (Rx - Wx)) + By - (By - Gy) / (Bx - Gx) * Bx;
        }

        /// <summary>
        /// x of the crossing of the line through W and G with the line through R and B.
        /// </summary>
        public static double Mx(double Wx, double Wy, double Rx, double Ry, double Gx, double Gy, double Bx, double By)
        {
            return (Gy - (Wy - Gy) / (Wx - Gx) * Gx - (Ry - (By - Ry) / (Bx - Rx) * Rx)) / ((By - Ry) / (Bx - Rx) - (Wy - Gy) / (Wx - Gx));
        }

        /// <summary>
        /// y of the Mx crossing, evaluated on the R–B line.
        /// </summary>
        public static double My(double Wx, double Wy, double Rx, double Ry, double Gx, double Gy, double Bx, double By)
        {
            return (By - Ry) / (Bx - Rx) * (Gy - (Wy - Gy) / (Wx - Gx) * Gx - (Ry - (By - Ry) / (Bx - Rx) * Rx)) / ((By - Ry) / (Bx - Rx) - (Wy - Gy) / (Wx - Gx)) + (Ry - (By - Ry) / (Bx - Rx) * Rx);
        }

        public static double DeltaE1976(double L, double u, double v, double Lt, double ut, double vt)
        {
            double dL, dC;
            return DeltaE1976(L, u, v, Lt, ut, vt, out dL, out dC);
        }

        /// <summary>
        /// Plain Euclidean distance in L, u and v. dL is the absolute lightness difference and dC
        /// the distance in the u–v plane, so the result squared is dL² + dC². Example: (50, 3, 4)
        /// against (48, 0, 0) gives dL 2, dC 5 and a result of sqrt(29) ≈ 5.39.
        /// </summary>
        public static double DeltaE1976(double L, double u, double v, double Lt, double ut, double vt, out double dL, out double dC)
        {
            double deltaE = Math.Pow(L - Lt, 2);

            double realDeltaE = Math.Sqrt(deltaE + Math.Pow(u - ut, 2) + Math.Pow(v - vt, 2));
            // A NaN input makes the result 0, while dL and dC stay NaN.
            realDeltaE = (!double.IsNaN(realDeltaE) ? realDeltaE : 0);

            dL = Math.Sqrt(deltaE);
            dC = Math.Sqrt(Math.Pow(u - ut, 2) + Math.Pow(v - vt, 2));

            return realDeltaE;
        }

        public static double DeltaE1994(double L, double a, double b, double Lt, double at, double bt)
        {
            double dL, dC, dH;
            return DeltaE1994(L, a, b, Lt, at, bt, out dL, out dC, out dH);
        }

        /// <summary>
        /// Weighted difference with kL, kC and kH all 1. The weights SC and SH come from the first
        /// colour's chroma only, so swapping the two colours can change the answer. Example: a 3, b
        /// 4 (C 5) against a 0, b 0 at the same L gives deltaC 5, SC 1.225, deltaH 0 and a result
        /// of about 4.08.
        /// </summary>
        public static double DeltaE1994(double L, double a, double b, double Lt, double at, double bt, out double dL, out double dC, out double dH)
        {
            double deltaL = L - Lt;
            deltaL = (!double.IsNaN(deltaL) ? deltaL : 0);

            dL = Math.Abs(Math.Sqrt(Math.Pow(deltaL, 2)));

            double da = a - at;
            double db = b - bt;

            double C = Math.Sqrt(Math.Pow(a, 2) + Math.Pow(b, 2));
            C = (!double.IsNaN(C) ? C : 0);

            double Ct = Math.Sqrt(Math.Pow(at, 2) + Math.Pow(bt, 2));
            Ct = (!double.IsNaN(Ct) ? Ct : 0);

            var deltaC = C - Ct;
            deltaC = (!double.IsNaN(deltaC) ? deltaC : 0);

            dC = Math.Abs(deltaC);

            var kL = 1d;
            var kC = 1d;
            var kH = 1d;

            var K1 = 0.045d;
            var K2 = 0.015d;

            var SL = 1d;
            var SC = (1 + K1 * C);
            var SH = (1 + K2 * C);

            // The hue term is the part of the a–b distance that is not chroma difference. When
            // rounding makes the radicand negative, Math.Sqrt gives NaN, which the next line turns
            // into 0.
            var deltaH = Math.Sqrt(Math.Pow(da, 2) + Math.Pow(db, 2) - Math.Pow(deltaC, 2));
            deltaH = (!double.IsNaN(deltaH) ? deltaH : 0);

            dH = Math.Abs(deltaH);

            var realDeltaE = Math.Sqrt(Math.Pow((deltaL / (kL * SL)), 2) + Math.Pow((deltaC / (kC * SC)), 2) + Math.Pow((deltaH / (kH * SH)), 2));
            realDeltaE = (!double.IsNaN(realDeltaE) ? realDeltaE : 0);

            return realDeltaE;
        }

        /// <summary>
        /// Steps: mean lightness; G stretches both a axes when mean chroma is low; chroma and hue
        /// are recomputed from the stretched a; hue difference and mean hue are taken around the
        /// 0–360 circle; then SL, SC, SH and the rotation term RX weight the differences. The
        /// differences run target minus reference, yet the result is symmetric, because the only
        /// signed product, dE4, multiplies two of them.
        /// </summary>
        public static double DeltaE2000(double Lr, double ar, double br, double Lt, double at, double bt)
        {
            var Lb = (Lr + Lt) / 2;
            Lb = (!double.IsNaN(Lb) ? Lb : 0);

            var Ci = Math.Sqrt(Math.Pow(ar, 2) + Math.Pow(br, 2));
            Ci = (!double.IsNaN(Ci) ? Ci : 0);

            var Cti = Math.Sqrt(Math.Pow(at, 2) + Math.Pow(bt, 2));
            Cti = (!double.IsNaN(Cti) ? Cti : 0);

            var Cb = (Ci + Cti) / 2;
            Cb = (!double.IsNaN(Cb) ? Cb : 0);

            // Cb⁷/(Cb⁷ + 25⁷) runs from 0 to 1, so G moves from 0.5 at zero chroma toward 0 at
            // high chroma. Example: at Cb 25 the ratio is 0.5, its root 0.7071, so G ≈ 0.146.
            var G = ((1 - Math.Sqrt(Math.Pow(Cb, 7) / (Math.Pow(Cb, 7) + Math.Pow(25, 7)))) / 2);
            G = (!double.IsNaN(G) ? G : 0);

            var ar1 = (ar * (1 + G));
            ar1 = (!double.IsNaN(ar1) ? ar1 : 0);

            var atg = (at * (1 + G));
            atg = (!double.IsNaN(atg) ? atg : 0);

            Ci = Math.Sqrt(Math.Pow(ar1, 2) + Math.Pow(br, 2));
            Ci = (!double.IsNaN(Ci) ? Ci : 0);

            Cti = Math.Sqrt(Math.Pow(atg, 2) + Math.Pow(bt, 2));
            Cti = (!double.IsNaN(Cti) ? Cti : 0);

            Cb = (Ci + Cti) / 2;
            Cb = (!double.IsNaN(Cb) ? Cb : 0);

            // After scaling, Atan2 gives −180 to 180 degrees, so negative angles get 360 added to
            // land in 0–360. A colour whose stretched a and b are both 0 gets hue 0.
            var Hi = ((Math.Atan2(br, ar1) * DEGREES) >= 0 ? (Math.Atan2(br, ar1) * DEGREES) : ((Math.Atan2(br, ar1) * DEGREES) + 360));
            Hi = (!double.IsNaN(Hi) ? Hi : 0);

            var Hti = ((Math.Atan2(bt, atg) * DEGREES) >= 0 ? (Math.Atan2(bt, atg) * DEGREES) : ((Math.Atan2(bt, atg) * DEGREES) + 360));
            Hti = (!double.IsNaN(Hti) ? Hti : 0);

            // Mean hue across the 0/360 seam: when the hues are more than 180 apart, 360 is added
            // to or taken off the sum before halving. Example: 350 and 10 differ by 340, and their
            // sum of 360 is not below 360, so Hb = (360 − 360)/2 = 0 rather than 180.
            var Hb = (Math.Abs(Hi - Hti) > 180 ? ((Hi + Hti < 360 ? Hi + Hti + 360 : Hi + Hti - 360) / 2) : ((Hi + Hti) / 2));
            Hb = (!double.IsNaN(Hb) ? Hb : 0);

            // T is the hue weighting term; Hb is in degrees, so each angle is turned to radians.
            var T = 1 - (0.17 * Math.Cos((Hb - 30) / DEGREES)) + (0.24 * Math.Cos(2 * Hb / DEGREES)) + (0.32 * Math.Cos((3 * Hb + 6) / DEGREES)) - (0.2 * Math.Cos((4 * Hb - 63) / DEGREES));
            T = (!double.IsNaN(T) ? T : 0);

            // Signed hue difference kept within ±180: for Hi 350 and Hti 10, the raw −340 becomes
            // 20.
            var Hd = (Math.Abs(Hti - Hi) <= 180) ? (Hti - Hi) : ((Hti <= Hi) ? ((Hti - Hi) + 360) : ((Hti - Hi) - 360));
            Hd = (!double.IsNaN(Hd) ? Hd : 0);

            var Ld = Lt - Lr;
            var CD = Cti - Ci;

            // The rotated hue difference is 2·sqrt(C1·C2)·sin(Hd/2), with Hd in degrees.
            var HD = 2 * Math.Sqrt(Ci * Cti) * Math.Sin(Hd / 2 / DEGREES);
            HD = (!double.IsNaN(HD) ? HD : 0);

            var KL = 1;
            var KC = 1;
            var KH = 1;
            var K1 = 0.015;
            var K2 = 0.045;

            // SL is 1 at mean lightness 50 and grows with distance from it. SC and SH grow with
            // mean chroma, and SH is also shaped by T.
            var SL = (1 + ((K1 * Math.Pow(Lb - 50, 2)) / Math.Sqrt(20 + Math.Pow(Lb - 50, 2))));
            var SC = (1 + K2 * Cb);
            var SH = (1 + K1 * Cb * T);

            // RT peaks at 30 degrees when Hb is 275 and falls off as a Gaussian 25 degrees wide.
            // RX scales it by a chroma factor, the same ratio used in G, that approaches 1 at high
            // chroma.
            var RT = (30 * Math.Exp(-Math.Pow(((Hb - 275) / 25), 2)));
            var RC = Math.Sqrt((Math.Pow(Cb, 7) / (Math.Pow(Cb, 7) + Math.Pow(25, 7))));
            var RX = (-2 * RC * Math.Sin(2 * RT / DEGREES));

            var dE1 = Math.Pow(Ld / (KL * SL), 2);
            var dE2 = Math.Pow(CD / (KC * SC), 2);
            var dE3 = Math.Pow(HD / (KH * SH), 2);
            // Cross term that couples the chroma and hue differences. The sum under the square
            // root is what can turn NaN, and the next line maps that to 0.
            var dE4 = RX * (CD / (KC * SC)) * (HD / (KH * SH));
            var dE = Math.Sqrt(dE1 + dE2 + dE3 + dE4);
            dE = (!double.IsNaN(dE) ? dE : 0);

            return dE;
        }

        /// <summary>
        /// Scales the Euclidean u'v' distance by 1300, so a 0.001 shift in u alone gives 1.3.
        /// Returns 0 whenever the first colour's u or v is exactly 0, whatever the second colour
        /// is.
        /// </summary>
        public static double DeltaEuv(double u, double v, double ut, double vt)
        {
            if (u == 0 || v == 0)
                return 0;

            var dE = Math.Sqrt(Math.Pow(1300 * (u - ut), 2) + Math.Pow(1300 * (v - vt), 2));
            dE = (!double.IsNaN(dE) ? dE : 0);

            return dE;
        }

        /// <summary>
        /// Undoes the 1300 scale of DeltaEuv: a difference of 1.3 maps back to a u'v' radius of
        /// 0.001.
        /// </summary>
        public static double DeltaEuvRadius(double dE)
        {
            return dE / 1300;
        }

        /// <summary>
        /// The larger of the absolute u and v differences, with no 1300 scale; as in DeltaEuv, a
        /// zero u or v in the first colour gives 0. Example: differences of 0.002 and 0.005 give
        /// 0.005.
        /// </summary>
        public static double DeltaEuvDiff(double u, double v, double ut, double vt)
        {
            if (u == 0 || v == 0)
                return 0;
            var uDiff = Math.Abs(ut - u);
            var vDiff = Math.Abs(vt - v);
            var dE = uDiff > vDiff ? uDiff : vDiff;
            dE = (!double.IsNaN(dE) ? dE : 0);

            return dE;
        }

        /// <summary>
        /// Absolute difference between two JND index values, such as those JND returns.
        /// </summary>
        public static double DeltaEJND(double JND, double TJND)
        {
            var dE = Math.Abs(JND - TJND);
            dE = (!double.IsNaN(dE) ? dE : 0);

            return dE;
        }

        /// <summary>
        /// Converts XYZ to L*a*b* plus chroma and hue against the white Xt, Yt, Zt. Each ratio to
        /// the white goes through a cube root above E, or the K·r + 16 over 116 line at or below
        /// it. A component stays 0 when the inputs it depends on are 0: L needs Y, a needs X or Y,
        /// and b needs Y or Z. Always returns true.
        /// </summary>
        public static bool LabCH(double X, double Y, double Z, double Xt, double Yt, double Zt, out double L, out double a, out double b, out double C, out double H)
        {
            var Xr = (X / Xt);
            var Yr = (Y / Yt);
            var Zr = (Z / Zt);

            var fX = (Xr > E ? Math.Pow(Xr, 1.0d / 3.0d) : ((K * Xr + 16d) / 116.0d));
            var fY = (Yr > E ? Math.Pow(Yr, 1.0d / 3.0d) : ((K * Yr + 16d) / 116.0d));
            var fZ = (Zr > E ? Math.Pow(Zr, 1.0d / 3.0d) : ((K * Zr + 16d) / 116.0d));

            L = 0;
            if (Y != 0)
            {
                L = (116 * fY) - 16;
                L = (!double.IsNaN(L) ? L : 0);
            }

            a = 0;
            if (X != 0 || Y != 0)
            {
                a = 500 * (fX - fY);
                a = (!double.IsNaN(a) ? a : 0);
            }

            b = 0;
            if (Y != 0 || Z != 0)
            {
                b = 200 * (fY - fZ);
                b = (!double.IsNaN(b) ? b : 0);
            }

            // C and H stay 0 unless both a and b are non-zero, so a colour lying exactly on the a
            // or b axis reports chroma and hue 0.
            C = 0;
            if (X != 0 || Y != 0 || Z != 0)
            {
                if (a != 0 && b != 0)
                {
                    C = Math.Sqrt(Math.Pow(a, 2) + Math.Pow(b, 2));
                    C = (!double.IsNaN(C) ? C : 0);
                }
            }

            H = 0;
            if (X != 0 || Y != 0 || Z != 0)
            {
                if (a != 0 && b != 0)
                {
                    H = (Math.Atan2(b, a) * DEGREES);
                    H = (!double.IsNaN(H) ? H : 0);

                    // Atan2 gives −180 to 180 degrees, so only the negative branch below changes
                    // H, and H ends in [0, 360).
                    if (H >= 360)
                        H -= 360;

                    if (H < 0)
                        H += 360;
                }
            }

            return true;
        }

        /// <summary>
        /// Converts XYZ to L*u*v* plus chroma and hue. un, vn and up, vp are the u'v'
        /// chromaticities of the white and of the sample (4X and 9Y over X + 15Y + 3Z), and u and v
        /// scale their differences by 13·L. Always returns true.
        /// </summary>
        public static bool LuvCH(double X, double Y, double Z, double Xt, double Yt, double Zt, out double L, out double u, out double v, out double C, out double H)
        {
            var un = 4 * Xt / (Xt + 15 * Yt + 3 * Zt);
            var vn = 9 * Yt / (Xt + 15 * Yt + 3 * Zt);
            // When X, Y and Z are all 0, up and vp are 0/0 NaN; the guards below keep u and v at 0
            // in that case.
            var up = (4 * X / (X + 15 * Y + 3 * Z));
            var vp = (9 * Y / (X + 15 * Y + 3 * Z));
            var Yr = (Y / Yt);

            // fY already holds L*: 116·cbrt(Yr) − 16 above E, and K·Yr at or below it. Example: Yr
            // 0.5 gives about 76.07.
            var fY = (Yr > E ? 116 * Math.Pow(Yr, 1.0 / 3.0) - 16 : K * Yr);
            fY = (!double.IsNaN(fY) ? fY : 0);

            L = 0;
            if (Y != 0)
                L = fY;

            u = 0;
            if (X != 0 || Y != 0 || Z != 0)
            {
                u = 13 * fY * (up - un);
                u = (!double.IsNaN(u) ? u : 0);
            }

            v = 0;
            if (X != 0 || Y != 0 || Z != 0)
            {
                v = 13 * fY * (vp - vn);
                v = (!double.IsNaN(v) ? v : 0);
            }

            C = 0;
            if (X != 0 || Y != 0 || Z != 0)
            {
                C = Math.Sqrt(Math.Pow(u, 2) + Math.Pow(v, 2));
                C = (!double.IsNaN(C) ? C : 0);
            }

            H = 0;
            if (X != 0 || Y != 0 || Z != 0)
            {
                // H is taken from Atan2 only when both u and v are non-zero, while C above is
                // computed whenever any of X, Y, Z is non-zero.
                if (u != 0 && v != 0)
                {
                    H = (Math.Atan2(v, u) * DEGREES);
                    H = (!double.IsNaN(H) ? H : 0);
                }
                if (H >= 360)
                    H -= 360;
                if (H < 0)
                    H += 360;
            }

            return true;
        }

        /// <summary>
        /// Turns chromaticity x, y into u'v' by building XYZ with Y fixed at 1. Since Yr is then 1,
        /// which is above E, L always comes out as 100. Example: x 0.3127, y 0.329 gives u' ≈ 0.198
        /// and v' ≈ 0.468. If x or y is 0, XZ returns X and Z as 0, so u' is 0 and v' is 9/15 =
        /// 0.6.
        /// </summary>
        public static bool Luv(double x, double y, out double L, out double u, out double v)
        {
            double X, Z;

            var Y = 1.0;
            XZ(x, y, Y, out X, out Z);

            u = 0;
            v = 0;
            if (X != 0 || Y != 0 || Z != 0)
            {
                u = (4 * X / (X + 15 * Y + 3 * Z));
                u = (double.IsNaN(u) ? 0 : u);

                v = 9 * Y / (X + 15 * Y + 3 * Z);
                v = (double.IsNaN(v) ? 0 : v);
            }

            var Yr = Y / 1.0;
            L = (Yr > E ? 116 * Math.Pow(Yr, 1.0 / 3.0) - 16 : K * Yr);
            L = (double.IsNaN(L) ? 0 : L);

            return true;
        }

        /// <summary>
        /// Turns L*, u*, v* back into XYZ. varY undoes L* (a cube above 8, L/K at or below). Then u
        /// and v become u'v' by dividing by 13·L and adding the white's un, vn, and X and Z are
        /// rebuilt from u'v'. The white enters only through un and vn, so L 100 always gives Y 1,
        /// whatever Yr is.
        /// </summary>
        public static bool LuvXYZ(double L, double u, double v, double Xr, double Yr, double Zr, out double X, out double Y, out double Z)
        {
            var un = 4 * Xr / (Xr + 15 * Yr + 3 * Zr);
            var vn = 9 * Yr / (Xr + 15 * Yr + 3 * Zr);
            var varY = (L > 8) ? System.Math.Pow((L + 16) / 116, 3) : L / K;
            varY = !double.IsNaN(varY) ? varY : 0;

            // At L 0 these divisions give infinite or NaN values; any NaN in vX or vZ is replaced
            // by 0 below.
            var _u = u / (13 * L) + un;
            var _v = v / (13 * L) + vn;

            var vX = varY * (9 * _u / (4 * _v));
            vX = !double.IsNaN(vX) ? vX : 0;

            var vZ = varY * ((12 - 3 * _u - 20 * _v) / (4 * _v));
            vZ = !double.IsNaN(vZ) ? vZ : 0;

            X = vX;
            Y = varY;
            Z = vZ;

            return true;
        }

        /// <summary>
        /// Polar to Cartesian: u = C·cos H and v = C·sin H, with H in degrees. L does not enter.
        /// Example: C 10 and H 90 give u ≈ 0 and v 10.
        /// </summary>
        public static bool LCHuv(double L, double C, double H, out double u, out double v)
        {
            u = (C * Math.Cos(H / DEGREES));
            u = (!double.IsNaN(u) ? u : 0);

            v = (C * Math.Sin(H / DEGREES));
            v = (!double.IsNaN(v) ? v : 0);

            return true;
        }

        /// <summary>
        /// Cubic 437N³ + 3601N² + 6831N + 5517, fed with N from the N method. Example: x 0.3127, y
        /// 0.329 gives N ≈ 0.1348 and a result of about 6504.
        /// </summary>
        public static double CCT(double N)
        {
            double[] a = { 0, 0, 0 };
            a[0] = 437 * ((double)Math.Pow(N, 3));
            a[1] = 3601 * ((double)Math.Pow(N, 2));
            a[2] = 6831 * (N);
            return ((a[0] + a[1] + a[2]) + 5517);
        }

        public static double N(double x, double y)
        {
            var N = 0.0;

            // Only 0/0, at exactly x 0.332 and y 0.1858, is turned into 0; y 0.1858 with any other
            // x gives an infinite value.
            N = (x - 0.332) / (0.1858 - y);
            N = (!double.IsNaN(N) ? N : 0);

            return N;
        }

        /// <summary>
        /// Chromaticity on a curve cubic in 1/cct for temperatures from 4000 to 25000, with one set
        /// of coefficients up to 7000 and another above it; y then follows from x by a quadratic.
        /// Outside 4000–25000, xD stays 0, so x is 0 and y is −0.275. Always returns true.
        /// </summary>
        public static bool CCTxy(double cct, out double x, out double y)
        {
            double xD = 0;
            if (cct >= 4000 && cct <= 7000)
            {
                xD = (-4.607 * Math.Pow(10, 9)) / Math.Pow(cct, 3) + (2.9678 * Math.Pow(10, 6)) / Math.Pow(cct, 2) + (0.09911 * Math.Pow(10, 3) / cct) + 0.244063;
            }

            if (cct > 7000 && cct <= 25000)
            {
                xD = (-2.0064 * Math.Pow(10, 9)) / Math.Pow(cct, 3) + (1.9018 * Math.Pow(10, 6) / Math.Pow(cct, 2)) + (0.24748 * Math.Pow(10, 3) / cct) + 0.23704;
            }

            x = xD;
            y = (-3 * Math.Pow(xD, 2)) + (2.87 * xD) - 0.275;
            return true;
        }

        /// <summary>
        /// Chromaticity from XYZ: X and Y are each divided by the sum, and z is 1 minus both. An
        /// all-zero input divides by zero, and any value that ExtensionMethods.IsARealNumber
        /// rejects is set to 0.
        /// </summary>
        public static bool xyz(double X, double Y, double Z, out double x, out double y, out double z)
        {
            x = X / (X + Y + Z);
            if (!ExtensionMethods.IsARealNumber(x))
            {
                x = 0;
            }

            y = Y / (X + Y + Z);
            if (!ExtensionMethods.IsARealNumber(y))
            {
                y = 0;
            }

            z = 1 - X / (X + Y + Z) - Y / (X + Y + Z);
            if (!ExtensionMethods.IsARealNumber(z))
            {
                z = 0;
            }

            return true;
        }

        public static bool XZ(double x, double y, double Y, out double X, out double Z)
        {
            double L;
            return XZ(x, y, Y, out X, out Z, out L);
        }

        /// <summary>
        /// Rebuilds X and Z from chromaticity and luminance: X = x·Y/y and Z = (1 − x − y)·Y/y.
        /// Both stay 0 when any of x, y or Y is 0, which also keeps y out of a division by zero. L
        /// is a copy of Y. Example: x 0.3127, y 0.329, Y 1 gives X ≈ 0.9505 and Z ≈ 1.0891.
        /// </summary>
        public static bool XZ(double x, double y, double Y, out double X, out double Z, out double L)
        {
            X = 0;
            if (x != 0 && y != 0 && Y != 0)
            {
                X = (x * Y) / y;
                X = (!double.IsNaN(X) ? X : 0);
            }

            Z = 0;
            if (x != 0 && y != 0 && Y != 0)
            {
                Z = ((1 - x - y) * Y) / y;
                Z = (!double.IsNaN(Z) ? Z : 0);
            }

            L = Y;

            return true;
        }

        public static bool XZ(decimal x, decimal y, decimal Y, out decimal X, out decimal Z)
        {
            decimal L;
            return XZ(x, y, Y, out X, out Z, out L);
        }

        /// <summary>
        /// Same arithmetic as the double version, but in decimal. The zero guard rules out division
        /// by zero, and the catch blocks turn any other exception from the decimal operations, such
        /// as overflow, into 0.
        /// </summary>
        public static bool XZ(decimal x, decimal y, decimal Y, out decimal X, out decimal Z, out decimal L)
        {
            X = 0;
            try
            {
                if (x != 0 && y != 0 && Y != 0)
                {
                    X = (x * Y) / y;
                }
            }
            catch
            {
                X = 0;
            }

            Z = 0;
            try
            {
                if (x != 0 && y != 0 && Y != 0)
                {
                    Z = ((1 - x - y) * Y) / y;
                }
            }
            catch
            {
                Z = 0;
            }

            L = Y;
            return true;
        }

        /// <summary>
        /// Round trip through XZ and xyz that returns z. For non-zero x, y and Y this is 1 − x − y;
        /// when x or y is 0, X and Z come back 0, xyz sees y as 1, and z ends at 0.
        /// </summary>
        public static double z(double x, double y, double Y)
        {
            double X, Z;

            XZ(x, y, Y, out X, out Z);

            double xr, yr, zr;
            xyz(X, Y, Z, out xr, out yr, out zr);

            return zr;
        }

        /// <summary>
        /// Rescales a reading so its Y becomes Y/Ymax while its chromaticity stays the same: xyz
        /// takes x and y, then XZ rebuilds X and Z at the new Y. Example: X 95.05, Y 100, Z 108.9
        /// with Ymax 200 give Yn 0.5 and Xn ≈ 0.475. Always returns true.
        /// </summary>
        public static bool XYZnormal(double X, double Y, double Z, double Ymax, out double Xn, out double Yn, out double Zn)
        {
            double xD, yD, zD;
            xyz(X, Y, Z, out xD, out yD, out zD);

            double Xbar, Ybar, Zbar;
            Ybar = Y / Ymax;

            XZ(xD, yD, Ybar, out Xbar, out Zbar);

            Xn = Xbar;
            Yn = Ybar;
            Zn = Zbar;

            return true;
        }

        /// <summary>
        /// Compares two XYZ readings after normalising both to the second reading's Y, against the
        /// white given as xt, yt, Yt. dE76 uses L*u*v* values, dEuv and dEuvDiff u'v'; dE94 and
        /// dE2000 use L*a*b*.
        /// </summary>
        public static double dExyY(DeltaEFormula method, double X1, double Y1, double Z1, double X2, double Y2, double Z2, double xt, double yt, double Yt)
        {
            // Both readings are normalised by the second one's Y, so Y2_n is 1 when Y2 is
            // non-zero, and Y1 becomes the ratio of the two luminances.
            double YN = Y2;
            var X1_n = 0.0;
            var Z1_n = 0.0;

            double X2_n;
            double Y2_n;
            double Z2_n;


            double XT;
            double ZT;
            // White point as XYZ, built from xt, yt and the given Yt; LuvCH and LabCH below use
            // XT, Yt and ZT as the reference.
            XZ(xt, yt, Yt, out XT, out ZT);

            // The out argument overwrites the parameter Y1 with its normalised value, and every
            // later use of Y1 reads that value.
            XYZnormal(X1, Y1, Z1, YN, out X1_n, out Y1, out Z1_n);
            XYZnormal(X2, Y2, Z2, YN, out X2_n, out Y2_n, out Z2_n);


            double actual_u;
            double actual_v;
            double actual_L;
            double actual_C;
            double actual_H;
            LuvCH(X1_n, Y1, Z1_n, XT, Yt, ZT, out actual_L, out actual_u, out actual_v, out actual_C, out actual_H);

            double target_u;
            double target_v;
            double target_L;
            double target_C;
            double target_H;
            LuvCH(X2_n, Y2_n, Z2_n, XT, Yt, ZT, out target_L, out target_u, out target_v, out target_C, out target_H);


            double La;
            double Aa;
            double Ba;
            double Ca;
            double Ha;
            LabCH(X1_n, Y1, Z1_n, XT, Yt, ZT, out La, out Aa, out Ba, out Ca, out Ha);

            double Lt;
            double At;
            double Bt;
            double Ct;
            double Ht;
            LabCH(X2_n, Y2_n, Z2_n, XT, Yt, ZT, out Lt, out At, out Bt, out Ct, out Ht);

            // DeltaEuv and DeltaEuvDiff take u'v' chromaticity, not the u*v* above.
            double x1, y1, x2, y2, zD, LD, actual_up, actual_vp, target_up, target_vp;
            xyz(X1_n, Y1, Z1_n, out x1, out y1, out zD);
            xyz(X2_n, Y2_n, Z2_n, out x2, out y2, out zD);
            // LD is discarded; Luv supplies the u'v' pairs that DeltaEuv and DeltaEuvDiff need.
            Luv(x1, y1, out LD, out actual_up, out actual_vp);
            Luv(x2, y2, out LD, out target_up, out target_vp);

            switch (method)
            {
                case DeltaEFormula.dE76:
                    {
                        return DeltaE1976(actual_L, actual_u, actual_v, target_L, target_u, target_v);
                    }
                case DeltaEFormula.dE94:
                    {
                        return DeltaE1994(La, Aa, Ba, Lt, At, Bt);
                    }
                case DeltaEFormula.dE2000:
                    {
                        return DeltaE2000(La, Aa, Ba, Lt, At, Bt);
                    }
                case DeltaEFormula.dEuv:
                    {
                        return DeltaEuv(actual_up, actual_vp, target_up, target_vp);
                    }
                case DeltaEFormula.dEuvDiff:
                    {
                        return DeltaEuvDiff(actual_up, actual_vp, target_up, target_vp);
                    }
                // Any DeltaEFormula value not listed above gives 0.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Compares chromaticity only: both readings are reduced to x and y, rebuilt with Y 1, and
        /// passed to dExyY with the white's Yt also 1, so luminance drops out. Example: two
        /// readings that differ only by a scale factor give the same x, y and a difference of 0.
        /// </summary>
        public static double dExy(DeltaEFormula method, double X1, double Y1, double Z1, double X2, double Y2, double Z2, double xt, double yt)
        {
            var YX1 = 1.0;
            var YX2 = 1.0;
            var XX1 = 0.0;
            var ZX1 = 0.0;
            var XX2 = 0.0;
            var ZX2 = 0.0;

            double x1, y1, z1;
            xyz(X1, Y1, Z1, out x1, out y1, out z1);

            double x2, y2, z2;
            xyz(X2, Y2, Z2, out x2, out y2, out z2);

            XZ(x1, y1, YX1, out XX1, out ZX1);
            XZ(x2, y2, YX2, out XX2, out ZX2);

            return dExyY(method, XX1, YX1, ZX1, XX2, YX2, ZX2, xt, yt, YX2);
        }

        /// <summary>
        /// Same as the XYZ overload of dExy, but takes the chromaticities directly.
        /// </summary>
        public static double dExy(DeltaEFormula method, double x1, double y1, double x2, double y2, double xt, double yt)
        {
            var YX1 = 1.0;
            var YX2 = 1.0;
            double XX1, ZX1, XX2, ZX2;

            XZ(x1, y1, YX1, out XX1, out ZX1);
            XZ(x2, y2, YX2, out XX2, out ZX2);

            return dExyY(method, XX1, YX1, ZX1, XX2, YX2, ZX2, xt, yt, YX2);
        }

        /// <summary>
        /// Multiplies by a fixed factor that ftL divides by, so the two are inverses; the zero
        /// check returns the same 0 the product would.
        /// </summary>
        public static double Nits(double ftL)
        {
            if (ftL == 0)
                return 0;

            return ftL * 3.42625909963539;
        }

        public static double ftL(double Nits)
        {
            if (Nits == 0)
                return 0;

            return Nits / 3.42625909963539;
        }

        /// <summary>
        /// Lux from foot-candles via SQFT; ftC is its inverse.
        /// </summary>
        public static double Lux(double ftC)
        {
            if (ftC == 0)
                return 0;

            return ftC * SQFT;
        }

        public static double ftC(double lux)
        {
            if (lux == 0)
                return 0;

            return lux / SQFT;
        }

        /// <summary>
        /// Estimates the exponent that maps stimulus stim to measured relative luminance fY:
        /// log10(fY) divided by log10 of the offset stimulus (stim + l)/(1 + l). The offset l
        /// depends on formula. Example: PowerFunction with stim 0.5 and fY 0.2176 gives −0.662 /
        /// −0.301 ≈ 2.2.
        /// </summary>
        public static double GammaPoint(GammaFormulas formula, double stim, double fY, double gamma, double OnOffCR, double Ymax, double Ymin)
        {
            double result = 0;

            double l = 0;

            switch (formula)
            {
                case GammaFormulas.PowerFunction:
                    l = 0;
                    break;
                case GammaFormulas.StudioRGB:
                    l = 0.055;
                    break;
                case GammaFormulas.DynamicOffset:
                    // Same offset as GammaDynamicOffset; with OnOffCR 1000 and gamma 2.2 it comes
                    // to about 0.0433.
                    l = Math.Pow(1 / OnOffCR, 1 / gamma) / Math.Pow(1 - 1 / OnOffCR, 1 / gamma);
                    break;
                case GammaFormulas.DICOM:
                    l = 0;
                    break;
                case GammaFormulas.ITU_EBU:
                    l = 0.099;
                    break;
                default:
                    l = 0.099;
                    break;
            }
            var normalizedBottom = Math.Log10(fY);
            var bottom = Math.Log10((stim + l) / (1 + l));

            // A NaN log counts as 0 before the division. stim 1 makes bottom 0, which gives an
            // infinite result unless the top is 0 too; then the NaN check below returns 0.
            result = (double.IsNaN(normalizedBottom) ? 0 : normalizedBottom) / (double.IsNaN(bottom) ? 0 : bottom);
            if (double.IsNaN(result))
            {
                return 0;
            }

            return result;
        }

        /// <summary>
        /// Relative luminance for stimulus stim under the chosen curve; formula values not listed
        /// fall back to ITU_EBU, as in GammaPoint.
        /// </summary>
        public static double Y(GammaFormulas formula, double stim, double gamma, double OnOffCR, double Ymax, double Ymin)
        {
            switch (formula)
            {
                case GammaFormulas.PowerFunction:
                    return GammaPowerFunction(stim, gamma);

                case GammaFormulas.DynamicOffset:
                    return GammaDynamicOffset(stim, gamma, OnOffCR);

                case GammaFormulas.StudioRGB:
                    return GammasRGB(stim);

                case GammaFormulas.DICOM:
                    return GammaDICOM(stim, Ymax, Ymin);

                case GammaFormulas.ITU_EBU:
                    return GammaITU_EBU(stim, gamma);

                default:
                    return GammaITU_EBU(stim, gamma);
            }
        }

        public static double GammaITU_EBU(double stim, double gamma)
        {
            return GammaITU_EBU(stim, gamma, 0.099);
        }

        /// <summary>
        /// Linear segment stim/4.5 up to 0.0812, then ((stim + offset)/(1 + offset))^gamma. A zero
        /// from the power branch becomes MIN, but the linear branch still returns 0 for stim 0.
        /// Example: stim 0.5, offset 0.099 and gamma 2.2 give about 0.263.
        /// </summary>
        public static double GammaITU_EBU(double stim, double gamma, double offset)
        {
            if (stim <= 0.0812)
                return stim / 4.5;

            var Y = Math.Pow((stim + offset) / (1 + offset), gamma);
            Y = (!double.IsNaN(Y) ? Y : 0);
            Y = (Y == 0 ? MIN : Y);

            return Y;
        }

        /// <summary>
        /// stim^gamma, with a zero result raised to MIN, so stim 0 with a positive gamma gives
        /// 1E-08.
        /// </summary>
        public static double GammaPowerFunction(double stim, double gamma)
        {
            var Y = Math.Pow(stim, gamma);
            Y = (!double.IsNaN(Y) ? Y : 0);
            Y = (Y == 0 ? MIN : Y);
            return Y;
        }

        public static double GammaDynamicOffset(double stim, double gamma, double OnOffCR)
        {
            // Offset set by the on/off contrast ratio and passed to the ITU_EBU curve; OnOffCR
            // 1000 and gamma 2.2 give about 0.0433.
            var DO1 = (Math.Pow(1 / OnOffCR, 1 / gamma) / Math.Pow(1 - 1 / OnOffCR, 1 / gamma));
            return GammaITU_EBU(stim, gamma, DO1);
        }

        public static double GammaHybrid(double stim, double gamma)
        {
            var Y = 0.5;
            Y = (!double.IsNaN(Y) ? Y : 0);
            Y = (Y == 0 ? MIN : Y);
            return Y;
        }

        /// <summary>
        /// sRGB decoding: linear below the threshold, and the 2.4 power with the 0.055 offset above
        /// it. There is no clamping, so inputs above 1 give values above 1.
        /// </summary>
        public static double GammasRGB(double stim)
        {
            if (stim <= 0.04044993600000000000)
                return stim / 12.92;

            return Math.Pow(((stim + 0.055) / 1.055), 2.4);
        }

        /// <summary>
        /// Maps stim 0 to 1 linearly between the JND indices of Ymin and Ymax, so stim 0 uses
        /// JNDmin and stim 1 uses JNDmax. It takes the natural log of that index, evaluates the
        /// rational polynomial to get log10 luminance, and divides the luminance by Ymax. Returns 0
        /// when Ymin exceeds Ymax.
        /// </summary>
        public static double GammaDICOM(double stim, double Ymax, double Ymin)
        {
            if (Ymin > Ymax)
                return 0;

            var JNDmax = JND(Ymax);
            var JNDmin = JND(Ymin);

            var jnd = Math.Log((JNDmax - JNDmin) * stim + JNDmin, Math.E);

            var top = DICOM_a + DICOM_c * jnd + DICOM_e * Math.Pow(jnd, 2) + DICOM_g * Math.Pow(jnd, 3) + DICOM_m * Math.Pow(jnd, 4);
            var bottom = 1.0d + DICOM_b * jnd + DICOM_d * Math.Pow(jnd, 2) + DICOM_f * Math.Pow(jnd, 3) + DICOM_h * Math.Pow(jnd, 4) + DICOM_k * Math.Pow(jnd, 5);

            var rval = Math.Pow(10, top / bottom);
            rval = (!double.IsNaN(rval) ? rval : 0);

            rval = rval / Ymax;

            return rval;
        }

        /// <summary>
        /// Polynomial of degree 8 in log10(Y) with the DICOM_A to DICOM_I coefficients.
        /// </summary>
        public static double JND(double Y)
        {
            var LY = Math.Log10(Y);

            var jnd = DICOM_A + DICOM_B * LY;
            jnd += DICOM_C * Math.Pow(LY, 2);
            jnd += DICOM_D * Math.Pow(LY, 3);
            jnd += DICOM_E * Math.Pow(LY, 4);
            jnd += DICOM_F * Math.Pow(LY, 5);
            jnd += DICOM_G * Math.Pow(LY, 6);
            jnd += DICOM_H * Math.Pow(LY, 7);
            jnd += DICOM_I * Math.Pow(LY, 8);

            // A NaN, such as from a negative Y, and a negative result both become 0.
            jnd = (!double.IsNaN(jnd) ? (jnd < 0 ? 0 : jnd) : 0);

            return jnd;
        }

        /// <summary>
        /// Converts a code level to a percentage. Full range divides by 255 or 1023; video range
        /// first subtracts 16 or 64, then divides by 219 or 876. Example: video 8-bit level 235
        /// gives 100 and level 16 gives 0, and levels below the offset give negative values.
        /// </summary>
        public static double RGBtoStimulus(bool video, int level, bool tenBit, bool round)
        {
            var stimulus = 0.0;
            var maxLvl = (tenBit ? 1023 : 255);
            var offSet = 0;

            if (video)
            {
                maxLvl = (tenBit ? 876 : 219);
                offSet = (tenBit ? 64 : 16);
            }

            level -= offSet;
            if (level != 0)
            {
                stimulus = (level / (double)maxLvl) * 100d;
            }

            // Rounds half down: only a fraction above 0.5 adds 1, so 49.5 stays 49. For negative
            // values, Truncate moves toward zero and the negative fraction never adds 1.
            if (round)
            {
                var intPortion = Math.Truncate(stimulus);
                var floatRemainder = stimulus - intPortion;

                intPortion += (floatRemainder > 0.5 ? 1 : 0);

                stimulus = intPortion;
            }

            return stimulus;
        }

        /// <summary>
        /// Inverse of RGBtoStimulus: the percentage times the step per percent, plus the video
        /// offset, rounded with the same half-down rule. Example: video 8-bit stimulus 50 gives
        /// 109.5 + 16 = 125.5, which becomes 125.
        /// </summary>
        public static uint StimulusToRGB(bool video, double stimulus, bool tenBit)
        {
            double per = (tenBit ? 10.23 : 2.55);
            double offset = 0;
            if (video)
            {
                per = (tenBit ? 8.76 : 2.19);
                offset = (tenBit ? 64 : 16);
            }

            var value = (double)((double)(stimulus * per) + (double)offset);
            double intPortion = Math.Truncate(value);
            double floatRemainder = value - intPortion;
            intPortion += (floatRemainder > 0.5 ? 1 : 0);
            return (uint)intPortion;
        }

        public static bool RGBtosRGB(double r, double g, double b, out double Rn, out double Gn, out double Bn)
        {
            // sRGB encoding; each channel is then rounded to a whole number.
            var Rt = (r > 0.0031308 ? 1.055 * Math.Pow(r, 1.0d / 2.4d) - 0.055 : 12.92 * r);
            var Gt = (g > 0.0031308 ? 1.055 * Math.Pow(g, 1.0d / 2.4d) - 0.055 : 12.92 * g);
            var Bt = (b > 0.0031308 ? 1.055 * Math.Pow(b, 1.0d / 2.4d) - 0.055 : 12.92 * b);

            // Same half-down rounding as in StimulusToRGB, done for each channel.
            Rn = Math.Truncate(Rt);
            var remainder = Rt - Rn;
            Rn += (remainder > 0.5 ? 1 : 0);

            Gn = Math.Truncate(Gt);
            remainder = Gt - Gn;
            Gn += (remainder > 0.5 ? 1 : 0);

            Bn = Math.Truncate(Bt);
            remainder = Bt - Bn;
            Bn += (remainder > 0.5 ? 1 : 0);

            return true;
        }

        /// <summary>
        /// Averages the first samples entries of sample, which must hold at least that many, then
        /// drops outliers and stores the average of the rest in xyz. Returns false for a null xyz
        /// before touching anything; otherwise it returns true only when at least minimum samples
        /// are kept.
        /// </summary>
        internal static bool LowLightHandler(XYZ[] sample, uint samples, XYZ xyz, double deviation, uint minimum)
        {
            if (xyz == null)
                return false;

            double Xbar, Ybar, Zbar;

            double[] rv = new double[samples];

            Zbar = Ybar = Xbar = 0;

            for (uint i = 0; i < samples; i++)
            {
                Xbar += sample[i].X;
                Ybar += sample[i].Y;
                Zbar += sample[i].Z;
            }

            Xbar /= samples;
            Ybar /= samples;
            Zbar /= samples;

            for (uint i = 0; i < samples; i++)
            {
                // This reduces to half the absolute distance from the mean: both squared terms
                // equal ((s − mean)/2)², so the root of their average is |s − mean|/2. Example:
                // mean 10 and sample 13 give 1.5.
                var devX = Math.Abs(Math.Sqrt((Math.Pow(sample[i].X - (sample[i].X + Xbar) / 2, 2) + Math.Pow((Xbar - (sample[i].X + Xbar) / 2), 2)) / 2.0d));
                var devY = Math.Abs(Math.Sqrt((Math.Pow(sample[i].Y - (sample[i].Y + Ybar) / 2, 2) + Math.Pow((Ybar - (sample[i].Y + Ybar) / 2), 2)) / 2.0d));
                var devZ = Math.Abs(Math.Sqrt((Math.Pow(sample[i].Z - (sample[i].Z + Zbar) / 2, 2) + Math.Pow((Zbar - (sample[i].Z + Zbar) / 2), 2)) / 2.0d));

                // A sample's score is its worst axis; the loop below keeps it only when that score
                // is strictly below deviation.
                rv[i] = Math.Max(Math.Max(devX, devY), devZ);
            }

            Zbar = Ybar = Xbar = 0;

            uint rvc = 0;
            for (uint i = 0; i < samples; i++)
            {
                if (rv[i] < deviation)
                {
                    Xbar += sample[i].X;
                    Ybar += sample[i].Y;
                    Zbar += sample[i].Z;
                    rvc++;
                }
            }

            // If no sample passes, rvc is 0 and these become 0/0, so xyz receives NaN values; with
            // minimum above 0, the method then returns false.
            Xbar /= rvc;
            Ybar /= rvc;
            Zbar /= rvc;

            // xyz is updated whether or not enough samples passed.
            xyz.SetXYZ(Xbar, Ybar, Zbar);

            if (rvc >= minimum)
                return true;

            return false;
        }
    }
}

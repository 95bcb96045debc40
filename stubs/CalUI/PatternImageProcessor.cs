// Stand-in for the maker's CalUI image processor (not served): the member that
// Util_LUT_ImageViewer's LUT image viewer calls. It runs every pixel of the image through the 3D LUT.
using Cal.CalIO;
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace CalUI
{
    public static class PatternImageProcessor
    {
        /// <summary>
        /// Returns a frozen copy of the image with the LUT applied. The image may belong to another
        /// thread; it is then copied on its own thread first. The stand-in ignores the flag.
        /// </summary>
        public static BitmapSource CookVirtualLUT(BitmapSource image, PatternAdaptive3D_Spline lut, bool flag)
        {
            if (!image.IsFrozen && !image.CheckAccess())
                image = image.Dispatcher.Invoke(() => { var copy = image.Clone(); copy.Freeze(); return copy; });

            var bgra = new FormatConvertedBitmap(image, PixelFormats.Bgra32, null, 0);
            int stride = bgra.PixelWidth * 4;
            var pixels = new byte[stride * bgra.PixelHeight];
            bgra.CopyPixels(pixels, stride, 0);
            CookPixels(pixels, lut);

            var result = BitmapSource.Create(bgra.PixelWidth, bgra.PixelHeight, image.DpiX, image.DpiY, PixelFormats.Bgra32, null, pixels, stride);
            result.Freeze();
            return result;
        }

        /// <summary>
        /// Applies the LUT in place to 32-bit BGRA pixels; alpha stays.
        /// </summary>
        private static void CookPixels(byte[] bgra, PatternAdaptive3D_Spline lut)
        {
            for (int i = 0; i + 3 < bgra.Length; i += 4)
            {
                double[] rgb = lut.Evaluate(bgra[i + 2] / 2.55, bgra[i + 1] / 2.55, bgra[i] / 2.55);
                bgra[i + 2] = ToByte(rgb[0]);
                bgra[i + 1] = ToByte(rgb[1]);
                bgra[i] = ToByte(rgb[2]);
            }
        }

        static byte ToByte(double percent)
        {
            return (byte)Math.Round(Math.Max(0, Math.Min(100, percent)) * 2.55);
        }
    }
}

using System;
using System.Collections;
using System.Text;

namespace CalAppPlatform
{
    /// <summary>
    /// Shared helpers for level masks, code values and colours. A mask is written as hexadecimal
    /// text, most significant digit first, so bit 0 is the lowest bit of the last digit.
    /// </summary>
    public static class AppUtility
    {
        /// <summary>
        /// Percent level of a code value: 8-bit or 10-bit, video (16-235 / 64-940) or full range.
        /// </summary>
        public static double GetPercentActualFromBit(int bit, bool is8Bit, bool isVideo)
        {
            GetCodeRange(is8Bit, isVideo, out double black, out double white);
            return (bit - black) / (white - black) * 100.0;
        }

        /// <summary>
        /// Nearest code value of a percent level; the inverse of GetPercentActualFromBit.
        /// </summary>
        public static int GetBitFromPercent(double pct, bool is8Bit, bool isVideo)
        {
            GetCodeRange(is8Bit, isVideo, out double black, out double white);
            return (int)Math.Round(black + pct / 100.0 * (white - black), MidpointRounding.AwayFromZero);
        }

        private static void GetCodeRange(bool is8Bit, bool isVideo, out double black, out double white)
        {
            int scale = is8Bit ? 1 : 4;
            black = isVideo ? 16 * scale : 0;
            white = isVideo ? 235 * scale : (is8Bit ? 255 : 1023);
        }

        public static bool EnumTryParse<T>(string value, out T result) where T : struct
        {
            return Enum.TryParse(value, true, out result) && Enum.IsDefined(typeof(T), result);
        }

        /// <summary>
        /// Reads hexadecimal mask text into at least 256 bits.
        /// </summary>
        public static BitArray StringToBitArray(string value)
        {
            string hex = (value ?? "").Trim();
            if (hex.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                hex = hex.Substring(2);
            }
            BitArray bits = new BitArray(Math.Max(256, hex.Length * 4), false);
            for (int digit = 0; digit < hex.Length; digit++)
            {
                int nibble = Convert.ToInt32(hex[hex.Length - 1 - digit].ToString(), 16);
                for (int b = 0; b < 4; b++)
                {
                    bits[digit * 4 + b] = (nibble & (1 << b)) != 0;
                }
            }
            return bits;
        }

        public static string BitArrayToString(BitArray bits)
        {
            if (bits == null)
            {
                return "";
            }
            StringBuilder hex = new StringBuilder();
            for (int digit = (bits.Length + 3) / 4 - 1; digit >= 0; digit--)
            {
                int nibble = 0;
                for (int b = 0; b < 4 && digit * 4 + b < bits.Length; b++)
                {
                    nibble |= bits[digit * 4 + b] ? 1 << b : 0;
                }
                hex.Append(nibble.ToString("X"));
            }
            return hex.ToString();
        }

        /// <summary>
        /// Folds a longer mask (10-bit and up) onto 256 levels; a level is set when any code value
        /// that falls into it is set.
        /// </summary>
        public static BitArray Get_8Bit_Array(BitArray bits)
        {
            BitArray result = new BitArray(256, false);
            int factor = Math.Max(1, bits.Length / 256);
            for (int loop = 0; loop < bits.Length && loop / factor < 256; loop++)
            {
                if (bits[loop])
                {
                    result[loop / factor] = true;
                }
            }
            return result;
        }

        public static bool CompareBitArrays(BitArray first, BitArray second)
        {
            if (first == null || second == null)
            {
                return first == second;
            }
            if (first.Length != second.Length)
            {
                return false;
            }
            for (int loop = 0; loop < first.Length; loop++)
            {
                if (first[loop] != second[loop])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Packs three 16-bit channels into one index: red in bits 32-47, green 16-31, blue 0-15.
        /// </summary>
        public static ulong EncodeRGB_Index(ushort r, ushort g, ushort b)
        {
            return ((ulong)r << 32) | ((ulong)g << 16) | b;
        }

        /// <summary>
        /// Percent RGB of a primary, secondary or reference colour, e.g. Cyan gives 0/100/100.
        /// </summary>
        public static void GetRGB_Percent(GamutColor color, out int r, out int g, out int b)
        {
            bool black = color == GamutColor.ReferenceBlack;
            bool white = color == GamutColor.White || color == GamutColor.ReferenceWhite;
            r = !black && (white || color == GamutColor.Red || color == GamutColor.Magenta || color == GamutColor.Yellow) ? 100 : 0;
            g = !black && (white || color == GamutColor.Green || color == GamutColor.Cyan || color == GamutColor.Yellow) ? 100 : 0;
            b = !black && (white || color == GamutColor.Blue || color == GamutColor.Cyan || color == GamutColor.Magenta) ? 100 : 0;
        }
    }
}

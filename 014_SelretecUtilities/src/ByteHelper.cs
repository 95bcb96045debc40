using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Selretec.Utilities
{
    /// <summary>
    /// ByteHelper
    /// </summary>
    public static class ByteHelper
    {
        #region Public Methods

        /// <summary>
        /// Converts the string to byte.
        /// </summary>
        /// <param name="strData">The string data.</param>
        /// <returns>returns byte[] data</returns>
        public static byte[] StringToByte(String strData)
        {
            // strData must not be null; reading Length throws before any encoding happens.
            int length = strData.Length;
            byte[] b = new byte[length];
            // ASCII gives one byte per character, so the result has strData.Length bytes, and
            // characters above 0x7F become '?'.
            b = Encoding.ASCII.GetBytes(strData);
            return b;
        }

        /// <summary>
        /// Int32s to byte.
        /// </summary>
        /// <param name="intData">The int32 data.</param>
        /// <returns>returns byte[] data</returns>
        public static byte[] Int32ToByte(Int32 intData)
        {
            byte[] b = new byte[4];
            // BitConverter uses the machine's byte order, shown by BitConverter.IsLittleEndian, so
            // 1 becomes 01 00 00 00 on a little-endian host. Every ...ToByte and ByteTo... method
            // here uses that same order.
            b = BitConverter.GetBytes(intData);
            return b;
        }

        /// <summary>
        /// Chars to byte.
        /// </summary>
        /// <param name="charData">The char data.</param>
        /// <returns>returns byte[] data</returns>
        public static byte[] CharToByte(Char charData)
        {
            byte[] b = new byte[2];
            // A char gives its two UTF-16 code unit bytes, not a single ASCII byte.
            b = BitConverter.GetBytes(charData);
            return b;
        }

        /// <summary>
        /// UInt32s to byte.
        /// </summary>
        /// <param name="uintData">The uint32 data.</param>
        /// <returns>returns byte[] data</returns>
        public static byte[] UInt32ToByte(UInt32 uintData)
        {
            byte[] b = new byte[4];
            b = BitConverter.GetBytes(uintData);
            return b;
        }

        /// <summary>
        /// Doubles to byte.
        /// </summary>
        /// <param name="doubleData">The double data.</param>
        /// <returns>returns byte[] data</returns>
        public static byte[] DoubleToByte(Double doubleData)
        {
            byte[] b = new byte[8];
            b = BitConverter.GetBytes(doubleData);
            return b;
        }

        /// <summary>
        /// Singles to byte.
        /// </summary>
        /// <param name="singleData">The single data.</param>
        /// <returns>returns byte[] data</returns>
        public static byte[] SingleToByte(Single singleData)
        {
            byte[] b = new byte[4];
            b = BitConverter.GetBytes(singleData);
            return b;
        }

        /// <summary>
        /// Uint64s to byte.
        /// </summary>
        /// <param name="uint64Data">The uint64 data.</param>
        /// <returns>returns byte[] data</returns>
        public static byte[] Uint64ToByte(UInt64 uint64Data)
        {
            byte[] b = new byte[8];
            b = BitConverter.GetBytes(uint64Data);
            return b;
        }

        /// <summary>
        /// Uint16s to byte.
        /// </summary>
        /// <param name="uint16Data">The unit16 data.</param>
        /// <returns>returns byte[] data</returns>
        public static byte[] Uint16ToByte(UInt16 uint16Data)
        {
            byte[] b = new byte[2];
            b = BitConverter.GetBytes(uint16Data);
            return b;
        }

        /// <summary>
        /// Converts to byte array.
        /// </summary>
        /// <param name="byteArrayLst">The byte array LST.</param>
        /// <returns></returns>
        public static byte[] ConvertToByteArray(List<byte[]> byteArrayLst)
        {
            // A null entry in the list throws here. An empty list gives an empty array.
            int bufferLength = byteArrayLst.Sum(byt => byt.Length);

            byte[] byteData = new byte[bufferLength];
            int sumCount = 0;

            foreach (byte[] buf in byteArrayLst)
            {
                // Arrays are joined in list order, with sumCount holding the next write offset:
                // [1,2] then [3] gives [1,2,3].
                buf.CopyTo(byteData, sumCount);
                sumCount = sumCount + buf.Length;
            }
            return byteData;
        }

        /// <summary>
        /// Bytes to string.
        /// </summary>
        /// <returns></returns>
        public static string ByteToString(byte[] byteData, int index, int length)
        {
            // Reads exactly length bytes from index, and bytes above 0x7F decode to '?'. Throws if
            // index plus length runs past the end.
            return Encoding.ASCII.GetString(byteData, index, length);
        }

        /// <summary>
        /// Bytes to uint16.
        /// </summary>
        /// <param name="byteData">The byte data.</param>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public static UInt16 ByteToUInt16(byte[] byteData, int index)
        {
            // Needs two bytes from index onward or BitConverter throws. The 32-bit readers need
            // four bytes and the 64-bit and double readers need eight.
            return BitConverter.ToUInt16(byteData, index);
        }

        /// <summary>
        /// Bytes to uint32.
        /// </summary>
        /// <param name="byteData">The byte data.</param>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public static UInt32 ByteToUInt32(byte[] byteData, int index)
        {
            return BitConverter.ToUInt32(byteData, index);
        }

        /// <summary>
        /// Bytes to int32.
        /// </summary>
        /// <param name="byteData">The byte data.</param>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public static int ByteToInt32(byte[] byteData, int index)
        {
            return BitConverter.ToInt32(byteData, index);
        }

        /// <summary>
        /// Bytes to uint64.
        /// </summary>
        /// <param name="byteData">The byte data.</param>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public static UInt64 ByteToUInt64(byte[] byteData, int index)
        {
            return BitConverter.ToUInt64(byteData, index);
        }

        /// <summary>
        /// Bytes to byte.
        /// </summary>
        /// <param name="byteData">The byte data.</param>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public static byte ByteToByte(byte[] byteData, int index)
        {
            return byteData[index];
        }

        /// <summary>
        /// Bytes to char.
        /// </summary>
        /// <param name="byteData">The byte data.</param>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public static char ByteToChar(byte[] byteData, int index)
        {
            // Reads one two-byte UTF-16 unit, so it reverses CharToByte when the byte order is the
            // same.
            return BitConverter.ToChar(byteData, index);
        }

        /// <summary>
        /// Bytes to double.
        /// </summary>
        /// <param name="byteData">The byte data.</param>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public static double ByteToDouble(byte[] byteData, int index)
        {
            return BitConverter.ToDouble(byteData, index);
        }

        /// <summary>
        /// Bytes to float.
        /// </summary>
        /// <param name="byteData">The byte data.</param>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public static float ByteToFloat(byte[] byteData, int index)
        {
            // Reads four bytes as an IEEE single, so it reverses SingleToByte when the byte order
            // is the same.
            return BitConverter.ToSingle(byteData, index);
        }
        #endregion
    }
}

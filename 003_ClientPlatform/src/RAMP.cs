using System;

namespace ClientPlatform
{
	/// <summary>
	/// 256-entry gamma ramp per channel.
	/// </summary>
	public class RAMP : IRamp
	{
		public UInt16[] Red { get; } = new UInt16[256];
		public UInt16[] Green { get; } = new UInt16[256];
		public UInt16[] Blue { get; } = new UInt16[256];

		/// <summary>
		/// Identity ramp: entry i holds i·257, so 0 maps to 0 and 255 to 65535.
		/// </summary>
		public static RAMP GetDefaultRamp()
		{
			var ramp = new RAMP();
			for (int i = 0; i < 256; i++)
			{
				ramp.Red[i] = ramp.Green[i] = ramp.Blue[i] = (UInt16)(i * 257);
			}
			return ramp;
		}

		/// <summary>
		/// Red, then green, then blue, each entry as two little-endian bytes.
		/// </summary>
		public Byte[] ToBytes()
		{
			var bytes = new Byte[(Red.Length + Green.Length + Blue.Length) * 2];
			Buffer.BlockCopy(Red, 0, bytes, 0, Red.Length * 2);
			Buffer.BlockCopy(Green, 0, bytes, Red.Length * 2, Green.Length * 2);
			Buffer.BlockCopy(Blue, 0, bytes, (Red.Length + Green.Length) * 2, Blue.Length * 2);
			return bytes;
		}
	}
}

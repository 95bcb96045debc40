/*
 * Defines bit-flag enums for monitor capabilities and supported colour temperatures, and a
 * two-value UInt16 code-type enum. It also defines plain value structs that together form a 3×3
 * XYZ-to-RGB matrix.
 */
using System;

namespace ClientPlatform
{
	/// <summary>
	/// Each nonzero member is one bit, so capabilities combine with bitwise OR; for example
	/// BRIGHTNESS | CONTRAST gives 0x6.
	/// </summary>
	public enum MC_Caps : uint
	{
		MC_CAPS_NONE = 0x00000000, 
		MC_CAPS_MONITOR_TECHNOLOGY_TYPE = 0x00000001,
		MC_CAPS_BRIGHTNESS = 0x00000002, 
		MC_CAPS_CONTRAST = 0x00000004, 
		MC_CAPS_COLOR_TEMPERATURE = 0x00000008, 
		MC_CAPS_RED_GREEN_BLUE_GAIN = 0x00000010, 
		MC_CAPS_RED_GREEN_BLUE_DRIVE = 0x00000020, 
		MC_CAPS_DEGAUSS = 0x00000040,  
		MC_CAPS_DISPLAY_AREA_POSITION = 0x00000080, 
		MC_CAPS_DISPLAY_AREA_SIZE = 0x00000100, 
		MC_CAPS_RESTORE_FACTORY_DEFAULTS = 0x00000400,
		MC_CAPS_RESTORE_FACTORY_COLOR_DEFAULTS = 0x00000800,
		MC_RESTORE_FACTORY_DEFAULTS_ENABLES_MONITOR_SETTINGS = 0x00001000
	}

	public enum _MC_VCP_CODE_TYPE : UInt16
	{
		MC_MOMENTARY = 0x0000,
		MC_SET_PARAMETER = 0x0001
	}

	/// <summary>
	/// One bit per temperature lets a set fit in one uint; _6500K | _9300K gives 0x24.
	/// </summary>
	public enum SUPPORTED_COLOR_TEMPS : uint
    {
        _NONE = 0x00000000,
        _4000K = 0x00000001,
        _5000K = 0x00000002,
        _6500K = 0x00000004,
        _7500K = 0x00000008,
        _8200K = 0x00000010,
        _9300K = 0x00000020,
        _10000K = 0x00000040,
        _11500K = 0x00000080
    }

		public struct XYZ_to_RGB_MatrixRow
		{
			public double Sr;
			public double Sg;
			public double Sb;
		};

		/// <summary>
		/// Rows X, Y and Z each carry Sr, Sg and Sb coefficients, giving nine doubles that copy by
		/// value.
		/// </summary>
		public struct XYZ_to_RGB_Matrix
		{
			public XYZ_to_RGB_MatrixRow X;
			public XYZ_to_RGB_MatrixRow Y;
			public XYZ_to_RGB_MatrixRow Z;
		};

}

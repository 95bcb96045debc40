namespace ClientPlatform
{
	/// <summary>
	/// An ICC colour profile, set on or imported into a monitor profile.
	/// </summary>
	public class ICC_Profile
	{
	}

	/// <summary>
	/// Profile Class enumeration
	/// </summary>

	public enum ProfileClasses : uint
	{
		/// <summary>
		/// These explicit uint values are fixed identifiers; keep them exactly as given.
		/// </summary>
		DeviceLink = 1818848875,
		ColorSpaceConversion = 1936744803,
		Abstract = 1633842036,
		NamedColor = 1852662636
	};

	/// <summary>
	/// Profile Connection Space
	/// </summary>
	public enum ProfileConnectionSpaces : uint
	{
		XYZData = 1482250784,
		labData = 1281450528
	};

	/// <summary>
	/// Primary Platform Signatures
	/// </summary>
	public enum PrimaryPlatformSignatures : uint
	{
		/// <summary>
		/// none is 0 and every other member has an explicit value.
		/// </summary>
		none = 0,
		AppleComputer = 1095782476,
		Microsoft = 1297303124,
		SGI = 1397180704,
		Sun = 1398099543,
		Taligent = 1413959252
	};

	/// <summary>
	/// Rendering Intents
	/// </summary>
	public enum RenderingIntents : uint
	{
		/// <summary>
		/// Implicit values run from 0 (Perceptual) to 3 (ICC_Absolute); keep this order.
		/// </summary>
		Perceptual,
		Media_Relative,
		Saturation,
		ICC_Absolute
	}
}

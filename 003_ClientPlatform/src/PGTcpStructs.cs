/*
 * Defines enums for settings types, data kinds and response codes. ResponseCommands is
 * ushort-backed and numbered 0 to 3 in declaration order, from OkUnlic to Error.
 */
namespace ClientPlatform
{
	#region Structures

	public enum PatternGenSettingsTypes
	{
		UseICC,
		Titling,
		TargetICC
	}

	public enum PatternDataType
	{
		LicenseData,
		DDC_Cap,
		DDC_Val,
		ICC_Data,
		LUT_Data,
		MonitorProfileID,
		PatternDescription,
		GeneratorOption,
		GeneratorOptionValue,
		hdrParameter,
		hdrParamValue
	}

	public enum ResponseCommands : ushort
	{
		OkUnlic,
		ErrorUnlic,
		Ok,
		Error
	}
	#endregion

}

namespace ClientPlatform
{
	/// <summary>
	/// Colour difference formula chosen for Formulas.dExyY and dExy.
	/// </summary>
	public enum DeltaEFormula
	{
		dE76,
		dE94,
		dE2000,
		dEuv,
		dEuvDiff
	}

	/// <summary>
	/// Gamma curve chosen for Formulas.Y and GammaPoint.
	/// </summary>
	public enum GammaFormulas
	{
		PowerFunction,
		StudioRGB,
		DynamicOffset,
		DICOM,
		ITU_EBU
	}
}

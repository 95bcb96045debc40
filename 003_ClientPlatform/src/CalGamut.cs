namespace ClientPlatform
{
	/// <summary>
	/// One colour of a target gamut: chromaticity x, y and its luminance Yn.
	/// </summary>
	public class SingleColorTarget : IxyYn
	{
		public double x { get; set; }
		public double y { get; set; }
		public double Yn { get; set; }

		public void SetYn(double yn)
		{
			Yn = yn;
		}
	}

	/// <summary>
	/// Target gamut: white, primaries and secondaries, and the XYZ-to-RGB matrix rows R, G and B
	/// that GamutCalculator.UpdateMatrix fills.
	/// </summary>
	public class CalGamut
	{
		public SingleColorTarget White { get; } = new SingleColorTarget();
		public SingleColorTarget Red { get; } = new SingleColorTarget();
		public SingleColorTarget Green { get; } = new SingleColorTarget();
		public SingleColorTarget Blue { get; } = new SingleColorTarget();
		public SingleColorTarget Cyan { get; } = new SingleColorTarget();
		public SingleColorTarget Magenta { get; } = new SingleColorTarget();
		public SingleColorTarget Yellow { get; } = new SingleColorTarget();

		public RGBMatrixRow R;
		public RGBMatrixRow G;
		public RGBMatrixRow B;
	}
}

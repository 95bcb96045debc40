namespace ClientPlatform
{
	/// <summary>
	/// One three-component matrix row with X, Y and Z terms.
	/// </summary>
	public struct MatrixRow
	{
		public double X;
		public double Y;
		public double Z;
	}
}

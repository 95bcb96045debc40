/*
 * Declares read-only Xn, Yn and Zn doubles, and an Int16-backed unit enum where fL is 0 and cdm is
 * 1.
 */
using System;
namespace ClientPlatform
{
	public interface IXnYnZn
	{
		double Xn { get; }
		double Yn { get; }
		double Zn { get; }
	}

	public enum LumaUnits : Int16	{ fL, cdm};
}

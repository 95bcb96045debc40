/*
 * Evaluates a one-dimensional interpolant at t; the two Supports flags report whether derivatives
 * and integrals are available.
 */
namespace CalAppPlatform
{
    public interface ISpline
    {
        bool SupportsDifferentiation { get; }
        bool SupportsIntegration { get; }
        double Interpolate(double t);
        double Differentiate(double t);
        double Differentiate(double t, out double interpolatedValue, out double secondDerivative);
        double Integrate(double t);
    }
}

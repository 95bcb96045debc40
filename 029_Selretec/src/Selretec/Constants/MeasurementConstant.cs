/*
 * Holds the Temperature key, the same string as MeasurementDataReadConstant.Temperature.
 */
namespace Selretec.Constants
{
    public static class MeasurementConstant
    {
        public const string Temperature = "Temperature";
    }
}

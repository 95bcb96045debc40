/*
 * Converts values between the Cd and Fl units and between the Lx and Fcd units by multiplying or
 * dividing by one fixed factor per pair; zero and negative inputs are returned unchanged.
 */
namespace Selretec.Utilities
{
    public static class ConvertLuminanceUnit
    {
        private const double convert_FL = 0.2918635;
        private const double convert_FCD = 10.763911;
        public static double ConvertCdToFl(double value)
        {
            if( value <= 0)
                return value;
            // Example: 100 becomes 100 × 0.2918635 = 29.18635, and ConvertFlToCd divides by the
            // same factor, so the pair round-trips up to floating-point rounding.
            value = value * convert_FL;
            return value;
        }

        public static double ConvertFlToCd(double value)
        {
            if( value <= 0)
                return value;
            value = value / convert_FL;
            return value;
        }

        public static double ConvertLxToFcd(double value)
        {
            if (value <= 0)
                return value;
            value = value / convert_FCD;
            return value;
        }

        public static double ConvertFcdToLx(double value)
        {
            if (value <= 0)
                return value;
            value = value * convert_FCD;
            return value;
        }
    }
}

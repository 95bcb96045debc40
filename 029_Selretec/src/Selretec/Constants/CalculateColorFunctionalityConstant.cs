/*
 * Names seven colour-calculation operations as string keys: initialise, set and get business unit,
 * set and get software variation, and set target and sample data; each value equals its constant
 * name.
 */
namespace Selretec.Constants
{
    /// <summary>
    /// Calcualte color functionality constant
    /// </summary>
    public static class CalculateColorFunctionalityConstant
    {
        public const string CALC_INITIALIZE = "CALC_INITIALIZE";

        public const string CALC_SETBUSINESSUNIT = "CALC_SETBUSINESSUNIT";

        public const string CALC_GETBUSINESSUNIT = "CALC_GETBUSINESSUNIT";

        public const string CALC_SETSOFTWAREVARIATION = "CALC_SETSOFTWAREVARIATION";

        public const string CALC_GETSOFTWAREVARIATION = "CALC_GETSOFTWAREVARIATION";

        public const string CALC_SETTARGETDATA = "CALC_SETTARGETDATA";

        public const string CALC_SETSAMPLEDATA = "CALC_SETSAMPLEDATA";
    }
}

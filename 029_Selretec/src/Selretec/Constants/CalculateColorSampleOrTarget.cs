namespace Selretec.Constants
{
    /// <summary>
    /// Data set that the native colour calculation works on (its "mode" argument).
    /// </summary>
    public static class CalculateColorSampleOrTarget
    {
        public const int Sample = 0;
        public const int Target = 1;
    }
}

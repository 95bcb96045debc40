/*
 * Holds fifty tolerance field names as strings, each built with nameof so its value is exactly its
 * identifier. The names follow one grid: for each angle (25, 45, 75 degrees) there are fifteen
 * keys, made of Illum1 and then Illum2, each with three Pos values, one ColorDiffEqnValue and
 * three Neg values, followed by one ToleranceMI key. Four FF keys and a Temperature key close the
 * list. Renaming any constant changes the string it stands for.
 */
namespace Selretec.Constants
{
    public static class TargetToleranceConstant
    {
        /// <summary>
        /// The 25-degree block: seven Illum1 keys, seven Illum2 keys, then
        /// ToleranceMI25DegreeValue, fifteen in all.
        /// </summary>
        public const string Illum1Pos25DegColorDiffValue1 = nameof(Illum1Pos25DegColorDiffValue1);
        public const string Illum1Pos25DegColorDiffValue2 = nameof(Illum1Pos25DegColorDiffValue2);
        public const string Illum1Pos25DegColorDiffValue3 = nameof(Illum1Pos25DegColorDiffValue3);
        /// <summary>
        /// Here the angle sits after the word, as ColorDiffEqnValue25Deg, while the Pos and Neg
        /// keys put it first, as Pos25Deg, so keys built by joining parts must follow each form.
        /// </summary>
        public const string Illum1ColorDiffEqnValue25Deg = nameof(Illum1ColorDiffEqnValue25Deg);
        public const string Illum1Neg25DegColorDiffValue1 = nameof(Illum1Neg25DegColorDiffValue1);
        public const string Illum1Neg25DegColorDiffValue2 = nameof(Illum1Neg25DegColorDiffValue2);
        public const string Illum1Neg25DegColorDiffValue3 = nameof(Illum1Neg25DegColorDiffValue3);
        public const string Illum2Pos25DegColorDiffValue1 = nameof(Illum2Pos25DegColorDiffValue1);
        public const string Illum2Pos25DegColorDiffValue2 = nameof(Illum2Pos25DegColorDiffValue2);
        public const string Illum2Pos25DegColorDiffValue3 = nameof(Illum2Pos25DegColorDiffValue3);
        public const string Illum2ColorDiffEqnValue25Deg = nameof(Illum2ColorDiffEqnValue25Deg);
        public const string Illum2Neg25DegColorDiffValue1 = nameof(Illum2Neg25DegColorDiffValue1);
        public const string Illum2Neg25DegColorDiffValue2 = nameof(Illum2Neg25DegColorDiffValue2);
        public const string Illum2Neg25DegColorDiffValue3 = nameof(Illum2Neg25DegColorDiffValue3);
        public const string ToleranceMI25DegreeValue = nameof(ToleranceMI25DegreeValue);
        /// <summary>
        /// The 45-degree block repeats the 25-degree layout with 45 in each name.
        /// </summary>
        public const string Illum1Pos45DegColorDiffValue1 = nameof(Illum1Pos45DegColorDiffValue1);
        public const string Illum1Pos45DegColorDiffValue2 = nameof(Illum1Pos45DegColorDiffValue2);
        public const string Illum1Pos45DegColorDiffValue3 = nameof(Illum1Pos45DegColorDiffValue3);
        public const string Illum1ColorDiffEqnValue45Deg = nameof(Illum1ColorDiffEqnValue45Deg);
        public const string Illum1Neg45DegColorDiffValue1 = nameof(Illum1Neg45DegColorDiffValue1);
        public const string Illum1Neg45DegColorDiffValue2 = nameof(Illum1Neg45DegColorDiffValue2);
        public const string Illum1Neg45DegColorDiffValue3 = nameof(Illum1Neg45DegColorDiffValue3);
        public const string Illum2Pos45DegColorDiffValue1 = nameof(Illum2Pos45DegColorDiffValue1);
        public const string Illum2Pos45DegColorDiffValue2 = nameof(Illum2Pos45DegColorDiffValue2);
        public const string Illum2Pos45DegColorDiffValue3 = nameof(Illum2Pos45DegColorDiffValue3);
        public const string Illum2ColorDiffEqnValue45Deg = nameof(Illum2ColorDiffEqnValue45Deg);
        public const string Illum2Neg45DegColorDiffValue1 = nameof(Illum2Neg45DegColorDiffValue1);
        public const string Illum2Neg45DegColorDiffValue2 = nameof(Illum2Neg45DegColorDiffValue2);
        public const string Illum2Neg45DegColorDiffValue3 = nameof(Illum2Neg45DegColorDiffValue3);
        public const string ToleranceMI45DegreeValue = nameof(ToleranceMI45DegreeValue);
        /// <summary>
        /// The 75-degree block repeats the same fifteen-key layout with 75.
        /// </summary>
        public const string Illum1Pos75DegColorDiffValue1 = nameof(Illum1Pos75DegColorDiffValue1);
        public const string Illum1Pos75DegColorDiffValue2 = nameof(Illum1Pos75DegColorDiffValue2);
        public const string Illum1Pos75DegColorDiffValue3 = nameof(Illum1Pos75DegColorDiffValue3);
        public const string Illum1ColorDiffEqnValue75Deg = nameof(Illum1ColorDiffEqnValue75Deg);
        public const string Illum1Neg75DegColorDiffValue1 = nameof(Illum1Neg75DegColorDiffValue1);
        public const string Illum1Neg75DegColorDiffValue2 = nameof(Illum1Neg75DegColorDiffValue2);
        public const string Illum1Neg75DegColorDiffValue3 = nameof(Illum1Neg75DegColorDiffValue3);
        public const string Illum2Pos75DegColorDiffValue1 = nameof(Illum2Pos75DegColorDiffValue1);
        public const string Illum2Pos75DegColorDiffValue2 = nameof(Illum2Pos75DegColorDiffValue2);
        public const string Illum2Pos75DegColorDiffValue3 = nameof(Illum2Pos75DegColorDiffValue3);
        public const string Illum2ColorDiffEqnValue75Deg = nameof(Illum2ColorDiffEqnValue75Deg);
        public const string Illum2Neg75DegColorDiffValue1 = nameof(Illum2Neg75DegColorDiffValue1);
        public const string Illum2Neg75DegColorDiffValue2 = nameof(Illum2Neg75DegColorDiffValue2);
        public const string Illum2Neg75DegColorDiffValue3 = nameof(Illum2Neg75DegColorDiffValue3);
        public const string ToleranceMI75DegreeValue = nameof(ToleranceMI75DegreeValue);
        /// <summary>
        /// The FF keys have no angle and no numbered values: one Pos and one Neg for each of Illum1
        /// and Illum2.
        /// </summary>
        public const string Illum1PosFFToleranceValue = nameof(Illum1PosFFToleranceValue);
        public const string Illum1NegFFToleranceValue = nameof(Illum1NegFFToleranceValue);
        public const string Illum2PosFFToleranceValue = nameof(Illum2PosFFToleranceValue);
        public const string Illum2NegFFToleranceValue = nameof(Illum2NegFFToleranceValue);
        /// <summary>
        /// Temperature is the only key outside the Illum and angle pattern.
        /// </summary>
        public const string Temperature = nameof(Temperature);
    }
}

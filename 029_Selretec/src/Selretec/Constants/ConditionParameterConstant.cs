namespace Selretec.Constants
{
    /// <summary>
    /// ConditionParameter set constant
    /// </summary>
    public static class ConditionParameterConstant
    {
        /// <summary>
        /// The display mode parameter constant
        /// </summary>
        public const string DisplayMode = "DisplayMode";

        /// <summary>
        /// The colour mode parameter constant
        /// </summary>
        public const string ColourMode = "ColourMode";

        /// <summary>
        /// The automatic output constant
        /// </summary>
        public const string AutoOutput = "AutoOutput";

        /// <summary>
        /// The automatic average constant
        /// </summary>
        public const string AutoAverage = "AutoAverage";

        /// <summary>
        /// The abnormal value deletion constant
        /// </summary>
        public const string AbnormalValueDeletion = "AbnormalValueDeletion";

        /// <summary>
        /// The buzzer constant
        /// </summary>
        public const string Buzzer = "Buzzer";

        /// <summary>
        /// The observer constant
        /// </summary>
        public const string Observer = "Observer";

        /// <summary>
        /// The illuminant1 constant
        /// </summary>
        public const string Illuminant1 = "Illuminant1";

        /// <summary>
        /// The illuminant2 constant
        /// </summary>
        public const string Illuminant2 = "Illuminant2";

        /// <summary>
        /// The communication method constant
        /// </summary>
        public const string CommunicationMethod = "CommunicationMethod";

        /// <summary>
        /// The standard data count constant
        /// </summary>
        public const string StandardDataCount = "StandardDataCount";

        /// <summary>
        /// The measurement area constant
        /// </summary>
        public const string MeasurementArea = "MeasurementArea";

        /// <summary>
        /// The measurement mode constant
        /// </summary>
        public const string MeasurementMode = "MeasurementMode";

        /// <summary>
        /// The waiting time constant
        /// </summary>
        public const string WaitingTime = "WaitingTime";

        /// <summary>
        /// The manual average count constant
        /// </summary>
        public const string ManualAverageCount = "ManualAverageCount";
    }
}

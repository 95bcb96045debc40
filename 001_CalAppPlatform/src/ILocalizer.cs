namespace CalAppPlatform
{
    /// <summary>
    /// This is intended to be called from a dot NET specific assembly capabe of handling the 
    /// IO of languages. The Common assembly manniplates the actual
    /// messages returned, and wraps them with the CURRENT HOST's localization engine.
    /// </summary>
    public interface ILocalizer
    {
        /// <summary>
        /// Returns the translated text for the current host language.
        /// </summary>
        string LOC(string rawText);
        string GetDataDisplayName(string rawText);
        /// <summary>
        /// Two overloads, so callers can pass an error code as a number or as text.
        /// </summary>
        string GetErrorDescription(int errorID);
        string GetErrorDescription(string errorID);

    }
}

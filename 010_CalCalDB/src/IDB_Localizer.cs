namespace Cal.CalDB
{
    /// <summary>
    /// The caller's text translations for database messages.
    /// </summary>
    public interface IDB_Localizer
    {
        IDB_LocalizerDefinition SelectedDefinition { get; }
    }

    /// <summary>
    /// One language: Localize returns the text for a key, or the key itself when it has none.
    /// </summary>
    public interface IDB_LocalizerDefinition
    {
        string Localize(string key);
    }
}

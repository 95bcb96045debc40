namespace Dradevio
{
    /// <summary>
    /// AutoSave is 0, so a default value means automatic saving.
    /// </summary>
    public enum DataSaveMode : int
    {
        AutoSave = 0,
        ManuSave = 1,

        // Other names the SDK's callers use for the same values.
        PC = ManuSave,
    }
}

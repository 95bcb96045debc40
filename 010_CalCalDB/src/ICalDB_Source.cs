namespace Cal.CalDB
{
    /// <summary>
    /// An opened calibration database, as CalDB_SourceFactory hands it to its caller.
    /// </summary>
    public interface ICalDB_Source
    {
    }
}

namespace CalAppPlatform
{
    /// <summary>
    /// Marker for a message that the event aggregator carries.
    /// </summary>
    public interface IMessage
    {
    }
}

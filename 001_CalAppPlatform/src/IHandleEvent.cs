namespace CalAppPlatform
{
    /// <summary>
    /// Marker for any subscriber; the aggregator finds its IHandleEvent&lt;T&gt; interfaces by reflection.
    /// </summary>
    public interface IHandleEvent
    {
    }

    /// <summary>
    /// A subscriber implements this once for each message type it wants.
    /// </summary>
    public interface IHandleEvent<TMessage> : IHandleEvent where TMessage : IMessage
    {
        void Handle(TMessage message);
    }
}

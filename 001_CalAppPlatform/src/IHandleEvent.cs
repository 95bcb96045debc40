namespace CalAppPlatform
{
    /// <summary>
    /// A subscriber implements this once for each message type it wants.
    /// </summary>
    public interface IHandleEvent<TMessage> : IHandleEvent where TMessage : IMessage
    {
        void Handle(TMessage message);
    }
}

/*
 * Routes published messages to registered subscribers; Subscribe and Unsubscribe accept any
 * object.
 */
namespace CalAppPlatform
{
    public interface IEventAggregator
    {
        void Subscribe(object subscriber);
        void Unsubscribe(object subscriber);
        void Publish(object message);
    }
}

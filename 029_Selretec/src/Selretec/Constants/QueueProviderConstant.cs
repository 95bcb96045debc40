/*
 * Names the two queue providers, Azure and RabbitMq, as string constants.
 */
namespace Selretec.Constants
{
    public static class QueueProviderConstant
    {
        public const string Azure = "Azure";
        public const string RabbitMq = "RabbitMq";
    }
}

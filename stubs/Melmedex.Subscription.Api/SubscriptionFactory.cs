// Stand-in for Melmedex.Subscription.Api.SubscriptionFactory (subscription licensing client, no registry serves it):
// opens the subscription service for one licensing client (product).
namespace Melmedex.Subscription.Api
{
    public static class SubscriptionFactory
    {
        public static SubscriptionService Init(string clientName)
        {
            return new SubscriptionService();
        }
    }
}

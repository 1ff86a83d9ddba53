// Stand-in for the subscription service that Melmedex.Subscription.Api.SubscriptionFactory.Init opens (subscription
// licensing client, no registry serves it). No subscription server is reached: no client is licensed, asking for the
// licence changes nothing, and there is no sign-in window to show.
namespace Melmedex.Subscription.Api
{
    public class SubscriptionService
    {
        public bool IsLicensed(string clientName)
        {
            return false;
        }

        public void SetSubscriptionLicensed(string clientName)
        {
        }

        public void Show()
        {
        }

        public void Show(string clientName)
        {
        }
    }
}

using System;
using System.Threading.Tasks;
using Melmedex.Subscription.Contracts;

namespace Melmedex.Subscription.Wpf.Module.ServiceUtilities
{
    /// <summary>
    /// What the view models ask of the subscription service beyond its own members: whether the product runs in
    /// activated (signed-in subscription) mode, and the web pages the panels link to.
    /// </summary>
    public static class ServiceHelper
    {
        private const string SubscriptionPortalUrl = "https://subscription.example/";
        private const string HelpForumUrl = "https://forum.example/";

        /// <summary>
        /// Activated mode: the product is licensed through a subscription (not through the licence server) and the
        /// service holds a licence for it.
        /// </summary>
        public static bool IsActivatedMode(string productId, IProvideSubscriptionManagement service)
        {
            return service.IsSubscriptionLicensed(productId) && service.IsLicensed(productId);
        }

        public static Task<Uri> SubscriptionPortal(string productId, IProvideSubscriptionManagement service)
        {
            return Task.FromResult(new Uri(SubscriptionPortalUrl));
        }

        public static Uri HelpForumURL(string productId, IProvideSubscriptionManagement service)
        {
            return new Uri(HelpForumUrl);
        }
    }
}

// Stand-in for Melmedex.Subscription.Contracts.IProvideSubscriptionManagement (subscription licensing client, no
// registry serves it): the subscription service as the WPF module (076) asks it, with only the members the module
// calls. No implementation stands here.
using System;
using System.Drawing;
using System.Security;

namespace Melmedex.Subscription.Contracts
{
    public interface IProvideSubscriptionManagement
    {
        void GetSubscription(string userName, SecureString password);
        bool IsLicensed(string productId);
        bool IsSubscriptionLicensed(string productId);
        void SetIsSubscriptionLicensed(string productId, bool licensed);
        void DeActivateSubscription();
        string GetLicenseType();
        string GetSubscriptionRenewalPeriod();
        TimeSpan GetSubscriptionExpiryTime();
        string GetUserShortName();
        Image GetUserPicture();
    }
}

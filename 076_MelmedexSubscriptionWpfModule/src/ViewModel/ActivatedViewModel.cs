/*
 * Presents the signed-in subscription. On each Update it pulls activation state, license type,
 * renewal period, expiry time, the user's short name and picture, and the portal address from the
 * subscription service into bindable properties. Its DeActivate command is enabled only while
 * activated with a known user; it asks the service to deactivate and then calls the shared change
 * callback, so every view model refreshes.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Melmedex.Subscription.Wpf.Module.Commands;
using Melmedex.Subscription.Wpf.Module.Interfaces;
using Melmedex.Subscription.Contracts;
using Melmedex.Subscription.Wpf.Module.ServiceUtilities;

namespace Melmedex.Subscription.Wpf.Module.ViewModel
{
    public class ActivatedViewModel : ViewModelBase, IUpdateViewModel
    {
        private readonly IProvideSubscriptionManagement _service;
        private readonly string _productId;
        private readonly MainViewModel.ChangeCallback _callback;

        private UserViewModel _user;

        public UserViewModel User
        {
            get => _user;
            set => SetProperty(ref _user, value);
        }

        private Uri _subscriptionPortal;
        private bool _isActiveMode;
        /// <summary>
        /// Starts true to match _isActiveMode's default of false; after that the IsActivatedMode
        /// setter keeps the two flags opposite.
        /// </summary>
        private bool _isDeactivatedMode = true;
        private string _licenseType;
        private string _subscriptionRenewalPeriod;
        private TimeSpan _subscriptionExpiry;
        private string _subscriptionState;

       

        public ICommand DeActivate { get; private set; }

        public ActivatedViewModel(string productName, string productId, IProvideSubscriptionManagement service, MainViewModel.ChangeCallback callback)
        {
            _service = service;
            _productId = productId;
            _callback = callback;

            DeActivate = new RelayCommand(
                param => DeActivateHandler(),
                param => CanDeActivate());

            ProductName = productName;
        }

        public virtual async Task Update()
        {
            IsActivatedMode = ServiceHelper.IsActivatedMode(_productId, _service);
            SubscriptionState = IsActivatedMode ? Properties.Strings.Active : Properties.Strings.Inactive;
            LicenseType = _service.GetLicenseType();
            var renewPeriod = _service.GetSubscriptionRenewalPeriod();
            // Only the service values OneYear and OneMonth are mapped, to the Annual and Monthly
            // strings. Any other value leaves the previous text in place, which starts as null.
            if (renewPeriod == "OneYear")
            {
                SubscriptionRenewalPeriod = Properties.Strings.Annual;
            }
            else if (renewPeriod == "OneMonth")
            {
                SubscriptionRenewalPeriod = Properties.Strings.Monthly;
            }
            SubscriptionExpiry = _service.GetSubscriptionExpiryTime();
            // The short name becomes the user's GivenName; if the picture is null, UserViewModel
            // falls back to its default image.
            User = new UserViewModel(_service.GetUserShortName(), _service.GetUserPicture());
            SubscriptionPortal = await ServiceHelper.SubscriptionPortal(_productId, _service);
        }

        public string ProductName { get; private set; }

        public Uri SubscriptionPortal
        {
            get => _subscriptionPortal;
            set => SetProperty(ref _subscriptionPortal, value);
        }

        public bool IsActivatedMode
        {
            get => _isActiveMode;
            set
            {
                SetProperty(ref _isActiveMode, value);
                // Every write to IsActivatedMode also sets IsDeactivatedMode to the opposite
                // value; that flag has a private setter and changes only here.
                IsDeactivatedMode = !value;
            }
        }
       
        public bool IsDeactivatedMode
        {
            get => _isDeactivatedMode;
            private set => SetProperty(ref _isDeactivatedMode, value);
        }

        public string LicenseType {
            get => _licenseType;
            set => SetProperty(ref _licenseType, value);
        }
        
        public string SubscriptionRenewalPeriod
        {
            get => _subscriptionRenewalPeriod;
            set => SetProperty(ref _subscriptionRenewalPeriod, value);
        }
        public TimeSpan SubscriptionExpiry {
            get => _subscriptionExpiry;
            set => SetProperty(ref _subscriptionExpiry, value);
        }

        public string SubscriptionState {
            get => _subscriptionState;
            set => SetProperty(ref _subscriptionState, value);
        }
      
        private void DeActivateHandler()
        {
            // After deactivating, the callback refreshes all three view models from the service.
            _service.DeActivateSubscription();
            _callback(this);
        }

        private bool CanDeActivate()
        {
            // Requires both activation and a non-empty user short name from the service; a null or
            // empty name keeps the command disabled.
            return IsActivatedMode && !string.IsNullOrEmpty(_service.GetUserShortName());
        }
    }
}

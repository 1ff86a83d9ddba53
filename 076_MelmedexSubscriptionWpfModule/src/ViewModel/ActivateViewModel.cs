/*
 * Backs the sign-in form: it holds the entered username and the password-hint state, and enables
 * activation only when the product can be activated and both fields are filled. On activation it
 * asks the subscription service for a subscription with the given credentials. Whether or not that
 * succeeds, it then calls the shared change callback, which in MainViewModel refreshes this view
 * model and the other two.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Melmedex.Subscription.Contracts;
using Melmedex.Subscription.Wpf.Module.Commands;
using Melmedex.Subscription.Wpf.Module.Interfaces;
using Melmedex.Subscription.Wpf.Module.ServiceUtilities;

namespace Melmedex.Subscription.Wpf.Module.ViewModel
{
    public class ActivateViewModel : ViewModelBase, IUpdateViewModel
    {
        private readonly IProvideSubscriptionManagement _service;
        private readonly string _productId;
        private readonly MainViewModel.ChangeCallback _callback;

        private Uri _subscriptionPortal;
        private string _activationFailureReason;
        private bool _isActiveMode;

        private string _usernameText = "";

        private Visibility _pwdVis;

        public ICommand Activate { get; private set; }

        public ActivateViewModel(string productId, IProvideSubscriptionManagement service, MainViewModel.ChangeCallback callback)
        {
            _service = service;
            _productId = productId;
            _callback = callback;

            Activate = new RelayCommand(
                param => ActivateHandler(param),
                param => CanActivate());

            ActivationFailureReason = string.Empty;
        }

        /// <summary>
        /// Re-reads activation state from the service; the portal address comes from an awaited
        /// call, so it may be set after the method first yields.
        /// </summary>
        public virtual async Task Update()
        {
            IsActivatedMode = ServiceHelper.IsActivatedMode(_productId, _service);
            SubscriptionPortal = await ServiceHelper.SubscriptionPortal(_productId, _service);
        }

        public Uri SubscriptionPortal
        {
            get => _subscriptionPortal;
            set => SetProperty(ref _subscriptionPortal, value);
        }

        private void ActivateHandler(object provideSecurePassword)
        {
            // Clears the previous message first, so a retry that succeeds shows no stale error.
            ActivationFailureReason = string.Empty;

            // The command parameter must be an IPasswordProvider, such as SignInUserControl; any
            // other type throws InvalidCastException here.
            var passwordProvider = (IPasswordProvider)provideSecurePassword;

            _service.GetSubscription(UsernameText, passwordProvider.Password);
            // Success is judged by the product being licensed afterwards, not by any result of
            // GetSubscription.
            if (!_service.IsLicensed(_productId))
            {
                ActivationFailureReason = "Email address or password not recognized.";
            }
            
            _callback(this);
        }

        private bool CanActivate()
        {
            // Disabled once activated, when subscription licensing is off for the product, when
            // the username is empty, or when the password hint is visible, which SignInUserControl
            // sets while the password box is empty.
            if (IsActivatedMode)
                return false;
            if (!_service.IsSubscriptionLicensed(_productId))
                return false;
            if (UsernameText.Length == 0 || PasswordHintVisability == Visibility.Visible)
                return false;
            return true;
        }

        public string ActivationFailureReason
        {
            get => _activationFailureReason;
            set => SetProperty(ref _activationFailureReason, value);
        }

        public bool IsActivatedMode
        {
            get => _isActiveMode;
            set => SetProperty(ref _isActiveMode, value);
        }

        public string UsernameText
        {
            get => _usernameText;
            set => SetProperty(ref _usernameText, value);
        }

        public Visibility PasswordHintVisability
        {
            get => _pwdVis;
            set => SetProperty(ref _pwdVis, value);
        }
    }
}

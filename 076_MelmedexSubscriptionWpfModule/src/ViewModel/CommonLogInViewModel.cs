/*
 * Supplies the shared sign-in panel: the activation state, a cancel button label, and the portal,
 * help and forum addresses, all refreshed from the subscription service by Update. The label reads
 * Close once activated and Cancel otherwise. Its switch command turns subscription licensing off
 * for the product after a Yes confirmation, then calls the shared change callback.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Melmedex.Subscription.Contracts;
using Melmedex.Subscription.Wpf.Module.Commands;
using Melmedex.Subscription.Wpf.Module.ServiceUtilities;


namespace Melmedex.Subscription.Wpf.Module.ViewModel
{
    public class CommonLogInViewModel : ViewModelBase, Interfaces.IUpdateViewModel
    {
        private readonly IProvideSubscriptionManagement _service;
        private readonly string _productId;

        private readonly MainViewModel.ChangeCallback _callback;

        private bool _isActiveMode;

        private string _cancelButtonText;
      
        private Uri _subscriptionPortal;

        private Uri _helpPortal;

        private Uri _helpForumURL;

        public CommonLogInViewModel(string productId, IProvideSubscriptionManagement service, MainViewModel.ChangeCallback callback)
        {
            _service = service;
            _productId = productId;
            _callback = callback;
            // Set here as well as in Update, so the forum link has a value before the first
            // refresh finishes.
            ForumUrl = ServiceHelper.HelpForumURL(_productId, _service);
        }

        public virtual async Task Update()
        {
            IsActivatedMode = ServiceHelper.IsActivatedMode(_productId, _service);
            if (ServiceHelper.IsActivatedMode(_productId, _service))
            {
                CancelButtonText = "Close";
            }
            else
            {
                CancelButtonText = "Cancel";
            }
            ForumUrl = ServiceHelper.HelpForumURL(_productId, _service);
            SubscriptionPortal = await ServiceHelper.SubscriptionPortal(_productId, _service);

            // The help portal gets the same address as the subscription portal, once the awaited
            // lookup has finished.
            HelpPortal = SubscriptionPortal;
        }

        public bool IsActivatedMode
        {
            get => _isActiveMode;
            set => SetProperty(ref _isActiveMode, value);
        }

        public string CancelButtonText
        {
            get => _cancelButtonText;
            set => SetProperty(ref _cancelButtonText, value);
        }
        public Uri SubscriptionPortal
        {
            get => _subscriptionPortal;
            set => SetProperty(ref _subscriptionPortal, value);
        }

        public Uri HelpPortal
        {
            get => _helpPortal;
            set => SetProperty(ref _helpPortal, value);
        }

        public Uri ForumUrl
        {
            get => _helpForumURL;
            set => SetProperty(ref _helpForumURL, value);
        }

        private void HandleSwitchToServerModeCommand()
        {
            // Does nothing when subscription licensing is already off, matching the command's
            // CanExecute check.
            if (!_service.IsSubscriptionLicensed(_productId))
            {
                return;
            }

            var result = MessageBox.Show("Are you sure you want to switch to server-based licensing? This will require the Product to be restarted.", "Switch Confirmation", MessageBoxButton.YesNo);
            if (result != MessageBoxResult.Yes)
            {
                return;
            }

            // Once the service reports this flag as false, this command and, through CanActivate,
            // the activate command both become disabled, since both read IsSubscriptionLicensed.
            _service.SetIsSubscriptionLicensed(_productId, false);

            _callback(this);
        }

        public ICommand SwitchToServerModeCommand
        {
            get
            {
                // Each read of the property builds a new RelayCommand, whose enabled state follows
                // IsSubscriptionLicensed for the product.
                return new RelayCommand(param => HandleSwitchToServerModeCommand(), param => _service.IsSubscriptionLicensed(_productId));
            }
        }
    }
}

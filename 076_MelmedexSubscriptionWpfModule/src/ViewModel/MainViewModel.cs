/*
 * Creates the activate, activated and sign-in view models over one provider and product. Each gets
 * the same ServiceChanged callback, so a change made through any of them refreshes all three; the
 * constructor runs that refresh once.
 */
using Melmedex.Subscription.Contracts;

namespace Melmedex.Subscription.Wpf.Module.ViewModel
{
    public class MainViewModel : ViewModelBase
    {
        public delegate void ChangeCallback(object sender);

        public ActivateViewModel ActiveViewModel { get; set; }
        public ActivatedViewModel ActivatedViewModel { get; set; }

        public CommonLogInViewModel CommonLogInViewModel { get; set; }

        public MainViewModel(IProvideSubscriptionManagement provider, string productId, string productName)
        {
            ActiveViewModel = new ActivateViewModel(productId, provider, ServiceChanged);
            ActivatedViewModel = new ActivatedViewModel(productName, productId, provider, ServiceChanged);
            CommonLogInViewModel = new CommonLogInViewModel(productId, provider, ServiceChanged);
            Update();
        }

        public void Update()
        {
            ServiceChanged(this);
        }

        private void ServiceChanged(object sender)
        {
            // The returned tasks are not awaited: each Update runs until its first pending await
            // and the rest completes later. The sender argument is ignored.
            ActiveViewModel.Update();
            ActivatedViewModel.Update();
            CommonLogInViewModel.Update();
        }
    }
}

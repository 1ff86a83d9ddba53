using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Class representing a view model for <see cref="IOptionCustomViewModel"/>.
    /// </summary>
    public class OptionCustomViewModel : OptionBaseViewModel, IOptionCustomViewModel
    {
        /// <summary>
        /// Left as object so any view model can be shown; the view picks how it is rendered.
        /// </summary>
        private object _viewModel;

        /// <summary>
        /// Gets or sets the object which
        /// will be used as view model.
        /// </summary>
        public object ViewModel
        {
            get
            {
                return _viewModel;
            }
            set
            {
                SetProperty(ref _viewModel, value);
            }
        }
    }
}

using System.Collections.ObjectModel;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Class representing an view model for <see cref="IOptionDockContainerViewModel"/>.
    /// </summary>
    /// <seealso cref="OptionContainerViewModel" />
    public class OptionDockContainerViewModel : OptionBaseViewModel, IOptionDockContainerViewModel
    {
        /// <summary>
        /// Unlike the other containers this collection starts null, so callers must assign one
        /// before adding items.
        /// </summary>
        private ObservableCollection<IOptionDockContainerItemViewModel> _options;
        /// <summary>
        /// Starts true, so by default the last child takes whatever space the others leave.
        /// </summary>
        private bool _lastChildFill = true;

        /// <summary>
        /// Gets or sets the options.
        /// </summary>
        /// <value>The options.</value>
        public ObservableCollection<IOptionDockContainerItemViewModel> Options
        {
            get
            {
                return _options;
            }
            set
            {
                SetProperty(ref _options, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [last child fill].
        /// </summary>
        /// <value><c>true</c> if [last child fill]; otherwise, <c>false</c>.</value>
        public bool LastChildFill
        {
            get
            {
                return _lastChildFill;
            }
            set
            {
                SetProperty(ref _lastChildFill, value);
            }
        }
    }
}

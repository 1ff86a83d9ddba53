using System.Collections.ObjectModel;

using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Record that represents an option expander: a header whose options show while it is expanded.
    /// </summary>
    public class OptionExpanderViewModel : OptionBaseViewModel, IOptionExpanderViewModel
    {
        private string _text;
        private OptionLayoutOrientation _orientation;
        private bool _expanded;
        private ObservableCollection<IOptionBaseViewModel> _options = new ObservableCollection<IOptionBaseViewModel>();

        /// <summary>
        /// The options shown while the expander is open.
        /// </summary>
        public ObservableCollection<IOptionBaseViewModel> Options
        {
            get => _options;
            set => SetProperty(ref _options, value);
        }

        /// <summary>
        /// The layout of the options.
        /// </summary>
        public OptionLayoutOrientation Orientation
        {
            get => _orientation;
            set => SetProperty(ref _orientation, value);
        }

        /// <summary>
        /// Whether the options are shown.
        /// </summary>
        public bool Expanded
        {
            get => _expanded;
            set => SetProperty(ref _expanded, value);
        }

        /// <summary>
        /// The header text.
        /// </summary>
        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        private object _imageKey;

        /// <summary>
        /// The resource key of the header image.
        /// </summary>
        public object ImageKey
        {
            get => _imageKey;
            set => SetProperty(ref _imageKey, value);
        }
    }
}

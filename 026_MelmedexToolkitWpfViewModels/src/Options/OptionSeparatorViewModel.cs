using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Record that represents a separator line between options.
    /// </summary>
    public class OptionSeparatorViewModel : OptionBaseViewModel
    {
        private OptionLayoutOrientation _orientation;

        /// <summary>
        /// The direction the separator line runs.
        /// </summary>
        public OptionLayoutOrientation Orientation
        {
            get => _orientation;
            set => SetProperty(ref _orientation, value);
        }
    }
}

using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.TabularInput;

namespace Melmedex.Toolkit.Wpf.ViewModels.TabularInput
{
    /// <summary>
    /// Defines the tabular input check box column view model.
    /// </summary>
    public class TabularInputCheckBoxColumnViewModel : TabularInputColumnViewModelBase, ITabularInputCheckBoxColumnViewModel
    {
        /// <summary>
        /// This defaults to the first value of OptionHorizontalAlignment until it is set. It
        /// applies to the cell check box, while HorizontalHeaderAlignment in the base class applies
        /// to the header.
        /// </summary>
        private OptionHorizontalAlignment _horizontalAlignment;

        /// <summary>
        /// Gets or sets the horizontal alignment.
        /// </summary>
        public OptionHorizontalAlignment HorizontalAlignment
        {
            get => _horizontalAlignment; 
            set => SetProperty(ref _horizontalAlignment, value);
        }
    }
}

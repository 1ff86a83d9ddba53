/*
 * Holds the layout state of a nested group of options: the child option collection, its
 * orientation and alignments, and three indentation flags. Each property is a field behind a
 * SetProperty setter, and no property reacts to another.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// View model representing an embedded set of options.
    /// </summary>
    public class OptionWrapContainerViewModel : OptionBaseViewModel, IOptionWrapContainerViewModel
    {
        /// <summary>
        /// The collection is created up front, so Options is non-null until a caller assigns null;
        /// adding or removing children raises only the collection's CollectionChanged, since
        /// SetProperty runs only when the whole collection is replaced.
        /// </summary>
        private ObservableCollection<IOptionBaseViewModel> _options = new ObservableCollection<IOptionBaseViewModel>();
        private OptionLayoutOrientation _orientation = OptionLayoutOrientation.Vertical;
        /// <summary>
        /// Children are laid out vertically and stretch to fill both ways by default.
        /// </summary>
        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Stretch;
        private OptionHorizontalAlignment _horizontalAlignment = OptionHorizontalAlignment.Stretch;
        private bool _showIndentBar;
        private bool _columnScope;
        private bool _indented;

        /// <inheritdoc />
        public ObservableCollection<IOptionBaseViewModel> Options
        {
            get => _options;
            set => SetProperty(ref _options, value);
        }

        /// <inheritdoc />
        public OptionLayoutOrientation Orientation
        {
            get => _orientation;
            set => SetProperty(ref _orientation, value);
        }

        /// <inheritdoc />
        public OptionVerticalAlignment VerticalAlignment
        {
            get => _verticalAlignment;
            set => SetProperty(ref _verticalAlignment, value);
        }

        /// <inheritdoc />
        public OptionHorizontalAlignment HorizontalAlignment
        {
            get => _horizontalAlignment;
            set => SetProperty(ref _horizontalAlignment, value);
        }
        
        /// <inheritdoc />
        public bool Indented
        { 
            get => _indented;
            set => SetProperty(ref _indented, value);
        }

        /// <inheritdoc />
        public bool ColumnScope
        { 
            get => _columnScope;
            set => SetProperty(ref _columnScope, value);
        }

        /// <inheritdoc />
        public bool ShowIndentBar
        { 
            get => _showIndentBar;
            set => SetProperty(ref _showIndentBar, value);
        }
    }
}

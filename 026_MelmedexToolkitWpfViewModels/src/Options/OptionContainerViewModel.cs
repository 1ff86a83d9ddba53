/*
 * Describes a group of child options laid out in one direction, with alignment, indentation and
 * column settings for the group as a whole. Children are held in an ObservableCollection of
 * IOptionBaseViewModel, and every property setter goes through the SetProperty method inherited
 * from OptionBaseViewModel.
 */
using System.Collections.ObjectModel;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Class representing a view model for <see cref="IOptionContainerViewModel"/>.
    /// </summary>
    public class OptionContainerViewModel : OptionBaseViewModel, IOptionContainerViewModel
    {
        /// <summary>
        /// Fields without an access modifier are private in C#. The collection starts empty rather
        /// than null, so callers can add children straight away.
        /// </summary>
        ObservableCollection<IOptionBaseViewModel> _options = new ObservableCollection<IOptionBaseViewModel>();
        /// <summary>
        /// Children stack vertically and the group stretches in both directions unless these are
        /// changed.
        /// </summary>
        OptionLayoutOrientation _orientation = OptionLayoutOrientation.Vertical;
        OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Stretch;
        OptionHorizontalAlignment _horizontalAlignment = OptionHorizontalAlignment.Stretch;
        private bool _showIndentBar;
        private bool _columnScope;

        /// <summary>
        /// Gets or sets the options.
        /// </summary>
        /// <value>The options.</value>
        public ObservableCollection<IOptionBaseViewModel> Options
        {
            get
            {
                return _options;
            }
            // Assigning a new collection swaps the instance; items added to the old one are not
            // carried over.
            set
            {
                SetProperty(ref _options, value);
            }
        }

        public OptionLayoutOrientation Orientation
        {
            get
            {
                return _orientation;
            }
            set
            {
                SetProperty(ref _orientation, value);
            }
        }

        public OptionVerticalAlignment VerticalAlignment
        {
            get
            {
                return _verticalAlignment;
            }
            set
            {
                SetProperty(ref _verticalAlignment, value);
            }
        }

        public OptionHorizontalAlignment HorizontalAlignment
        {
            get
            {
                return _horizontalAlignment;
            }
            set
            {
                SetProperty(ref _horizontalAlignment, value);
            }
        }

        /// <summary>
        /// The explicit default leaves Indented false, the same value the other bool fields get
        /// implicitly.
        /// </summary>
        private bool _indented = default;
        public bool Indented
        {
            get
            {
                return _indented;
            }
            set
            {
                SetProperty(ref _indented, value);
            }
        }

        public bool ColumnScope
        {
            get
            {
                return _columnScope;
            }
            set
            {
                SetProperty(ref _columnScope, value);
            }
        }

        /// <summary>
        /// Stored independently of Indented; nothing in this class ties the two flags together.
        /// </summary>
        public bool ShowIndentBar
        {
            get
            {
                return _showIndentBar;
            }
            set
            {
                SetProperty(ref _showIndentBar, value);
            }
        }
    }
}

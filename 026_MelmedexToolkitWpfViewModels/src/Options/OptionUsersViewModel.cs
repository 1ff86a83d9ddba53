/*
 * Holds a bindable list of user view models plus the layout settings for showing them:
 * orientation, an optional separation flag, and outer and content alignments. Each property stores
 * through the inherited SetProperty, and none reads another.
 */
using System.Collections.ObjectModel;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    public class OptionUsersViewModel : OptionBaseViewModel, IOptionUsersViewModel
    {
        /// <summary>
        /// Created empty so users can be added at once; adds and removes raise the collection's own
        /// events, while SetProperty runs only when the whole collection is replaced.
        /// </summary>
        private ObservableCollection<IOptionUserViewModel> _users = new ObservableCollection<IOptionUserViewModel>();
        public ObservableCollection<IOptionUserViewModel> Users
        {
            get
            {
                return _users;
            }
            set
            {
                SetProperty(ref _users, value);
            }
        }

        /// <summary>
        /// A bool? that starts null, so it has a third state besides true and false; this class
        /// gives null no meaning of its own.
        /// </summary>
        private bool? _addItemSeparation;
        public bool? AddItemSeparation
        {
            get
            {
                return _addItemSeparation;
            }
            set
            {
                SetProperty(ref _addItemSeparation, value);
            }
        }

        /// <summary>
        /// Defaults to Horizontal, matching OptionUserViewModel.Orientation.
        /// </summary>
        private OptionLayoutOrientation _orientation = OptionLayoutOrientation.Horizontal;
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

        private OptionVerticalAlignment _verticalAlignment;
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

        private OptionHorizontalAlignment _horizontalAlignment;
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
        /// HorizontalContentAlignment reuses OptionHorizontalAlignment and VerticalContentAlignment
        /// reuses OptionVerticalAlignment, so each has the same values as its outer counterpart.
        /// All four alignments start at their enum's zero value.
        /// </summary>
        private OptionHorizontalAlignment _horizontalContentAlignment;
        public OptionHorizontalAlignment HorizontalContentAlignment
        {
            get
            {
                return _horizontalContentAlignment;
            }
            set
            {
                SetProperty(ref _horizontalContentAlignment, value);
            }
        }

        private OptionVerticalAlignment _verticalContentAlignment;
        public OptionVerticalAlignment VerticalContentAlignment
        {
            get
            {
                return _verticalContentAlignment;
            }
            set
            {
                SetProperty(ref _verticalContentAlignment, value);
            }
        }
    }
}

/*
 * Holds the bindable state of a group of reviewer flyouts: the flyout collection, a three-state
 * separation setting, a shared flyout command, and the orientation and alignment settings. Every
 * property writes its backing field through the inherited SetProperty, and no property reads any
 * other.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    public class OptionReviewerFlyoutsViewModel : OptionBaseViewModel, IOptionReviewerFlyoutsViewModel
    {
        /// <inheritdoc/>
        public ObservableCollection<IOptionReviewerFlyoutViewModel> ReviewerFlyouts
        {
            // Items added to or removed from this collection change the current instance in place
            // without passing through the setter. Only assigning a whole new collection goes
            // through SetProperty.
            get => _reviewerFlyouts;
            set => SetProperty(ref _reviewerFlyouts, value);
        }

        /// <inheritdoc/>
        public bool? AddItemSeparation
        {
            // Being nullable, this setting has three states. Its default is null, which is a
            // separate state from false and also differs from the plain bool
            // FlyoutAddItemSeparation on each flyout.
            get => _addItemSeparation;
            set => SetProperty(ref _addItemSeparation, value);
        }

        /// <inheritdoc/>
        public ICommand FlyoutCommand
        {
            get => _flyoutCommand;
            set => SetProperty(ref _flyoutCommand, value);
        }

        /// <inheritdoc/>
        public OptionLayoutOrientation Orientation
        {
            get => _orientation;
            set => SetProperty(ref _orientation, value);
        }

        /// <inheritdoc/>
        public OptionVerticalAlignment VerticalAlignment
        {
            get => _verticalAlignment;
            set => SetProperty(ref _verticalAlignment, value);
        }

        /// <inheritdoc/>
        public OptionHorizontalAlignment HorizontalAlignment
        {
            get => _horizontalAlignment;
            set => SetProperty(ref _horizontalAlignment, value);
        }

        /// <inheritdoc/>
        public OptionHorizontalAlignment HorizontalContentAlignment
        {
            get => _horizontalContentAlignment;
            set => SetProperty(ref _horizontalContentAlignment, value);
        }

        /// <inheritdoc/>
        public OptionVerticalAlignment VerticalContentAlignment
        {
            get => _verticalContentAlignment;
            set => SetProperty(ref _verticalContentAlignment, value);
        }

        /// <summary>
        /// Creating the collection here means ReviewerFlyouts is empty, not null, until a caller
        /// assigns something else.
        /// </summary>
        private ObservableCollection<IOptionReviewerFlyoutViewModel> _reviewerFlyouts = new ObservableCollection<IOptionReviewerFlyoutViewModel>();
        private bool? _addItemSeparation = null;
        /// <summary>
        /// The command starts null, so nothing is run until a caller supplies one.
        /// </summary>
        private ICommand _flyoutCommand = null;
        /// <summary>
        /// Orientation starts vertical, the same default used by the single-flyout and reviewers
        /// classes.
        /// </summary>
        private OptionLayoutOrientation _orientation = OptionLayoutOrientation.Vertical;
        /// <summary>
        /// The alignment fields have no initializer and start at the enum member whose value is
        /// zero.
        /// </summary>
        private OptionVerticalAlignment _verticalAlignment;
        private OptionHorizontalAlignment _horizontalAlignment;
        private OptionVerticalAlignment _verticalContentAlignment;
        private OptionHorizontalAlignment _horizontalContentAlignment;
    }
}

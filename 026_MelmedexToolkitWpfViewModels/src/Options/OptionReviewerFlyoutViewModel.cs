/*
 * Holds the bindable state of one reviewer flyout: the main reviewer, the reviewers shown in its
 * flyout, how the flyout button, layout and placement behave, and the orientation and alignment
 * settings. Each property writes its backing field through the inherited SetProperty. The defaults
 * set on the fields decide how a new instance behaves before anything is bound: a close button,
 * full layout, opening on the right mouse button, vertical layout, no item separation, and opening
 * not blocked but kept in sync.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System.Collections.ObjectModel;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    public class OptionReviewerFlyoutViewModel : OptionBaseViewModel, IOptionReviewerFlyoutViewModel
    {
        /// <inheritdoc/>
        public IOptionReviewerViewModel Reviewer
        {
            get => _reviewer;
            set => SetProperty(ref _reviewer, value);
        }

        /// <inheritdoc/>
        public ObservableCollection<IOptionReviewerViewModel> FlyoutReviewers
        {
            // Assigning here replaces the whole collection through SetProperty. Adding or removing
            // items changes the current instance in place, and any change notice for that comes
            // only from ObservableCollection itself.
            get => _flyoutReviewers;
            set => SetProperty(ref _flyoutReviewers, value);
        }

        /// <inheritdoc/>
        public OptionButtonTreatment FlyoutButtonTreatment
        {
            get => _flyoutButtonTreatment;
            set => SetProperty(ref _flyoutButtonTreatment, value);
        }

        /// <inheritdoc/>
        public OptionFlyoutTreatment FlyoutLayoutTreatment
        {
            get => _flyoutLayoutTreatment;
            set => SetProperty(ref _flyoutLayoutTreatment, value);
        }

        /// <inheritdoc/>
        public OptionPlacementMode FlyoutPlacement
        {
            get => _flyoutPlacement;
            set => SetProperty(ref _flyoutPlacement, value);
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

        /// <inheritdoc/>
        public bool FlyoutAddItemSeparation
        {
            get => _flyoutAddItemSeparation;
            set => SetProperty(ref _flyoutAddItemSeparation, value);
        }

        /// <inheritdoc/>
        public bool BlockFlyoutOpening
        {
            get => _blockFlyoutOpening;
            set => SetProperty(ref _blockFlyoutOpening, value);
        }

        /// <inheritdoc/>
        public bool SynchBlockFlyoutOpening
        {
            // This flag starts true while BlockFlyoutOpening starts false. Nothing in this class
            // reads one flag when the other is set.
            get => _synchBlockFlyoutOpening;
            set => SetProperty(ref _synchBlockFlyoutOpening, value);
        }

        /// <summary>
        /// The main reviewer is null until a caller assigns one.
        /// </summary>
        private IOptionReviewerViewModel _reviewer;
        /// <summary>
        /// The collection is created up front, so FlyoutReviewers is empty rather than null on a
        /// new instance. It becomes null only if a caller assigns null.
        /// </summary>
        private ObservableCollection<IOptionReviewerViewModel> _flyoutReviewers = new ObservableCollection<IOptionReviewerViewModel>();
        private OptionButtonTreatment _flyoutButtonTreatment = OptionButtonTreatment.CloseButton;
        private OptionFlyoutTreatment _flyoutLayoutTreatment = OptionFlyoutTreatment.Full;
        /// <summary>
        /// Placement starts on the right mouse button, so a new flyout uses that placement unless a
        /// caller changes it.
        /// </summary>
        private OptionPlacementMode _flyoutPlacement = OptionPlacementMode.MouseRightButton;
        private OptionLayoutOrientation _orientation = OptionLayoutOrientation.Vertical;
        /// <summary>
        /// These four alignment fields have no initializer, so each starts at the enum member whose
        /// value is zero.
        /// </summary>
        private OptionVerticalAlignment _verticalAlignment;
        private OptionHorizontalAlignment _horizontalAlignment;
        private OptionHorizontalAlignment _horizontalContentAlignment;
        private OptionVerticalAlignment _verticalContentAlignment;
        /// <summary>
        /// Separation between flyout items is off by default.
        /// </summary>
        private bool _flyoutAddItemSeparation = false;
        private bool _blockFlyoutOpening = false;
        private bool _synchBlockFlyoutOpening = true;
    }
}

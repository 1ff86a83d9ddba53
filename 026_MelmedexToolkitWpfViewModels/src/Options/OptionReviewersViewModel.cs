/*
 * Holds the bindable state of a list of reviewers: the reviewer collection, a three-state
 * separation setting, and the orientation and alignment settings. Each property writes its backing
 * field through the inherited SetProperty, and no property depends on another.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System.Collections.ObjectModel;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    public class OptionReviewersViewModel : OptionBaseViewModel, IOptionReviewersViewModel
    {
        /// <inheritdoc/>
        public ObservableCollection<IOptionReviewerViewModel> Reviewers
        {
            // Only assigning a new collection passes through SetProperty. Adding or removing
            // reviewers changes the existing collection in place.
            get => _reviewers;
            set => SetProperty(ref _reviewers, value);
        }

        /// <inheritdoc/>
        public bool? AddItemSeparation
        {
            // The nullable type gives three states, and the null default is kept distinct from
            // both true and false.
            get => _addItemSeparation;
            set => SetProperty(ref _addItemSeparation, value);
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
        /// Creating the collection up front means Reviewers is empty rather than null until a
        /// caller assigns another value.
        /// </summary>
        private ObservableCollection<IOptionReviewerViewModel> _reviewers = new ObservableCollection<IOptionReviewerViewModel>();
        private bool? _addItemSeparation = null;
        /// <summary>
        /// Orientation starts vertical, while the four alignment fields below have no initializer
        /// and start at their enum's zero member.
        /// </summary>
        private OptionLayoutOrientation _orientation = OptionLayoutOrientation.Vertical;
        private OptionVerticalAlignment _verticalAlignment;
        private OptionHorizontalAlignment _horizontalAlignment;
        private OptionHorizontalAlignment _horizontalContentAlignment;
        private OptionVerticalAlignment _verticalContentAlignment;
    }
}

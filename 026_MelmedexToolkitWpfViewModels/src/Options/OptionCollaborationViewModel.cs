/*
 * Holds the settings for a collaboration option: a list of reviewer view models, flags for which
 * sections and the popup show, a cap and two colours for the flyout, and four alignment values.
 * Every property returns its private field, and every setter passes that field by ref to
 * SetProperty from OptionBaseViewModel, so all writes go through that one base method. No property
 * reads another, so they can be set in any order.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System.Collections.ObjectModel;
using System.Drawing;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Option collaboration viewmodel class.
    /// </summary>
    public class OptionCollaborationViewModel : OptionBaseViewModel, IOptionCollaborationViewModel
    {
        /// <summary>
        /// Starts as an empty collection instead of null, so a new instance can be enumerated at
        /// once. Only assigning null through the setter makes it null. Adding or removing reviewers
        /// changes this same instance and never goes through the setter.
        /// </summary>
        private ObservableCollection<IOptionReviewerViewModel> _collaborators = new ObservableCollection<IOptionReviewerViewModel>();
        private bool _reverseCollaborators;
        private bool _showPopup;
        /// <summary>
        /// The three section flags default to true, while ShowPopup and ReverseCollaborators
        /// default to false. A new instance therefore has every section switched on and the popup
        /// off.
        /// </summary>
        private bool _showEditingSection = true;
        private bool _showReviewingSection = true;
        private bool _showViewingSection = true;
        /// <summary>
        /// Defaults to 5. The setter stores any int as given, including zero or a negative number,
        /// with no clamping or check.
        /// </summary>
        private int _maxNumberFlyoutCollaborators = 5;
        /// <summary>
        /// The flyout initials default to a maroon background and a white foreground. Color is a
        /// struct, so each assignment stores its own copy of the value.
        /// </summary>
        private Color _numFlyoutInitialsBackground = Color.Maroon;
        private Color _numFlyoutInitialsForeground = Color.White;
        /// <summary>
        /// None of the four alignment fields has an initializer, so each starts at its enum's zero
        /// value. The button and palette option view models instead set explicit Left and Top
        /// defaults.
        /// </summary>
        private OptionVerticalAlignment _verticalAlignment;
        private OptionHorizontalAlignment _horizontalAlignment;
        private OptionVerticalAlignment _verticalContentAlignment;
        private OptionHorizontalAlignment _horizontalContentAlignment;

        /// <inheritdoc cref="IOptionCollaborationViewModel.Collaborators"/>
        public ObservableCollection<IOptionReviewerViewModel> Collaborators
        {
            // The getter returns the live collection rather than a copy, so callers that mutate it
            // change this view model's list directly.
            get => _collaborators;
            set => SetProperty(ref _collaborators, value);
        }

        /// <inheritdoc cref="IOptionCollaborationViewModel.ReverseCollaborators"/>
        public bool ReverseCollaborators
        {
            get => _reverseCollaborators;
            set => SetProperty(ref _reverseCollaborators, value);
        }

        /// <inheritdoc cref="IOptionCollaborationViewModel.ShowPopup"/>
        public bool ShowPopup
        {
            get => _showPopup;
            set => SetProperty(ref _showPopup, value);
        }

        /// <inheritdoc cref="IOptionCollaborationViewModel.ShowEditingSection"/>
        public bool ShowEditingSection
        {
            get => _showEditingSection;
            set => SetProperty(ref _showEditingSection, value);
        }

        /// <inheritdoc cref="IOptionCollaborationViewModel.ShowReviewingSection"/>
        public bool ShowReviewingSection
        {
            get => _showReviewingSection;
            set => SetProperty(ref _showReviewingSection, value);
        }

        /// <inheritdoc cref="IOptionCollaborationViewModel.ShowViewingSection"/>
        public bool ShowViewingSection
        {
            get => _showViewingSection;
            set => SetProperty(ref _showViewingSection, value);
        }

        /// <inheritdoc cref="IOptionCollaborationViewModel.MaxNumberFlyoutCollaborators"/>
        public int MaxNumberFlyoutCollaborators
        {
            get => _maxNumberFlyoutCollaborators;
            set => SetProperty(ref _maxNumberFlyoutCollaborators, value);
        }

        /// <inheritdoc cref="IOptionCollaborationViewModel.NumFlyoutInitialsBackground"/>
        public Color NumFlyoutInitialsBackground
        {
            get => _numFlyoutInitialsBackground;
            set => SetProperty(ref _numFlyoutInitialsBackground, value);
        }

        /// <inheritdoc cref="IOptionCollaborationViewModel.NumFlyoutInitialsForeground"/>
        public Color NumFlyoutInitialsForeground
        {
            get => _numFlyoutInitialsForeground;
            set => SetProperty(ref _numFlyoutInitialsForeground, value);
        }

        /// <inheritdoc cref="IOptionCollaborationViewModel.VerticalAlignment"/>
        public OptionVerticalAlignment VerticalAlignment
        {
            get => _verticalAlignment;
            set => SetProperty(ref _verticalAlignment, value);
        }

        /// <inheritdoc cref="IOptionCollaborationViewModel.HorizontalAlignment"/>
        public OptionHorizontalAlignment HorizontalAlignment
        {
            get => _horizontalAlignment;
            set => SetProperty(ref _horizontalAlignment, value);
        }

        /// <inheritdoc cref="IOptionCollaborationViewModel.HorizontalContentAlignment"/>
        public OptionHorizontalAlignment HorizontalContentAlignment
        {
            get => _horizontalContentAlignment;
            set => SetProperty(ref _horizontalContentAlignment, value);
        }

        /// <inheritdoc cref="IOptionCollaborationViewModel.VerticalContentAlignment"/>
        public OptionVerticalAlignment VerticalContentAlignment
        {
            get => _verticalContentAlignment;
            set => SetProperty(ref _verticalContentAlignment, value);
        }
    }
}

/*
 * Holds the settings for a title bar dropdown, including two lists of child option view models, as
 * settable properties with no logic of their own. Every setter passes its backing field by
 * reference to the SetProperty method inherited from OptionBaseViewModel. Both child lists start
 * as empty ObservableCollection instances, so a new object exposes usable, non-null lists to which
 * items can be added at once. The properties are independent, so they can be set in any order, and
 * fields without an initializer start at null, false, or the enum's zero value.
 */
using System.Collections.ObjectModel;

using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <inheritdoc cref="IOptionTitleBarDropdownViewModel" />
    public class OptionTitleBarDropdownViewModel : OptionBaseViewModel, IOptionTitleBarDropdownViewModel
    {
        private string _text;
        private object _imageKey;
        private object _imageSource;
        /// <summary>
        /// Image stretch starts explicitly at Uniform instead of the enum's zero value.
        /// </summary>
        private OptionStretch _imageStretch = OptionStretch.Uniform;
        private OptionLayoutPosition _imagePosition;
        /// <summary>
        /// Orientation has no initializer and starts at the zero value of OptionLayoutOrientation.
        /// </summary>
        private OptionLayoutOrientation _orientation;
        /// <summary>
        /// The carat is shown by default and placed at Bottom, unlike ImagePosition, which falls
        /// back to its zero value.
        /// </summary>
        private bool _showCarat = true;
        private OptionLayoutPosition _caratPosition = OptionLayoutPosition.Bottom;
        private OptionHorizontalAlignment _horizontalAlignment = OptionHorizontalAlignment.Center;
        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Center;
        private OptionTextWrapping _textWrapping = OptionTextWrapping.NoWrap;
        private OptionTextAlignment _textAlignment;
        private OptionTextTrimming _textTrimming;
        /// <summary>
        /// The dropdown opens at Bottom by default; Expanded and StaysOpen both start false.
        /// </summary>
        private OptionPlacementMode _dropdownPlacement = OptionPlacementMode.Bottom;
        /// <summary>
        /// Expanded is only stored here; nothing in this class opens or closes anything, or reacts
        /// to StaysOpen when it changes.
        /// </summary>
        private bool _expanded;
        private bool _staysOpen;
        private OptionButtonTreatment _buttonTreatment;
        private OptionButtonTextType _buttonTextType;
        private OptionBackgroundAnimation _animation;
        private bool _readOnly;
        /// <summary>
        /// Created eagerly so binding or adding items works without a null check. The Options
        /// setter can still swap in another instance, or null, because it puts no guard on the
        /// value.
        /// </summary>
        private ObservableCollection<IOptionBaseViewModel> _options = new ObservableCollection<IOptionBaseViewModel>();
        /// <summary>
        /// A separate instance from Options, so adding to one list never affects the other, even
        /// though both hold the same element type.
        /// </summary>
        private ObservableCollection<IOptionBaseViewModel> _buttonOptions = new ObservableCollection<IOptionBaseViewModel>();

        /// <inheritdoc />
        public ObservableCollection<IOptionBaseViewModel> Options
        {
            get => _options;
            // Replacing the whole collection goes through SetProperty, while adding or removing
            // items changes the existing instance in place and never reaches this setter.
            set => SetProperty(ref _options, value);
        }

        /// <inheritdoc />
        public OptionLayoutOrientation Orientation
        {
            get => _orientation;
            set => SetProperty(ref _orientation, value);
        }

        /// <inheritdoc />
        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        /// <inheritdoc />
        public object ImageKey
        {
            get => _imageKey;
            set => SetProperty(ref _imageKey, value);
        }

        /// <inheritdoc />
        public object ImageSource
        {
            get => _imageSource;
            set => SetProperty(ref _imageSource, value);
        }

        /// <inheritdoc />
        public OptionStretch ImageStretch
        {
            get => _imageStretch;
            set => SetProperty(ref _imageStretch, value);
        }

        /// <inheritdoc />
        public OptionLayoutPosition ImagePosition
        {
            get => _imagePosition;
            set => SetProperty(ref _imagePosition, value);
        }

        /// <inheritdoc />
        public OptionLayoutPosition CaratPosition
        {
            get => _caratPosition;
            set => SetProperty(ref _caratPosition, value);
        }

        /// <inheritdoc />
        public bool ShowCarat
        {
            get => _showCarat;
            set => SetProperty(ref _showCarat, value);
        }

        /// <inheritdoc />
        public OptionHorizontalAlignment HorizontalAlignment
        {
            get => _horizontalAlignment;
            set => SetProperty(ref _horizontalAlignment, value);
        }

        /// <inheritdoc />
        public OptionVerticalAlignment VerticalAlignment
        {
            get => _verticalAlignment;
            set => SetProperty(ref _verticalAlignment, value);
        }

        /// <inheritdoc />
        public OptionTextWrapping TextWrapping
        {
            get => _textWrapping;
            set => SetProperty(ref _textWrapping, value);
        }

        /// <inheritdoc />
        public OptionTextAlignment TextAlignment
        {
            get => _textAlignment;
            set => SetProperty(ref _textAlignment, value);
        }

        /// <inheritdoc />
        public OptionTextTrimming TextTrimming
        {
            get => _textTrimming;
            set => SetProperty(ref _textTrimming, value);
        }

        /// <inheritdoc />
        public OptionPlacementMode DropdownPlacement
        {
            get => _dropdownPlacement;
            set => SetProperty(ref _dropdownPlacement, value);
        }

        /// <inheritdoc />
        public bool Expanded
        {
            get => _expanded;
            set => SetProperty(ref _expanded, value);
        }

        /// <inheritdoc />
        public bool StaysOpen
        {
            get => _staysOpen;
            set => SetProperty(ref _staysOpen, value);
        }

        /// <inheritdoc />
        public OptionButtonTreatment ButtonTreatment
        {
            get => _buttonTreatment;
            set => SetProperty(ref _buttonTreatment, value);
        }

        /// <inheritdoc />
        public OptionButtonTextType ButtonTextType
        {
            get => _buttonTextType;
            set => SetProperty(ref _buttonTextType, value);
        }

        /// <inheritdoc />
        public ObservableCollection<IOptionBaseViewModel> ButtonOptions
        {
            get => _buttonOptions;
            // Same replace-versus-mutate rule as Options: only assigning a new collection passes
            // through SetProperty.
            set => SetProperty(ref _buttonOptions, value);
        }

        /// <inheritdoc />
        public OptionBackgroundAnimation Animation
        {
            get => _animation;
            set => SetProperty(ref _animation, value);
        }

        /// <inheritdoc />
        public bool ReadOnly
        {
            get => _readOnly;
            // ReadOnly is a plain stored flag, and no setter here consults it before accepting a
            // value.
            set => SetProperty(ref _readOnly, value);
        }
    }
}

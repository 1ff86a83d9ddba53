using System.Collections.ObjectModel;
using System.Windows.Input;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// This is the OptionSplitButtonViewModel class.
    /// Determines properties and methods that handle option base model related to split button.
    /// </summary>
    public class OptionSplitButtonViewModel : OptionBaseViewModel, IOptionSplitButtonViewModel
    {
        /// <summary>
        /// var <see cref="Options"/>
        /// </summary>
        private ObservableCollection<IOptionBaseViewModel> _options = new ObservableCollection<IOptionBaseViewModel>();

        /// <inheritdoc/>
        public ObservableCollection<IOptionBaseViewModel> Options
        {
            // Options starts as an empty collection, so a binding or caller can add entries
            // without first assigning one. It is never null unless a caller assigns null through
            // the setter.
            get => _options;
            // Assigning a new collection replaces the reference and raises a change notification.
            // Edits made inside the old collection after that are not seen by anything bound to
            // the new one.
            set => SetProperty(ref _options, value);
        }

        /// <summary>
        /// var <see cref="Text"/>
        /// </summary>
        private string _text;

        /// <inheritdoc/>
        public string Text
        {
            get => _text;
            // Text starts as null. Every setter here goes through SetProperty, so change
            // notification follows whatever rule the base class keeps for equal values.
            set => SetProperty(ref _text, value);
        }

        /// <summary>
        /// var <see cref="ImageKey"/>
        /// </summary>
        private object _imageKey;

        /// <inheritdoc/>
        public object ImageKey
        {
            get => _imageKey;
            // ImageKey and ImageSource are both typed as object and both start as null. Nothing in
            // this class chooses between them when both are set.
            set => SetProperty(ref _imageKey, value);
        }

        /// <summary>
        /// var <see cref="ImageSource"/>
        /// </summary>
        private object _imageSource;

        /// <inheritdoc/>
        public object ImageSource
        {
            get => _imageSource;
            set => SetProperty(ref _imageSource, value);
        }

        /// <summary>
        /// var <see cref="ImageStretch"/>
        /// </summary>
        private OptionStretch _imageStretch = OptionStretch.Uniform;

        /// <inheritdoc/>
        public OptionStretch ImageStretch
        {
            get => _imageStretch;
            // Uniform is the starting stretch, so an image keeps its proportions unless a caller
            // changes this value.
            set => SetProperty(ref _imageStretch, value);
        }

        /// <summary>
        /// var <see cref="ImageSize"/>
        /// </summary>
        private OptionImageSize _imageSize = OptionImageSize.Medium;

        /// <inheritdoc/>
        public OptionImageSize ImageSize
        {
            get => _imageSize;
            // Medium is the starting image size. ImageSizeConstraint and ImagePosition, which
            // follow, start at their enum defaults instead.
            set => SetProperty(ref _imageSize, value);
        }

        /// <summary>
        /// var <see cref="ImageSizeConstraint"/>
        /// </summary>
        private OptionImageSizeConstraint _imageSizeConstraint;

        /// <inheritdoc/>
        public OptionImageSizeConstraint ImageSizeConstraint
        {
            get => _imageSizeConstraint;
            set => SetProperty(ref _imageSizeConstraint, value);
        }

        /// <summary>
        /// var <see cref="ImagePosition"/>
        /// </summary>
        private OptionLayoutPosition _imagePosition;

        /// <inheritdoc/>
        public OptionLayoutPosition ImagePosition
        {
            get => _imagePosition;
            set => SetProperty(ref _imagePosition, value);
        }

        /// <summary>
        /// var <see cref="CaratPosition"/>
        /// </summary>
        private OptionLayoutPosition _caratPosition = OptionLayoutPosition.Right;

        /// <inheritdoc/>
        public OptionLayoutPosition CaratPosition
        {
            get => _caratPosition;
            // The caret starts on the right even though ImagePosition starts at its enum default,
            // so the two positions begin independent of each other.
            set => SetProperty(ref _caratPosition, value);
        }

        /// <summary>
        /// var <see cref="DropdownPlacement"/>
        /// </summary>
        private OptionPlacementMode _dropdownPlacement = OptionPlacementMode.Bottom;

        /// <inheritdoc/>
        public OptionPlacementMode DropdownPlacement
        {
            get => _dropdownPlacement;
            // The drop-down starts below the button, because Bottom is the explicit default here.
            set => SetProperty(ref _dropdownPlacement, value);
        }

        /// <summary>
        /// var <see cref="HorizontalAlignment"/>
        /// </summary>
        private OptionHorizontalAlignment _horizontalAlignment = OptionHorizontalAlignment.Stretch;

        /// <inheritdoc/>
        public OptionHorizontalAlignment HorizontalAlignment
        {
            get => _horizontalAlignment;
            // Both alignments start as Stretch rather than the enum default, so a new button fills
            // the space its container gives it.
            set => SetProperty(ref _horizontalAlignment, value);
        }

        /// <summary>
        /// var <see cref="VerticalAlignment"/>
        /// </summary>
        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Stretch;

        /// <inheritdoc/>
        public OptionVerticalAlignment VerticalAlignment
        {
            get => _verticalAlignment;
            set => SetProperty(ref _verticalAlignment, value);
        }

        /// <summary>
        /// var <see cref="Orientation"/>
        /// </summary>
        private OptionLayoutOrientation _orientation;

        /// <inheritdoc/>
        public OptionLayoutOrientation Orientation
        {
            get => _orientation;
            // Orientation has no explicit default here, unlike the tab item, which starts at
            // LeftToRight.
            set => SetProperty(ref _orientation, value);
        }

        /// <summary>
        /// var <see cref="Command"/>
        /// </summary>
        private ICommand _command;

        /// <inheritdoc/>
        public ICommand Command
        {
            get => _command;
            set => SetProperty(ref _command, value);
        }

        /// <summary>
        /// var <see cref="CommandParameter"/>
        /// </summary>
        private object _commandParameter;

        /// <inheritdoc/>
        public object CommandParameter
        {
            get => _commandParameter;
            // CommandParameter is stored next to Command, but nothing in this class links the two
            // or runs the command.
            set => SetProperty(ref _commandParameter, value);
        }

        /// <summary>
        /// var <see cref="Expanded"/>
        /// </summary>
        private bool _expanded;

        /// <inheritdoc/>
        public bool Expanded
        {
            get => _expanded;
            // Expanded, StaysOpen, Checked and Toggle are independent flags that all start false.
            // This class does not enforce any rule between them, such as Checked only having
            // meaning when Toggle is set.
            set => SetProperty(ref _expanded, value);
        }

        /// <summary>
        /// var <see cref="StaysOpen"/>
        /// </summary>
        private bool _staysOpen;

        /// <inheritdoc/>
        public bool StaysOpen
        {
            get => _staysOpen;
            set => SetProperty(ref _staysOpen, value);
        }

        /// <summary>
        /// var <see cref="Checked"/>
        /// </summary>
        private bool _checked;

        /// <inheritdoc/>
        public bool Checked
        {
            get => _checked;
            set => SetProperty(ref _checked, value);
        }

        /// <summary>
        /// var <see cref="Toggle"/>
        /// </summary>
        private bool _toggle;

        /// <inheritdoc/>
        public bool Toggle
        {
            get => _toggle;
            set => SetProperty(ref _toggle, value);
        }

        /// <summary>
        /// var <see cref="TextWrapping"/>
        /// </summary>
        private OptionTextWrapping _textWrapping = OptionTextWrapping.NoWrap;

        /// <inheritdoc/>
        public OptionTextWrapping TextWrapping
        {
            get => _textWrapping;
            // NoWrap is the explicit starting value, so long text stays on one line unless this
            // changes. Alignment and trimming keep their enum defaults.
            set => SetProperty(ref _textWrapping, value);
        }

        /// <summary>
        /// var <see cref="TextAlignment"/>
        /// </summary>
        private OptionTextAlignment _textAlignment;

        /// <inheritdoc/>
        public OptionTextAlignment TextAlignment
        {
            get => _textAlignment;
            set => SetProperty(ref _textAlignment, value);
        }

        /// <summary>
        /// var <see cref="TextTrimming"/>
        /// </summary>
        private OptionTextTrimming _textTrimming;

        /// <inheritdoc/>
        public OptionTextTrimming TextTrimming
        {
            get => _textTrimming;
            set => SetProperty(ref _textTrimming, value);
        }

        /// <summary>
        /// var <see cref="ButtonTreatment"/>
        /// </summary>
        private OptionButtonTreatment _buttonTreatment;

        /// <inheritdoc/>
        public OptionButtonTreatment ButtonTreatment
        {
            get => _buttonTreatment;
            set => SetProperty(ref _buttonTreatment, value);
        }

        /// <summary>
        /// var <see cref="ButtonTextType"/>
        /// </summary>
        private OptionButtonTextType _buttonTextType;

        /// <inheritdoc/>
        public OptionButtonTextType ButtonTextType
        {
            get => _buttonTextType;
            set => SetProperty(ref _buttonTextType, value);
        }

        /// <summary>
        /// var <see cref="Animation"/>
        /// </summary>
        private OptionBackgroundAnimation _animation = OptionBackgroundAnimation.Normal;

        /// <inheritdoc/>
        public OptionBackgroundAnimation Animation
        {
            get => _animation;
            // Normal is the explicit starting animation, while ButtonTreatment and ButtonTextType
            // keep their enum defaults.
            set => SetProperty(ref _animation, value);
        }

        /// <summary>
        /// var <see cref="ReadOnly"/>
        /// </summary>
        private bool _readOnly;

        /// <inheritdoc/>
        public bool ReadOnly
        {
            get => _readOnly;
            // ReadOnly is only stored here. Nothing in this class changes how Command or the other
            // setters behave because of it.
            set => SetProperty(ref _readOnly, value);
        }
    }
}

using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// A title bar styled split button options view model.
    /// </summary>
    public class OptionTitleBarSplitButtonViewModel : OptionBaseViewModel, IOptionTitleBarSplitButtonViewModel
    {
        private string _text;
        private object _imageKey;
        private object _imageSource;
        private OptionLayoutPosition _imagePosition;
        private OptionLayoutOrientation _orientation;
        /// <summary>
        /// The caret defaults to the trailing side and the dropdown opens to the left; every other
        /// layout field starts at its enum's zero value.
        /// </summary>
        private OptionLayoutPosition _caratPosition = OptionLayoutPosition.Trailing;
        private OptionPlacementMode _dropdownPlacement = OptionPlacementMode.Left;
        private OptionHorizontalAlignment _horizontalAlignment = OptionHorizontalAlignment.Stretch;
        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Stretch;
        /// <summary>
        /// The list starts empty rather than null, so a view can bind to it and a caller can add
        /// items without first assigning a collection.
        /// </summary>
        private ObservableCollection<IOptionBaseViewModel> _options = new ObservableCollection<IOptionBaseViewModel>();
        private object _commandParameter;
        private ICommand _command;
        private bool _expanded;
        private bool _staysOpen;
        private bool _checked;
        private bool _toggle;
        /// <summary>
        /// Text wraps by default, while alignment and trimming start at their enum's zero value.
        /// </summary>
        private OptionTextWrapping _textWrapping = OptionTextWrapping.Wrap;
        private OptionTextAlignment _textAlignment;
        private OptionTextTrimming _textTrimming;
        private OptionButtonTreatment _buttonTreatment;
        private OptionButtonTextType _buttonTextType;
        private OptionBackgroundAnimation _animation;
        private bool _readOnly;

        /// <summary>
        /// Gets or sets the options.
        /// </summary>
        public ObservableCollection<IOptionBaseViewModel> Options
        {
            get { return _options; }
            // Assigning a new collection raises a change for Options itself; adding to or removing
            // from the current collection only raises the collection's own events.
            set { SetProperty(ref _options, value); }
        }

        /// <summary>
        /// Gets or sets the orientation.
        /// </summary>
        public OptionLayoutOrientation Orientation
        {
            get { return _orientation; }
            set { SetProperty(ref _orientation, value); }
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        public string Text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }

        /// <summary>
        /// Gets or sets the image key.
        /// </summary>
        public object ImageKey
        {
            get { return _imageKey; }
            set { SetProperty(ref _imageKey, value); }
        }

        /// <summary>
        /// Gets or sets the image source.
        /// </summary>
        public object ImageSource
        {
            get { return _imageSource; }
            set { SetProperty(ref _imageSource, value); }
        }

        /// <summary>
        /// Gets or sets the image stretch.
        /// </summary>
        public OptionStretch ImageStretch
        {
            get { return _imageStretch; }
            set { SetProperty(ref _imageStretch, value); }
        }

        /// <summary>
        /// The field is declared after its property, but it still starts as Uniform because field
        /// initializers run before any property can be read.
        /// </summary>
        private OptionStretch _imageStretch = OptionStretch.Uniform;

        /// <summary>
        /// Gets or sets the image position.
        /// </summary>
        public OptionLayoutPosition ImagePosition
        {
            get { return _imagePosition; }
            set { SetProperty(ref _imagePosition, value); }
        }

        /// <summary>
        /// Gets or sets the carat position.
        /// </summary>
        public OptionLayoutPosition CaratPosition
        {
            get { return _caratPosition; }
            set { SetProperty(ref _caratPosition, value); }
        }

        /// <summary>
        /// Gets or sets the dropdown placement.
        /// </summary>
        public OptionPlacementMode DropdownPlacement
        {
            get { return _dropdownPlacement; }
            set { SetProperty(ref _dropdownPlacement, value); }
        }

        /// <summary>
        /// Gets or sets the horizontal alignment.
        /// </summary>
        public OptionHorizontalAlignment HorizontalAlignment
        {
            get { return _horizontalAlignment; }
            set { SetProperty(ref _horizontalAlignment, value); }
        }

        /// <summary>
        /// Gets or sets the vertical alignment.
        /// </summary>
        public OptionVerticalAlignment VerticalAlignment
        {
            get { return _verticalAlignment; }
            set { SetProperty(ref _verticalAlignment, value); }
        }

        /// <summary>
        /// Gets or sets the command.
        /// </summary>
        public ICommand Command
        {
            get { return _command; }
            // Command and CommandParameter are separate properties, so a view can see a change to
            // one before the other has been set.
            set { SetProperty(ref _command, value); }
        }

        /// <summary>
        /// Gets or sets the command parameter.
        /// </summary>
        public object CommandParameter
        {
            get { return _commandParameter; }
            set { SetProperty(ref _commandParameter, value); }
        }

        /// <summary>
        /// Gets or sets the expanded.
        /// </summary>
        public bool Expanded
        {
            get { return _expanded; }
            // Expanded is an ordinary settable flag; nothing here opens or closes the dropdown or
            // relates it to StaysOpen.
            set { SetProperty(ref _expanded, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether stays open.
        /// </summary>
        public bool StaysOpen
        {
            get { return _staysOpen; }
            set { SetProperty(ref _staysOpen, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether checked.
        /// </summary>
        public bool Checked
        {
            get { return _checked; }
            // Checked is stored whatever Toggle is set to; no code in this class makes one depend
            // on the other.
            set { SetProperty(ref _checked, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether toggle.
        /// </summary>
        public bool Toggle
        {
            get { return _toggle; }
            set { SetProperty(ref _toggle, value); }
        }

        /// <summary>
        /// Gets or sets the behavior of text wrapping when reaching the edge of its containing box.
        /// </summary>
        public OptionTextWrapping TextWrapping
        {
            get { return _textWrapping; }
            set { SetProperty(ref _textWrapping, value); }
        }

        /// <summary>
        /// Gets or sets how the text should be aligned in the containing block.
        /// </summary>
        public OptionTextAlignment TextAlignment
        {
            get { return _textAlignment; }
            set { SetProperty(ref _textAlignment, value); }
        }

        /// <summary>
        /// Gets or sets how the text containing the block is trimmed when it overflows the edge of the text container. 
        /// </summary>
        public OptionTextTrimming TextTrimming
        {
            get { return _textTrimming; }
            set { SetProperty(ref _textTrimming, value); }
        }

        /// <summary>
        /// Gets or sets the button treatment mode.
        /// </summary>
        public OptionButtonTreatment ButtonTreatment
        {
            get { return _buttonTreatment; }
            set { SetProperty(ref _buttonTreatment, value); }
        }

        /// <summary>
        /// Gets or sets the button text type.
        /// </summary>
        public OptionButtonTextType ButtonTextType
        {
            get { return _buttonTextType; }
            set { SetProperty(ref _buttonTextType, value); }
        }

        /// <summary>
        /// Gets or sets the animation.
        /// </summary>
        public OptionBackgroundAnimation Animation
        {
            get { return _animation; }
            set { SetProperty(ref _animation, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether read only.
        /// </summary>
        public bool ReadOnly
        {
            get { return _readOnly; }
            // ReadOnly is only stored and reported here; Command can still be set and invoked
            // while it is true.
            set { SetProperty(ref _readOnly, value); }
        }
    }
}

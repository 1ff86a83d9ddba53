using System.ComponentModel;
using System.Windows.Input;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// A toggle button options view model.
    /// </summary>
    public class OptionToggleButtonViewModel : OptionBaseViewModel, IOptionToggleButtonViewModel
    {
        private string _text;
        private object _imageKey;
        private object _imageSource;
        private ICommand _command;
        /// <summary>
        /// The field name keeps its spelling as it stands; CommandParameter is the only member that
        /// reads or writes it.
        /// </summary>
        private object _comandParameter;
        /// <summary>
        /// Unlike the split button, this button starts with a 16-size image, horizontal alignment
        /// at its enum's zero value, and Toggle already true.
        /// </summary>
        private OptionStretch _imageStretch = OptionStretch.Uniform;
        private OptionImageSize _imageSize = OptionImageSize.Size16;
        private OptionImageSizeConstraint _imageSizeConstraint;
        private OptionLayoutPosition _imagePosition;
        private OptionLayoutPosition _indicatorPosition;
        private OptionIndicatorTreatment _indicatorTreatment;
        private bool _checked;
        private OptionHorizontalAlignment _horizontalAlignment;
        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Stretch;
        /// <summary>
        /// Toggle starts as true, so a new instance acts as a toggle without any further setup.
        /// </summary>
        private bool _toggle = true;
        private OptionTextWrapping _textWrapping = OptionTextWrapping.Wrap;
        private OptionTextAlignment _textAlignment;
        private OptionTextTrimming _textTrimming;
        /// <summary>
        /// Group starts as null; nothing in this class checks other buttons in the same group or
        /// clears their Checked state.
        /// </summary>
        private string _group;
        private OptionButtonTreatment _buttonTreatment;
        private OptionButtonTextType _buttonTextType;
        private OptionBackgroundAnimation _animation;
        private bool _readOnly;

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
        /// Gets or sets the command.
        /// </summary>
        public ICommand Command
        {
            get { return _command; }
            set { SetProperty(ref _command, value); }
        }

        /// <summary>
        /// Gets or sets the command parameter.
        /// </summary>
        public object CommandParameter
        {
            get { return _comandParameter; }
            set { SetProperty(ref _comandParameter, value); }
        }

        /// <summary>
        /// Gets or sets the image size.
        /// </summary>
        public OptionImageSize ImageSize
        {
            get { return _imageSize; }
            set { SetProperty(ref _imageSize, value); }
        }

        /// <summary>
        /// Gets or sets the image size constraint.
        /// </summary>
        public OptionImageSizeConstraint ImageSizeConstraint
        {
            get { return _imageSizeConstraint; }
            set { SetProperty(ref _imageSizeConstraint, value); }
        }

        /// <summary>
        /// Gets or sets the image position.
        /// </summary>
        public OptionLayoutPosition ImagePosition
        {
            get { return _imagePosition; }
            set { SetProperty(ref _imagePosition, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether checked.
        /// </summary>
        public bool Checked
        {
            get { return _checked; }
            // Setting Checked stores the value and notifies the view; the shown code never changes
            // it in response to Toggle, Group or ReadOnly.
            set { SetProperty(ref _checked, value); }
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
        /// Gets or sets the indicator position.
        /// </summary>
        public OptionLayoutPosition IndicatorPosition
        {
            get { return _indicatorPosition; }
            set { SetProperty(ref _indicatorPosition, value); }
        }

        /// <summary>
        /// Gets or sets the indicator treatment.
        /// </summary>
        public OptionIndicatorTreatment IndicatorTreatment
        {
            get { return _indicatorTreatment; }
            // IndicatorPosition and IndicatorTreatment both start at their enum's zero value until
            // a caller sets them.
            set { SetProperty(ref _indicatorTreatment, value); }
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
        /// Gets or sets the group.
        /// </summary>
        public string Group
        {
            get { return _group; }
            set { SetProperty(ref _group, value); }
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
            set { SetProperty(ref _readOnly, value); }
        }
    }
}

/*
 * Holds the bindable state of a warning button option: its label and text layout, its image, the
 * command it runs, toggle and checked state, styling choices and two warning-level flags. Every
 * property is a plain field behind a SetProperty setter, so no property depends on another and no
 * value is checked or adjusted on assignment.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Class representing a warning button option.
    /// </summary>
    public class OptionWarningButtonViewModel : OptionBaseViewModel, IOptionWarningButtonViewModel
    {
        private string _text;
        private object _imageKey;
        private object _imageSource;
        /// <summary>
        /// Images start scaled uniformly rather than at the enum's zero member, so a new button
        /// shows this stretch until something assigns another.
        /// </summary>
        private OptionStretch _imageStretch = OptionStretch.Uniform;
        private ICommand _command;
        private object _commandParameter;
        /// <summary>
        /// Image size starts as Small; the image size constraint and position below have no
        /// initializer, so they begin at their enum's zero member.
        /// </summary>
        private OptionImageSize _imageSize = OptionImageSize.Small;
        private OptionImageSizeConstraint _imageSizeConstraint;
        private OptionLayoutPosition _imagePosition;
        private bool _checked;
        /// <summary>
        /// Content is centered both ways by default, unlike the stretch defaults used by
        /// OptionWrapContainerViewModel.
        /// </summary>
        private OptionHorizontalAlignment _horizontalAlignment = OptionHorizontalAlignment.Center;
        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Center;
        /// <summary>
        /// Toggle and Checked are stored separately; this class neither clears Checked when Toggle
        /// is false nor flips Checked when Command runs.
        /// </summary>
        private bool _toggle;
        /// <summary>
        /// Text starts unwrapped; alignment, trimming, treatment, text type and animation have no
        /// initializer and start at their enum's zero member.
        /// </summary>
        private OptionTextWrapping _textWrapping = OptionTextWrapping.NoWrap;
        private OptionTextAlignment _textAlignment;
        private OptionTextTrimming _textTrimming;
        private OptionButtonTreatment _buttonTreatment;
        private OptionButtonTextType _buttonTextType;
        private OptionBackgroundAnimation _animation;
        private bool _readOnly;
        /// <summary>
        /// The two warning-level flags are independent: setting one leaves the other as it was, so
        /// both can be true at once.
        /// </summary>
        private bool _highestWarningLevel;
        private bool _mediumWarningLevel;

        /// <inheritdoc />
        public string Text
        {
            get => _text;
            // SetProperty takes the backing field by ref so it can write the new value itself; no
            // property name is passed here, yet OptionXmlPanelViewModel's handler matches
            // PropertyName against nameof its properties, which relies on SetProperty supplying
            // the name.
            set => SetProperty(ref _text, value);
        }

        /// <inheritdoc />
        public object ImageKey
        {
            get => _imageKey;
            // ImageKey and ImageSource are both untyped and held separately; setting one never
            // clears or overrides the other here.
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
        public ICommand Command
        {
            get => _command;
            // Command and CommandParameter are stored as given, null included; nothing in this
            // class calls Execute or CanExecute.
            set => SetProperty(ref _command, value);
        }

        /// <inheritdoc />
        public object CommandParameter
        {
            get => _commandParameter;
            set => SetProperty(ref _commandParameter, value);
        }

        /// <inheritdoc />
        public OptionImageSize ImageSize
        {
            get => _imageSize;
            set => SetProperty(ref _imageSize, value);
        }

        /// <inheritdoc />
        public OptionImageSizeConstraint ImageSizeConstraint
        {
            get => _imageSizeConstraint;
            set => SetProperty(ref _imageSizeConstraint, value);
        }

        /// <inheritdoc />
        public OptionLayoutPosition ImagePosition
        {
            get => _imagePosition;
            set => SetProperty(ref _imagePosition, value);
        }

        /// <inheritdoc />
        public bool Checked
        {
            get => _checked;
            set => SetProperty(ref _checked, value);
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
        public bool Toggle
        {
            get => _toggle;
            set => SetProperty(ref _toggle, value);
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
        public OptionBackgroundAnimation Animation
        {
            get => _animation;
            set => SetProperty(ref _animation, value);
        }

        /// <inheritdoc />
        public bool ReadOnly
        {
            get => _readOnly;
            // ReadOnly is only stored; this class does not block Command or any setter while it is
            // true.
            set => SetProperty(ref _readOnly, value);
        }
        
        /// <inheritdoc />
        public bool HighestWarningLevel
        { 
            get => _highestWarningLevel;
            set => SetProperty(ref _highestWarningLevel, value);
        }

        /// <inheritdoc />
        public bool MediumWarningLevel
        {
            get => _mediumWarningLevel;
            set => SetProperty(ref _mediumWarningLevel, value);
        }
    }
}

/*
 * Holds the settings for a title bar button as a set of settable properties, with no behaviour of
 * its own. Each property pairs with a private backing field, and each setter hands that field by
 * reference, with the new value, to the SetProperty method inherited from OptionBaseViewModel. No
 * property reads or changes another, so values may be assigned in any order. Fields without an
 * initializer start at their type's default: null, false, or the enum's zero value.
 */
using System.Windows.Input;

using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <inheritdoc cref="IOptionTitleBarButtonViewModel" />
    public class OptionTitleBarButtonViewModel : OptionBaseViewModel, IOptionTitleBarButtonViewModel
    {
        private string _text;
        private object _imageKey;
        private object _imageSource;
        /// <summary>
        /// Image stretch starts explicitly at Uniform rather than at the enum's zero value.
        /// </summary>
        private OptionStretch _imageStretch = OptionStretch.Uniform;
        /// <summary>
        /// Starts null; this class only stores the command and its parameter and never invokes it.
        /// </summary>
        private ICommand _command;
        private object _commandParameter;
        /// <summary>
        /// With no initializer, ImagePosition begins at the zero value of OptionLayoutPosition.
        /// </summary>
        private OptionLayoutPosition _imagePosition;
        /// <summary>
        /// Checked and Toggle are stored independently, so setting Checked is accepted whether or
        /// not Toggle is true.
        /// </summary>
        private bool _checked;
        /// <summary>
        /// Both alignments default to Center, so content is centred on both axes until changed.
        /// </summary>
        private OptionHorizontalAlignment _horizontalAlignment = OptionHorizontalAlignment.Center;
        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Center;
        private bool _toggle;
        /// <summary>
        /// Wrapping defaults explicitly to NoWrap, while alignment and trimming below fall back to
        /// their zero values.
        /// </summary>
        private OptionTextWrapping _textWrapping = OptionTextWrapping.NoWrap;
        private OptionTextAlignment _textAlignment;
        private OptionTextTrimming _textTrimming;
        private OptionButtonTreatment _buttonTreatment;
        private OptionButtonTextType _buttonTextType;
        private OptionBackgroundAnimation _animation;
        /// <summary>
        /// ReadOnly is only a stored flag here; no setter in this class checks it before accepting
        /// a value.
        /// </summary>
        private bool _readOnly;
        private OptionButtonClickMode _clickMode;

        /// <inheritdoc />
        public string Text
        {
            get => _text;
            // Every setter below follows this shape: the backing field is passed by ref so
            // SetProperty can write the new value into it.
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
        public ICommand Command
        {
            get => _command;
            set => SetProperty(ref _command, value);
        }

        /// <inheritdoc />
        public object CommandParameter
        {
            get => _commandParameter;
            set => SetProperty(ref _commandParameter, value);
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
            set => SetProperty(ref _readOnly, value);
        }

        /// <inheritdoc />
        public OptionButtonClickMode ClickMode
        {
            get => _clickMode;
            // ClickMode starts at its enum's zero value, as the field has no initializer.
            set => SetProperty(ref _clickMode, value);
        }
    }
}

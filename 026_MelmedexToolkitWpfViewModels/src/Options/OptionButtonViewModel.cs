/*
 * Holds the look and behaviour settings of a button-style option as read/write properties that
 * implement IOptionButtonViewModel. Each setter hands its backing field by reference to
 * SetProperty, which is inherited from OptionBaseViewModel, so that base method alone decides how
 * a new value is stored and reported. No property reads or changes another, and the class has no
 * logic beyond storing values. It is excluded from code coverage measurement.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <inheritdoc/>
    [ExcludeFromCodeCoverage]
    public class OptionButtonViewModel : OptionBaseViewModel, IOptionButtonViewModel
    {
        /// <summary>
        /// Reference-typed fields like this one start as null, which matches the DefaultValue(null)
        /// on their properties.
        /// </summary>
        private string _text;
        /// <summary>
        /// Typed as object, so any key value can be stored; nothing here checks its type.
        /// </summary>
        private object _imageKey;
        private object _imageSource;
        /// <summary>
        /// Initialised to the value its DefaultValue attribute names, so the start value and the
        /// declared default agree; the same holds for _imageSize, both alignment fields and
        /// _textWrapping.
        /// </summary>
        private OptionStretch _imageStretch = OptionStretch.Uniform;
        /// <summary>
        /// Stored as given; this class never invokes the command or passes CommandParameter to it.
        /// </summary>
        private ICommand _command;
        private object _commandParameter;
        private OptionImageSize _imageSize = OptionImageSize.Size16;
        /// <summary>
        /// Has no initializer: DefaultValue is metadata only and does not set a field, so this
        /// field and the other enum fields without initializers begin at their enum's zero value.
        /// </summary>
        private OptionImageSizeConstraint _imageSizeConstraint;
        private OptionLayoutPosition _imagePosition;
        /// <summary>
        /// _checked and _toggle are independent flags; setting one never changes the other.
        /// </summary>
        private bool _checked;
        private OptionHorizontalAlignment _horizontalAlignment = OptionHorizontalAlignment.Center;
        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Center;
        private bool _toggle;
        private OptionTextWrapping _textWrapping = OptionTextWrapping.NoWrap;
        private OptionTextAlignment _textAlignment;
        private OptionTextTrimming _textTrimming;
        private OptionButtonTreatment _buttonTreatment;
        private OptionButtonTextType _buttonTextType;
        private OptionBackgroundAnimation _animation;
        /// <summary>
        /// Stored only; no setter in this class checks ReadOnly before it accepts a value.
        /// </summary>
        private bool _readOnly;
        private OptionButtonClickMode _clickMode;

        /// <inheritdoc/>
        [DefaultValue(null)]
        public string Text
        {
            get { return _text; }

            set
            {
                // Passing the field by ref lets SetProperty do the assignment in the base class,
                // so every setter stays a single call.
                SetProperty(ref _text, value);
            }
        }

        /// <inheritdoc/>
        [DefaultValue(null)]
        public object ImageKey
        {
            get { return _imageKey; }

            set
            {
                SetProperty(ref _imageKey, value);
            }
        }

        /// <inheritdoc/>
        [DefaultValue(null)]
        public object ImageSource
        {
            get { return _imageSource; }

            set
            {
                // ImageKey and ImageSource can both be set at once; assigning one does not clear
                // the other.
                SetProperty(ref _imageSource, value);
            }
        }

        /// <inheritdoc/>
        [DefaultValue(OptionStretch.Uniform)]
        public OptionStretch ImageStretch
        {
            get { return _imageStretch; }

            set
            {
                SetProperty(ref _imageStretch, value);
            }
        }

        /// <inheritdoc/>
        [DefaultValue(null)]
        public ICommand Command
        {
            get { return _command; }

            set
            {
                SetProperty(ref _command, value);
            }
        }

        /// <inheritdoc/>
        [DefaultValue(null)]
        public object CommandParameter
        {
            get { return _commandParameter; }
            set
            {
                SetProperty(ref _commandParameter, value);
            }
        }

        /// <inheritdoc/>
        [DefaultValue(OptionImageSize.Size16)]
        public OptionImageSize ImageSize
        {
            get { return _imageSize; }

            set
            {
                SetProperty(ref _imageSize, value);
            }
        }

        /// <inheritdoc/>
        [DefaultValue(OptionImageSizeConstraint.BothWidthAndHeight)]
        public OptionImageSizeConstraint ImageSizeConstraint
        {
            // Returns the zero value of OptionImageSizeConstraint until it is set, because the
            // field has no initializer, whatever the DefaultValue attribute declares.
            get { return _imageSizeConstraint; }

            set
            {
                SetProperty(ref _imageSizeConstraint, value);
            }
        }

        /// <inheritdoc/>
        [DefaultValue(OptionLayoutPosition.Left)]
        public OptionLayoutPosition ImagePosition
        {
            // Like ImageSizeConstraint, returns the enum's zero value until it is first assigned.
            get { return _imagePosition; }

            set
            {
                SetProperty(ref _imagePosition, value);
            }
        }

        /// <inheritdoc/>
        [DefaultValue(false)]
        public bool Checked
        {
            get { return _checked; }

            set
            {
                // Any bool is accepted here, whether Toggle is true or false.
                SetProperty(ref _checked, value);
            }
        }

        /// <inheritdoc/>
        [DefaultValue(OptionHorizontalAlignment.Center)]
        public OptionHorizontalAlignment HorizontalAlignment
        {
            get { return _horizontalAlignment; }

            set
            {
                SetProperty(ref _horizontalAlignment, value);
            }
        }

        /// <inheritdoc/>
        [DefaultValue(OptionVerticalAlignment.Center)]
        public OptionVerticalAlignment VerticalAlignment
        {
            get { return _verticalAlignment; }

            set
            {
                SetProperty(ref _verticalAlignment, value);
            }
        }

        /// <inheritdoc/>
        [DefaultValue(false)]
        public bool Toggle
        {
            get { return _toggle; }

            set
            {
                // Changing Toggle leaves Checked as it is.
                SetProperty(ref _toggle, value);
            }
        }

        /// <inheritdoc/>
        [DefaultValue(OptionTextWrapping.NoWrap)]
        public OptionTextWrapping TextWrapping
        {
            get { return _textWrapping; }

            set
            {
                SetProperty(ref _textWrapping, value);
            }
        }

        /// <inheritdoc/>
        [DefaultValue(OptionTextAlignment.Left)]
        public OptionTextAlignment TextAlignment
        {
            // Reads the uninitialised _textAlignment, so it returns the enum's zero value until a
            // value is assigned.
            get { return _textAlignment; }

            set
            {
                SetProperty(ref _textAlignment, value);
            }
        }

        /// <inheritdoc/>
        [DefaultValue(OptionTextTrimming.None)]
        public OptionTextTrimming TextTrimming
        {
            get { return _textTrimming; }

            set
            {
                SetProperty(ref _textTrimming, value);
            }
        }

        /// <inheritdoc/>
        [DefaultValue(OptionButtonTreatment.Default)]
        public OptionButtonTreatment ButtonTreatment
        {
            get { return _buttonTreatment; }

            set
            {
                SetProperty(ref _buttonTreatment, value);
            }
        }

        /// <inheritdoc/>
        [DefaultValue(OptionButtonTextType.Default)]
        public OptionButtonTextType ButtonTextType
        {
            get { return _buttonTextType; }

            set
            {
                SetProperty(ref _buttonTextType, value);
            }
        }

        /// <inheritdoc/>
        [DefaultValue(OptionBackgroundAnimation.None)]
        public OptionBackgroundAnimation Animation
        {
            get { return _animation; }

            set
            {
                SetProperty(ref _animation, value);
            }
        }

        /// <inheritdoc/>
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return _readOnly; }

            set
            {
                // Setting ReadOnly does not lock the other properties; their setters still accept
                // values.
                SetProperty(ref _readOnly, value);
            }
        }

        /// <inheritdoc/>
        [DefaultValue(OptionButtonClickMode.Release)]
        public OptionButtonClickMode ClickMode
        {
            // Returns the zero value of OptionButtonClickMode until it is assigned, because
            // _clickMode has no initializer.
            get { return _clickMode; }

            set
            {
                SetProperty(ref _clickMode, value);
            }
        }
    }
}

/*
 * Holds the settings for a colour button option: caption text, image key, source, size,
 * constraint, position and stretch, a command, text layout, button styling, an animation, a
 * read-only flag and a starting colour. Each property returns its private field and writes it
 * through SetProperty inherited from OptionBaseViewModel. Seven of them are virtual, so a subclass
 * can replace their logic: Text, ImageKey, Command, ImageSize, ImagePosition, HorizontalAlignment
 * and VerticalAlignment. The rest cannot be overridden. No property reads another, so the order of
 * setting does not matter.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System.Drawing;
using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Option color button view model class.
    /// </summary>
    public class OptionColorButtonViewModel : OptionBaseViewModel, IOptionColorButtonViewModel
    {
        private string _text;
        /// <summary>
        /// The explicit defaults are Uniform stretch, Medium image size, Left and Top alignment and
        /// NoWrap text. The fields without an initializer start at their enum's zero value:
        /// _imageSizeConstraint, _imagePosition, and the text alignment, trimming and button style
        /// enums.
        /// </summary>
        private OptionStretch _imageStretch = OptionStretch.Uniform;
        private OptionImageSize _imageSize = OptionImageSize.Medium;
        private object _imageKey;
        private object _imageSource;
        /// <summary>
        /// Null until assigned. The class never executes the command; it only stores the ICommand
        /// for whatever reads Command.
        /// </summary>
        private ICommand _command;
        private OptionImageSizeConstraint _imageSizeConstraint;
        private OptionLayoutPosition _imagePosition;
        private OptionHorizontalAlignment _horizontalAlignment = OptionHorizontalAlignment.Left;
        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Top;
        private OptionTextWrapping _textWrapping = OptionTextWrapping.NoWrap;
        private OptionTextAlignment _textAlignment;
        private OptionTextTrimming _textTrimming;
        private OptionButtonTreatment _buttonTreatment;
        private OptionButtonTextType _buttonTextType;
        private OptionBackgroundAnimation _animation;
        /// <summary>
        /// False by default. The flag is only stored, and it does not stop any setter in this class
        /// from accepting new values.
        /// </summary>
        private bool _readOnly;
        /// <summary>
        /// Starts as black rather than the struct default, Color.Empty, so InitialColor holds a
        /// named colour even if it is never set.
        /// </summary>
        private Color _initialColor = Color.Black;

        /// <inheritdoc cref="IOptionColorButtonViewModel.Text"/>
        public virtual string Text
        {
            // An override of this virtual property that never calls base skips both _text and
            // SetProperty, so the field and the overridden value can then differ.
            get => _text;
            set => SetProperty(ref _text, value);
        }

        /// <inheritdoc cref="IOptionColorButtonViewModel.ImageKey"/>
        public virtual object ImageKey
        {
            get => _imageKey;
            set => SetProperty(ref _imageKey, value);
        }

        /// <inheritdoc cref="IOptionColorButtonViewModel.ImageSource"/>
        public object ImageSource
        {
            get => _imageSource;
            set => SetProperty(ref _imageSource, value);
        }

        /// <inheritdoc cref="IOptionColorButtonViewModel.ImageStretch"/>
        public OptionStretch ImageStretch
        {
            get => _imageStretch;
            set => SetProperty(ref _imageStretch, value);
        }

        /// <inheritdoc cref="IOptionColorButtonViewModel.Command"/>
        public virtual ICommand Command
        {
            // Replacing the command goes through SetProperty like any other value. The old
            // ICommand is simply dropped from this field.
            get => _command;
            set => SetProperty(ref _command, value);
        }

        /// <inheritdoc cref="IOptionColorButtonViewModel.ImageSize"/>
        public virtual OptionImageSize ImageSize
        {
            get => _imageSize;
            set => SetProperty(ref _imageSize, value);
        }

        /// <inheritdoc cref="IOptionColorButtonViewModel.ImageSizeConstraint"/>
        public OptionImageSizeConstraint ImageSizeConstraint
        {
            get => _imageSizeConstraint;
            set => SetProperty(ref _imageSizeConstraint, value);
        }

        /// <inheritdoc cref="IOptionColorButtonViewModel.ImagePosition"/>
        public virtual OptionLayoutPosition ImagePosition
        {
            get => _imagePosition;
            set => SetProperty(ref _imagePosition, value);
        }

        /// <inheritdoc cref="IOptionColorButtonViewModel.HorizontalAlignment"/>
        public virtual OptionHorizontalAlignment HorizontalAlignment
        {
            get => _horizontalAlignment;
            set => SetProperty(ref _horizontalAlignment, value);
        }

        /// <inheritdoc cref="IOptionColorButtonViewModel.VerticalAlignment"/>
        public virtual OptionVerticalAlignment VerticalAlignment
        {
            get => _verticalAlignment;
            set => SetProperty(ref _verticalAlignment, value);
        }

        /// <inheritdoc cref="IOptionColorButtonViewModel.TextWrapping"/>
        public OptionTextWrapping TextWrapping
        {
            get => _textWrapping;
            set => SetProperty(ref _textWrapping, value);
        }

        /// <inheritdoc cref="IOptionColorButtonViewModel.TextAlignment"/>
        public OptionTextAlignment TextAlignment
        {
            get => _textAlignment;
            set => SetProperty(ref _textAlignment, value);
        }

        /// <inheritdoc cref="IOptionColorButtonViewModel.TextTrimming"/>
        public OptionTextTrimming TextTrimming
        {
            get => _textTrimming;
            set => SetProperty(ref _textTrimming, value);
        }

        /// <inheritdoc cref="IOptionColorButtonViewModel.ButtonTreatment"/>
        public OptionButtonTreatment ButtonTreatment
        {
            get => _buttonTreatment;
            set => SetProperty(ref _buttonTreatment, value);
        }

        /// <inheritdoc cref="IOptionColorButtonViewModel.ButtonTextType"/>
        public OptionButtonTextType ButtonTextType
        {
            get => _buttonTextType;
            set => SetProperty(ref _buttonTextType, value);
        }

        /// <inheritdoc cref="IOptionColorButtonViewModel.Animation"/>
        public OptionBackgroundAnimation Animation
        {
            get => _animation;
            set => SetProperty(ref _animation, value);
        }

        /// <inheritdoc cref="IOptionColorButtonViewModel.ReadOnly"/>
        public bool ReadOnly
        {
            get => _readOnly;
            set => SetProperty(ref _readOnly, value);
        }

        /// <inheritdoc cref="IOptionColorButtonViewModel.InitialColor"/>
        public Color InitialColor
        {
            get => _initialColor;
            set => SetProperty(ref _initialColor, value);
        }
    }
}

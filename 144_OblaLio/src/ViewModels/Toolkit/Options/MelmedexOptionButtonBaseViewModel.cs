/*
 * Button view model that mirrors a UICommand: OnUpdate copies the command's checked state, text
 * and image key into properties that raise change notifications through SetProperty. Whether text
 * and image are shown is fixed at construction and decides which values OnUpdate copies. The view
 * model also serves as its own Command, and Image passes straight through to the underlying
 * UICommand.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System.Windows.Input;
using OblaLio.UICommands;

namespace OblaLio.ViewModels.Toolkit.Options
{
    abstract class MelmedexOptionButtonBaseViewModel : MelmedexOptionCommandViewModel
    {
        private string _text;
        private object _imageKey;
        private ICommand _command;
        private OptionImageSize _imageSize;
        private OptionImageSizeConstraint _imageSizeConstraint;
        private OptionLayoutPosition _imagePosition;
        private bool _checked;
        private bool _toggle;
        private OptionHorizontalAlignment _horizontalAlignment;
        private OptionVerticalAlignment _verticalAlignment;
        private OptionTextAlignment _textAlignment;
        private OptionTextWrapping _textWrapping;
        private OptionBackgroundAnimation _animation;
        private OptionButtonTreatment _buttonTreatment;
        /// <summary>
        /// Fixed at construction; OnUpdate reads them on every refresh.
        /// </summary>
        private readonly bool _showText;
        private readonly bool _showImage;
        private readonly MelmedexOptionCommandImageManager _imageManager;
        private OptionStretch _imageStretch;
        private OptionTextTrimming _textTrimming;

        /// <summary>
        /// A button running the command of that name, showing its text and/or image; a command
        /// image that is a bitmap becomes a toolkit image resource. Takes the command's state again
        /// once the fields it reads are set.
        /// </summary>
        protected MelmedexOptionButtonBaseViewModel(string commandName, bool showText, bool showImage, bool hideOnDisabled)
            : base(commandName, hideOnDisabled)
        {
            _showText = showText;
            _showImage = showImage;
            _imageManager = new MelmedexOptionCommandImageManager(UICommand, false);
            // The view model acts as the ICommand that the bound button invokes.
            Command = this;
            Update();
        }

        protected override void OnUpdate(UICommand command)
        {
            // Checked is synced on every update, whatever the show flags are.
            if (Checked != command.Checked)
            {
                Checked = command.Checked;
            }
            
            if (_showText && Text != command.Text)
            {
                Text = command.Text;
            }

            if (_showImage)
            {
                // The toolkit resource wins over the plain resource; the cast to object lets ??
                // choose between two unrelated types. A command with neither resource clears the
                // image key.
                ImageKey = (object)command.ToolkitImageResource ?? command.ImageResource;
            }

            // When text is hidden, the command text is still used if there is no image key, so the
            // button is never left blank. For example, a text-hidden button whose command has no
            // images shows command.Text, and it shows no text once an image is set.
            if (_showText == false)
            {
                if (ImageKey == null)
                    Text = command.Text;
                else
                    Text = null;
            }
        }

        #region MelmedexOptionCommandViewModel

        /// <summary>
        /// This and the other SetProperty-backed properties raise change notification only through
        /// their own setters.
        /// </summary>
        public virtual string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        public virtual object ImageKey
        {
            get => _imageKey;
            set => SetProperty(ref _imageKey, value);
        }

        public virtual ICommand Command
        {
            get => _command;
            set => SetProperty(ref _command, value);
        }

        public virtual OptionImageSize ImageSize
        {
            get => _imageSize;
            set => SetProperty(ref _imageSize, value);
        }

        public virtual OptionImageSizeConstraint ImageSizeConstraint
        {
            get => _imageSizeConstraint;
            set => SetProperty(ref _imageSizeConstraint, value);
        }

        public virtual OptionLayoutPosition ImagePosition
        {
            get => _imagePosition;
            set => SetProperty(ref _imagePosition, value);
        }

        public virtual bool Checked
        {
            get => _checked;
            set => SetProperty(ref _checked, value);
        }

        public virtual bool Toggle
        {
            get => _toggle;
            set => SetProperty(ref _toggle, value);
        }

        public virtual OptionHorizontalAlignment HorizontalAlignment
        {
            get => _horizontalAlignment;
            set => SetProperty(ref _horizontalAlignment, value);
        }

        public virtual OptionVerticalAlignment VerticalAlignment
        {
            get => _verticalAlignment;
            set => SetProperty(ref _verticalAlignment, value);
        }
        #endregion


        /// <summary>
        /// Reads and writes the UICommand directly, so setting it raises no notification from this
        /// view model.
        /// </summary>
        public System.Drawing.Image Image
        {
            get => UICommand.Image;
            set => UICommand.Image = value;
        }

        public OptionTextWrapping TextWrapping
        {
            get => _textWrapping;
            set => SetProperty(ref _textWrapping, value);
        }

        public OptionTextAlignment TextAlignment
        {
            get => _textAlignment;
            set => SetProperty(ref _textAlignment, value);
        }

        public OptionTextTrimming TextTrimming
        {
            get => _textTrimming;
            set => SetProperty(ref _textTrimming, value);
        }

        public OptionButtonTreatment ButtonTreatment
        {
            get => _buttonTreatment;
            set => SetProperty(ref _buttonTreatment, value);
        }

        public OptionBackgroundAnimation Animation
        {
            get => _animation;
            set => SetProperty(ref _animation, value);
        }

        public OptionStretch ImageStretch
        {
            get => _imageStretch;
            set => SetProperty(ref _imageStretch, value);
        }
    }
}

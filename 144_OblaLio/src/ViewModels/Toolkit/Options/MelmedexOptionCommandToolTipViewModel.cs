/*
 * Tooltip view model for a command-backed option: each display property stores its value through
 * SetProperty, and OnUpdate fills the text, header, image key and footer from the UI command. The
 * footer is chosen from which help resources the command offers. Image size, vertical alignment
 * and stretch start at medium, centered and uniform, while the other layout settings start at
 * their enum defaults.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Options;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.ViewModels.Toolkit.Options
{
    /// <summary>
    /// An <see cref="MelmedexOptionCommandBaseViewModel" /> derived class for option with tool-tip.
    /// </summary>
    internal class MelmedexOptionCommandToolTipViewModel : MelmedexOptionCommandBaseViewModel, IOptionToolTipViewModel
    {
        /// <summary>
        /// Backing fields; their initializers give the values the view sees before the first
        /// OnUpdate.
        /// </summary>
        private string _text;
        private object _imageKey;
        private OptionImageSize _imageSize = OptionImageSize.MediumImA;
        private OptionLayoutPosition _imagePosition;
        private OptionImageSizeConstraint _imageSizeConstraint;
        private OptionHorizontalAlignment _horizontalAlignment;
        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Center;
        private string _header;
        private string _footer;
        private IOptionBaseViewModel _option;
        private object _imageSource;
        private OptionStretch _imageStretch = OptionStretch.Uniform;

        public MelmedexOptionCommandToolTipViewModel(string commandName) : base(commandName, false)
        {
        }

        public virtual string Text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }

        public virtual object ImageKey
        {
            get { return _imageKey; }
            set { SetProperty(ref _imageKey, value); }
        }

        public virtual OptionImageSize ImageSize
        {
            get { return _imageSize; }
            set { SetProperty(ref _imageSize, value); }
        }

        public virtual OptionLayoutPosition ImagePosition
        {
            get { return _imagePosition; }
            set { SetProperty(ref _imagePosition, value); }
        }

        public virtual OptionImageSizeConstraint ImageSizeConstraint
        {
            get { return _imageSizeConstraint; }
            set { SetProperty(ref _imageSizeConstraint, value); }
        }

        public virtual OptionHorizontalAlignment HorizontalAlignment
        {
            get { return _horizontalAlignment; }
            set { SetProperty(ref _horizontalAlignment, value); }
        }

        public virtual OptionVerticalAlignment VerticalAlignment
        {
            get { return _verticalAlignment; }
            set { SetProperty(ref _verticalAlignment, value); }
        }

        public virtual string Header
        {
            get { return _header; }
            set { SetProperty(ref _header, value); }
        }

        public virtual string Footer
        {
            get { return _footer; }
            set { SetProperty(ref _footer, value); }
        }

        public IOptionBaseViewModel Option
        {
            get { return _option; }
            set { SetProperty(ref _option, value); }
        }

        public object ImageSource
        {
            get { return _imageSource; }
            set { SetProperty(ref _imageSource, value); }
        }

        public OptionStretch ImageStretch
        {
            get { return _imageStretch; }
            set { SetProperty(ref _imageStretch, value); }
        }

        /// <summary>
        /// Refills the tooltip from the command: Hint becomes the body text and the command's Text
        /// the header. The toolkit image resource is used for the image key when present, otherwise
        /// the plain image resource.
        /// </summary>
        protected override void OnUpdate(UICommand command)
        {
            var hasHelpId = !string.IsNullOrEmpty(command.HelpId);
            var hasVideoHelp = ApplicationHelper.Instance.HelpSystem.CommandHasHelpVideo(command.CommandName);
            string footerText;
            // Footer choice: with a help id and a help video the F1-or-F3 text is used, with only
            // one of them the matching single-key text, and with neither the footer is null. For
            // example, a command with an empty HelpId but a help video gets the F3 text.
            if (hasHelpId && hasVideoHelp)
                footerText = Resources.PressF1orF3ForMoreHelpOrVideo;
            else if (hasHelpId)
                footerText = Resources.PressF1ForMoreHelp;
            else if (hasVideoHelp)
                footerText = Resources.PressF3ForVideo;
            else
                footerText = null;
            ImageKey = command.ToolkitImageResource ?? command.ImageResource;
            // Text, Header and Footer are each assigned only when they differ from the current
            // value; ImageKey is assigned on every update.
            if (Text != command.Hint)
            {
                Text = command.Hint;
            }

            if (Header != command.Text)
            {
                Header = command.Text;
            }

            if (Footer != footerText)
            {
                Footer = footerText;
            }
        }
    }
}

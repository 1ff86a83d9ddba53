/*
 * Holds the bindable state of a button-like option with text, an image, a command and
 * file-selection settings, and does nothing beyond storing values. Every property pairs a backing
 * field with a setter routed through the inherited SetProperty helper. The members share no state,
 * so they can be assigned in any order. A few members are virtual so derived view models can
 * override how they are read or written.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System;
using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    public class OptionFileButtonViewModel : OptionBaseViewModel, IOptionFileButtonViewModel
    {
        private string _text;

        public virtual string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        /// <summary>
        /// ImageKey and ImageSource are both untyped and start null. The class keeps them
        /// independent and never chooses between them, so any precedence is up to whatever reads
        /// them.
        /// </summary>
        private object _imageKey;

        public virtual object ImageKey
        {
            get => _imageKey;
            set => SetProperty(ref _imageKey, value);
        }

        private object _imageSource;

        public object ImageSource
        {
            get => _imageSource;
            set => SetProperty(ref _imageSource, value);
        }

        /// <summary>
        /// Defaults to Uniform. Unlike the virtual image key and size, ImageSource and ImageStretch
        /// are not virtual, so subclasses cannot override them.
        /// </summary>
        private OptionStretch _imageStretch = OptionStretch.Uniform;

        public OptionStretch ImageStretch
        {
            get => _imageStretch;
            set => SetProperty(ref _imageStretch, value);
        }

        /// <summary>
        /// Starts null, so a bound button has no action until a command is assigned; this view
        /// model never executes the command itself.
        /// </summary>
        private ICommand _command;

        public virtual ICommand Command
        {
            get => _command;
            set => SetProperty(ref _command, value);
        }

        /// <summary>
        /// Defaults to Medium, so a button with an image has a size even if nothing sets one.
        /// </summary>
        private OptionImageSize _imageSize = OptionImageSize.Medium;

        public virtual OptionImageSize ImageSize
        {
            get => _imageSize;
            set => SetProperty(ref _imageSize, value);
        }

        /// <summary>
        /// Fields without an initializer, such as this constraint, the image position and the
        /// button type, start at their enum's zero value.
        /// </summary>
        private OptionImageSizeConstraint _imageSizeConstraint;

        public OptionImageSizeConstraint ImageSizeConstraint
        {
            get => _imageSizeConstraint;
            set => SetProperty(ref _imageSizeConstraint, value);
        }

        private OptionLayoutPosition _imagePosition;

        public virtual OptionLayoutPosition ImagePosition
        {
            get => _imagePosition;
            set => SetProperty(ref _imagePosition, value);
        }

        /// <summary>
        /// The button's own alignment starts centred on both axes.
        /// </summary>
        private OptionHorizontalAlignment _horizontalAlignment = OptionHorizontalAlignment.Center;

        public virtual OptionHorizontalAlignment HorizontalAlignment
        {
            get => _horizontalAlignment;
            set => SetProperty(ref _horizontalAlignment, value);
        }

        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Center;

        public virtual OptionVerticalAlignment VerticalAlignment
        {
            get => _verticalAlignment;
            set => SetProperty(ref _verticalAlignment, value);
        }

        /// <summary>
        /// Type, AddFileExtension, FileFilter, FileExtension and InitialDirectory are only stored
        /// here. The class opens no dialog and never appends FileExtension to a path, so
        /// AddFileExtension matters only where some other code reads it.
        /// </summary>
        private OptionFileButtonType _type;

        public OptionFileButtonType Type
        {
            get => _type;
            set => SetProperty(ref _type, value);
        }

        private bool _addFileExtension;

        public bool AddFileExtension
        {
            get => _addFileExtension;
            set => SetProperty(ref _addFileExtension, value);
        }

        private string _fileFilter;

        public string FileFilter
        {
            get => _fileFilter;
            set => SetProperty(ref _fileFilter, value);
        }

        private string _fileExtension;

        public string FileExtension
        {
            get => _fileExtension;
            set => SetProperty(ref _fileExtension, value);
        }

        private string _initialDirectory;

        public string InitialDirectory
        {
            get => _initialDirectory;
            set => SetProperty(ref _initialDirectory, value);
        }

        /// <summary>
        /// Text starts unwrapped, while trimming and alignment keep their enum zero values.
        /// </summary>
        private OptionTextWrapping _textWrapping = OptionTextWrapping.NoWrap;

        public OptionTextWrapping TextWrapping
        {
            get => _textWrapping;
            set => SetProperty(ref _textWrapping, value);
        }

        private OptionTextAlignment _textAlignment;

        public OptionTextAlignment TextAlignment
        {
            get => _textAlignment;
            set => SetProperty(ref _textAlignment, value);
        }

        private OptionTextTrimming _textTrimming;

        public OptionTextTrimming TextTrimming
        {
            get => _textTrimming;
            set => SetProperty(ref _textTrimming, value);
        }

        private OptionButtonTreatment _buttonTreatment;

        public OptionButtonTreatment ButtonTreatment
        {
            get => _buttonTreatment;
            set => SetProperty(ref _buttonTreatment, value);
        }

        private OptionButtonTextType _buttonTextType;

        public OptionButtonTextType ButtonTextType
        {
            get => _buttonTextType;
            set => SetProperty(ref _buttonTextType, value);
        }

        private OptionBackgroundAnimation _animation;

        public OptionBackgroundAnimation Animation
        {
            get => _animation;
            set => SetProperty(ref _animation, value);
        }

        /// <summary>
        /// ReadOnly is a plain flag; nothing in this class disables Command or blocks the other
        /// setters when it is true.
        /// </summary>
        private bool _readOnly;

        public bool ReadOnly
        {
            get => _readOnly;
            set => SetProperty(ref _readOnly, value);
        }
    }
}

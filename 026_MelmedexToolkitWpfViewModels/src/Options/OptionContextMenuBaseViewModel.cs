/*
 * Holds the settings shared by context-menu entries: display text, gesture text, an image given by
 * key or by source with its stretch and size rules, a font flag, a text type and a command with
 * its parameter. Each property is written in expression-bodied form and routes its setter through
 * the SetProperty method inherited from OptionBaseViewModel.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Class representing a view model for <see cref="IOptionContextMenuBaseViewModel"/>.
    /// </summary>
    public class OptionContextMenuBaseViewModel : OptionBaseViewModel, IOptionContextMenuBaseViewModel
    {
        private bool _forceDefaultFont;
        private string _text;
        private string _gestureText;
        /// <summary>
        /// Key and source are both plain objects and are stored independently; this class does not
        /// resolve one from the other or choose between them.
        /// </summary>
        private object _imageKey;
        private object _imageSource;
        /// <summary>
        /// Fill is the only explicit default; every other field starts at null, false or its enum's
        /// default value.
        /// </summary>
        private OptionStretch _imageStretch = OptionStretch.Fill;
        private ICommand _command;
        private object _commandParameter;
        private OptionImageSize _imageSize;
        private OptionImageSizeConstraint _imageSizeConstraint;
        private OptionContextMenuTextType _contextMenuTextType;

        public bool ForceDefaultFont { get => _forceDefaultFont; set => SetProperty(ref _forceDefaultFont, value); }
        public string Text { get => _text; set => SetProperty(ref _text, value); }
        public string GestureText { get => _gestureText; set => SetProperty(ref _gestureText, value); }
        public object ImageKey { get => _imageKey; set => SetProperty(ref _imageKey, value); }
        public object ImageSource { get => _imageSource; set => SetProperty(ref _imageSource, value); }
        public OptionStretch ImageStretch { get => _imageStretch; set => SetProperty(ref _imageStretch, value); }
        public ICommand Command { get => _command; set => SetProperty(ref _command, value); }
        public object CommandParameter { get => _commandParameter; set => SetProperty(ref _commandParameter, value); }
        public OptionImageSize ImageSize { get => _imageSize; set => SetProperty(ref _imageSize, value); }
        public OptionImageSizeConstraint ImageSizeConstraint { get => _imageSizeConstraint; set => SetProperty(ref _imageSizeConstraint, value); }
        public OptionContextMenuTextType ContextMenuTextType { get => _contextMenuTextType; set => SetProperty(ref _contextMenuTextType, value); }
    }
}

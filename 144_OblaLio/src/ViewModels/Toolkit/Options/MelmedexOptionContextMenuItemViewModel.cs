/*
 * A context-menu entry bound to a named command: the base class provides the command state, and
 * this class adds bindable gesture text, text type, item treatment, image source and a
 * default-font switch.
 */
using System.Windows.Media;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Toolkit.Options
{
    internal class MelmedexOptionContextMenuItemViewModel : MelmedexOptionButtonBaseViewModel, IOptionContextMenuItemViewModel
    {
        private OptionMenuItemTreatment _menuItemTreatment;
        private string _gestureText;
        private OptionContextMenuTextType _contextMenuTextType;

        private object _imageSource;  

        /// <summary>
        /// By default the entry shows the image but not the text, and stays visible when its
        /// command is disabled.
        /// </summary>
        public MelmedexOptionContextMenuItemViewModel(string commandName, bool showText = false, bool showImage = true, bool hideOnDisabled = false)
            : base(commandName, showText, showImage, hideOnDisabled)
        {           
        }
        
        public string GestureText
        {
            get { return _gestureText; }
            set { SetProperty(ref _gestureText, value); }
        }

        public OptionContextMenuTextType ContextMenuTextType
        {
            get { return _contextMenuTextType; }
            set { SetProperty(ref _contextMenuTextType, value); }
        }

        public OptionMenuItemTreatment MenuItemTreatment
        {
            get{ return _menuItemTreatment; }
            set{ SetProperty(ref _menuItemTreatment, value); }
        }

        /// <summary>
        /// This image source is kept apart from the command's own image and is raised through
        /// SetProperty like the other properties.
        /// </summary>
        public object ImageSource
        {
            get { return _imageSource; }
            set { SetProperty(ref _imageSource, value); }
        }

        private bool _forceDefaultFont;
        public bool ForceDefaultFont
        {
            get { return _forceDefaultFont; }
            set { SetProperty(ref _forceDefaultFont, value); }
        }
    }
}

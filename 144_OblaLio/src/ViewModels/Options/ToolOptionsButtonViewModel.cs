using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using OblaLio.UserInterface;
using OblaLio.UICommands;
using OblaLio.Xsd;
using System.Windows.Controls;
using System.Windows.Threading;
using RalvoLio.ViewModels.Options;

namespace OblaLio.ViewModels.Options
{
    /// <summary>
    /// Provides a data context for toggle button option items
    /// </summary>
    internal class ToolOptionsButtonViewModel : ToolOptionsBaseViewModel,
        IToolOptionsButtonViewModel, IDropdownButtonOption
    {
        #region  IToolOptionsButtonViewModel Members

        /// <summary>
        /// The image for the button. If the image is set via the <see cref="CT_Button"/> or an <see cref="ImageKey"/>
        /// this will return the image. If the image property is set, this will update the <see cref="CommandViewModel"/>
        /// tied to this widget with that image - use the <see cref="ImageKey"/> when the image source is defined 
        /// outside the plug-in.
        /// </summary>
        public System.Drawing.Image Image
        {
            get
            {
                return this._Image;
            }
            set
            {
                if (this._Image != value)
                {
                    this._Image = value;
                    this.Notify("Image");
                }
            }
        }
        private System.Drawing.Image _Image;

        /// <summary>
        /// Indicates whether this button should have the pressed visual state when there is
        /// associated drop down.
        /// </summary>
        /// <remarks>
        /// When this is true and the button has a drop down, the button will use
        /// the pressed state visuals to indicate that the button is an indicator as it may not
        /// open if there is only one item in the <see cref="Items"/> property.
        /// </remarks>
        public bool Checked
        {
            get { return _Checked; }
            set
            {
                if (_Checked != value)
                {
                    _Checked = value;
                    Notify("Checked");
                }
            }
        }
        private bool _Checked = false;

        /// <summary>
        /// The command name to run as an action - for <see cref="ToolOptionsTextInputViewModel"/>, 
        /// this is executed when the user hits enter in the box.
        /// </summary>
        /// <returns></returns>
        public override string CommandName
        {
            get 
            {
                return Command?.Id;
            }
        }
        #endregion

        /// <summary>
        /// A button for the UI command commandName. The styles that name text (text only, image
        /// and text) show the text whatever the image; the others show it only while the command
        /// has no image (see <see cref="ShowText"/>).
        /// </summary>
        public ToolOptionsButtonViewModel(string commandName, OptionButtonStyle style)
            : base(commandName)
        {
            this.Command = CommandViewModel.Create(this.command);
            this._SubItems = new ObservableCollection<IOption>();
            this._SubItems.CollectionChanged += SubItems_CollectionChanged;
            this.Items = new ObservableCollection<IToolOptionsBaseViewModel>();
            this.ShowText = style == OptionButtonStyle.TextOnlyAlways || style == OptionButtonStyle.ImageAndText || style == OptionButtonStyle.NormalWithImageAndText;
            if (Command != null)
            {
                this.ShowImage = Command.Image != null || !string.IsNullOrEmpty(Command.ImageKey);
                Command.PropertyChanged += Command_PropertyChanged;
            }
        }

        private void Command_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // ShowText depends on the command's Image and ImageKey, so changes to either must
            // re-raise it.
            if (e.PropertyName == "Image" || e.PropertyName == "ImageKey")
            {
                Notify("ShowText");
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                // Detaches from the sub-item collection and the command after the base class is
                // disposed.
                this._SubItems.CollectionChanged -= SubItems_CollectionChanged;
                Command.PropertyChanged -= Command_PropertyChanged;
                this.Command = null;
            }
        }

        private void SubItems_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // A new collection is built on every change, so the "Items" notification always
            // carries a new reference. Every sub-item must implement IToolOptionsBaseViewModel, or
            // Cast throws InvalidCastException here.
            Items = new ObservableCollection<IToolOptionsBaseViewModel>(SubItems.Cast<IToolOptionsBaseViewModel>());
        }

        /// <summary>
        /// Indicates whether the text of the button should be shown.
        /// </summary>
        public bool ShowText
        {
            get
            {
                // Without a command no text is shown. Otherwise text is shown when forced on, or
                // when the command has neither an image nor an image key.
                if (Command == null)
                    return false;

                return _ShowText || (Command.Image == null && string.IsNullOrEmpty(Command.ImageKey));
            }
            set
            {
                if (_ShowText != value)
                {
                    _ShowText = value;
                    Notify("ShowText");
                }
            }
        }
        private bool _ShowText = false;

        /// <summary>
        /// Determines whether the image has been set on the associated <see cref="CommandViewModel"/>
        /// that is tied to this button. True if there is an image, false otherwise.
        /// </summary>
        public bool ShowImage
        {
            get { return _ShowImage; }
            private set
            {
                if (_ShowImage != value)
                {
                    _ShowImage = value;
                    Notify("ShowImage");
                }
            }
        }
        private bool _ShowImage;

        private readonly ObservableCollection<IOption> _SubItems;

        /// <summary>
        /// The items that are shown in a pop-up when this button is clicked.
        /// </summary>
        public ICollection<IOption> SubItems
        {
            get { return _SubItems; }
        }

        public bool AutoExpandOnClick { get; set; }

        /// <summary>
        /// Always reports collapsed; assignments are ignored.
        /// </summary>
        public bool Expanded
        {
            get { return false; }
            set { }
        }

        public ObservableCollection<IToolOptionsBaseViewModel> Items
        {
            get
            {
                return this._Items;
            }
            private set
            {
                if (this._Items != value)
                {
                    this._Items = value;
                    this.Notify("Items");
                }
            }
        }
        private ObservableCollection<IToolOptionsBaseViewModel> _Items;

        /// <summary>
        /// Constant false; never indented.
        /// </summary>
        public bool Indented
        {
            get { return false  ; }
        }

        public System.Windows.Controls.Orientation Orientation
        {
            get
            {
                return this._Orientation;
            }
            set
            {
                if (this._Orientation != value)
                {
                    this._Orientation = value;
                    this.Notify("Orientation");
                }
            }
        }
        private System.Windows.Controls.Orientation _Orientation;

        public bool IsLayoutScope
        {
            get
            {
                return this._IsLayoutScope;
            }
            set
            {
                if (this._IsLayoutScope != value)
                {
                    this._IsLayoutScope = value;
                    this.Notify("IsLayoutScope");
                }
            }
        }
        private bool _IsLayoutScope;

        public ImageSize ImageSize
        {
            get
            {
                return this._ImageSize;
            }
            set
            {
                if (this._ImageSize != value)
                {
                    this._ImageSize = value;
                    this.Notify("ImageSize");
                }
            }
        }
        private ImageSize _ImageSize;

        public System.Windows.Controls.Orientation Flow
        {
            get
            {
                return this._Flow;
            }
            set
            {
                if (this._Flow != value)
                {
                    this._Flow = value;
                    this.Notify("Flow");
                }
            }
        }
        private System.Windows.Controls.Orientation _Flow;

        /// <summary>
        /// Constant false; never laid out as a row.
        /// </summary>
        public bool IsRow
        {
            get { return false; }
        }

        /// <summary>
        /// Intentionally empty; there is no popup state to close.
        /// </summary>
        public void ClosePopup()
        { }
    }

    /// <summary>
    /// Provides a data context for toggle check box option items
    /// </summary>
    internal class ToolOptionsCheckBoxViewModel : ToolOptionsBaseViewModel, 
        IToolOptionsCheckBoxViewModel, ICheckBoxOption
    {
        #region  IToolOptionsCheckBoxViewModel Members

        /// <summary>
        /// This is the value of the check box - true if checked, false otherwise.
        /// </summary>
        public bool Checked
        {
            get { return _Checked; }
            set
            {
                if (_Checked != value)
                {
                    if (_Checked != value)
                    {
                        _Checked = value;
                        Notify("Checked");
                        CheckedChanged?.Invoke(this, new EventArgs());
                    }
                }
            }
        }
        private bool _Checked;
        #endregion

        /// <summary>
        /// Constructor for task-specific inputs defined in XML.
        /// </summary>
        protected ToolOptionsCheckBoxViewModel(IRibbonItem item, bool isRadio)
            : this(item.UICommand, isRadio)
        { }

        /// <summary>
        /// The CommandViewModel wraps the command resolved by the base constructor, so it must be
        /// created after base(commandName).
        /// </summary>
        public ToolOptionsCheckBoxViewModel(string commandName, bool isRadioButton = false)
            : base(commandName)
        { 
            this.Command = CommandViewModel.Create(this.command); 
            this.IsRadio = isRadioButton;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The command is released before the base class is disposed.
                this.Command = null;
            }

            base.Dispose(disposing);
        }

        protected override void CommandUpdated(UICommand sender)
        {
            // Mirrors the command's checked state through the setter, so CheckedChanged fires only
            // on a real change.
            this.Checked = sender.Checked;
        }

        /// <summary>
        /// This is fired when the check box value is changed.
        /// </summary>
        public event EventHandler CheckedChanged;

        /// <summary>
        /// The command name to run as an action - for <see cref="ToolOptionsTextInputViewModel"/>, 
        /// this is executed when the user hits enter in the box.
        /// </summary>
        /// <returns></returns>
        public override string CommandName
        {
            get 
            {
                return Command?.Id;
            }
        }

        public bool IsRadio
        {
            get 
            { 
                return _IsRadio; 
            }
            // Fixed at construction. XML-defined items derive it from the element type.
            private set
            {
                if (_IsRadio != value)
                {
                    _IsRadio = value;
                    Notify("IsRadio");
                }
            }
        }
        private bool _IsRadio = false;
        
        public string RadioGroupName 
        {
            get 
            { 
                return _RadioGroupName; 
            } 
            set
            {
                if (_RadioGroupName != value)
                {
                    _RadioGroupName = value;
                    Notify("RadioGroupName");
                }
            }
        }
        private string _RadioGroupName;
    }
}

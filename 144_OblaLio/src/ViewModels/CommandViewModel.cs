/*
 * Wraps a UICommand in a notifying WPF view model and keeps one view model per command in a static
 * table that Create fills and reuses. The constructor subscribes to the command's Updated and
 * Execute events and to the ShowTooltips setting. Each Updated event runs Update, which copies the
 * command's state into properties that call Notify only on change. Update also converts the
 * command's images to frozen WPF ImageSources through a shared cache, then derives the displayed
 * image, hint image and text. Execution goes by command name through UICommandManager, and Dispose
 * detaches from the command.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using RalvoLio.ViewModels;
using System.Runtime.InteropServices;
using System.Collections.ObjectModel;
using System.Drawing;
using OblaLio.UICommands;
using System.Windows;
using OblaLio.Win32;

namespace OblaLio.ViewModels
{
    partial class CommandViewModel : BaseViewModel, ICommandViewModel
    {
        /// <summary>
        /// The command this view model mirrors; null after Dispose.
        /// </summary>
        private UICommand command;
        #region Constructor stuff

        /// <summary>
        /// When set, the icon slot takes the command's large image if it has one; HintImage prefers
        /// the large image either way.
        /// </summary>
        private bool _LargeBitmaps = false;
        private Image largeBitmap;
        private ImageSource LargeBitmapIcon;
        /// <summary>
        /// Backing field of HintImage.
        /// </summary>
        private ImageSource _LargeImage;
        private Image bitmap;
        private ImageSource BitmapIcon;
        private ImageSource _Image;

        private string _Name;
        private string _Hint;
        private string _Text;
        private bool _Enabled;
        private bool _Visible;
        private bool _Checked;
        private ObservableCollection<ICommandViewModel> _Children;
        private bool _Previewing;

        private string _Id;
        private string _HelpId;
        private bool _HasHelpTopic;
        private bool _HasHelpVideo;
        private string _Mneumonic;
        private RalvoLio.ViewModels.Decoration? _Decoration;
        private ClickGesture _ClickGesture;

        private string _ImageKey;
        private bool _ShowHint;
        private double _HintImageSize;
        /// <summary>
        /// Hint image size used whenever ImageKey is set or there is no hint image.
        /// </summary>
        private const double DefaultHintImageSize = 32;
        private const string CheckedIconNamePattern = "{0}_Checked";
        private bool _HintEnabled;

        private object _Tag;

        /// <summary>
        /// Releases the GDI bitmap handles that Convert creates.
        /// </summary>
        [DllImport("gdi32")]
        static extern int DeleteObject(IntPtr o);

        /// <summary>
        /// Converted images keyed by the Image instance and shared by all view models under
        /// ImageLock, so a bitmap already in the table is not converted again.
        /// </summary>
        private static readonly Dictionary<Image, System.Windows.Media.ImageSource> ImageCache = new Dictionary<Image, System.Windows.Media.ImageSource>();
        private static readonly object ImageLock = new object();
        /// <summary>
        /// Returns the cached WPF copy of img, converting it on first use. A null argument gives
        /// null, which is also what Update's "as Bitmap" casts pass for images that aren't Bitmaps,
        /// so those get no icon.
        /// </summary>
        public static System.Windows.Media.ImageSource Convert(System.Drawing.Bitmap img)
        {
            while (true)
            {
                if (img == null)
                {
                    return null;
                }
                lock (ImageLock)
                {
                    IntPtr hbitmap = IntPtr.Zero;
                    if (!ImageCache.ContainsKey(img))
                    {
                        try
                        {
                            // GetHbitmap creates a GDI handle that the caller must release; the
                            // finally block deletes it once the BitmapSource has been built, even
                            // when the conversion throws.
                            hbitmap = img.GetHbitmap();
                            ImageCache[img] = Imaging.CreateBitmapSourceFromHBitmap(hbitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromWidthAndHeight(img.Width, img.Height));
                            // Freezing makes the shared source read-only and usable from any
                            // thread.
                            ImageCache[img].Freeze();
                        }
                        finally
                        {
                            DeleteObject(hbitmap);
                        }
                    }
                    return ImageCache[img];
                }
            }
        }

        /// <summary>
        /// One view model per command; Create replaces an entry that is missing, null or disposed.
        /// </summary>
        private static readonly Dictionary<OblaLio.UICommands.UICommand, ICommandViewModel> Instances = new Dictionary<OblaLio.UICommands.UICommand, ICommandViewModel>();

        /// <summary>
        /// Follows the command (its Updated and Execute events) and the ShowTooltips setting, and
        /// takes the command's values now.
        /// </summary>
        private CommandViewModel(UICommand uiCommand)
        {
            command = uiCommand;
            command.Updated += Update;
            command.Execute += ExecuteCommand;
            // Initial value; Default_PropertyChanged keeps it in step with the setting afterwards.
            HintEnabled = UserSettings.Default.ShowTooltips;
            UserSettings.Default.PropertyChanged += Default_PropertyChanged;
            // Runs last so that all properties, icons and text reflect the command before the view
            // model is handed out.
            Update();
        }

        /// <summary>
        /// Wraps the image in a new command object, and the view model is keyed on that fresh
        /// command.
        /// </summary>
        public static ICommandViewModel Create(Image image)
        {
            return CommandViewModel.Create(new UICommand() { Image = image });
        }

        public static ICommandViewModel Create(string commandName)
        {
            return CommandViewModel.Create(UICommandManager.Instance.GetUICommand(commandName));
        }

        public static ICommandViewModel Create(UICommand uiCommand, bool largeBitmaps = false)
        {
            return Create(uiCommand, null, largeBitmaps);
        }

        /// <summary>
        /// Every call sets LargeBitmaps, so the last caller's choice applies to everyone sharing
        /// this view model, and a change reruns Update. Children are replaced only when given; null
        /// keeps the existing list.
        /// </summary>
        public static ICommandViewModel Create(UICommand uiCommand, IEnumerable<ICommandViewModel> children, bool largeBitmaps = false)
        {
            while (true)
            {
                if (!Instances.ContainsKey(uiCommand) || Instances[uiCommand] == null || Instances[uiCommand].IsDisposed)
                {
                    Instances[uiCommand] = new CommandViewModel(uiCommand);
                }
                ICommandViewModel vm = Instances[uiCommand];
                vm.LargeBitmaps = largeBitmaps;
                if (children != null)
                {
                    vm.Children = new ObservableCollection<ICommandViewModel>(children);
                }
                return vm;
            }
        }

        /// <summary>
        /// Commands currently previewing across all view models, maintained by the Previewing
        /// setter.
        /// </summary>
        public static readonly HashSet<UICommand> Previews = new HashSet<UICommand>();

        private void Default_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ShowTooltips")
            {
                this.HintEnabled = UserSettings.Default.ShowTooltips;
            }
        }

        /// <summary>
        /// Relays the command's Execute event to OnExecute, passing this view model.
        /// </summary>
        private void ExecuteCommand(object sender, EventArgs args)
        {
            if (OnExecute != null)
            {
                OnExecute(this);
            }
        }

        /// <summary>
        /// Copies the command's state into the properties. Each setter notifies only when its value
        /// changes, so repeated calls raise nothing for unchanged values.
        /// </summary>
        public void Update()
        {
            this.Name = command.CommandName;
            string hint = command.Hint;
            // The disabled reason is added only when a hint exists and the command is disabled.
            // For example, the hint Cut with the reason Select a body becomes Cut, a blank line,
            // then Select a body.
            if (hint != null && !command.Enabled && command.DisabledHint != null)
            {
                hint += string.Concat(new string[] { "\n\n", command.DisabledHint });
            }
            this.Hint = hint;
            this.Enabled = command.Enabled;
            this.SetChecked(command.Checked);
            this.Visible = command.Visible;
            this.Id = command.CommandName;
            this.HelpId = command.HelpId;
            this.HasHelpTopic = !string.IsNullOrEmpty(command.HelpId);
            this.HasHelpVideo = ApplicationHelper.Instance.HelpSystem.CommandHasHelpVideo(command.CommandName);
            this.ImageKey = command.ImageResource;
            this.Mneumonic = command.ShortcutText;
            if (command.Tag is RalvoLio.ViewModels.Decoration)
            {
                this.Decoration = (RalvoLio.ViewModels.Decoration)command.Tag;
            }
            else
            {
                this.Decoration = null;
            }
            this.ClickGesture = (ClickGesture)command.ClickGesture;

            // The image is reconverted only when its reference changes; a null large image clears
            // the large icon.
            if (command.LargeImage != null)
            {
                var newLargeImage = command.LargeImage;
                if (this.largeBitmap != newLargeImage)
                {
                    this.largeBitmap = newLargeImage;
                    this.LargeBitmapIcon = Convert(this.largeBitmap as Bitmap);
                }
            }
            else
            {
                this.largeBitmap = null;
                this.LargeBitmapIcon = null;
            }

            var newImage = command.Image;
            // With LargeBitmaps on, the regular icon slot also takes the large image when there is
            // one.
            if (this.LargeBitmaps && command.LargeImage != null)
            {
                newImage = command.LargeImage;
            }
            if (this.bitmap != newImage)
            {
                this.bitmap = newImage;
                this.BitmapIcon = Convert(this.bitmap as Bitmap);
            }

            this.UpdateImage();
            this.UpdateText();
        }

        /// <summary>
        /// Text that parses as a control state is formatted into the slider title resource; other
        /// non-empty text goes through StripText; empty or null text makes Text null.
        /// </summary>
        private void UpdateText()
        {
            string title = null;
            var state = OblaLio.UICommands.ControlStateInternal.FromString(command.Text);
            if (state != null)
            {
                title = string.Format(Properties.Resources.SliderItemTooltipTitle, state.Text);
            }
            else if (!string.IsNullOrEmpty(command.Text))
            {
                title = UICommandHelper.StripText(command.Text);
            }
            Text = title;
        }

        /// <summary>
        /// Image shows the current icon, and HintImage prefers the large icon. HintImageSize
        /// follows the hint image's larger side when there is no ImageKey, for example 48 for a 48
        /// by 32 image; otherwise it is 32.
        /// </summary>
        private void UpdateImage()
        {
            Image = BitmapIcon;
            HintImage = LargeBitmapIcon ?? BitmapIcon;

            if (string.IsNullOrEmpty(ImageKey) && HintImage != null)
            {
                HintImageSize = System.Math.Max(HintImage.Width, HintImage.Height);
            }
            else
            {
                HintImageSize = DefaultHintImageSize;
            }
        }

        private void Update(object sender, EventArgs e)
        {
            Update();
        }

        public void Execute()
        {
            UICommandManager.Instance.ExecuteUICommand(command.CommandName);
        }
        #endregion
        #region Properties

        public bool LargeBitmaps
        {
            get { return _LargeBitmaps; }

            // A change reruns Update, because this flag decides which bitmap the icon uses.
            set
            {
                if (_LargeBitmaps != value)
                {
                    _LargeBitmaps = value;
                    Notify("LargeBitmaps");
                    Update();
                }
            }
        }

        public ImageSource HintImage
        {
            get { return _LargeImage; }
            private set
            {
                if (_LargeImage != value)
                {
                    _LargeImage = value;
                    Notify("HintImage");
                }
            }
        }

        public ImageSource Image
        {
            get { return _Image; }
            private set
            {
                if (_Image != value)
                {
                    _Image = value;
                    Notify("Image");
                }
            }
        }

        public string Name
        {
            get { return _Name; }
            private set
            {
                if (_Name != value)
                {
                    _Name = value;
                    Notify("Name");
                }
            }
        }

        public string Hint
        {
            get { return _Hint; }
            private set
            {
                if (_Hint != value)
                {
                    _Hint = value;
                    Notify("Hint");
                }
            }
        }

        public string Text
        {
            get { return _Text; }
            private set
            {
                if (_Text != value)
                {
                    _Text = value;
                    Notify("Text");
                }
            }
        }

        public bool Enabled
        {
            get { return _Enabled; }
            private set
            {
                if (_Enabled != value)
                {
                    _Enabled = value;
                    Notify("Enabled");
                    // Makes WPF re-query CanExecute, which returns Enabled.
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }
                }
            }
        }

        public bool Visible
        {
            get { return _Visible; }
            private set
            {
                if (_Visible != value)
                {
                    _Visible = value;
                    Notify("Visible");
                }
            }
        }


        /// <summary>
        /// Sets the checked state without running the command, and writes it back to the command
        /// only when the two differ; both Update and the Checked setter use it.
        /// </summary>
        private void SetChecked(bool value)
        {
            if (_Checked != value)
            {
                _Checked = value;
                if (command.Checked != value)
                {
                    command.Checked = value;
                }
                UpdateImage();
                Notify("Checked");
            }
        }


        public bool Checked
        {
            get { return _Checked; }

            set
            {
                if (_Checked != value)
                {
                    // Setting Checked from the view runs the command first. If that already
                    // updated this view model through the Updated event, SetChecked finds no
                    // change and does nothing.
                    UICommandManager.Instance.ExecuteUICommand(command.CommandName);
                    SetChecked(value);
                }
            }
        }

        public ObservableCollection<ICommandViewModel> Children
        {
            get { return _Children; }
            set
            {
                if (_Children != value)
                {
                    _Children = value;
                    Notify("Children");
                }
            }
        }

        /// <summary>
        /// Detaches from the command's events so the command no longer drives this view model, then
        /// clears images, command and children; the setters notify bindings of the cleared values.
        /// Create later replaces a disposed instance with a new one.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                command.Updated -= Update;
                command.Execute -= ExecuteCommand;

                bitmap = null;
                BitmapIcon = null;
                LargeBitmapIcon = null;
                Image = null;
                HintImage = null;

                command = null;
                Children = null;
            }
        }

        public event CommandExecuteEvent OnExecute;

        #endregion

        #region ICommand Members

        /// <summary>
        /// Follows Enabled; the Enabled setter raises CanExecuteChanged.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return Enabled;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// ICommand entry point; the parameter is ignored and the command runs by name.
        /// </summary>
        public void Execute(object parameter)
        {
            Execute();
        }

        #endregion

        /// <summary>
        /// While true, the command is kept in the shared Previews set, and it is removed when
        /// false. A change then notifies bindings and raises OnPreview with Enter or Exit.
        /// </summary>
        public bool Previewing
        {
            get { return _Previewing; }
            set
            {
                if (_Previewing != value)
                {
                    _Previewing = value;
                    if (value && !CommandViewModel.Previews.Contains(this.command))
                    {
                        CommandViewModel.Previews.Add(this.command);
                    }
                    else if (!value && CommandViewModel.Previews.Contains(this.command))
                    {
                        CommandViewModel.Previews.Remove(this.command);
                    }
                    Notify("Previewing");
                    NotifyPreview();
                }
            }
        }

        private void NotifyPreview()
        {
            if (OnPreview != null)
            {
                OnPreview(this, (Previewing ? PreviewAction.Enter : PreviewAction.Exit));
            }
        }

        public event CommandPreviewEvent OnPreview;

        public string Id
        {
            get { return _Id; }
            private set
            {
                if (_Id != value)
                {
                    _Id = value;
                    Notify("Id");
                }
            }
        }

        public string HelpId
        {
            get { return _HelpId; }
            private set
            {
                if (_HelpId != value)
                {
                    _HelpId = value;
                    Notify("HelpId");
                }
            }
        }

        public bool HasHelpTopic
        {
            get { return _HasHelpTopic; }
            private set
            {
                if (_HasHelpTopic != value)
                {
                    _HasHelpTopic = value;
                    Notify("HasHelpTopic");
                }
            }
        }

        public bool HasHelpVideo
        {
            get { return _HasHelpVideo; }
            private set
            {
                if (_HasHelpVideo != value)
                {
                    _HasHelpVideo = value;
                    Notify("HasHelpVideo");
                }
            }
        }

        public string Mneumonic
        {
            get { return _Mneumonic; }
            private set
            {
                if (_Mneumonic != value)
                {
                    _Mneumonic = value;
                    Notify("Mneumonic");
                }
            }
        }

        public RalvoLio.ViewModels.Decoration? Decoration
        {
            get { return _Decoration; }
            private set
            {
                if (_Decoration != value)
                {
                    _Decoration = value;
                    Notify("Decoration");
                }
            }
        }

        public ClickGesture ClickGesture
        {
            get { return _ClickGesture; }
            set
            {
                if (_ClickGesture != value)
                {
                    _ClickGesture = value;
                    Notify("ClickGesture");
                }
            }
        }

        /// <summary>
        /// Raises OnHintInteraction for any listeners.
        /// </summary>
        public void ExecuteHintInteraction()
        {
            if (OnHintInteraction != null)
            {
                OnHintInteraction(this, new EventArgs());
            }
        }
        public event EventHandler OnHintInteraction;

        /// <summary>
        /// Both hook flags live on FullEmbedding, so setting them through any view model affects
        /// all of them.
        /// </summary>
        public bool EmbeddedMouseHookEnabled
        {
            get { return FullEmbedding.MouseHookIsEnabled; }
            set { FullEmbedding.MouseHookIsEnabled = value; }
        }

        public bool EmbeddedKeyboardHookEnabled
        {
            get { return FullEmbedding.KeyboardHookIsEnabled; }
            set { FullEmbedding.KeyboardHookIsEnabled = value; }
        }

        public string ImageKey
        {
            get { return _ImageKey; }
            set
            {
                if (_ImageKey != value)
                {
                    _ImageKey = value;
                    Notify("ImageKey");
                }
            }
        }

        public bool ShowHint
        {
            get { return _ShowHint; }
            set
            {
                if (_ShowHint != value)
                {
                    _ShowHint = value;
                    Notify("ShowHint");
                }
            }
        }

        public double HintImageSize
        {
            get { return _HintImageSize; }
            set
            {
                if (_HintImageSize != value)
                {
                    _HintImageSize = value;
                    Notify("HintImageSize");
                }
            }
        }

        /// <summary>
        /// Kept in step with the ShowTooltips user setting.
        /// </summary>
        public bool HintEnabled
        {
            get { return _HintEnabled; }
            set
            {
                if (_HintEnabled != value)
                {
                    _HintEnabled = value;
                    Notify("HintEnabled");
                }
            }
        }

        public object Tag
        {
            get { return _Tag; }
            set
            {
                if (_Tag != value)
                {
                    _Tag = value;
                    Notify("Tag");
                }
            }
        }

    }
}

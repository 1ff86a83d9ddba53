using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using RalvoLio.ViewModels;

namespace RalvoLio.Controls.Command
{
    /// <summary>
    /// A command declared in a control's XAML: an element that stands as the <see cref="ICommandViewModel"/>
    /// of a button of the control itself (minimize, pin, show panel...). Executing it raises
    /// <see cref="OnExecute"/> with the proxy as sender; the control's handler does the work.
    /// </summary>
    public class CommandProxy : FrameworkElement, ICommandViewModel
    {
        /// <summary>
        /// Identifies the <see cref="Image"/> property (set from XAML or as a resource reference).
        /// </summary>
        public static readonly DependencyProperty ImageProperty =
            DependencyProperty.Register(nameof(Image), typeof(ImageSource), typeof(CommandProxy), new PropertyMetadata(null, (d, e) => ((CommandProxy)d).Notify(nameof(Image))));

        private bool _checked;
        private bool _enabled = true;
        private bool _visible = true;
        private bool _previewing;
        private string _text;
        private string _hint;
        private double _hintImageSize;
        private bool _largeBitmaps;
        private bool _showHint;
        private ObservableCollection<ICommandViewModel> _children = new ObservableCollection<ICommandViewModel>();

        public event PropertyChangedEventHandler PropertyChanged;
        public event CommandExecuteEvent OnExecute;
        public event EventHandler OnHintInteraction;
        public event CommandPreviewEvent OnPreview;
        public event EventHandler CanExecuteChanged;

        public string Id => Name;

        public ImageSource Image
        {
            get => (ImageSource)GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }

        public ImageSource HintImage { get; set; }

        public double HintImageSize
        {
            get => _hintImageSize;
            set { _hintImageSize = value; Notify(nameof(HintImageSize)); }
        }

        public string Hint
        {
            get => _hint;
            set { _hint = value; Notify(nameof(Hint)); }
        }

        public string Text
        {
            get => _text;
            set { _text = value; Notify(nameof(Text)); }
        }

        [Obsolete("This will be removed in v20R1. Please use Alt Key Hints instead")]
        public string Mneumonic => null;

        public bool HasHelpTopic => false;

        public bool HasHelpVideo => false;

        public bool Enabled
        {
            get => _enabled;
            set
            {
                _enabled = value;
                Notify(nameof(Enabled));
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool Checked
        {
            get => _checked;
            set { _checked = value; Notify(nameof(Checked)); }
        }

        public bool Visible
        {
            get => _visible;
            set { _visible = value; Notify(nameof(Visible)); }
        }

        public bool Previewing
        {
            get => _previewing;
            set { _previewing = value; Notify(nameof(Previewing)); }
        }

        public ObservableCollection<ICommandViewModel> Children
        {
            get => _children;
            set { _children = value; Notify(nameof(Children)); }
        }

        public bool LargeBitmaps
        {
            get => _largeBitmaps;
            set { _largeBitmaps = value; Notify(nameof(LargeBitmaps)); }
        }

        public bool ShowHint
        {
            get => _showHint;
            set { _showHint = value; Notify(nameof(ShowHint)); }
        }

        public bool IsDisposed { get; private set; }

        /// <summary>
        /// A proxy has no decoration.
        /// </summary>
        public Decoration? Decoration => null;

        /// <summary>
        /// A proxy is executed by a plain click.
        /// </summary>
        public ClickGesture ClickGesture => ClickGesture.Click;

        [Obsolete("This will be removed in v20R1. Please use standard .NET command execution instead")]
        public bool EmbeddedMouseHookEnabled { get; set; }

        [Obsolete("This will be removed in v20R1. Please use standard .NET command execution instead")]
        public bool EmbeddedKeyboardHookEnabled { get; set; }

        /// <summary>
        /// The image is given directly (<see cref="Image"/>), not by key.
        /// </summary>
        public string ImageKey => null;

        public bool HintEnabled { get; set; }

        /// <summary>
        /// Raises <see cref="OnHintInteraction"/>.
        /// </summary>
        public void ExecuteHintInteraction() => OnHintInteraction?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// A proxy holds its own state and has no command to read it from again.
        /// </summary>
        public void Update()
        {
        }

        /// <summary>
        /// Raises <see cref="OnExecute"/> with this proxy as sender.
        /// </summary>
        public void Execute() => OnExecute?.Invoke(this);

        public bool CanExecute(object parameter) => Enabled;

        public void Execute(object parameter) => Execute();

        public void Notify(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

        public void Dispose() => IsDisposed = true;
    }
}

/*
 * A launcher tile control exposing stylable dependency properties and a read-only launch command.
 * The constructor gives each tile its own CommandProxy labelled "GO" and routes the proxy's
 * execute event to Launch on the tile view model. That view model is read from DataContext each
 * time the command runs, so the tile follows DataContext changes without rewiring.
 */
using RalvoLio.Controls.Command;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Launcher;
using System.Windows;
using System.Windows.Controls;

namespace RalvoLio.Controls.Launcher
{
    public partial class LauncherTileControl : UserControl
    {
        /// <summary>
        /// This dependency property will make the tile use the larger version
        /// </summary>
        public static readonly DependencyProperty IsLargeProperty =
            DependencyProperty.Register("IsLarge", typeof(bool), typeof(LauncherTileControl),
            new PropertyMetadata(false));

        /// <summary>
        /// Defaults to false; plain metadata, so changing it does not by itself invalidate layout.
        /// </summary>
        public bool IsLarge { get => (bool)GetValue(IsLargeProperty); set => SetValue(IsLargeProperty, value); }

        /// <summary>
        /// This dependency property will make the image for the tile bigger or smaller.
        /// </summary>
        public static readonly DependencyProperty ImageSizeProperty =
            DependencyProperty.Register("ImageSize",
                typeof(double), typeof(LauncherTileControl),
                new PropertyMetadata(200.0));

        /// <summary>
        /// The default is the double literal 200.0 because WPF rejects a default value whose type
        /// differs from the registered double type.
        /// </summary>
        public double ImageSize { get => (double)GetValue(ImageSizeProperty); set => SetValue(ImageSizeProperty, value); }

        /// <summary>
        /// The command proxy that launches the tile.
        /// </summary>
        public static readonly DependencyPropertyKey LaunchCommandPropertyKey = DependencyProperty.RegisterReadOnly("LaunchCommand",
                typeof(CommandProxy), typeof(LauncherTileControl), new PropertyMetadata(null));

        /// <summary>
        /// Exposes the read-only property for reading and binding; writes must go through the key,
        /// as the private setter does.
        /// </summary>
        public static readonly DependencyProperty LaunchCommandProperty = LaunchCommandPropertyKey.DependencyProperty;

        public CommandProxy LaunchCommand
        {
            get { return (CommandProxy)GetValue(LaunchCommandProperty); }
            private set { SetValue(LaunchCommandPropertyKey, value); }
        }

        /// <summary>
        /// The style of the launch button.
        /// </summary>
        public static readonly DependencyProperty LaunchButtonStyleProperty =
            DependencyProperty.Register("LaunchButtonStyle",
                typeof(Style), typeof(LauncherTileControl), new PropertyMetadata(null));

        public Style LaunchButtonStyle { get => (Style)GetValue(LaunchButtonStyleProperty); set => SetValue(LaunchButtonStyleProperty, value); }

        /// <summary>
        /// The style of the check option buttons.
        /// </summary>
        public static readonly DependencyProperty CheckOptionButtonStyleProperty =
            DependencyProperty.Register("CheckOptionButtonStyle",
                typeof(Style), typeof(LauncherTileControl),
                new PropertyMetadata(null));

        public Style CheckOptionButtonStyle { get => (Style)GetValue(CheckOptionButtonStyleProperty); set => SetValue(CheckOptionButtonStyleProperty, value); }

        /// <summary>
        /// The style of the badge image.
        /// </summary>
        public static readonly DependencyProperty BadgeImageStyleProperty =
            DependencyProperty.Register("BadgeImageStyle",
                typeof(Style), typeof(LauncherTileControl),
                new PropertyMetadata(null));

        public Style BadgeImageStyle { get => (Style)GetValue(BadgeImageStyleProperty); set => SetValue(BadgeImageStyleProperty, value); }

        /// <summary>
        /// Null whenever DataContext is not an ILauncherTileViewModel; it is re-evaluated on every
        /// access.
        /// </summary>
        private ILauncherTileViewModel ViewModel => DataContext as ILauncherTileViewModel;

        public LauncherTileControl()
        {
            InitializeComponent();

            // The proxy is set once here, through the key, and the execute handler is attached to
            // this instance's own proxy.
            LaunchCommand = new CommandProxy();
            LaunchCommand.Text = "GO";
            LaunchCommand.OnExecute += LaunchCommand_OnExecute;
        }

        /// <summary>
        /// The sender is ignored; the launch goes to whatever view model DataContext holds when the
        /// command fires.
        /// </summary>
        private void LaunchCommand_OnExecute(ICommandViewModel sender)
        {
            ViewModel.Launch();
        }
    }
}

using System.Windows;
using System.Windows.Controls;
using RalvoLio.Controls.Command;
using RalvoLio.ViewModels;

namespace RalvoLio.Controls.Overlays
{
    public partial class CockpitTreeControl : UserControl
    {
        /// <summary>
        /// A null default leaves the scroll viewer with whatever style the XAML or theme supplies.
        /// </summary>
        public static readonly DependencyProperty ScrollViewerStyleProperty = DependencyProperty.Register(
            nameof(ScrollViewerStyle),
            typeof(Style),
            typeof(CockpitTreeControl),
            new PropertyMetadata(null));

        /// <summary>
        /// Pinned and Collapsed both start false.
        /// </summary>
        public static readonly DependencyProperty PinnedProperty = DependencyProperty.Register(
            nameof(Pinned),
            typeof(bool),
            typeof(CockpitTreeControl),
            new PropertyMetadata(false));

        public static readonly DependencyProperty CollapsedProperty = DependencyProperty.Register(
            nameof(Collapsed),
            typeof(bool),
            typeof(CockpitTreeControl),
            new PropertyMetadata(false));

        public Style ScrollViewerStyle
        {
            get => (Style)GetValue(ScrollViewerStyleProperty);
            set => SetValue(ScrollViewerStyleProperty, value);
        }

        /// <summary>
        /// Get or set the flag whether the tree is pined or not
        /// </summary>
        public bool Pinned
        {
            get => (bool)GetValue(PinnedProperty);
            set => SetValue(PinnedProperty, value);
        }

        /// <summary>
        /// Get or set whether the tree is collapsed or not (collapsed makes the tree automatically collapse when not 
        /// under mouse)
        /// </summary>
        public bool Collapsed
        {
            get => (bool)GetValue(CollapsedProperty);
            set => SetValue(CollapsedProperty, value);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CockpitTreeControl"/> class.
        /// </summary>
        public CockpitTreeControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Both proxy handlers only flip Checked on a sender cast to CommandProxy. Any other sender
        /// type throws InvalidCastException. Any link to Pinned or Collapsed has to come from the
        /// XAML bindings, since this code never sets them.
        /// </summary>
        private void pinProxy_OnExecute(ICommandViewModel sender)
        {
            var proxy = (Command.CommandProxy)sender;
            proxy.Checked = !proxy.Checked;
        }

        private void showProxy_OnExecute(ICommandViewModel sender)
        {
            var proxy = (Command.CommandProxy)sender;
            proxy.Checked = !proxy.Checked;
        }
    }
}

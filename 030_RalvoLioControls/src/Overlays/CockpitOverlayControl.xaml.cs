/*
 * Exposes overlay settings as WPF dependency properties so markup can bind, style and animate
 * them: four visibility flags that start as true and two bracket margins that start at zero. Each
 * CLR property only wraps GetValue and SetValue on its registered field, so the stored value lives
 * in the property system. The one event handler flips the Checked state of the command proxy that
 * raised it.
 */
namespace RalvoLio.Controls.Overlays
{
    #region Using Directives

    using System.Windows;
    using System.Windows.Controls;

    using ViewModels;

    #endregion

    public partial class CockpitOverlayControl : UserControl
    {
        /// <summary>
        /// Registered under nameof(ShowTree), so the key stays matched to the wrapper name. The
        /// default of true means the tree shows until a binding or setter changes it.
        /// </summary>
        public static readonly DependencyProperty ShowTreeProperty = DependencyProperty.Register(
            nameof(ShowTree), typeof(bool), typeof(CockpitOverlayControl), new PropertyMetadata(true));

        public static readonly DependencyProperty ShowHintsProperty = DependencyProperty.Register(
            nameof(ShowHints), typeof(bool), typeof(CockpitOverlayControl), new PropertyMetadata(true));

        /// <summary>
        /// The default must be the double literal 0.0, because WPF rejects a default whose type
        /// differs from the registered type, and an int 0 would make registration throw.
        /// </summary>
        public static readonly DependencyProperty BracketMarginLeftProperty = DependencyProperty.Register(
            nameof(BracketMarginLeft), typeof(double), typeof(CockpitOverlayControl), new PropertyMetadata(0.0));

        public static readonly DependencyProperty BracketMarginRightProperty = DependencyProperty.Register(
            nameof(BracketMarginRight), typeof(double), typeof(CockpitOverlayControl), new PropertyMetadata(0.0));

        public static readonly DependencyProperty BracketVisibleProperty =
            DependencyProperty.Register(nameof(BracketVisible), typeof(bool), typeof(CockpitOverlayControl),
                                        new PropertyMetadata(true));

        public static readonly DependencyProperty ShowVccProperty =
            DependencyProperty.Register(nameof(ShowVcc), typeof(bool), typeof(CockpitOverlayControl), new PropertyMetadata(true)); 

        public bool ShowTree
        {
            // The unboxing cast holds because the property is registered as bool with a non-null
            // default, so GetValue never returns null here.
            get => (bool)GetValue(ShowTreeProperty);
            set => SetValue(ShowTreeProperty, value);
        }

        public bool ShowHints
        {
            get => (bool)GetValue(ShowHintsProperty);
            set => SetValue(ShowHintsProperty, value);
        }

        public double BracketMarginLeft
        {
            get => (double)GetValue(BracketMarginLeftProperty);
            set => SetValue(BracketMarginLeftProperty, value);
        }

        public double BracketMarginRight
        {
            get => (double)GetValue(BracketMarginRightProperty);
            set => SetValue(BracketMarginRightProperty, value);
        }

        public bool BracketVisible
        {
            get => (bool)GetValue(BracketVisibleProperty);
            set => SetValue(BracketVisibleProperty, value);
        }

        public CockpitOverlayControl()
        {
            InitializeComponent();
        }

        private void hints_OnExecute(ICommandViewModel sender)
        {
            // Requires the sender to be a CommandProxy; any other ICommandViewModel makes this
            // cast throw InvalidCastException.
            var proxy = (Command.CommandProxy)sender;
            // Toggles the state, so a false Checked becomes true and the next execution turns it
            // back to false.
            proxy.Checked = !proxy.Checked;
        }

        public bool ShowVcc
        {
            get => (bool)GetValue(ShowVccProperty);
            // Going through SetValue rather than a backing field lets bindings and change
            // notification see the new value.
            set => SetValue(ShowVccProperty,value);
        }
    }
}

/*
 * Manages three panel toggles, options, properties and tree, each backed by a CommandProxy
 * resource whose Checked flag changes when its command runs. When MutuallyExclusivePanels is
 * false, each toggle flips on its own. When it is true, running any one of them checks it and
 * clears the other two. The proxies are looked up by resource key on every access.
 */
using System.Windows;
using System.Windows.Controls;
using RalvoLio.Controls.Command;
using RalvoLio.ViewModels;

namespace RalvoLio.Controls.Overlays
{
    public partial class ToolDetailsControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Names the three panels so that the exclusive handler can tell which proxy stays checked.
        /// </summary>
        enum Panels
        {
            Options, Properties, Tree
        }

        public static readonly DependencyProperty MutuallyExclusivePanelsProperty
            = DependencyProperty.Register("MutuallyExclusivePanels", typeof(bool),
            typeof(ToolDetailsControl), new PropertyMetadata(false));

        public ToolDetailsControl()
        {
            InitializeComponent();
        }

        public bool MutuallyExclusivePanels
        {
            get { return (bool)GetValue(MutuallyExclusivePanelsProperty); }
            set { SetValue(MutuallyExclusivePanelsProperty, value); }
        }

        /// <summary>
        /// FindResource throws if the key is not found in the resource scope, so the three keys
        /// must exist in this control's resources.
        /// </summary>
        private CommandProxy Options
        {
            get
            {
                return (CommandProxy)FindResource("optionsProxy");
            }
        }

        private CommandProxy Properties
        {
            get
            {
                return (CommandProxy)FindResource("propertiesProxy");
            }
        }

        private CommandProxy Tree
        {
            get
            {
                return (CommandProxy)FindResource("treeProxy");
            }
        }

        /// <summary>
        /// Example: with Tree checked, running Options gives Options true and the other two false;
        /// running Options again keeps it true, since this path never unchecks the chosen panel.
        /// </summary>
        private void HandleMutuallyExclusiveOnExcecute(Panels panel)
        {
            Options.Checked = panel == Panels.Options;
            Properties.Checked = panel == Panels.Properties;
            Tree.Checked = panel == Panels.Tree;
        }

        /// <summary>
        /// Flips only the given proxy, e.g. Checked false becomes true, and the other proxies keep
        /// their values.
        /// </summary>
        private void HandleOnExcecute(CommandProxy proxy)
        {
            proxy.Checked = !proxy.Checked;
        }

        private void PropertiesProxy_OnExecute(ICommandViewModel sender)
        {
            // The cast sender is used only on the non-exclusive path; the exclusive path looks the
            // proxies up by key.
            var proxy = sender as CommandProxy;
            if (MutuallyExclusivePanels)
            {
                HandleMutuallyExclusiveOnExcecute(Panels.Properties);
            }
            else
            {
                HandleOnExcecute(proxy);
            }
        }

        private void OptionsProxy_OnExecute(ICommandViewModel sender)
        {
            var proxy = sender as CommandProxy;
            if (MutuallyExclusivePanels)
            {
                HandleMutuallyExclusiveOnExcecute(Panels.Options);
            }
            else
            {
                HandleOnExcecute(proxy);
            }
        }

        private void TreeProxy_OnExecute(ICommandViewModel sender)
        {
            var proxy = sender as CommandProxy;
            if (MutuallyExclusivePanels)
            {
                HandleMutuallyExclusiveOnExcecute(Panels.Tree);
            }
            else
            {
                HandleOnExcecute(proxy);
            }
        }
    }
}

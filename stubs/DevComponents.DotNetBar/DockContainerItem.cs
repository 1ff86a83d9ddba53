// Stand-in for DevComponents.DotNetBar.DockContainerItem (ribbon suite, no registry serves it): a dock tab of a dock
// bar: it hosts a control, which shows while the tab is selected.
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class DockContainerItem : ImageItem
    {
        private Control control;
        private bool selected;
        private Size minimumSize;

        public DockContainerItem() { }

        public DockContainerItem(string name) : base(name, "") { }

        public DockContainerItem(string name, string text) : base(name, text) { }

        public Control Control
        {
            get => control;
            set
            {
                if (control is PanelDockContainer oldPanel && oldPanel.DockContainerItem == this)
                    oldPanel.DockContainerItem = null;
                control = value;
                if (control is PanelDockContainer panel)
                    panel.DockContainerItem = this;
                if (control != null)
                {
                    control.Visible = selected;
                    control.MinimumSize = minimumSize;
                }
            }
        }

        public Size DefaultFloatingSize { get; set; }

        /// <summary>Whether the tab may be closed; Inherit leaves it to the bar.</summary>
        public eDockContainerClose CanClose { get; set; }

        /// <summary>The smallest size of the tab; the hosted control is not made smaller.</summary>
        public Size MinimumSize
        {
            get => minimumSize;
            set
            {
                minimumSize = value;
                if (control != null) control.MinimumSize = value;
            }
        }

        /// <summary>Whether the tab is on a bar.</summary>
        public bool IsOnBar => ContainerControl is Bar;

        /// <summary>The tab's text without markup tags.</summary>
        public string PlainText => Regex.Replace(Text ?? "", "<[^>]*>", "");

        public bool Selected
        {
            get => selected;
            set
            {
                SetSelected(value);
                if (value && ContainerControl is Bar host)
                {
                    int index = host.Items.IndexOf(this);
                    if (index >= 0 && host.SelectedDockTab != index) host.SelectedDockTab = index;
                }
            }
        }

        /// <summary>Room the bar keeps around the hosted control.</summary>
        protected virtual Size ExtraControlPadding => Size.Empty;

        internal void SetSelected(bool value)
        {
            selected = value;
            if (control != null) control.Visible = value;
        }
    }
}

// Stand-in for DevComponents.DotNetBar.TabItem (ribbon suite, no registry serves it): a tab of a tab strip or tab
// control, with the control it shows while selected.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    [ToolboxItem(false)]
    public class TabItem : Component
    {
        public string Name { get; set; }

        public string Text { get; set; } = "";

        public Control AttachedControl { get; set; }

        /// <summary>The item a dock bar's tab stands for (its dock container item).</summary>
        public BaseItem AttachedItem { get; set; }

        public object Tag { get; set; }

        /// <summary>Where the tab is drawn on its strip.</summary>
        public Rectangle DisplayRectangle { get; internal set; }
    }
}

using System;
using System.Drawing;
using DevComponents.DotNetBar;

namespace OblaLio
{
    /// <summary>
    /// A mini toolbar window whose items sit on one item panel; the window is sized to the panel's
    /// items.
    /// </summary>
    internal abstract class MiniToolbar : MiniToolbarBase
    {
        /// <summary>
        /// The panel that holds the toolbar's items.
        /// </summary>
        public abstract ItemPanel ItemPanel { get; }

        /// <summary>
        /// Lays out the panel's items and fits the window to them, with the panel's padding.
        /// </summary>
        public override void RecalcSize()
        {
            ItemPanel panel = ItemPanel;
            if (panel == null)
            {
                base.RecalcSize();
                return;
            }

            panel.RecalcLayout();
            Rectangle bounds = Rectangle.Empty;
            foreach (BaseItem item in panel.Items)
            {
                if (!item.Visible)
                    continue;
                bounds = bounds.IsEmpty ? item.Bounds : Rectangle.Union(bounds, item.Bounds);
            }
            if (bounds.IsEmpty)
                return;

            ClientSize = new Size(bounds.Right + panel.Padding.Right, bounds.Bottom + panel.Padding.Bottom);
        }
    }
}

// Part of the stand-in for the ribbon suite (DevComponents.DotNetBar): lays out and paints items in the control that
// hosts them, and finds the item under the mouse.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    internal static class ItemPainter
    {
        /// <summary>Places the visible items one after another from origin, across or down; returns the size taken.</summary>
        internal static Size Layout(SubItemsCollection items, Point origin, eOrientation orientation, int spacing)
        {
            int x = origin.X, y = origin.Y, w = 0, h = 0;
            foreach (BaseItem item in items)
            {
                if (item == null || !item.Visible) continue;
                // A container lays out its own items from its place, so the place is set first.
                item.LeftInternal = x;
                item.TopInternal = y;
                item.RecalcSize();
                if (orientation == eOrientation.Horizontal)
                {
                    x += item.WidthInternal + spacing;
                    w = x - origin.X;
                    h = Math.Max(h, item.HeightInternal);
                }
                else
                {
                    y += item.HeightInternal + spacing;
                    h = y - origin.Y;
                    w = Math.Max(w, item.WidthInternal);
                }
            }
            return new Size(w, h);
        }

        internal static void Paint(SubItemsCollection items, ItemPaintArgs p)
        {
            foreach (BaseItem item in items)
            {
                if (item != null && item.Visible) item.Paint(p);
            }
        }

        /// <summary>The innermost visible item at this point, or null.</summary>
        internal static BaseItem HitTest(SubItemsCollection items, Point pt)
        {
            foreach (BaseItem item in items)
            {
                if (item == null || !item.Visible || !item.Bounds.Contains(pt)) continue;
                if (item.IsContainer) return HitTest(item.SubItems, pt) ?? item;
                return item;
            }
            return null;
        }

        /// <summary>Puts a control an item holds onto the control that hosts the item, at the item's place.</summary>
        internal static void Host(Control control, Control host, Rectangle bounds, bool enabled)
        {
            if (control == null || host == null) return;
            if (control.Parent != host) host.Controls.Add(control);
            if (control.Bounds != bounds) control.Bounds = bounds;
            control.Enabled = enabled;
            if (!control.Visible) control.Visible = true;
        }

        internal static void DrawText(Graphics g, string text, Font font, Color color, Rectangle r, bool enabled)
        {
            TextRenderer.DrawText(g, text ?? "", font, r, enabled ? (color.IsEmpty ? SystemColors.ControlText : color) : SystemColors.GrayText,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }
}

// Part of the stand-in for the ribbon suite (DevComponents.DotNetBar): a control that hosts items (bar, ribbon bar,
// item panel): it lays them out, paints them and passes the mouse to the item under it, which raises its Click.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    [ToolboxItem(false)]
    public class ItemControl : ContainerControl
    {
        private BaseItem mouseOver;
        private BaseItem mouseDown;

        public ItemControl()
        {
            Root = new ItemContainer { ContainerControl = this, IsRoot = true };
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>The container that holds this control's items.</summary>
        internal ItemContainer Root { get; }

        public eDotNetBarStyle Style { get; set; } = eDotNetBarStyle.StyleManagerControlled;

        /// <summary>The items this control holds.</summary>
        public SubItemsCollection Items => Root.SubItems;

        public eOrientation LayoutOrientation
        {
            get => Root.LayoutOrientation;
            set
            {
                Root.LayoutOrientation = value;
                RecalcLayout();
            }
        }

        public int ItemSpacing
        {
            get => Root.ItemSpacing;
            set
            {
                Root.ItemSpacing = value;
                RecalcLayout();
            }
        }

        public eHorizontalItemsAlignment HorizontalItemAlignment
        {
            get => Root.HorizontalItemAlignment;
            set => Root.HorizontalItemAlignment = value;
        }

        public eVerticalItemsAlignment VerticalItemAlignment
        {
            get => Root.VerticalItemAlignment;
            set => Root.VerticalItemAlignment = value;
        }

        public bool ResizeItemsToFit
        {
            get => Root.ResizeItemsToFit;
            set => Root.ResizeItemsToFit = value;
        }

        public bool MultiLine
        {
            get => Root.MultiLine;
            set => Root.MultiLine = value;
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public bool ThemeAware { get; set; }

        public bool DragDropSupport { get; set; }

        public bool ContainerControlProcessDialogKey { get; set; }

        /// <summary>Holds layout and painting until EndUpdate.</summary>
        public void BeginUpdate()
        {
            updating++;
        }

        public void EndUpdate()
        {
            if (updating > 0 && --updating == 0) RecalcLayout();
        }
        private int updating;

        /// <summary>Scrolls so that the item shows.</summary>
        public void EnsureVisible(BaseItem item)
        {
            if (item == null || !AutoScroll) return;
            Rectangle r = item.Bounds;
            Point p = AutoScrollPosition;
            AutoScrollPosition = new Point(Math.Max(0, Math.Min(-p.X, r.X)), Math.Max(0, Math.Min(-p.Y, r.Y)));
        }

        public string LicenseKey { get; set; }

        public bool AntiAlias { get; set; } = true;

        /// <summary>The item at a point of the control, or null over empty space.</summary>
        public BaseItem HitTest(int x, int y) => ItemPainter.HitTest(Root.SubItems, new System.Drawing.Point(x, y));

        public virtual void RecalcLayout()
        {
            if (updating > 0) return;
            Root.RecalcSize();
            ItemPainter.Layout(Root.SubItems, new Point(Padding.Left, Padding.Top), Root.LayoutOrientation, Root.ItemSpacing);
            Invalidate();
        }

        public virtual void Refresh(bool recalc)
        {
            if (recalc) RecalcLayout();
            Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            BackgroundStyle.Paint(e.Graphics, ClientRectangle);
            ItemPainter.Layout(Root.SubItems, new Point(Padding.Left, Padding.Top), Root.LayoutOrientation, Root.ItemSpacing);
            ItemPainter.Paint(Root.SubItems, new ItemPaintArgs(this, e.Graphics));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            BaseItem item = ItemPainter.HitTest(Root.SubItems, e.Location);
            if (item != mouseOver)
            {
                mouseOver?.InternalMouseLeave();
                mouseOver = item;
                mouseOver?.InternalMouseEnter();
                Invalidate();
            }
            item?.InternalMouseMove(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            mouseOver?.InternalMouseLeave();
            mouseOver = null;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            mouseDown = ItemPainter.HitTest(Root.SubItems, e.Location);
            mouseDown?.InternalMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            BaseItem item = ItemPainter.HitTest(Root.SubItems, e.Location);
            // An item is clicked when the button goes down and up over it.
            if (item != null && item == mouseDown && item.Enabled) item.InternalMouseUp(e);
            mouseDown = null;
        }
    }
}

// Stand-in for DevComponents.DotNetBar.ItemContainer (ribbon suite, no registry serves it): an item that holds other
// items and lays them out across or down with the given spacing.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class ItemContainer : ImageItem
    {
        public ItemContainer() { }

        public eOrientation LayoutOrientation { get; set; } = eOrientation.Horizontal;

        public int ItemSpacing { get; set; }

        public eHorizontalItemsAlignment HorizontalItemAlignment { get; set; }

        public eVerticalItemsAlignment VerticalItemAlignment { get; set; }

        public bool ResizeItemsToFit { get; set; } = true;

        public bool MultiLine { get; set; }

        /// <summary>Set by the program for a container laid out independently of the others; this stand-in lays out every container alike.</summary>
        public bool IsLayoutPass { get; set; }

        public Size MinimumSize { get; set; }

        /// <summary>A size the container keeps whatever its items; a zero side is left to the items.</summary>
        public Size FixedSize { get; set; }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public ElementStyle TitleStyle { get; } = new ElementStyle();

        public string TitleText { get; set; }

        internal bool IsRoot { get; set; }

        internal override bool IsContainer => true;

        public override void RecalcSize()
        {
            Size s = ItemPainter.Layout(SubItems, new Point(LeftInternal, TopInternal), LayoutOrientation, ItemSpacing);
            WidthInternal = System.Math.Max(s.Width, MinimumSize.Width);
            HeightInternal = System.Math.Max(s.Height, MinimumSize.Height);
            if (FixedSize.Width > 0) WidthInternal = FixedSize.Width;
            if (FixedSize.Height > 0) HeightInternal = FixedSize.Height;
        }

        public override void Paint(ItemPaintArgs p) => ItemPainter.Paint(SubItems, p);
    }
}

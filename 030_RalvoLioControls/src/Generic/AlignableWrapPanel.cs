/*
 * Lays its children out in rows that wrap when the panel runs out of width, then places each row
 * at the left, centre or right. The measure pass fills rows left to right and stores them in the
 * layout field. The arrange pass reads that field back, so it depends on a measure pass having run
 * first. It offsets each row by HorizontalLayoutAlignment and stacks the rows downward, each as
 * tall as its tallest child.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RalvoLio.Controls.Generic
{
    /// <summary>
    /// Custom panel that will wrap it's children when they don't fit in the parent.  It can
    /// also be aligned to the right to push some of the children to the right side.
    /// </summary>
    class AlignableWrapPanel : Panel
    {
        /// <summary>
        /// A child joins the current row when the row is empty or the running width plus its width
        /// stays strictly below the available width. Example with 100 available and widths 40, 50,
        /// 30: 40+50=90 is below 100, so the first row holds both; 90+30=120 is not, so 30 starts
        /// row two. An empty row always accepts its first child, so a child wider than the panel
        /// still gets a row to itself.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            var row = new List<UIElement>();
            layout = new List<List<UIElement>>() {
                    row
                };

            var x = 0.0;

            foreach (UIElement element in this.InternalChildren)
            {
                element.Measure(availableSize);

                if (!row.Any() || (x + element.DesiredSize.Width < availableSize.Width))
                {
                    row.Add(element);
                    x += element.DesiredSize.Width;
                }
                else
                {
                    row = new List<UIElement> { element };
                    layout.Add(row);
                    x = element.DesiredSize.Width;
                }
            }

            // With no children there is one empty row; returning early also keeps Max from running
            // on an empty sequence.
            if (!layout.Any(r => r.Any())) return new Size();

            // Width is the widest row's total, and height is the sum of each row's tallest child.
            double width = layout.Max(r => r.Sum(i => i.DesiredSize.Width));
            double height = layout.Sum(r => r.Max(i => i.DesiredSize.Height));
            return new Size(width, height);
        }

        /// <summary>
        /// Uses the rows stored by the last MeasureOverride rather than re-wrapping against
        /// finalSize.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            if (!layout.Any(r => r.Any())) return finalSize;

            double y = 0.0;

            foreach (List<UIElement> row in layout)
            {
                double rowWidth = row.Sum(e => e.DesiredSize.Width);
                double rowHeight = row.Max(e => e.DesiredSize.Height);
                double rowX = 0;
                // Left, Stretch and any value not listed keep the offset at 0. Example: final
                // width 300 and row width 120 give 90 for Center and 180 for Right; a row wider
                // than finalSize gets a negative offset.
                switch (HorizontalLayoutAlignment)
                {
                    case HorizontalAlignment.Center:
                    {
                        rowX = (finalSize.Width - rowWidth) / 2;
                        break;
                    }
                    case HorizontalAlignment.Right:
                    {
                        rowX = finalSize.Width - rowWidth;
                        break;
                    }
                }
                double x = rowX;

                for (int i = 0; i < row.Count; i++)
                {
                    var location = new Point(x, y);
                    var rect = new Rect(location, row[i].DesiredSize);
                    row[i].Arrange(rect);
                    x += row[i].DesiredSize.Width;
                }

                // Children sit at the row's top edge at their desired size, so shorter ones leave
                // space beneath them.
                y += rowHeight;
            }
            return finalSize;
        }

        private List<List<UIElement>> layout;
        /// <summary>
        /// The default is Center. AffectsArrange reruns only the arrange pass, which reuses the
        /// stored rows.
        /// </summary>
        public static readonly DependencyProperty HorizontalLayoutAlignmentProperty =
            DependencyProperty.Register("HorizontalLayoutAlignment",
                typeof(HorizontalAlignment), typeof(AlignableWrapPanel), new FrameworkPropertyMetadata(HorizontalAlignment.Center, FrameworkPropertyMetadataOptions.AffectsArrange));

        public HorizontalAlignment HorizontalLayoutAlignment { get => (HorizontalAlignment)GetValue(HorizontalLayoutAlignmentProperty); set => SetValue(HorizontalLayoutAlignmentProperty, value); }
    }
}

using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Melmedex.Toolkit.Common.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Represents the panels that wrappes its children according to the available size.
    /// </summary>
    public class MelmedexWrapPagePanel : Panel
    {
        /// <summary>
        /// Identifies the PageCount dependency property.
        /// </summary>
        private static readonly DependencyProperty PageCountProperty = DependencyProperty.Register("PageCount", typeof(int), typeof(MelmedexWrapPagePanel),
            new FrameworkPropertyMetadata(0, PageCountPropertyChanged));

        /// <summary>
        /// Identifies the PageIndex dependency property.
        /// </summary>
        public static readonly DependencyProperty PageIndexProperty =
            DependencyProperty.Register("PageIndex", typeof(int), typeof(MelmedexWrapPagePanel),
                new FrameworkPropertyMetadata(0, PageIndexPropertyChanged, PageIndexPropertyCoerceValue));

        /// <summary>
        /// Nested as pages, then lines (rows) within a page, then the elements of a row, in child
        /// order. It is rebuilt on every measure pass and read by the arrange pass.
        /// </summary>
        private List<List<List<UIElement>>> _arrangement;

        /// <summary>
        /// Static constructor for <see cref="MelmedexWrapPagePanel"/>.
        /// </summary>
        static MelmedexWrapPagePanel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexWrapPagePanel), new FrameworkPropertyMetadata(typeof(MelmedexWrapPagePanel)));
        }

        /// <summary>
        /// Gets or sets the current page count value.
        /// </summary>
        public int PageCount
        {
            get => (int)GetValue(PageCountProperty);
            set => SetValue(PageCountProperty, value);
        }

        /// <summary>
        /// Gets or sets the current page index value.
        /// </summary>
        public int PageIndex
        {
            get => (int)GetValue(PageIndexProperty);
            set => SetValue(PageIndexProperty, value);
        }

        /// <summary>
        /// A value coerce callback for <see cref="PageIndexProperty"/>.
        /// Assures that <see cref="PageIndex"/> value is within bounds.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private static object PageIndexPropertyCoerceValue(DependencyObject d, object value)
        {
            // The bounds depend on PageCount, so this runs again whenever PageCount changes. For
            // example, with PageCount 3 a request of 5 becomes 2 and a request of -4 becomes 0.
            if (d is MelmedexWrapPagePanel panel)
            {
                var valAsInteger = System.Convert.ToInt32(value);
                // This branch is checked first, so with PageCount 0 any value of 0 or more also
                // lands here and yields -1, the same result as the later branch.
                if (valAsInteger >= panel.PageCount)
                {
                    return panel.PageCount - 1;
                }
                else if (valAsInteger < 0 && panel.PageCount > 0)
                {
                    return 0;
                }
                else if (panel.PageCount == 0)
                {
                    // A negative value with no pages maps to -1. This means no page is selected,
                    // so the arrange pass shows nothing.
                    return -1;
                }
            }

            return value;
        }

        /// <summary>
        /// A property changed callback for <see cref="PageCountProperty"/>.
        /// </summary>
        private static void PageCountPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Re-applies the coercion so that PageIndex is clamped into the new page range, for
            // example after a resize leaves fewer pages.
            d.CoerceValue(PageIndexProperty);
        }

        /// <summary>
        /// A property changed callback for <see cref="PageIndexProperty"/>.
        /// </summary>
        private static void PageIndexPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexWrapPagePanel panel)
            {
                // Only the arrange pass depends on the selected page, so switching pages does not
                // need a new measure pass.
                panel.InvalidateArrange();
            }
        }

        /// <summary>
        /// When overridden in a derived class, measures the size in layout required for child elements and determines a size for the <see cref="T:System.Windows.FrameworkElement" />-derived class.
        /// </summary>
        /// <param name="availableSize">
        /// The available size that parent elements can allocate to the child elements. A child element can request a larger space than is available; the provided space can be accessed from the property.
        /// </param>
        /// <returns>
        /// The size that this element determines it needs during layout, based on its calculations of child element sizes.
        /// </returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (UIElement child in InternalChildren)
            {
                // Children get the full available size so that their DesiredSize is known before
                // GetArrangement splits them into rows and pages.
                child.Measure(availableSize);
            }

            this._arrangement = this.GetArrangement(availableSize);
            // Setting PageCount here coerces PageIndex during measure. Because of that, the
            // arrange pass that follows already sees an index within range.
            this.PageCount = this._arrangement.Count;

            var mergedWidth = 0.0;
            var mergedHeight = 0.0;

            // The desired size is the widest row across all pages, by the tallest page. The panel
            // therefore reserves room for whichever page is shown.
            foreach (var page in this._arrangement)
            {
                var currentArrangedHeight = 0.0;

                foreach (var line in page)
                {
                    var lineHeight = 0.0;
                    var lineWidth = 0.0;

                    foreach (var element in line)
                    {
                        lineHeight = System.Math.Max(lineHeight, element.DesiredSize.Height);
                        lineWidth += element.DesiredSize.Width;
                    }

                    mergedWidth = System.Math.Max(mergedWidth, lineWidth);
                    currentArrangedHeight += lineHeight;
                }

                mergedHeight = System.Math.Max(mergedHeight, currentArrangedHeight);
            }

            return new Size(mergedWidth, mergedHeight);
        }

        /// <summary>
        /// When overridden in a derived class, positions child elements and determines a size for a <see cref="T:System.Windows.FrameworkElement" /> derived class.
        /// </summary>
        /// <param name="finalSize">
        /// The final area within the parent that this object should use to arrange itself and its children.
        /// </param>
        /// <returns>
        /// The actual size that is used after the element is arranged in layout.
        /// </returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Every page is walked, not only the visible one, so that each child is arranged on
            // every pass.
            for (int pageInd = 0; pageInd < _arrangement.Count; pageInd++)
            {
                var page = _arrangement[pageInd];
                var currentHeight = 0.0;

                foreach (var line in page)
                {
                    double currentWidth = 0.0;
                    double lineMaxHeight = 0.0;

                    foreach (var element in line)
                    {
                        // Only the selected page gets real positions. Rows stack downward from the
                        // top-left, and each row is as tall as its tallest element.
                        if (pageInd == PageIndex)
                        {
                            var position = new Point(currentWidth, currentHeight);
                            var size = element.DesiredSize;
                            element.Arrange(new Rect(position, size));
                        }
                        else
                        {
                            // Children on other pages are arranged into an empty rect at the
                            // origin, which hides them without removing them from the panel.
                            element.Arrange(default);
                        }

                        lineMaxHeight = System.Math.Max(lineMaxHeight, element.DesiredSize.Height);
                        currentWidth += element.DesiredSize.Width;
                    }

                    currentHeight += lineMaxHeight;
                }
            }

            return finalSize;
        }

        /// <summary>
        /// Gets the arrangement of the elements of the panel depending on the specified <paramref name="size"/>.
        /// </summary>
        /// <param name="size">The size of the panel.</param>
        /// <returns>The arrangement of the panels child elements.</returns>
        private List<List<List<UIElement>>> GetArrangement(Size size)
        {
            var pages = new List<List<List<UIElement>>>();
            var lines = new List<List<UIElement>>();
            var line = new List<UIElement>();

            var lineHeight = 0.0;
            var pageHeight = 0.0;
            var lineWidth = 0.0;

            // Children are placed greedily in order. A row breaks when its running width would
            // exceed size.Width, and a page breaks when the running height would exceed
            // size.Height.
            foreach (UIElement child in InternalChildren)
            {
                lineWidth += child.DesiredSize.Width;

                // When the row is full, the child that overflowed starts the next row. The closed
                // row's height excludes the overflowing child, and the new row starts from it.
                if (lineWidth.IsGreaterThan(size.Width))
                {
                    // If the very first child is already wider than size.Width, an empty row is
                    // added here ahead of it.
                    lines.Add(line);
                    line = new List<UIElement>();
                    pageHeight += lineHeight;
                    lineWidth = child.DesiredSize.Width;
                    lineHeight = 0.0;
                }

                lineHeight = System.Math.Max(lineHeight, child.DesiredSize.Height);

                // The page check adds the height of the row in progress to the height of the rows
                // already closed. For example, with closed rows 40 + 30 = 70, a current row of 40,
                // and a height limit of 100, 110 > 100 starts a new page.
                if ((pageHeight + lineHeight).IsGreaterThan(size.Height) && lines.Any())
                {
                    // The row in progress moves with the overflowing child to the new page, so
                    // only the closed rows stay on the page being finished.
                    pages.Add(lines);
                    lines = new List<List<UIElement>>();
                    pageHeight = 0.0;
                    // After a page break, lineHeight and lineWidth keep the values of the row in
                    // progress, since that row moves to the new page.
                }

                line.Add(child);
            }

            // Flushes the row and page still being filled. With no children the result is an empty
            // list, so PageCount becomes 0.
            if (line.Any())
            {
                lines.Add(line);
            }

            if (lines.Any())
            {
                pages.Add(lines);
            }

            return pages;
        }
    }
}

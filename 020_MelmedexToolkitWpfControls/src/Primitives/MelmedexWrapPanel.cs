/*
 * Panel that flows its children into rows, breaking a row when the next child would exceed the
 * available width. Measuring sizes every child against the full available size, groups the
 * children into rows and caches those rows. Arranging lays out each cached row from that cache, so
 * it depends on a measure pass having run first. Rows can be aligned to either edge and filled
 * from either side, with RowPadding between them.
 */
namespace Melmedex.Toolkit.Wpf.Controls.Primitives
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using Melmedex.Toolkit.Common.Extensions;

    /// <summary>
    /// Represents a <see cref="Panel"/> that wraps its children into rows.
    /// </summary>
    public class MelmedexWrapPanel : Panel
    {
        public static readonly DependencyProperty IsRightAlignedProperty =
            DependencyProperty.Register(
                nameof(IsRightAligned),
                typeof(bool),
                typeof(MelmedexWrapPanel),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsMeasure));

        public static readonly DependencyProperty RowPaddingProperty =
            DependencyProperty.Register(
                nameof(RowPadding),
                typeof(double),
                typeof(MelmedexWrapPanel),
                new FrameworkPropertyMetadata(
                    0.0,
                    FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsParentMeasure));

        /// <summary>
        /// Fills each row from the right edge, which reverses the visual order of its children;
        /// combined with IsRightAligned it decides the row's starting offset in ArrangeOverride.
        /// </summary>
        public static readonly DependencyProperty PopulateRightProperty =
            DependencyProperty.Register(
                nameof(PopulateRight),
                typeof(bool),
                typeof(MelmedexWrapPanel),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Rows from the last measure pass, which ArrangeOverride reads.
        /// </summary>
        private List<List<UIElement>> _arrangement;

        static MelmedexWrapPanel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexWrapPanel), new FrameworkPropertyMetadata(typeof(MelmedexWrapPanel)));
        }

        public bool IsRightAligned
        {
            get => (bool)GetValue(IsRightAlignedProperty);
            set => SetValue(IsRightAlignedProperty, value);
        }

        public bool PopulateRight
        {
            get => (bool)GetValue(PopulateRightProperty);
            set => SetValue(PopulateRightProperty, value);
        }

        public double RowPadding
        {
            get => (double)GetValue(RowPaddingProperty);
            set => SetValue(RowPaddingProperty, value);
        }

        /// <summary>
        /// Returns the widest row and the sum of row heights with RowPadding between rows. For
        /// example, rows 20 and 30 high with padding 5 give 20+5+30+5 minus 5 = 55; with no
        /// children the height is clamped to 0.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (UIElement element in InternalChildren)
            {
                element.Measure(availableSize);
            }

            _arrangement = GetArrangement(availableSize);

            var height = 0.0;
            var width = 0.0;

            foreach (var arrangement in _arrangement)
            {
                height += arrangement.Max(element => element.DesiredSize.Height) + RowPadding;
                width = Math.Max(width, arrangement.Sum(element => element.DesiredSize.Width));
            }

            height = Math.Max(0.0, height - RowPadding);
            return new Size(width, height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            var top = 0.0;

            foreach (var arrangement in _arrangement)
            {
                var rowWidth = arrangement.Sum(element => element.DesiredSize.Width);
                // The XOR picks the start offset. With width 100 and children 20 and 40 wide, the
                // row width is 60. With neither flag set, the children sit at 0 and 20. With only
                // IsRightAligned they sit at 40 and 60. With only PopulateRight they sit at 40 and
                // 0, reversed and flush left. With both flags they sit at 80 and 40, reversed and
                // flush right.
                var left = IsRightAligned ^ PopulateRight ? finalSize.Width - rowWidth : 0;

                foreach (var element in arrangement)
                {
                    var elementSize = element.DesiredSize;

                    var location = PopulateRight
                        ? new Point(finalSize.Width - left - elementSize.Width, top)
                        : new Point(left, top);

                    element.Arrange(new Rect(location, elementSize));

                    left += elementSize.Width;
                }

                // Advances by the tallest child in the row plus RowPadding, matching the heights
                // used in MeasureOverride.
                top += arrangement.Max(element => element.DesiredSize.Height) + RowPadding;
            }

            return finalSize;
        }

        /// <summary>
        /// A break happens only when the current row already has a child, so every row holds at
        /// least one element and a child wider than the panel gets a row of its own; the running
        /// width then restarts from the child that overflowed.
        /// </summary>
        private List<List<UIElement>> GetArrangement(Size size)
        {
            var result = new List<List<UIElement>>();
            var list = new List<UIElement>();

            var currentSum = 0.0;

            foreach (UIElement element in InternalChildren)
            {
                currentSum += element.DesiredSize.Width;

                if (currentSum.IsGreaterThan(size.Width) && list.Any())
                {
                    result.Add(list);
                    list = new List<UIElement>();
                    currentSum = element.DesiredSize.Width;
                }

                list.Add(element);
            }

            if (list.Any())
            {
                result.Add(list);
            }

            return result;
        }
    }
}

/*
 * Holds a tree view's connector state as read-only dependency properties and turns it into one
 * drawable shape. Derived classes fill InRangeItems and AboveRangeItems and, in UpdateLines,
 * assign Lines. Each assignment of a different list raises LinesPropertyChanged, which rebuilds
 * Geometry with one open polyline figure per point list. Geometry can be set only by this class,
 * while the other three properties are set by derived classes.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization.Leaders
{
    public abstract class IteratedDataLeaderCollectionBase : DependencyObject
    {
        /// <summary>
        /// A read-only registration: other code can read and bind Geometry, but only a holder of
        /// the key can set it.
        /// </summary>
        private static readonly DependencyPropertyKey GeometryPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(Geometry),
                typeof(System.Windows.Media.Geometry),
                typeof(IteratedDataLeaderCollectionBase),
                new PropertyMetadata(null));

        public static readonly DependencyProperty GeometryProperty = GeometryPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey InRangeItemsPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(InRangeItems),
                typeof(List<IteratedDataLeaderCollectionItem>),
                typeof(IteratedDataLeaderCollectionBase),
                new PropertyMetadata(null));

        public static readonly DependencyProperty InRangeItemsProperty = InRangeItemsPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey AboveRangeItemsPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(AboveRangeItems),
                typeof(List<IteratedDataLeaderCollectionItem>),
                typeof(IteratedDataLeaderCollectionBase),
                new PropertyMetadata(null));

        public static readonly DependencyProperty AboveRangeItemsProperty = AboveRangeItemsPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey LinesPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(Lines),
                typeof(List<List<Point>>),
                typeof(IteratedDataLeaderCollectionBase),
                new PropertyMetadata(default, LinesPropertyChanged));

        public static readonly DependencyProperty LinesProperty = LinesPropertyKey.DependencyProperty;

        public System.Windows.Media.Geometry Geometry
        {
            get => (System.Windows.Media.Geometry)GetValue(GeometryProperty);
            private set => SetValue(GeometryPropertyKey, value);
        }

        public List<IteratedDataLeaderCollectionItem> InRangeItems
        {
            get => (List<IteratedDataLeaderCollectionItem>)GetValue(InRangeItemsProperty);
            protected set => SetValue(InRangeItemsPropertyKey, value);
        }

        public List<List<Point>> Lines
        {
            get => (List<List<Point>>)GetValue(LinesProperty);
            protected set => SetValue(LinesPropertyKey, value);
        }

        public List<IteratedDataLeaderCollectionItem> AboveRangeItems
        {
            get => (List<IteratedDataLeaderCollectionItem>)GetValue(AboveRangeItemsProperty);
            protected set => SetValue(AboveRangeItemsPropertyKey, value);
        }

        /// <summary>
        /// Rebuilds the whole geometry from Lines on every change; nothing from the previous
        /// geometry is reused.
        /// </summary>
        private static void LinesPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is IteratedDataLeaderCollectionBase leaders)
            {
                var figs = new List<PathFigure>();
                foreach (var line in leaders.Lines)
                {
                    figs.Add(GetPath(line));
                }

                leaders.Geometry = new PathGeometry(figs);
            }
        }

        /// <summary>
        /// Each point list must hold at least one point. The first point starts the figure and each
        /// later point adds a stroked straight segment, so [A,B,C] gives A to B and B to C. The
        /// figure is left open, so the last point is not joined back to the first.
        /// </summary>
        private static PathFigure GetPath(List<Point> points)
        {
            var start = points[0];
            var segs = new List<PathSegment>(points.Count - 1);
            for (var i = 1; i < points.Count; i++)
            {
                var p = points[i];
                segs.Add(new LineSegment(p, true));
            }

            return new PathFigure(start, segs, false);
        }

        /// <summary>
        /// Implementations compute Lines from the row rectangles and layout measures. Geometry
        /// stays null until Lines is first set.
        /// </summary>
        public abstract void UpdateLines(List<Rect> arrangement, double indent, double height, double verticalOverlap, double horizontalOffset, double caretSize);
    }
}

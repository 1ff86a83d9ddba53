/*
 * Lays children out as a honeycomb of hexagonal cells, where each column is three quarters of a
 * diameter after the last and every second cell sits half a cell lower. MeasureOverride asks for a
 * near-square grid of ceil(sqrt(n)) columns. ArrangeOverride fills rows in reading order and wraps
 * when a cell would cross finalSize, so the arranged row length follows the final width, not the
 * measured column count. The three properties use plain PropertyMetadata, so changing them alone
 * does not start a new layout pass.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RalvoLio.Controls.Generic
{
    /// <summary>
    /// Lays out items in Hexagon pattern
    /// </summary>
    internal class HexagonTilePanel : Panel
    {
        /// <summary>
        /// The dependency property for the cell diameter.
        /// </summary>
        public static readonly DependencyProperty CellDiameterProperty = DependencyProperty.Register(
            nameof(CellDiameter), typeof(double), typeof(HexagonTilePanel), new PropertyMetadata(50.0));

        /// <summary>
        /// The dependency property for right to left flag.
        /// </summary>
        public static readonly DependencyProperty RightToLeftProperty = DependencyProperty.Register(
            nameof(RightToLeft), typeof(bool), typeof(HexagonTilePanel), new PropertyMetadata(false));

        /// <summary>
        /// Extra size added to both the width and the height of each child's arrange rectangle,
        /// which stays centred on its cell, so the rectangles of neighbouring children overlap; the
        /// default is 10.
        /// </summary>
        public static readonly DependencyProperty CellOversizingProperty = DependencyProperty.Register(
            nameof(CellOversizing), typeof(double), typeof(HexagonTilePanel), new PropertyMetadata(10.0));

        /// <summary>
        /// Calculates the hexagon height from its width
        /// </summary>
        public static double GetHeightFromWidth(double width)
        {
            // Height across the flat sides of a regular hexagon is diameter × sin 60°; for
            // example, width 50 gives about 43.30.
            double radius = width / 2;
            return Math.Sin(Math.PI / 3) * radius * 2;
        }

        /// <summary>
        /// Gets or sets the cell diameter.
        /// </summary>
        public double CellDiameter
        {
            get => (double)GetValue(CellDiameterProperty);
            set => SetValue(CellDiameterProperty, value);
        }

        public bool RightToLeft
        {
            get => (bool)GetValue(RightToLeftProperty);
            set => SetValue(RightToLeftProperty, value);
        }

        public double CellOversizing
        {
            get => (double)GetValue(CellOversizingProperty);
            set => SetValue(CellOversizingProperty, value);
        }

        /// <inheritdoc/>
        protected override Size MeasureOverride(Size availableSize)
        {
            int count = InternalChildren.Count;

            foreach (var child in InternalChildren.OfType<UIElement>())
            {
                child.Measure(availableSize);
            }

            if (count == 0)
            {
                return Size.Empty;
            }

            double cellDiameter = CellDiameter;
            double cellHeight = GetHeightFromWidth(cellDiameter);

            // Near-square grid: for example, 5 children give 3 columns and 2 rows.
            int columnsCount = (int)Math.Ceiling(Math.Sqrt(count));
            int rowsCount = (int)Math.Ceiling((count / (double)columnsCount));

            double hexHorizontalDensity = 0.75d;
            double hexVerticalDensity = 0.5d;

            // Each column steps three quarters of a diameter, and the last one adds the remaining
            // quarter; diameter 50 with 3 columns gives 3 × 37.5 + 12.5 = 125.
            double width = columnsCount * (cellDiameter * hexHorizontalDensity) + cellDiameter * (1 - hexHorizontalDensity);
            double height = rowsCount * cellHeight;
            // Adds half a cell when the last row reaches a lowered second cell, which happens for
            // a full row (remainder 0) or a remainder above 1. With 5 children, 5 % 3 = 2, so
            // 86.60 grows to 108.25. Three children in 2 columns leave remainder 1 and get no
            // extra height.
            if (count % columnsCount > 1 || count % columnsCount == 0)
            {
                height += cellHeight * hexVerticalDensity;
            }
            return new Size(width, height);
        }

        /// <inheritdoc/>
        protected override Size ArrangeOverride(Size finalSize)
        {
            if (InternalChildren.Count > 0)
            {
                double diameterSize = CellDiameter;
                double heightSize = GetHeightFromWidth(diameterSize);

                Size oversizedComponentSize = new Size(diameterSize + this.CellOversizing, heightSize + this.CellOversizing);

                int offsetUtilizationIndex = 0;

                // Positions track cell centres; the first sits half a cell in from the left edge,
                // or from the right edge when RightToLeft is set.
                Point initialPosition = new Point(RightToLeft ? finalSize.Width - diameterSize / 2 : diameterSize / 2,
                    heightSize / 2);
                Point startingPointOfLine = initialPosition;

                foreach (UIElement child in InternalChildren.OfType<UIElement>())
                {
                    // check out of space
                    if ((!RightToLeft && initialPosition.X + diameterSize / 2 > finalSize.Width) ||
                        (RightToLeft && initialPosition.X - diameterSize / 2 < 0))
                    {
                        // Wrapping moves the row start down one full cell height and resets the
                        // zigzag phase, so each row begins with an unlowered cell. If
                        // finalSize.Width is under one diameter, every child wraps onto its own
                        // row, including the first.
                        startingPointOfLine.Y += heightSize;
                        initialPosition = startingPointOfLine;
                        offsetUtilizationIndex = 0;
                    }

                    // For example, diameter 50 and oversizing 10 give a 60 × 53.30 rectangle
                    // around the centre.
                    Rect targetRect = new Rect(new Point(initialPosition.X - oversizedComponentSize.Width / 2, initialPosition.Y - oversizedComponentSize.Height / 2), oversizedComponentSize);

                    child.Arrange(targetRect);
                    initialPosition.X += diameterSize * 0.75 * (RightToLeft ? -1.0 : 1.0);
                    // add offset
                    if (offsetUtilizationIndex % 2 == 0)
                    {
                        // Even-indexed cells lower the next centre by half a cell and odd-indexed
                        // cells raise it back, which produces the alternating column offset.
                        initialPosition.Y += (heightSize / 2);
                    }
                    else
                    {
                        initialPosition.Y -= (heightSize / 2);
                    }

                    offsetUtilizationIndex++;
                }
            }

            return finalSize;
        }
    }
}

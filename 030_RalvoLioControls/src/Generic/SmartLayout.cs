using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RalvoLio.Controls.Generic
{
    /// <summary>
    /// Represents a layout definition in terms of placement coordinates and total size.
    /// </summary>
    public class SmartLayoutDefinition
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SmartLayoutDefinition()
        {
            Shape = SmartLayoutShape.Empty;
            Arrangement = new Rect[0];
            Size = Size.Empty;
            Diameter = 0;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="shape">Enumeration identifying the arrangement shape.</param>
        /// <param name="arrangement">Individual positions of each UIElement in the collection.</param>
        /// <param name="size">The total size of the arrangement.</param>
        /// <param name="diameter">The nearest bounding Circle that can fit the entire arrangement.</param>
        public SmartLayoutDefinition(SmartLayoutShape shape, Rect[] arrangement, Size size, double diameter)
        {
            Shape = shape;
            Arrangement = arrangement;
            Size = size;
            Diameter = diameter;
        }

        /// <summary>
        /// Enumeration identifying the shape of the layout.
        /// </summary>
        public SmartLayoutShape Shape { get; private set; }

        /// <summary>
        /// Enumerable of Rects identifying the arrangement.
        /// 
        /// The ith rect in the enumeration identifies the element
        /// at the ith position in a control's children collection.
        /// </summary>
        public Rect[] Arrangement { get; private set; }

        /// <summary>
        /// Size of the first derived Panel using the definition.
        /// </summary>
        public Size Size { get; private set; }

        /// <summary>
        /// The diameter of the circle that bounds an arrangement.
        /// </summary>
        public double Diameter { get; private set; }
    }

    /// <summary>
    /// Static class for building smartlayout definitions.
    /// </summary>
    public static class SmartLayout
    {
        private const double rad30 = Math.PI / 6;
        private const double rad36 = Math.PI / 5;

        /// <summary>
        /// Function to select the best layout from the available options given the current count and cell size.
        /// Inset can be applied to represent a spacing between each cell in the layout.
        /// </summary>
        /// <param name="count">Count of presenters to arrange.</param>
        /// <param name="diameter">The diameter of the circle that will contain each UIElement arrange position.</param>
        /// <returns>The definition of where to place each UIElement in the container.</returns>
        public static SmartLayoutDefinition BuildLayout(int count, double diameter)
        {
            // The shapes are tried in order and each returns null when the count does not fit.
            // Five therefore always gives a pentagon, and 3, 6 or 10 a triangle, ahead of the
            // hexagon. The rectangle accepts any count.
            return PentagonLayout.Layout(count, diameter) ??
                TriangleLayout.Layout(count, diameter) ??
                HexagonLayout.Layout(count, diameter) ??
                RectangleLayout.Layout(count, diameter);
        }

        /// <summary>
        /// Returns the union of the cells' sizes; with an empty array the union stays Rect.Empty,
        /// whose size is Size.Empty.
        /// </summary>
        private static Size Measure(Rect[] layout)
        {
            Rect rect = Rect.Empty;
            foreach (Rect r in layout)
            {
                rect.Union(r);
            }
            return rect.Size;
        }

        #region Triangle

        private static class TriangleLayout
        {
            /// <summary>
            /// Only triangular numbers above 2 qualify: 3 gives dimension 2, 6 gives 3, and 10
            /// gives 4.
            /// </summary>
            private static bool IsTriangle(int count, out int dimension)
            {
                if (count > 2)
                {
                    int index = 1, total = 0;
                    while (total <= count)
                    {
                        if (total == count)
                        {
                            dimension = index - 1;
                            return true;
                        }
                        total += index;
                        index++;
                    }
                }
                dimension = -1;
                return false;
            }
            public static SmartLayoutDefinition Layout(int count, double diameter, bool center = true)
            {
                int dimension;
                if (!IsTriangle(count, out dimension))
                {
                    return null;
                }
                Size cellDimensions = new Size(diameter, diameter);

                Rect[] layout = new Rect[count];

                //Calculate width/height
                double width = diameter * dimension;
                // The rows are spaced vertically as in a hexagonal honeycomb, so the height
                // derives from diameter * tan(30°).
                double height = width + diameter * Math.Tan(rad30);
                double radius = height / (2 * Math.Cos(rad30));
                double circumference = radius * 2;
                double trueWidth = width * (circumference / height);
                double inset = (radius / 2) - ((circumference - trueWidth) / 2);
                double offset = diameter * Math.Tan(rad30) * 2 * 0.75;
                double baseOffset = diameter * 0.5;

                int cols = dimension, row = 0, cell = 0;
                // Row 0 holds dimension cells and each following row one fewer, shifted half a
                // cell. For example, with 6 items the rows hold 3, 2 and 1 cells.
                while (cols >= 0 && row < dimension)
                {
                    int col = 0;
                    while (col < cols)
                    {
                        double y = (center ? inset : 0) + (row * offset);
                        double x = (row * baseOffset) + (col * diameter);
                        Point position = new Point(x, y);
                        layout[cell] = new Rect(position, cellDimensions);

                        col++;
                        cell++;
                    }
                    cols--;
                    row++;
                }
                if (center)
                {
                    return new SmartLayoutDefinition(SmartLayoutShape.Triangle, layout, new Size(width, trueWidth), trueWidth);
                }
                else
                {
                    return new SmartLayoutDefinition(SmartLayoutShape.Triangle, layout, Measure(layout), trueWidth);
                }
            }
        }

        #endregion

        #region Hexagon

        private static class HexagonLayout
        {
            /// <summary>
            /// Matches the centred hexagonal numbers 7, 19, 37 and so on (dimension 2, 3, 4); the
            /// loop stops as soon as the total passes count.
            /// </summary>
            private static bool IsHexagon(int count, out int dimension)
            {
                if (count > 6)
                {
                    int total = 0;
                    int dim = 2;
                    while (total < count)
                    {
                        total = 0;
                        for (int i = 0; i < dim - 1; i++)
                        {
                            total += 2 * (dim + i);
                        }
                        total += dim + dim - 1;
                        if (total == count)
                        {
                            dimension = dim;
                            return true;
                        }
                        dim++;
                    }
                }
                dimension = -1;
                return false;
            }
            public static SmartLayoutDefinition Layout(int count, double side)
            {
                int dimension;
                if (!IsHexagon(count, out dimension))
                {
                    return null;
                }
                Size cellDimensions = new Size(side, side);
                Rect[] layout = new Rect[count];
                double y0 = 2 * side * Math.Tan(rad30) * 0.75;
                double x0 = side * 0.5;

                //Add the upwards triangle.
                int i = 0;
                // The top half grows from dimension cells to 2*dimension-1 cells, each row
                // starting half a cell further left.
                for (int row = 0, cols = dimension - 1, cell = dimension; row < dimension; row++, cols--, cell++)
                {
                    for (int col = 0; col < cell; col++)
                    {
                        double y = row * y0;
                        double x = (cols * x0) + (col * side);
                        Point position = new Point(x, y);
                        layout[i] = new Rect(position, cellDimensions);
                        i++;
                    }
                }

                //Add the downwards triangle.
                for (int row = dimension, cols = 1, cell = (dimension + dimension - 2); row < dimension + dimension - 1; row++, cols++, cell--)
                {
                    for (int col = 0; col < cell; col++)
                    {
                        double y = row * y0;
                        double x = (cols * x0) + (col * side);
                        Point position = new Point(x, y);
                        layout[i] = new Rect(position, cellDimensions);
                        i++;
                    }
                }
                Size size = Measure(layout);
                return new SmartLayoutDefinition(SmartLayoutShape.Hexagon, layout, size, size.Width);
            }
        }

        #endregion

        #region Square

        private static class RectangleLayout
        {
            public static SmartLayoutDefinition Layout(int count, double diameter)
            {
                if (count == 0)
                {
                    return new SmartLayoutDefinition();
                }

                // This forms a near-square grid, for example 7 items give 3 columns and 3 rows;
                // the surplus cells are then dropped by Take.
                int columns = (int)Math.Ceiling(Math.Sqrt(count));
                int rows = (int)Math.Ceiling((double)count / columns);

                Size size = new Size(diameter, diameter);


                Rect[] arrangement = new Rect[columns * rows];
                int i = 0;
                for (int r = 0; r < rows; r++)
                {
                    for (int c = 0; c < columns; c++)
                    {
                        Point location = new Point(c * diameter, r * diameter);
                        arrangement[i] = new Rect(location, size);
                        i++;
                    }
                }

                arrangement = arrangement.Take(count)
                                         .ToArray();

                Size measured = Measure(arrangement);

                Point center = new Point(diameter / 2, diameter / 2);

                Vector distance = (new Point(measured.Width / 2, measured.Height / 2) - center);

                // For more than two items the bound is the centre-to-farthest-cell distance
                // doubled plus one cell, so the circle covers every corner cell.
                double bounds = (count > 2 ? distance.Length * 2 + diameter : measured.Width);

                return new SmartLayoutDefinition(SmartLayoutShape.Rectangle, arrangement, measured, bounds);
            }
        }

        #endregion

        #region Pentagon

        private static class PentagonLayout
        {
            public static SmartLayoutDefinition Layout(int count, double diameter)
            {
                if (count != 5)
                {
                    return null;
                }
                Rect[] arrangement = new Rect[5];
                Size cellDimensions = new Size(diameter, diameter);
                // The radius that puts neighbouring cell centres exactly one diameter apart, the
                // side of a regular pentagon.
                double inscribingRadius = diameter / (Math.Sin(rad36) * 2);

                double totalSize = 2 * inscribingRadius + diameter;

                // Starting at -90° places the first cell at the top centre; the later cells follow
                // clockwise in screen coordinates.
                double radius = -(Math.PI / 2);

                for (int i = 0; i < 5; i++)
                {
                    Point point = new Point(Math.Cos(radius) * inscribingRadius, Math.Sin(radius) * inscribingRadius);
                    //Translate to it's cell position in the grid.
                    Point position = new Point(point.X - diameter / 2 + totalSize / 2, point.Y - diameter / 2 + totalSize / 2);
                    arrangement[i] = new Rect(position, cellDimensions);
                    radius += (2 * Math.PI / 5);
                }

                return new SmartLayoutDefinition(SmartLayoutShape.Pentagon, arrangement, new Size(totalSize, totalSize), totalSize);
            }
        }

        #endregion
    }

    /// <summary>
    /// A panel that arranges a collection of ui elements in a subset of honeycomb. Arranging them into a Square, a Triangle, a Hexagon, or a Pentagon by number of elements.
    /// For example 5 elements will arrange them all in Pentagon. The maximum size is determined by the size of the largest element.
    /// </summary>
    public class SmartPanel : Panel
    {
        /// <summary>
        /// Filters out invalid elements from collection.
        /// </summary>
        /// <returns></returns>
        private List<UIElement> FilterChildren()
        {
            // Only children with a real, non-zero desired size take part, so collapsed children
            // get no slot.
            return InternalChildren
                .OfType<UIElement>()
                .Where(e => !Double.IsNaN(e.DesiredSize.Width) && !Double.IsNaN(e.DesiredSize.Height) && (e.DesiredSize.Width > 0 || e.DesiredSize.Height > 0))
                .ToList();
        }

        /// <summary>
        /// Override the measure pass to determine the layout of each child
        /// </summary>
        /// <param name="availableSize">The size of the window</param>
        /// <returns></returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            Layout = null;

            //Get the size of the largest measured presenter.
            var maxBounds = Rect.Empty;

            foreach (var element in InternalChildren.OfType<UIElement>())
            {
                element.Measure(availableSize);

                //Combine the rects to get the max possible size.
                maxBounds.Union(new Rect(element.DesiredSize));
            }

            // Children measured before they have a size return an empty size, and a later measure
            // pass builds the layout.
            if ((maxBounds.Width == 0 && maxBounds.Height == 0) || Double.IsNaN(maxBounds.Width) || Double.IsNaN(maxBounds.Height))
            {
                //we haven't got real size yet: wait to measure until we do
                return Size.Empty;
            }

            //Build the list of elements to consider.
            var valid = FilterChildren();

            //Get the diameter of each cell in the layout.
            var diameter = Math.Max(maxBounds.Height, maxBounds.Width);

            //Get the count of elements.
            var count = valid.Count;

            if (count == 0 || maxBounds.IsEmpty)
            {
                return Size.Empty;
            }
            //Build the layout
            Layout = SmartLayout.BuildLayout(count, diameter);
            return Layout.Size;
        }

        /// <summary>
        /// Override the arrange pass to place the children in the right spots based on the layout definition.
        /// </summary>
        /// <param name="finalSize"></param>
        /// <returns></returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            var valid = FilterChildren();

            // If the valid children changed since measuring, the cell count no longer matches and
            // no child is arranged on this pass.
            if (Layout == null || Layout.Arrangement.Length != valid.Count)
            {
                return finalSize;
            }

            for (int i = 0; i < valid.Count; i++)
            {
                valid[i].Arrange(Layout.Arrangement[i]);
            }
            return Layout.Size;
        }

        /// <summary>
        /// Dependency property identifiying the building layout.
        /// </summary>
        public SmartLayoutDefinition Layout
        {
            get => (SmartLayoutDefinition)GetValue(LayoutProperty);
            private set => SetValue(LayoutPropertyKey, value);
        }
        /// <summary>
        /// Keeps Diameter in step with the layout, so it becomes 0 whenever no layout is built.
        /// </summary>
        private static void LayoutPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            SmartLayoutDefinition definition = a.NewValue as SmartLayoutDefinition;
            d.SetValue(DiameterProperty, (definition != null ? definition.Diameter : 0));
        }

        /// <summary>
        /// Diameter that each ui element will be layed out in.
        /// </summary>

        public double Diameter
        {
            get => (double)GetValue(DiameterProperty);
            set => SetValue(DiameterProperty, value);
        }

        public static readonly DependencyPropertyKey LayoutPropertyKey = DependencyProperty.RegisterReadOnly("Layout", typeof(SmartLayoutDefinition), typeof(SmartPanel), new PropertyMetadata(null, LayoutPropertyChanged));
        public static readonly DependencyProperty LayoutProperty = LayoutPropertyKey.DependencyProperty;

        public static readonly DependencyProperty DiameterProperty = DependencyProperty.Register("Diameter", typeof(double), typeof(SmartPanel), new PropertyMetadata(0.0));
    }
}

using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls.ColorPicker
{
    /// <summary >
    /// Represent the color swatch that shows transparent color in the background using
    /// the checker pattern.
    /// </summary>
    public class MelmedexColorSwatch : ContentControl
    {
        #region Properties

        /// <summary>
        /// Get the grid source image used to show the transparent color in the background.
        /// </summary>
        public ImageSource GridSource => (ImageSource)GetValue(GridSourceProperty);

        /// <summary>
        /// Get the grid source image viewport used to show the transparent color in the background.
        /// </summary>
        public Rect GridViewport => (Rect)GetValue(GridViewportProperty);

        /// <summary>
        /// Get or set the size of the checker pattern grid.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(LengthConverter))]
        public double GridSize
        {
            get => (double)GetValue(GridSizeProperty);
            set => SetValue(GridSizeProperty, value);
        }

        #endregion Properties

        #region Static properties

        /// <summary>
        /// Computed only in GridSourcePropertyCoerceValue from GridSize. The key is private so the
        /// image cannot be set from outside.
        /// </summary>
        private static readonly DependencyPropertyKey GridSourcePropertyKey
            = DependencyProperty.RegisterReadOnly
            (
                nameof(GridSource),
                typeof(ImageSource) ,
                typeof(MelmedexColorSwatch),
                new PropertyMetadata(default, default, GridSourcePropertyCoerceValue)
            );

        public static readonly DependencyProperty GridSourceProperty = GridSourcePropertyKey.DependencyProperty;

        /// <summary>
        /// The viewport spans one full 2x2 tile. It has to stay in step with the drawing size in
        /// GridSourcePropertyCoerceValue, or the checkerboard tiles misaligned.
        /// </summary>
        private static readonly DependencyPropertyKey GridViewportPropertyKey
            = DependencyProperty.RegisterReadOnly
            (
                nameof(GridViewport),
                typeof(Rect),
                typeof(MelmedexColorSwatch),
                new FrameworkPropertyMetadata(default(Rect), default, GridViewportPropertyCoerceValue)
            );

        public static readonly DependencyProperty GridViewportProperty = GridViewportPropertyKey.DependencyProperty;

        /// <summary>
        /// Defaults to 15. Because of the LengthConverter attribute, XAML may give units, for
        /// example "0.5cm".
        /// </summary>
        public static readonly DependencyProperty GridSizeProperty
            = DependencyProperty.Register
            (
                nameof(GridSize),
                typeof(double),
                typeof(MelmedexColorSwatch),
                new PropertyMetadata(15d, GridSizePropertyChanged)
            );

        #endregion Static properties

        #region Constructor

        /// <summary >
        /// Static constructor
        /// </summary>
        static MelmedexColorSwatch()
            => DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexColorSwatch), new FrameworkPropertyMetadata(typeof(MelmedexColorSwatch)));

        /// <summary >
        /// Initializes a new instance of the <see cref="MelmedexColorSwatch"/> class.
        /// </summary>
        public MelmedexColorSwatch()
        {
            // Computes the image and viewport for the default GridSize. Without this, both would
            // stay at their defaults until GridSize changed.
            CoerceValue(GridSourceProperty);
            CoerceValue(GridViewportProperty);
        }

        #endregion Constructor

        #region Methods

        /// <summary >
        /// Grid source coerce value method.
        /// </summary>
        private static object GridSourcePropertyCoerceValue(DependencyObject d, object baseValue)
        {
            // Draws a 2x2 tile of GridSize squares, black on one diagonal and white on the other.
            // With GridSize 15, the tile is 30x30.
            if (d is MelmedexColorSwatch cs)
            {
                var gridSize = cs.GridSize;

                var quadSize = new Size(gridSize, gridSize);

                var quad0Rect = new Rect(new Point(0, 0), quadSize);
                var quad0 = new GeometryDrawing(Brushes.Black, null, new RectangleGeometry(quad0Rect));

                var quad1Rect = new Rect(new Point(0, gridSize), quadSize);
                var quad1 = new GeometryDrawing(Brushes.White, null, new RectangleGeometry(quad1Rect));

                var quad2Rect = new Rect(new Point(gridSize, 0), quadSize);
                var quad2 = new GeometryDrawing(Brushes.White, null, new RectangleGeometry(quad2Rect));

                var quad3Rect = new Rect(new Point(gridSize, gridSize), quadSize);
                var quad3 = new GeometryDrawing(Brushes.Black, null, new RectangleGeometry(quad3Rect));

                var drawingGroup = new DrawingGroup()
                {
                    Children = new DrawingCollection() { quad0, quad1, quad2, quad3 }
                };

                return new DrawingImage(drawingGroup);
            }

            return default;
        }

        /// <summary >
        /// Grid viewport coerce value method.
        /// </summary>
        private static object GridViewportPropertyCoerceValue(DependencyObject d, object baseValue)
        {
            if (d is MelmedexColorSwatch cs)
            {
                var gridSize = cs.GridSize;

                // Twice GridSize in each direction, so for 15 the viewport is (0,0,30,30), which
                // is exactly one tile.
                var viewportSize = new Point(gridSize * 2, gridSize * 2);

                return new Rect(new Point(0, 0), viewportSize);
            }

            return default(Rect);
        }

        /// <summary >
        /// Grid size property changed callback.
        /// </summary>
        private static void GridSizePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Both values depend on GridSize and must be recomputed together so the tile and
            // viewport keep the same size.
            d.CoerceValue(GridSourceProperty);
            d.CoerceValue(GridViewportProperty);
        }

        #endregion Methods
    }
}

/*
 * Draws a filled sparkline from a set of points along one edge of a range slider and lets a click
 * on that fill set the slider's Value. Changes arrive through OnPropertyChanged, which calls
 * UpdateSparkline to sort, normalize and scale the points into the control's size for the chosen
 * Orientation. UpdateSparkline then writes the X extent into Minimum and Maximum and the Y extent
 * into ValueMinimum and ValueMaximum, and those writes in turn re-run UpdateIndicatorLine and
 * UpdateBackground. The results are exposed as Sparkline, IndicatorLine and Background for the
 * template, which must supply a Path named PART_Fill to receive clicks and color previews. The
 * slider publishes itself through an inherited attached property, so elements beneath it can reach
 * it through IMelmedexSparklineSlider and share the static GetLine mapping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Melmedex.Toolkit.Common.Extensions;
using Melmedex.Toolkit.Wpf.Controls.ColorPicker;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.Visualization
{
    /// <summary>
    /// The template should supply a Path named PART_Fill; without it the fill gets no click
    /// handling and GetPreviewColor always returns the default color.
    /// </summary>
    [TemplatePart(Name = "PART_Fill", Type = typeof(Path))]
    public class MelmedexSparklineSlider : RangeBase, IMelmedexSparklineSlider, IMelmedexColorPreviewer
    {
        /// <summary>
        /// Fill shape found in the template; it stays null until OnApplyTemplate finds PART_Fill,
        /// and both mouse handlers and GetPreviewColor read it.
        /// </summary>
        private Path _path;

        /// <summary>
        /// A single static geometry, shared by every instance as the ThumbShape default.
        /// </summary>
        private static readonly System.Windows.Media.Geometry _defaultThumbShape = 
            new EllipseGeometry { RadiusX = 14, RadiusY = 14 };

        /// <summary>
        /// Attached, read-only and inherited: the constructor sets it on the slider itself, so
        /// every descendant element reads this slider back through GetSparklineSlider without a
        /// binding.
        /// </summary>
        private static readonly DependencyPropertyKey SparklineSliderPropertyKey = DependencyProperty.RegisterAttachedReadOnly(
            "SparklineSlider", 
            typeof(IMelmedexSparklineSlider), 
            typeof(MelmedexSparklineSlider), 
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
        public static readonly DependencyProperty SparklineSliderProperty = SparklineSliderPropertyKey.DependencyProperty;

        /// <summary>
        /// Filled outline built by UpdateSparkline in control coordinates; it is null when there is
        /// no data or the control has no size.
        /// </summary>
        private static readonly DependencyPropertyKey SparklinePropertyKey = DependencyProperty.RegisterReadOnly(
            "Sparkline",
            typeof(System.Windows.Media.Geometry),
            typeof(MelmedexSparklineSlider),
            new PropertyMetadata(null));
        public static readonly DependencyProperty SparklineProperty = SparklinePropertyKey.DependencyProperty;

        /// <summary>
        /// Line across the whole control at the current Value, rebuilt by UpdateIndicatorLine
        /// through GetLine.
        /// </summary>
        private static readonly DependencyPropertyKey IndicatorLinePropertyKey = DependencyProperty.RegisterReadOnly(
            "IndicatorLine",
            typeof(System.Windows.Media.Geometry),
            typeof(MelmedexSparklineSlider),
            new PropertyMetadata(null));
        public static readonly DependencyProperty IndicatorLineProperty = IndicatorLinePropertyKey.DependencyProperty;

        /// <summary>
        /// Largest Y in Data, written by UpdateSparkline; together with ValueMinimum it is the Y
        /// range that the heatmap background normalizes against.
        /// </summary>
        private static readonly DependencyPropertyKey ValueMaximumPropertyKey = DependencyProperty.RegisterReadOnly(
            "ValueMaximum",
            typeof(double),
            typeof(MelmedexSparklineSlider),
            new FrameworkPropertyMetadata(default(double)));
        public static readonly DependencyProperty ValueMaximumProperty = ValueMaximumPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey ValueMinimumPropertyKey = DependencyProperty.RegisterReadOnly(
            "ValueMinimum",
            typeof(double),
            typeof(MelmedexSparklineSlider),
            new FrameworkPropertyMetadata(default(double)));
        public static readonly DependencyProperty ValueMinimumProperty = ValueMinimumPropertyKey.DependencyProperty;

        #region Dependency Properties
        /// <summary>
        /// Points in data units: X runs along the track and becomes Minimum..Maximum, and Y is the
        /// sparkline's height. Their order does not matter because UpdateSparkline sorts by X. Only
        /// assigning a new collection triggers a redraw, since changes inside the same collection
        /// are not observed here.
        /// </summary>
        public static readonly DependencyProperty DataProperty = DependencyProperty.Register(
            "Data",
            typeof(IEnumerable<Point>),
            typeof(MelmedexSparklineSlider),
            new PropertyMetadata(null));

        /// <summary>
        /// Half of the thumb size is the inset at each end of the track, so the sparkline, the
        /// indicator and the click mapping all stop half a thumb short of each edge.
        /// </summary>
        public static readonly DependencyProperty ThumbHeightProperty = DependencyProperty.Register(
            "ThumbHeight",
            typeof(double),
            typeof(MelmedexSparklineSlider),
            new PropertyMetadata(14.0));

        public static readonly DependencyProperty ThumbWidthProperty = DependencyProperty.Register(
            "ThumbWidth",
            typeof(double),
            typeof(MelmedexSparklineSlider),
            new PropertyMetadata(14.0));

        public static readonly DependencyProperty ThumbShapeProperty = DependencyProperty.Register(
            "ThumbShape",
            typeof(System.Windows.Media.Geometry),
            typeof(MelmedexSparklineSlider),
            new PropertyMetadata(_defaultThumbShape));

        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(
            "Orientation",
            typeof(MelmedexSparklineSliderOrientation),
            typeof(MelmedexSparklineSlider),
            new PropertyMetadata(MelmedexSparklineSliderOrientation.Top));

        /// <summary>
        /// Thickness in pixels of the band the sparkline fills, measured from its baseline edge;
        /// the largest Y reaches this far.
        /// </summary>
        public static readonly DependencyProperty SparklineDepthProperty = DependencyProperty.Register(
            "SparklineDepth",
            typeof(double),
            typeof(MelmedexSparklineSlider),
            new PropertyMetadata(30.0));

        /// <summary>
        /// Color ramp. In HeatmapByDepth its offsets are 0..1 and it is sampled at each point's
        /// normalized Y; in the other mode its offsets are read as X positions in data units.
        /// </summary>
        public static readonly DependencyProperty GradientStopsProperty = DependencyProperty.Register(
            "GradientStops",
            typeof(GradientStopCollection),
            typeof(MelmedexSparklineSlider),
            new PropertyMetadata(null));

        public static readonly DependencyProperty GradientModeProperty = DependencyProperty.Register(
            "GradientMode",
            typeof(MelmedexSparklineSliderGradientMode),
            typeof(MelmedexSparklineSlider),
            new PropertyMetadata(MelmedexSparklineSliderGradientMode.HeatmapByDepth));

        public static readonly DependencyProperty MarksProperty = DependencyProperty.Register(
            "Marks",
            typeof(IEnumerable<double>),
            typeof(MelmedexSparklineSlider),
            new PropertyMetadata(null));

        public static readonly DependencyProperty IndicatorBrushProperty = DependencyProperty.Register(
            "IndicatorBrush",
            typeof(Brush),
            typeof(MelmedexSparklineSlider),
            new PropertyMetadata(Brushes.Cyan));

        public static readonly DependencyProperty IndicatorStrokeThicknessProperty = DependencyProperty.Register(
            "IndicatorStrokeThickness",
            typeof(double),
            typeof(MelmedexSparklineSlider),
            new PropertyMetadata(2.0));
        #endregion

        static MelmedexSparklineSlider()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexSparklineSlider), new FrameworkPropertyMetadata(typeof(MelmedexSparklineSlider)));
        }

        public MelmedexSparklineSlider() : base()
        {
            // Makes this slider the inherited SparklineSlider value for itself and all its
            // descendants.
            SetSparklineSlider(this, this);
        }
                
        public double IndicatorStrokeThickness
        {
            get => (double)GetValue(IndicatorStrokeThicknessProperty);
            set => SetValue(IndicatorStrokeThicknessProperty, value);
        }

        public Brush IndicatorBrush
        {
            get => (Brush)GetValue(IndicatorBrushProperty);
            set => SetValue(IndicatorBrushProperty, value);
        }

        public double ValueMaximum
        {
            get => (double)GetValue(ValueMaximumProperty);
            set => SetValue(ValueMaximumPropertyKey, value);
        }

        public double ValueMinimum
        {
            get => (double)GetValue(ValueMinimumProperty);
            set => SetValue(ValueMinimumPropertyKey, value);
        }

        public IEnumerable<double> Marks
        {
            get => (IEnumerable<double>)GetValue(MarksProperty);
            set => SetValue(MarksProperty, value);
        }

        public MelmedexSparklineSliderGradientMode GradientMode
        {
            get => (MelmedexSparklineSliderGradientMode)GetValue(GradientModeProperty);
            set => SetValue(GradientModeProperty, value);
        }

        public GradientStopCollection GradientStops
        {
            get => (GradientStopCollection)GetValue(GradientStopsProperty);
            set => SetValue(GradientStopsProperty, value);
        }

        public System.Windows.Media.Geometry IndicatorLine
        {
            get => (System.Windows.Media.Geometry)GetValue(IndicatorLineProperty);
            private set => SetValue(IndicatorLinePropertyKey, value);
        }

        public double SparklineDepth
        {
            get => (double)GetValue(SparklineDepthProperty);
            set => SetValue(SparklineDepthProperty, value);
        }

        public MelmedexSparklineSliderOrientation Orientation
        {
            get => (MelmedexSparklineSliderOrientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }

        [TypeConverter(typeof(LengthConverter))]
        public double ThumbHeight
        {
            get => (double)GetValue(ThumbHeightProperty);
            set => SetValue(ThumbHeightProperty, value);
        }

        [TypeConverter(typeof(LengthConverter))]
        public double ThumbWidth
        {
            get => (double)GetValue(ThumbWidthProperty);
            set => SetValue(ThumbWidthProperty, value);
        }

        public System.Windows.Media.Geometry ThumbShape
        {
            get => (System.Windows.Media.Geometry)GetValue(ThumbShapeProperty);
            set => SetValue(ThumbShapeProperty, value);
        }

        public System.Windows.Media.Geometry Sparkline
        {
            get => (System.Windows.Media.Geometry)GetValue(SparklineProperty);
            private set => SetValue(SparklinePropertyKey, value);
        }

        public IEnumerable<Point> Data
        {
            get => (IEnumerable<Point>)GetValue(DataProperty);
            set => SetValue(DataProperty, value);
        }

        public static IMelmedexSparklineSlider GetSparklineSlider(DependencyObject obj)
        {
            return (IMelmedexSparklineSlider)obj.GetValue(SparklineSliderProperty);
        }

        internal static void SetSparklineSlider(DependencyObject obj, IMelmedexSparklineSlider value)
        {
            obj.SetValue(SparklineSliderPropertyKey, value);
        }

        /// <summary>
        /// Maps a data value to a line spanning the slider. Horizontal orientations give a vertical
        /// line, with X set by the value's fraction of Minimum..Maximum between half-thumb insets.
        /// For example, ThumbWidth 14, ActualWidth 214 and fraction 0.25 give r 7, d 207, range 200
        /// and px 57.
        /// </summary>
        public static LineGeometry GetLine(double value, IMelmedexSparklineSlider slider)
        {
            if (slider.Orientation == MelmedexSparklineSliderOrientation.Top ||
                slider.Orientation == MelmedexSparklineSliderOrientation.Bottom)
            {
                var r = slider.ThumbWidth / 2d;
                var d = slider.ActualWidth - r;
                var p = value.NormalizeToRange(slider.Minimum, slider.Maximum);
                var range = d - r;
                var px = r + (range * p);

                var p0 = new Point(px, 0);
                var p1 = new Point(px, slider.ActualHeight);

                return new LineGeometry(p0, p1);
            }

            // Vertical orientations flip the fraction so Minimum sits at the bottom. For example,
            // ThumbHeight 14, ActualHeight 114 and fraction 0.25 give a 7, b 107, h 0.75, k 100
            // and py 82, three quarters of the way down.
            var a = slider.ThumbHeight / 2d;
            var b = slider.ActualHeight - a;
            var h = 1 - value.NormalizeToRange(slider.Minimum, slider.Maximum);
            var k = b - a;
            var py = a + (k * h);

            var p2 = new Point(0, py);
            var p3 = new Point(slider.ActualWidth, py);

            return new LineGeometry(p2, p3);
        }

        /// <summary>
        /// Rebuilds Sparkline from Data and the current size, Orientation, thumb size and depth,
        /// and then syncs the slider's ranges to the data's extent.
        /// </summary>
        private void UpdateSparkline()
        {
            // With no points or a zero size there is nothing to draw, so Minimum, Maximum and the
            // value range keep their previous values.
            if (Data is null || 
                !Data.Any() || 
                ActualHeight.IsEqualTo(0) || 
                ActualWidth.IsEqualTo(0))
            {
                Sparkline = null;
                return;
            }

            var n = Data.Count();
            // Sorting by X makes the outline follow the track in order.
            var vertices = Data.OrderBy(x => x.X).ToArray();
            var normals = new Point[n];
            // Each extent is seeded with the opposite extreme, so the first point replaces it.
            var minValueX = double.MaxValue;
            var maxValueX = double.MinValue;
            var minValueY = double.MaxValue;
            var maxValueY = double.MinValue;

            foreach (var p in vertices)
            {
                minValueX = Math.Min(p.X, minValueX);
                maxValueX = Math.Max(p.X, maxValueX);
                minValueY = Math.Min(p.Y, minValueY);
                maxValueY = Math.Max(p.Y, maxValueY);
            }

            // Each point becomes a fraction of the data extent on both axes; for example, points
            // (0,0), (10,5) and (20,10) normalize to (0,0), (0.5,0.5) and (1,1).
            for (int i = 0; i < n; i++)
            {
                var x = vertices[i].X.NormalizeToRange(minValueX, maxValueX);
                var y = vertices[i].Y.NormalizeToRange(minValueY, maxValueY);

                normals[i] = new Point(x, y);
            }

            // Bottom: the baseline is at y 0 and larger Y values reach down toward SparklineDepth;
            // the two corners added on the baseline close the fill along that edge.
            if (Orientation == MelmedexSparklineSliderOrientation.Bottom)
            {
                var minPx = ThumbWidth / 2d;
                var maxPx = ActualWidth - minPx;
                var minPy = 0d;
                var maxPy = SparklineDepth;

                var points = normals.Select(n => new Point(
                    n.X.ScaleToRange(minPx, maxPx),
                    n.Y.ScaleToRange(minPy, maxPy))).ToList();

                points.Insert(0, new Point(minPx, minPy));
                points.Add(new Point(maxPx, minPy));

                Sparkline = points.ToPathGeometry(true);
            }
            else if (Orientation == MelmedexSparklineSliderOrientation.Top)
            {
                // Top: Y is flipped, so larger values rise toward y 0 from a baseline at
                // SparklineDepth. With ThumbWidth 14, ActualWidth 214, depth 30 and the normals
                // above, the points are (7,30), (107,15) and (207,0), plus corners (7,30) and
                // (207,30).
                var minPx = ThumbWidth / 2d;
                var maxPx = ActualWidth - minPx;
                var minPy = 0d;
                var maxPy = SparklineDepth;

                var points = normals.Select(n => new Point(
                    n.X.ScaleToRange(minPx, maxPx),
                    (1d - n.Y).ScaleToRange(minPy, maxPy))).ToList();

                points.Insert(0, new Point(minPx, maxPy));
                points.Add(new Point(maxPx, maxPy));

                Sparkline = points.ToPathGeometry(true);
            }
            else if (Orientation == MelmedexSparklineSliderOrientation.Left)
            {
                // Left: the axes swap, and 1 - n.X runs the data up the height with Minimum at the
                // bottom, while 1 - n.Y grows the fill leftward from a baseline at x =
                // SparklineDepth.
                var minPx = ThumbHeight / 2d;
                var maxPx = ActualHeight - minPx;
                var minPy = 0d;
                var maxPy = SparklineDepth;

                var points = normals.Select(n => new Point(
                    (1d - n.Y).ScaleToRange(minPy, maxPy),
                    (1d - n.X).ScaleToRange(minPx, maxPx))).ToList();

                points.Insert(0, new Point(maxPy, maxPx));
                points.Add(new Point(maxPy, minPx));

                Sparkline = points.ToPathGeometry(true);
            }
            else if (Orientation == MelmedexSparklineSliderOrientation.Right)
            {
                // Right: the same vertical track, but with the baseline at x 0 and larger values
                // reaching right toward SparklineDepth.
                var minPx = ThumbHeight / 2d;
                var maxPx = ActualHeight - minPx;
                var minPy = 0d;
                var maxPy = SparklineDepth;

                var points = normals.Select(n => new Point(
                    n.Y.ScaleToRange(minPy, maxPy),
                    (1d - n.X).ScaleToRange(minPx, maxPx))).ToList();

                points.Insert(0, new Point(minPy, maxPx));
                points.Add(new Point(minPy, minPx));

                Sparkline = points.ToPathGeometry(true);
            }

            // The X extent becomes the RangeBase Minimum and Maximum, and the Y extent becomes the
            // value range. Each write goes back through OnPropertyChanged and refreshes the
            // indicator and background, and the IsEqualTo checks skip writes that would only
            // repeat that work.
            if (!Minimum.IsEqualTo(minValueX))
            {
                Minimum = minValueX;
            }

            if (!Maximum.IsEqualTo(maxValueX))
            {
                Maximum = maxValueX;
            }

            if (!ValueMinimum.IsEqualTo(minValueY))
            {
                ValueMinimum = minValueY;
            }

            if(!ValueMaximum.IsEqualTo(maxValueY))
            {
                ValueMaximum = maxValueY;
            }
        }

        private void UpdateIndicatorLine()
        {
            IndicatorLine = GetLine(Value, this);
        }

        /// <summary>
        /// Builds Background as a LinearGradientBrush in relative coordinates that runs in the same
        /// direction as the track.
        /// </summary>
        private void UpdateBackground()
        {
            // Clear the background.
            if(GradientStops is null || Data is null)
            {
                Background = null;
                return;
            }

            var endPoint = new Point();
            var startPoint = new Point();
            GradientStopCollection gradients;

            // HeatmapByDepth adds one stop per data point, placed at the point's X fraction of
            // Minimum..Maximum. Its color comes from sampling GradientStops at the point's Y
            // fraction of ValueMinimum..ValueMaximum, so taller peaks take colors from later in
            // the ramp.
            if (GradientMode == MelmedexSparklineSliderGradientMode.HeatmapByDepth)
            {
                gradients = new GradientStopCollection();

                foreach (var p in Data)
                {
                    var o = p.X.NormalizeToRange(Minimum, Maximum);
                    var v = p.Y.NormalizeToRange(ValueMinimum, ValueMaximum);
                    var c = GradientStops.Interpolate(v);

                    gradients.Add(new GradientStop(c, o));
                }
            }
            else
            {
                // Otherwise the ramp keeps its colors and its offsets are read as X values; for
                // example, with Minimum 0 and Maximum 200, a stop at 50 lands at 0.25 of the
                // width.
                gradients = new GradientStopCollection(
                    GradientStops.Select(s => new GradientStop(
                        s.Color,
                        s.Offset.NormalizeToRange(Minimum, Maximum))));
            }

            if (Orientation == MelmedexSparklineSliderOrientation.Top || Orientation == MelmedexSparklineSliderOrientation.Bottom)
            {
                startPoint = new Point(0, 0);
                endPoint = new Point(1, 0);
            }
            else
            {
                // Vertical tracks run the gradient from the bottom (0,1) to the top (0,0),
                // matching the Minimum-at-bottom mapping in GetLine.
                startPoint = new Point(0, 1);
                endPoint = new Point(0, 0);
            }

            Background = new LinearGradientBrush(gradients)
            {
                StartPoint = startPoint,
                EndPoint = endPoint
            };
        }

        /// <summary>
        /// Three refresh groups checked in order. A Data or size change runs UpdateSparkline first,
        /// whose writes to Sparkline, Minimum and Maximum re-enter this method and refresh the
        /// indicator and background. The later checks then refresh them again with the new ranges.
        /// The base call must stay so the framework's own change handling still runs.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.Property == SparklineDepthProperty ||
                e.Property == ActualHeightProperty ||
                e.Property == ActualWidthProperty ||
                e.Property == OrientationProperty ||
                e.Property == ThumbHeightProperty ||
                e.Property == ThumbWidthProperty ||
                e.Property == DataProperty)
            {
                UpdateSparkline();
            }

            if(e.Property == SparklineProperty ||
                e.Property == ValueProperty ||
                e.Property == MinimumProperty ||
                e.Property == MaximumProperty ||
                e.Property == ActualHeightProperty ||
                e.Property == ActualWidthProperty)
            {
                UpdateIndicatorLine();
            }

            if(e.Property == GradientStopsProperty ||
                e.Property == GradientModeProperty ||
                e.Property == OrientationProperty ||
                e.Property == MinimumProperty ||
                e.Property == MaximumProperty ||
                e.Property == ValueMinimumProperty ||
                e.Property == ValueMaximumProperty ||
                e.Property == DataProperty)
            {
                UpdateBackground();
            }

            base.OnPropertyChanged(e);
        }

        public override void OnApplyTemplate()
        {
            // When the template has no PART_Fill, FindName finds nothing and no mouse handling is
            // attached.
            if (Template.FindName("PART_Fill", this) is Path path)
            {
                _path = path;
                _path.AddHandler(MouseLeftButtonDownEvent, 
                    new MouseButtonEventHandler(OnFillMouseLeftButtonDown));
                _path.AddHandler(MouseLeftButtonUpEvent, 
                    new MouseButtonEventHandler(OnFillMouseLeftButtonUp));
            }

            base.OnApplyTemplate();
        }

        private void OnFillMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Capture keeps the button-up event on the fill even if the pointer leaves it during
            // the press.
            _path.CaptureMouse();
        }

        private void OnFillMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_path.IsMouseCaptured)
            {
                _path.ReleaseMouseCapture();

                // Releasing outside the fill cancels, so only a click that starts and ends on the
                // fill sets Value.
                if (_path.IsMouseOver)
                {
                    // The position is taken relative to the slider, the same frame GetLine and the
                    // sparkline use. It is then turned into a track fraction and scaled back to
                    // data units.
                    var position = e.GetPosition(this);
                    var p = GetValuePercentage(position);
                    var v = p.ScaleToRange(Minimum, Maximum);

                    Value = v;
                }
            }
        }

        /// <summary>
        /// Inverse of the mapping in GetLine: it returns the point's fraction along the track
        /// between half-thumb insets, with vertical tracks flipped so the bottom is 0. For example,
        /// X 57 with ThumbWidth 14 and ActualWidth 214 gives 0.25.
        /// </summary>
        private double GetValuePercentage(Point point)
        {
            if (Orientation == MelmedexSparklineSliderOrientation.Top || 
                Orientation == MelmedexSparklineSliderOrientation.Bottom)
            {
                var r0 = ThumbWidth / 2d;
                var r1 = ActualWidth - r0;

                var p = point.X.NormalizeToRange(r0, r1);

                return p;
            }
            else
            {
                var r0 = ThumbHeight / 2d;
                var r1 = ActualHeight - r0;

                var p = point.Y.NormalizeToRange(r0, r1);
                
                return 1 - p;
            }
        }

        /// <summary>
        /// Samples the color under a point of the fill from the current gradient background at that
        /// point's track fraction. It returns the default Color, with all channels zero, when the
        /// pointer is not over the fill or the background is not a linear gradient.
        /// </summary>
        public Color GetPreviewColor(Point point)
        {
            if(_path is not null && _path.IsMouseOver && 
                Background is LinearGradientBrush brush)
            {
                var p = GetValuePercentage(point);
                var color = brush.GradientStops.Interpolate(p);

                return color;
            }

            return new Color();
        }

        #region IMelmedexSparklineSlider Implementation
        /// <summary>
        /// These explicit members expose the inherited FrameworkElement and RangeBase values
        /// through the interface that GetLine and the mark items use.
        /// </summary>
        double IMelmedexSparklineSlider.ActualHeight => ActualHeight;

        double IMelmedexSparklineSlider.ActualWidth => ActualWidth;

        double IMelmedexSparklineSlider.Minimum => Minimum;

        double IMelmedexSparklineSlider.Maximum => Maximum;

        /// <summary>
        /// Writable so that a mark item can move the slider to its own value.
        /// </summary>
        double IMelmedexSparklineSlider.Value 
        { 
            get => Value;
            set => Value = value;
        }
        #endregion
    }
}

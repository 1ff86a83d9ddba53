/*
 * Draws an RGB colour picker as a hexagon. The outer hexagon is a surface definition whose colours
 * come from a separate class, and a smaller inner hexagon, the cutout, shows the three faces of
 * the colour cube on which one channel equals Offset while the other two run from Offset to 255. A
 * size change recomputes Radius, which rebuilds both definitions; their change handlers then
 * recompute the bitmaps, the thumb position and Offset. Color and Offset keep each other in step:
 * a new Color can set Offset to its smallest channel, and a new Offset shifts all three channels
 * of Color by the same amount and rebuilds the cutout with radius Radius × (1 − Offset/255).
 * Dragging the thumb or releasing the left mouse button maps the point to a colour, trying the
 * cutout before the outer surface, and writes it back with the current Alpha.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Melmedex.Toolkit.Common.Extensions;
using Melmedex.Toolkit.Wpf.Extensions;
using LinearGradientBrush = System.Windows.Media.LinearGradientBrush;
using Rectangle = System.Windows.Shapes.Rectangle;

namespace Melmedex.Toolkit.Wpf.Controls.ColorPicker
{
    /// <summary>
    /// The template may supply a Thumb named PART_Thumb. ThumbPosition holds that thumb's top-left
    /// corner, which lies half of ThumbSize up and to the left of the point for the current Color.
    /// </summary>
    [TemplatePart(Name = "PART_Thumb", Type = typeof(Thumb))]
    public class MelmedexRedGreenBluePickerHexagon : Control, IMelmedexColorPreviewer
    {
        /// <summary>
        /// Read-only and filled only by coercion from ActualWidth and ActualHeight, so its base
        /// value of 0 is never used. A change rebuilds both the surface and the cutout definitions.
        /// </summary>
        private static readonly DependencyPropertyKey RadiusPropertyKey =
            DependencyProperty.RegisterReadOnly("Radius", typeof(double), typeof(MelmedexRedGreenBluePickerHexagon),
                new FrameworkPropertyMetadata(0d, RadiusPropertyChanged, RadiusPropertyCoerceValue));

        public static readonly DependencyProperty RadiusProperty = RadiusPropertyKey.DependencyProperty;

        /// <summary>
        /// Has no change callback. Its coercion rebuilds the bitmap from SurfaceDefinition, so
        /// calling CoerceValue is how the image is refreshed.
        /// </summary>
        private static readonly DependencyPropertyKey SurfaceImageSourcePropertyKey =
            DependencyProperty.RegisterReadOnly("SurfaceImageSource", typeof(ImageSource),
                typeof(MelmedexRedGreenBluePickerHexagon),
                new FrameworkPropertyMetadata(null, coerceValueCallback: SurfaceImageSourcePropertyCoerceValue));

        public static readonly DependencyProperty SurfaceImageSourceProperty = SurfaceImageSourcePropertyKey.DependencyProperty;

        /// <summary>
        /// A change re-coerces the surface image and the thumb position, because both depend on the
        /// definition's size.
        /// </summary>
        public static readonly DependencyPropertyKey SurfaceDefinitionPropertyKey =
            DependencyProperty.RegisterReadOnly("SurfaceDefinition",
                typeof(MelmedexRedGreenBluePickerHexagonDefinition), typeof(MelmedexRedGreenBluePickerHexagon),
                new FrameworkPropertyMetadata(null, SurfaceDefinitionPropertyChanged));

        public static readonly DependencyProperty SurfaceDefinitionProperty = SurfaceDefinitionPropertyKey.DependencyProperty;

        /// <summary>
        /// Like SurfaceImageSource, this value exists only through coercion and is refreshed when
        /// CutoutDefinition changes.
        /// </summary>
        private static readonly DependencyPropertyKey CutoutImageSourcePropertyKey =
            DependencyProperty.RegisterReadOnly("CutoutImageSource", typeof(ImageSource),
                typeof(MelmedexRedGreenBluePickerHexagon),
                new FrameworkPropertyMetadata(null, coerceValueCallback: CutoutImageSourcePropertyCoerceValue));

        public static readonly DependencyProperty CutoutImageSourceProperty = CutoutImageSourcePropertyKey.DependencyProperty;

        /// <summary>
        /// A change refreshes the cutout image and the thumb position, then lets Offset catch up
        /// with Color.
        /// </summary>
        private static readonly DependencyPropertyKey CutoutDefinitionPropertyKey =
            DependencyProperty.RegisterReadOnly("CutoutDefinition",
                typeof(MelmedexRedGreenBluePickerHexagonCutoutDefinition),
                typeof(MelmedexRedGreenBluePickerHexagon),
                new FrameworkPropertyMetadata(null, CutoutDefinitionPropertyChanged));

        public static readonly DependencyProperty CutoutDefinitionProperty = CutoutDefinitionPropertyKey.DependencyProperty;

        /// <summary>
        /// Defaults to white and binds two-way. Each change copies the alpha, synchronizes Offset
        /// and moves the thumb.
        /// </summary>
        public static readonly DependencyProperty ColorProperty =
            DependencyProperty.Register("Color", typeof(Color), typeof(MelmedexRedGreenBluePickerHexagon),
                new FrameworkPropertyMetadata(Colors.White, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    ColorPropertyChanged));

        /// <summary>
        /// Computed by coercion from Color, ThumbSize and both definitions. No change callback is
        /// needed because every input re-coerces it.
        /// </summary>
        private static readonly DependencyPropertyKey ThumbPositionPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(ThumbPosition), typeof(Point), typeof(MelmedexRedGreenBluePickerHexagon),
                new FrameworkPropertyMetadata(default(Point), null, ThumbPositionPropertyCoerceValue));

        public static readonly DependencyProperty ThumbPositionProperty = ThumbPositionPropertyKey.DependencyProperty;

        /// <summary>
        /// The default size of 15 gives a thumb offset of 7.5 on each axis.
        /// </summary>
        public static readonly DependencyProperty ThumbSizeProperty =
            DependencyProperty.Register(nameof(ThumbSize), typeof(double), typeof(MelmedexRedGreenBluePickerHexagon),
                new PropertyMetadata(15d, ThumbSizePropertyChanged));

        /// <summary>
        /// The smallest RGB channel shown on the cutout. The default of 255 gives a cutout radius
        /// of zero. A change shifts Color and rebuilds the cutout.
        /// </summary>
        public static readonly DependencyProperty OffsetProperty =
            DependencyProperty.Register(nameof(Offset), typeof(byte), typeof(MelmedexRedGreenBluePickerHexagon),
                new FrameworkPropertyMetadata((byte)255, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    OffsetPropertyChanged));

        /// <summary>
        /// Mirrors Color.A so that colours picked from the hexagon, which carry no alpha of their
        /// own, keep the current transparency.
        /// </summary>
        private static readonly DependencyPropertyKey AlphaPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(Alpha), typeof(byte), typeof(MelmedexRedGreenBluePicker),
                new PropertyMetadata((byte)255));

        public static readonly DependencyProperty AlphaProperty = AlphaPropertyKey.DependencyProperty;
        /// <summary>
        /// When true, the Color and Offset synchronizations are queued on the Dispatcher and run
        /// after the current change handler returns, not nested inside it.
        /// </summary>
        public bool IsAsync { get; set; }

        public Color PreviewColor => MelmedexColorPreviewerBehavior.GetPreviewColor(this);

        /// <summary>
        /// Selects the default style keyed to this type and registers this type as an owner of the
        /// attached PreviewColor property.
        /// </summary>
        static MelmedexRedGreenBluePickerHexagon()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexRedGreenBluePickerHexagon),
                new FrameworkPropertyMetadata(typeof(MelmedexRedGreenBluePickerHexagon)));
            MelmedexColorPreviewerBehavior.PreviewColorProperty.AddOwner(typeof(MelmedexRedGreenBluePickerHexagon));
        }

        public byte Alpha
        {
            get => (byte)GetValue(AlphaProperty);
            private set => SetValue(AlphaPropertyKey, value);
        }

        public byte Offset
        {
            get => (byte)GetValue(OffsetProperty);
            set => SetValue(OffsetProperty, value);
        }

        public double Radius => (double)GetValue(RadiusProperty);

        public double ThumbSize
        {
            get => (double)GetValue(ThumbSizeProperty);
            set => SetValue(ThumbSizeProperty, value);
        }

        public Point ThumbPosition => (Point)GetValue(ThumbPositionProperty);

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public ImageSource CutoutImageSource => (ImageSource)GetValue(CutoutImageSourceProperty);

        public MelmedexRedGreenBluePickerHexagonCutoutDefinition CutoutDefinition
        {
            get => (MelmedexRedGreenBluePickerHexagonCutoutDefinition)GetValue(CutoutDefinitionProperty);
            private set => SetValue(CutoutDefinitionPropertyKey, value);
        }

        public ImageSource SurfaceImageSource => (ImageSource)GetValue(SurfaceImageSourceProperty);

        public MelmedexRedGreenBluePickerHexagonDefinition SurfaceDefinition
        {
            get => (MelmedexRedGreenBluePickerHexagonDefinition) GetValue(SurfaceDefinitionProperty);
            private set => SetValue(SurfaceDefinitionPropertyKey, value);
        }

        /// <summary>
        /// Works out where the thumb's top-left corner belongs for the current Color. It decides
        /// whether the colour lies on the cutout or on the outer surface, asks that definition for
        /// a point and then shifts it by half the thumb size.
        /// </summary>
        private static object ThumbPositionPropertyCoerceValue(DependencyObject d, object baseValue)
        {
            if (d is MelmedexRedGreenBluePickerHexagon hex)
            {
                var color = hex.Color;
                double radius = hex.ThumbSize / 2;
                var eccentricity = new Vector(-radius, -radius);

                var maxValue = Math.Max(Math.Max(color.R, color.G), color.B);
                var minValue = Math.Min(Math.Min(color.R, color.G), color.B);

                var surfaceDefinition = hex.SurfaceDefinition;
                var cutoutDefinition = hex.CutoutDefinition;

                // Until both definitions exist, the current value is kept, which is default(Point)
                // at first.
                if (surfaceDefinition == null || cutoutDefinition == null)
                {
                    return baseValue;
                }

                Point baseValuePoint;
                // A colour with a channel at 255 and its smallest channel below the cutout's
                // Offset lies on the outer surface. For example, (255, 100, 50) with Offset 80
                // falls here.
                if (minValue < cutoutDefinition.Offset && maxValue == byte.MaxValue)
                {
                    baseValuePoint = surfaceDefinition.GetPosition(color);
                }
                else if (maxValue < byte.MaxValue && cutoutDefinition.Offset == minValue)
                {
                    // Cutout coordinates are measured from the cutout's own bounding box, which is
                    // centred in the surface's box. With Radius 100 and a cutout radius of 80, the
                    // widths are 173.2 and 138.6 and the heights are 200 and 160, giving a shift
                    // of (17.3, 20).
                    var offset = new Vector((surfaceDefinition.Width - cutoutDefinition.Width) / 2,
                        (surfaceDefinition.Height - cutoutDefinition.Height) / 2);
                    baseValuePoint = cutoutDefinition.GetPosition(color) + offset;

                }
                else
                {
                    baseValuePoint = surfaceDefinition.GetPosition(color);
                }

                // Moves from the thumb's centre to its top-left corner. With ThumbSize 15 this
                // subtracts 7.5 from X and from Y.
                baseValuePoint += eccentricity;
                return baseValuePoint;
            }
            return default(Point);
        }

        /// <summary>
        /// Ignores baseValue and builds a new bitmap from SurfaceDefinition on each coercion. It
        /// returns null while no definition exists.
        /// </summary>
        private static object SurfaceImageSourcePropertyCoerceValue(DependencyObject d, object baseValue)
        {
            if (d is MelmedexRedGreenBluePickerHexagon hex && hex.SurfaceDefinition != null)
            {
                return hex.SurfaceDefinition.GetImage();
            }

            return null;
        }

        /// <summary>
        /// The image and the thumb position both depend on the definition, so both are recomputed.
        /// </summary>
        private static void SurfaceDefinitionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(SurfaceImageSourceProperty);
            d.CoerceValue(ThumbPositionProperty);
        }

        /// <summary>
        /// After the image and the thumb are refreshed, UpdateOffsetProperty may move Offset to the
        /// smallest channel of Color.
        /// </summary>
        private static void CutoutDefinitionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexRedGreenBluePickerHexagon hex)
            {
                hex.CoerceValue(CutoutImageSourceProperty);
                hex.CoerceValue(ThumbPositionProperty);
                hex.UpdateOffsetProperty();
            }
        }

        /// <summary>
        /// A hexagon of radius r is 2r·sin 60° wide and 2r tall, so r is half the smaller of the
        /// height and the width divided by sin 60°. For example, 173.2 × 300 gives 173.2 / 0.866 =
        /// 200, so r = 100.
        /// </summary>
        private static object RadiusPropertyCoerceValue(DependencyObject d, object baseValue)
        {
            if (d is MelmedexRedGreenBluePickerHexagon hex)
            {
                var x = Math.Sin(Math.PI / 3);
                var h = hex.ActualHeight;
                var w = hex.ActualWidth / x;
                return Math.Min(h, w) / 2;
            }
            return 0d;
        }

        /// <summary>
        /// The surface is rebuilt first. The cutout then computes its radius from the new Radius,
        /// and its rebuild also re-coerces the thumb.
        /// </summary>
        private static void RadiusPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexRedGreenBluePickerHexagon hex)
            {
                hex.UpdateSurfaceDefinitionProperty();
                hex.UpdateCutoutDefinitionProperty();
            }
        }

        private static object CutoutImageSourcePropertyCoerceValue(DependencyObject d, object baseValue)
        {
            if (d is MelmedexRedGreenBluePickerHexagon hex && hex.SurfaceDefinition != null)
            {
                return hex.CutoutDefinition.GetImage();
            }

            return null;
        }

        /// <summary>
        /// Alpha is copied first so that any Color written later by UpdateColorProperty keeps the
        /// new alpha.
        /// </summary>
        private static void ColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexRedGreenBluePickerHexagon hex)
            {
                hex.Alpha = hex.Color.A;
                void SynchronizeColor() =>
                    hex.UpdateOffsetProperty();

                // In async mode only the Offset synchronization is deferred. The thumb is still
                // coerced at once against the existing cutout and is coerced again if the cutout
                // is rebuilt later.
                if (hex.IsAsync)
                {
                    hex.Dispatcher.BeginInvoke((Action)SynchronizeColor);
                }
                else
                {
                    SynchronizeColor();
                }

                hex.CoerceValue(ThumbPositionProperty);
            }
        }

        private static  void ThumbSizePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(ThumbPositionProperty);
        }

        /// <summary>
        /// The colour is shifted first, then the cutout is rebuilt for the new Offset. Setting
        /// Color inside UpdateColorProperty re-enters ColorPropertyChanged, but once the smallest
        /// channel equals Offset, writing Offset again stores an equal value, which WPF does not
        /// report as a change.
        /// </summary>
        private static void OffsetPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexRedGreenBluePickerHexagon hex)
            {
                void SynchronizeOffset()
                {
                    hex.UpdateColorProperty();
                    hex.UpdateCutoutDefinitionProperty();
                }

                if (hex.IsAsync)
                {
                    hex.Dispatcher.BeginInvoke((Action)SynchronizeOffset);
                }
                else
                {
                    SynchronizeOffset();
                }
            }
        }
        /// <summary>
        /// A change in the laid-out size re-coerces Radius, which starts the rebuild of the
        /// definitions, images and thumb.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.Property == FrameworkElement.ActualWidthProperty || e.Property == FrameworkElement.ActualHeightProperty)
            {
                this.CoerceValue(RadiusProperty);
            }

            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// Sets Offset to the smallest channel of Color when the cutout no longer matches it. For
        /// example, (200, 150, 120) with a cutout Offset of 80 sets Offset to 120. Nothing happens
        /// while CutoutDefinition is null.
        /// </summary>
        private void UpdateOffsetProperty()
        {
            var minValue = Math.Min(Math.Min(this.Color.R, this.Color.G), this.Color.B);
            var maxValue = Math.Max(Math.Max(this.Color.R, this.Color.G), this.Color.B);
            var offsetFraction = 1 - Convert.ToDouble(minValue) / Convert.ToDouble(byte.MaxValue);
            var offsetRadius = this.Radius * offsetFraction;
            
            if (CutoutDefinition != null)
            {
                // An update is needed when the smallest channel is above the cutout level, or when
                // the cutout's radius differs from the one this channel would give.
                var updateRequired = minValue > this.CutoutDefinition.Offset ||
                                     !offsetRadius.IsEqualTo(this.CutoutDefinition.Radius);
                // A colour on the outer surface, with a channel at 255 and its minimum below the
                // cutout, leaves Offset unchanged. For example, (255, 100, 50) with Offset 80
                // stays put.
                if (minValue < CutoutDefinition.Offset && maxValue == byte.MaxValue)
                {
                    updateRequired = false;
                }

                if (updateRequired)
                {
                    this.Offset = minValue;
                }
            }
        }

        /// <summary>
        /// Adds the same amount to all three channels so that the smallest channel moves to Offset.
        /// For example, (200, 150, 120) with Offset 100 gives a change of −20 and the colour (180,
        /// 130, 100).
        /// </summary>
        private void UpdateColorProperty()
        {
            var color = this.Color;
            var min = Math.Min(Math.Min(this.Color.R, this.Color.G), this.Color.B);
            var max = Math.Max(Math.Max(this.Color.R, this.Color.G), this.Color.B);

            if (min != this.Offset)
            {
                // A colour already on the outer surface, with its maximum at 255 and its minimum
                // below Offset, is left unchanged.
                if (max != byte.MaxValue || min >= this.Offset)
                {
                    // The shift is limited so that no channel goes below 0 or above 255. For
                    // example, (240, 200, 150) with Offset 200 wants +50 but is capped at +15,
                    // giving (255, 215, 165). The Color handler can then reset Offset to 165.
                    var minimumChange = -min;
                    var maximumChange = byte.MaxValue - max;

                    var change = this.Offset - min;

                    change = Math.Max(minimumChange, change);
                    change = Math.Min(maximumChange, change);

                    var nr = color.R + change;
                    var ng = color.G + change;
                    var nb = color.B + change;

                    // Each channel is clamped to 0–255 once more before Convert.ToByte, which
                    // would throw on a value outside the byte range.
                    nr = Math.Max(0, Math.Min(nr, byte.MaxValue));
                    ng = Math.Max(0, Math.Min(ng, byte.MaxValue));
                    nb = Math.Max(0, Math.Min(nb, byte.MaxValue));

                    this.Color = Color.FromArgb(this.Alpha, Convert.ToByte(nr), Convert.ToByte(ng), Convert.ToByte(nb));
                }
            }
        }

        /// <summary>
        /// Called on every Radius change, so the surface always matches the current size.
        /// </summary>
        private void UpdateSurfaceDefinitionProperty()
        {
            SurfaceDefinition = new MelmedexRedGreenBluePickerHexagonSurfaceDefinition(Radius);
        }

        /// <summary>
        /// The cutout radius is Radius × (1 − Offset/255). With Radius 100 and Offset 51 this is
        /// 80. A new definition is built only when none exists, when Offset has changed or when the
        /// radius no longer matches.
        /// </summary>
        private void UpdateCutoutDefinitionProperty()
        {
            var offsetFraction = 1 - Convert.ToDouble(this.Offset) / Convert.ToDouble(byte.MaxValue);
            var offsetRadius = Radius * offsetFraction;
            if (CutoutDefinition == null || CutoutDefinition.Offset != this.Offset || !offsetRadius.IsEqualTo(this.CutoutDefinition.Radius))
            {
                this.CutoutDefinition = new MelmedexRedGreenBluePickerHexagonCutoutDefinition(offsetRadius, Offset);
            }
        }

        /// <summary>
        /// Without a Thumb named PART_Thumb there is no drag handling, but clicks still pick
        /// colours.
        /// </summary>
        public override void OnApplyTemplate()
        {
            var thumb = Template.FindName("PART_Thumb", this) as Thumb;
            thumb?.AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(this.ThumbDragDelta));
            base.OnApplyTemplate();
        }

        /// <summary>
        /// Takes a point in surface coordinates. Both definitions must already exist. With Radius
        /// 100 and a cutout radius of 80, the centres are (86.6, 100) and (69.3, 80), so the point
        /// (100, 120) becomes (82.7, 100) in cutout coordinates. The cutout is tested first because
        /// it lies on top of the surface.
        /// </summary>
        private Color GetColorFromPoint(Point point)
        {
            var surfaceDefinition = SurfaceDefinition;
            var cutoutDefinition = CutoutDefinition;
            var surfaceCenter = new Point(surfaceDefinition.Width / 2d, surfaceDefinition.Height / 2d);
            var cutoutCenter = new Point(cutoutDefinition.Width / 2d, cutoutDefinition.Height / 2d);
            var offset = point - surfaceCenter;
            var cutoutPoint = cutoutCenter + offset;
            var surfacePoint = surfaceCenter + offset;

            Color newColor;
            if (cutoutDefinition.Shape.FillContains(cutoutPoint))
            {
                newColor = cutoutDefinition.GetColor(cutoutPoint);
            }
            else
            {
                newColor = surfaceDefinition.GetColor(surfacePoint);
            }

            return newColor;
        }

        /// <summary>
        /// Adds the drag change to the thumb's current centre, found from its top-left corner plus
        /// half of ThumbSize, then picks the colour at that point and keeps Alpha.
        /// </summary>
        private void ThumbDragDelta(object sender, DragDeltaEventArgs e)
        {
            var offsetX = e.HorizontalChange;
            var offsetY = e.VerticalChange;
            var vector = new Vector(offsetX, offsetY);
            var radius = ThumbSize / 2;
            var radiusVector = new Vector(radius, radius);
            var currentPoint = ThumbPosition + radiusVector + vector;
            var color = GetColorFromPoint(currentPoint);

            Color = Color.FromArgb(Alpha, color.R, color.G, color.B);
        }

        /// <summary>
        /// Keeps the hexagon's width-to-height ratio of sin 60°. A 200 × 300 constraint gives l =
        /// min(230.9, 300) = 230.9 and a size of 200 × 230.9. When only one side is infinite,
        /// Math.Min picks the finite side. When both are infinite, the control asks for zero size.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            if (double.IsInfinity(constraint.Width) && double.IsInfinity(constraint.Height))
            {
                return new Size(0, 0);
            }
            var x = Math.Sin(Math.PI / 3);
            var l = Math.Min(constraint.Width / x, constraint.Height);
            return new Size(l * x, l);
        }

        /// <summary>
        /// Releasing the left button picks the colour under the pointer, keeps Alpha and marks the
        /// event handled.
        /// </summary>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            var point = e.GetPosition(this);
            var newColor = GetColorFromPoint(point);

            this.Color = Color.FromArgb(Alpha, newColor.R, newColor.G, newColor.B);
            e.Handled = true;
            base.OnMouseLeftButtonUp(e);
        }

        /// <summary>
        /// Works out the colour at a point without changing Color.
        /// </summary>
        public Color GetPreviewColor(Point point)
        {
            return GetColorFromPoint(point);
        }
    }

    /// <summary>
    /// The inner hexagon. Its three faces each hold one channel at Offset and scale the other two
    /// from Offset to 255: R on the bottom face, B on the back face and G on the left face.
    /// </summary>
    public class MelmedexRedGreenBluePickerHexagonCutoutDefinition : MelmedexRedGreenBluePickerHexagonDefinition
    {
        /// <summary>
        /// Each face gets an affine transform, built from an origin point and two direction vectors
        /// given in degrees and then inverted. Transform therefore maps a control point into that
        /// face's own frame, which GetColor divides by Radius.
        /// </summary>
        public MelmedexRedGreenBluePickerHexagonCutoutDefinition(double radius, byte offset) : base(radius)
        {
            const double angle = Math.PI / 3;
            var sin = Math.Sin(angle);
            
            Offset = offset;

            #region Bottom

            const double startVectorDegreesBottom = 150;
            const double endVectorDegreesBottom = 30;

            // (Radius·sin 60°, Radius) is the centre of the bounding box, because Width/2 =
            // Radius·sin 60° and Height/2 = Radius.
            var pBottom = new Point(Radius * sin, Radius);

            var v0Bottom = startVectorDegreesBottom.DegreesToVector();
            var v1Bottom = endVectorDegreesBottom.DegreesToVector();

            TransformBottom = MatrixExtensions.CalculateAffineTransform(pBottom, v0Bottom, v1Bottom).Inverse;

            #endregion

            #region Back

            const double startVectorDegreesBack = 90;
            const double endVectorDegreesBack = 30;

            // The top-middle point of the bounding box.
            var pBack = new Point(Radius * sin, 0);

            var v0Back = startVectorDegreesBack.DegreesToVector();
            var v1Back = endVectorDegreesBack.DegreesToVector();

            TransformBack = MatrixExtensions.CalculateAffineTransform(pBack, v0Back, v1Back).Inverse;

            #endregion

            #region Left

            const double startVectorDegreesLeft = 90;
            const double endVectorDegreesLeft = -30;

            // The point at Radius/2 down the left side of the bounding box.
            var pLeft = new Point(0, Radius/2);

            var v0Left = startVectorDegreesLeft.DegreesToVector();
            var v1Left = endVectorDegreesLeft.DegreesToVector();

            TransformLeft = MatrixExtensions.CalculateAffineTransform(pLeft, v0Left, v1Left).Inverse;

            #endregion

            #region Bottom Definition

            // On the bottom face, red is fixed at Offset, green follows X and blue follows Y.
            // GetPosition reverses this using G and B.
            DefinitionBottom = new MelmedexRedGreenBluePickerFaceDefinition
            {
                GetRedComponent = p => Offset,
                GetGreenComponent = p => ScaleByte(p.X, Offset, byte.MaxValue),
                GetBlueComponent = p => ScaleByte(p.Y, Offset, byte.MaxValue),
                GetPosition = c => new Point(UnScaleByte(c.G, Offset, byte.MaxValue), UnScaleByte(c.B, Offset, byte.MaxValue))
            };

            #endregion

            #region Back Definition

            // On the back face, blue is fixed. Green follows X and red falls as Y grows.
            DefinitionBack = new MelmedexRedGreenBluePickerFaceDefinition
            {
                GetRedComponent = p => ScaleByte(1 - p.Y, Offset, byte.MaxValue),
                GetGreenComponent = p => ScaleByte(p.X, Offset, byte.MaxValue),
                GetBlueComponent = p => Offset,
                GetPosition = c => new Point(UnScaleByte(c.G, Offset, byte.MaxValue), 1 - UnScaleByte(c.R, Offset, byte.MaxValue))
            };

            #endregion

            #region Left Definition

            // On the left face, green is fixed. Blue falls as X grows and red falls as Y grows.
            DefinitionLeft = new MelmedexRedGreenBluePickerFaceDefinition
            {
                GetRedComponent = p => ScaleByte(1 - p.Y, Offset, byte.MaxValue),
                GetGreenComponent = p => Offset,
                GetBlueComponent = p => ScaleByte(1 - p.X, Offset, byte.MaxValue),
                GetPosition = c => new Point(1 - UnScaleByte(c.B, Offset, byte.MaxValue), 1 - UnScaleByte(c.R, Offset, byte.MaxValue))
            };

            #endregion
        }

        public byte Offset { get; }

        public MelmedexRedGreenBluePickerFaceDefinition DefinitionBottom { get; }

        public MelmedexRedGreenBluePickerFaceDefinition DefinitionBack { get; }

        public MelmedexRedGreenBluePickerFaceDefinition DefinitionLeft { get; }

        /// <summary>
        /// These map control coordinates into face coordinates. GetPosition uses their Inverse to
        /// go back.
        /// </summary>
        public GeneralTransform TransformBottom { get; }

        public GeneralTransform TransformBack { get; }

        public GeneralTransform TransformLeft { get; }

        /// <summary>
        /// Maps 0–1 onto min–max, rounds and clips to a byte. With min 55, 0.5 gives 55 + 0.5 × 200
        /// = 155, and 1.2 gives 295, which is clipped to 255.
        /// </summary>
        public static byte ScaleByte(double percent, double min, double max)
        {
            var range = max - min;
            return Convert.ToByte(Math.Round(min + percent * range).ClipToRange(0, byte.MaxValue));
        }

        /// <summary>
        /// The inverse of ScaleByte without rounding or clipping. With min 55, 155 gives 0.5.
        /// </summary>
        public static double UnScaleByte(byte value, double min, double max)
        {
            var range = max - min;
            var result = (Convert.ToDouble(value) - min) / range;
            return result;
        }

        /// <summary>
        /// Chooses a face from the angle of the point around Center, measured with Y pointing up.
        /// It maps the point into that face's frame, divides by Radius and reads the three channels
        /// from the face's functions.
        /// </summary>
        public override Color GetColor(Point point)
        {
            var test = point - Center;
            // Screen Y grows downward, so it is negated before the angle is measured.
            test.Y *= -1;
            var testDegrees = test.ToAngleDegrees();
            MelmedexRedGreenBluePickerFaceDefinition definition;
            GeneralTransform transform;

            // Angles above 90° up to 210° belong to the left face and those above 210° up to 330°
            // to the bottom face. Every other angle goes to the back face.
            if (testDegrees.IsGreaterThan(90) && testDegrees.IsLessThanOrEqualTo(210))
            {
                definition = DefinitionLeft;
                transform = TransformLeft;
            }
            else if (testDegrees.IsGreaterThan(210) && testDegrees.IsLessThanOrEqualTo(330))
            {
                definition = DefinitionBottom;
                transform = TransformBottom;
            }
            else
            {
                definition = DefinitionBack;
                transform = TransformBack;
            }

            var transformedPoint = transform.Transform(point);
            var relativePoint = new Point(transformedPoint.X / Radius, transformedPoint.Y / Radius);
            var r = definition.GetRedComponent(relativePoint);
            var g = definition.GetGreenComponent(relativePoint);
            var b = definition.GetBlueComponent(relativePoint);

            return Color.FromRgb(r, g, b);

        }

        /// <summary>
        /// Chooses the face by testing which channel equals Offset, in the order R, G, B. A colour
        /// with several channels at Offset therefore lands on the first face that matches, for
        /// example the bottom face when R = G = Offset.
        /// </summary>
        public override Point GetPosition(Color color)
        {
            GeneralTransform transform;
            MelmedexRedGreenBluePickerFaceDefinition definition;

            if (color.R == Offset)
            {
                transform = TransformBottom;
                definition = DefinitionBottom;
            }
            else if (color.G == Offset)
            {
                transform = TransformLeft;
                definition = DefinitionLeft;
            }
            else if (color.B == Offset)
            {
                transform = TransformBack;
                definition = DefinitionBack;
            }
            else
            {
                // A colour with no channel equal to Offset has no face on this cutout.
                throw new InvalidOperationException("Color not defined within plane");
            }

            var relativePoint = definition.GetPosition(color);
            var scaledpoint = new Point(relativePoint.X * Radius, relativePoint.Y * Radius);

            // The face position is scaled back by Radius and passed through the inverse of the
            // face transform to give control coordinates.
            return transform.Inverse.Transform(scaledpoint);

        }
    }

    /// <summary>
    /// Holds the size, centre and hexagon outline shared by the surface and the cutout. Subclasses
    /// map between points in that box and colours.
    /// </summary>
    public abstract class MelmedexRedGreenBluePickerHexagonDefinition
    {
        public double Width { get; }
        public double Height { get; }
        public double Radius { get; }
        public Point Center { get; }
        public System.Windows.Media.Geometry Shape { get; }

        public abstract Color GetColor(Point point);
        public abstract Point GetPosition(Color color);

        /// <summary>
        /// With radius 100 this gives a box of 173.2 × 200, centred at (86.6, 100).
        /// </summary>
        protected MelmedexRedGreenBluePickerHexagonDefinition(double radius)
        {
            var sin = Math.Sin(Math.PI / 3);
            Radius = radius;
            Width = radius * 2 * sin;
            Height = radius * 2;
            Center = new Point(Width/2, Height/2);

            var size = new Size(Width, Height);
            Shape = Geometry.DynamicShapes.Hexagon(size);

        }

        /// <summary>
        /// Renders one pixel per whole unit of the box by calling GetColor for each pixel.
        /// </summary>
        public BitmapSource GetImage()
        {
            // Convert.ToInt32 rounds to the nearest integer, with ties to even, so a width of
            // 173.2 gives 173 pixels.
            var width = Convert.ToInt32(Width);
            var height = Convert.ToInt32(Height);

            // A size that rounds to zero, as with a cutout at Offset 255, produces no image.
            if (width == 0 || height == 0)
            {
                return null;
            }

            using (var bitmap = new Extensions.Images.EditableBitmap(width, height))
            {
                // Every pixel of the rectangle is coloured, including the corners outside the
                // hexagon outline. For the cutout, ScaleByte keeps those colours in range.
                for (var h = 0; h < height; h++)
                {
                    for (var w = 0; w < width; w++)
                    {
                        var point = new Point(w, h);
                        var xForm = this.GetColor(point);
                        bitmap.SetPixel(w, h, xForm.ToColor());
                    }
                }
                return bitmap.Bitmap.ToImageSource();
            }
        }
    }

}

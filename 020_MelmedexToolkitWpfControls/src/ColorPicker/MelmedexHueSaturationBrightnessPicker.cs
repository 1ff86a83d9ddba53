/*
 * Keeps a color and its hue, saturation and brightness components in step, and derives the layout
 * of a ring-shaped hue picker from the control's rendered size. Setting Hue, Saturation or
 * Brightness rebuilds Color through ColorExtensions.FromAhsb. Setting Color splits it back into
 * those three plus Alpha, and the shared _updating flag stops each side from re-triggering the
 * other. Layout flows one way through read-only properties computed by coerce callbacks: a size
 * change recomputes Diameter, which rebuilds the hue wedge, which in turn recomputes GridOffset
 * and GridClip and repositions the arrows and labels. The three optional template text blocks are
 * picked up in OnApplyTemplate and re-centered whenever their own size changes.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Melmedex.Toolkit.Wpf.Controls.Geometry;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.ColorPicker
{
    using Geometry = System.Windows.Media.Geometry;

    /// <summary>
    /// All three parts are optional: OnApplyTemplate takes each one only if the template names it
    /// and it is a TextBlock, and UpdateLabel skips a missing one.
    /// </summary>
    [TemplatePart(Name = "PART_HueTextBlock", Type = typeof(TextBlock))]
    [TemplatePart(Name = "PART_SaturationTextBlock", Type = typeof(TextBlock))]
    [TemplatePart(Name = "PART_BrightnessTextBlock", Type = typeof(TextBlock))]
    public class MelmedexHueSaturationBrightnessPicker : Control
    {
        /// <summary>Identifies the <see cref="BrightnessProperty"/>dependency property.</summary>
        public static readonly DependencyProperty BrightnessProperty;

        /// <summary>Identifies the <see cref="SaturationProperty"/>dependency property.</summary>
        public static readonly DependencyProperty SaturationProperty;

        /// <summary>Identifies the <see cref="HueProperty"/>dependency property.</summary>
        public static readonly DependencyProperty HueProperty;

        /// <summary>
        /// Each read-only property is written through its private key, so only this class can set
        /// it, while the public field lets templates bind to it; Alpha is written only when Color
        /// changes.
        /// </summary>
        private static readonly DependencyPropertyKey AlphaPropertyKey;

        /// <summary>Identifies the <see cref="AlphaProperty"/>dependency property.</summary>
        public static readonly DependencyProperty AlphaProperty;

        private static readonly DependencyPropertyKey HuePickerGeometryPropertyKey;

        /// <summary>Identifies the <see cref="HuePickerGeometryProperty"/>dependency property.</summary>
        public static readonly DependencyProperty HuePickerGeometryProperty;

        /// <summary>Identifies the <see cref="HuePickerDepthProperty"/>dependency property.</summary>
        public static readonly DependencyProperty HuePickerDepthProperty;

        /// <summary>Identifies the <see cref="HueSwatchDepthProperty"/>dependency property.</summary>
        [TypeConverter(typeof(LengthConverter))]
        public static readonly DependencyProperty HueSwatchDepthProperty;

        /// <summary>
        /// GridOffset, Diameter and GridClip are never set directly; their coerce callbacks ignore
        /// the base value and compute everything, so calling CoerceValue is how they are refreshed.
        /// </summary>
        private static readonly DependencyPropertyKey GridOffsetPropertyKey;

        /// <summary>Identifies the <see cref="GridOffsetProperty"/>dependency property.</summary>
        public static readonly DependencyProperty GridOffsetProperty;

        private static readonly DependencyPropertyKey DiameterPropertyKey;

        /// <summary>Identifies the <see cref="DiameterProperty"/>dependency property.</summary>
        public static readonly DependencyProperty DiameterProperty;

        private static readonly DependencyPropertyKey GridClipPropertyKey;

        /// <summary>Identifies the <see cref="GridClipProperty"/>dependency property.</summary>
        public static readonly DependencyProperty GridClipProperty;

        /// <summary>Identifies the <see cref="ThumbSizeProperty"/>dependency property.</summary>
        public static readonly DependencyProperty ThumbSizeProperty;

        /// <summary>Identifies the <see cref="ColorProperty"/>dependency property.</summary>
        public static readonly DependencyProperty ColorProperty;

        private static readonly DependencyPropertyKey HueArrowGeometryPropertyKey;

        /// <summary>Identifies the <see cref="HueArrowGeometryProperty"/>dependency property.</summary>
        public static readonly DependencyProperty HueArrowGeometryProperty;

        /// <summary>
        /// Assigned in OnApplyTemplate; they stay null when the template lacks the part, and keep
        /// their earlier block if a reapplied template lacks it.
        /// </summary>
        public TextBlock HueTextBlock { get; private set; }
        public TextBlock SaturationTextBlock { get; private set; }
        public TextBlock BrightnessTextBlock { get; private set; }

        public Geometry HueArrowGeometry
        {
            get => (Geometry)GetValue(HueArrowGeometryProperty);
            private set => SetValue(HueArrowGeometryPropertyKey, value);
        }

        private static readonly DependencyPropertyKey SaturationArrowGeometryPropertyKey;

        /// <summary>Identifies the <see cref="SaturationArrowGeometryProperty"/>dependency property.</summary>
        public static readonly DependencyProperty SaturationArrowGeometryProperty;

        public Geometry SaturationArrowGeometry
        {
            get => (Geometry)GetValue(SaturationArrowGeometryProperty);
            private set => SetValue(SaturationArrowGeometryPropertyKey, value);
        }

        private static readonly DependencyPropertyKey BrightnessArrowGeometryPropertyKey;

        /// <summary>Identifies the <see cref="BrightnessArrowGeometryProperty"/>dependency property.</summary>
        public static readonly DependencyProperty BrightnessArrowGeometryProperty;

        public Geometry BrightnessArrowGeometry
        {
            get => (Geometry)GetValue(BrightnessArrowGeometryProperty);
            private set => SetValue(BrightnessArrowGeometryPropertyKey, value);
        }

        /// <summary>
        /// Re-entrancy guard shared by HsvPropertyChanged and ColorPropertyChanged: while one of
        /// them writes the other side's properties, the other returns at once, so a change
        /// propagates one way and does not bounce back.
        /// </summary>
        private bool _updating;

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public double HueSwatchDepth
        {
            get => (double)GetValue(HueSwatchDepthProperty);
            set => SetValue(HueSwatchDepthProperty, value);
        }

        /// <summary>
        /// LengthConverter lets XAML give this size with a unit suffix such as in, cm or pt,
        /// converted to device-independent pixels; the same converter sits on the
        /// HueSwatchDepthProperty field.
        /// </summary>
        [TypeConverter(typeof(LengthConverter))]
        public double ThumbSize
        {
            get => (double)GetValue(ThumbSizeProperty);
            set => SetValue(ThumbSizeProperty, value);
        }

        /// <summary>
        /// Smaller of ActualWidth and ActualHeight, kept current by OnPropertyChanged; it is 0
        /// until the control has been laid out.
        /// </summary>
        public double Diameter => (double)GetValue(DiameterProperty);

        /// <summary>
        /// Rebuilt from Diameter and HuePickerDepth by its coerce callback; it stays at its null
        /// default until one of those changes triggers a coerce.
        /// </summary>
        public RadialWedgeDefinition HuePickerGeometry => (RadialWedgeDefinition)GetValue(HuePickerGeometryProperty);

        /// <summary>
        /// Follows Color.A and feeds FromAhsb, so a color's opacity survives edits to hue,
        /// saturation or brightness.
        /// </summary>
        public byte Alpha
        {
            get => (byte)GetValue(AlphaProperty);
            private set => SetValue(AlphaPropertyKey, value);
        }

        /// <summary>
        /// Gets or sets the hue value of this <see cref="MelmedexHueSaturationBrightnessPicker"/>.
        /// </summary>
        /// <value>The hue value.</value>
        public double Hue
        {
            get => (double)GetValue(HueProperty);
            set => SetValue(HueProperty, value);
        }

        /// <summary>
        /// Gets or sets the brightness value of this <see cref="MelmedexHueSaturationBrightnessPicker"/>.
        /// </summary>
        /// <value>The brightness value.</value>
        public double Brightness
        {
            get => (double)GetValue(BrightnessProperty);
            set => SetValue(BrightnessProperty, value);
        }

        /// <summary>
        /// Gets or sets the saturation value of this <see cref="MelmedexHueSaturationBrightnessPicker"/>.
        /// </summary>
        /// <value>The saturation value.</value>
        public double Saturation
        {
            get => (double)GetValue(SaturationProperty);
            set => SetValue(SaturationProperty, value);
        }

        /// <summary>
        /// Ring thickness as a fraction of Diameter; the default 0.25 gives a 50-unit ring on a
        /// 200-unit control. Changing it rebuilds the ring through OnPropertyChanged.
        /// </summary>
        public double HuePickerDepth
        {
            get => (double)GetValue(HuePickerDepthProperty);
            set => SetValue(HuePickerDepthProperty, value);
        }

        public GridLength GridOffset => (GridLength)GetValue(GridOffsetProperty);

        public Geometry GridClip => (Geometry)GetValue(GridClipProperty);

        /// <summary>
        /// Hue, Saturation, Brightness and Color bind two-way by default and route changes to the
        /// sync callbacks. The derived read-only properties carry coerce callbacks rather than
        /// change logic. The default style key override makes WPF look up the theme style by this
        /// type.
        /// </summary>
        static MelmedexHueSaturationBrightnessPicker()
        {
            BrightnessProperty = DependencyProperty.Register(nameof(Brightness), typeof(double), typeof(MelmedexHueSaturationBrightnessPicker), new FrameworkPropertyMetadata(1d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, HsvPropertyChanged));
            SaturationProperty = DependencyProperty.Register(nameof(Saturation), typeof(double), typeof(MelmedexHueSaturationBrightnessPicker), new FrameworkPropertyMetadata(1d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, HsvPropertyChanged));
            HueProperty = DependencyProperty.Register(nameof(Hue), typeof(double), typeof(MelmedexHueSaturationBrightnessPicker), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, HsvPropertyChanged));
            AlphaPropertyKey = DependencyProperty.RegisterReadOnly(nameof(Alpha), typeof(byte), typeof(MelmedexHueSaturationBrightnessPicker), new PropertyMetadata(Colors.White.A));
            AlphaProperty = AlphaPropertyKey.DependencyProperty;
            HuePickerGeometryPropertyKey = DependencyProperty.RegisterReadOnly(nameof(HuePickerGeometry), typeof(RadialWedgeDefinition), typeof(MelmedexHueSaturationBrightnessPicker), new FrameworkPropertyMetadata(null, HuePickerGeometryPropertyChanged, HuePickerGeometryPropertyCoerceValue));
            HuePickerGeometryProperty = HuePickerGeometryPropertyKey.DependencyProperty;
            HuePickerDepthProperty = DependencyProperty.Register(nameof(HuePickerDepth), typeof(double), typeof(MelmedexHueSaturationBrightnessPicker), new PropertyMetadata(0.25));
            HueSwatchDepthProperty = DependencyProperty.Register(nameof(HueSwatchDepth), typeof(double), typeof(MelmedexHueSaturationBrightnessPicker), new PropertyMetadata(14.0));
            GridOffsetPropertyKey = DependencyProperty.RegisterReadOnly(nameof(GridOffset), typeof(GridLength), typeof(MelmedexHueSaturationBrightnessPicker), new FrameworkPropertyMetadata(default(GridLength), null, GridOffsetPropertyCoerceValue));
            GridOffsetProperty = GridOffsetPropertyKey.DependencyProperty;
            DiameterPropertyKey = DependencyProperty.RegisterReadOnly(nameof(Diameter), typeof(double), typeof(MelmedexHueSaturationBrightnessPicker), new FrameworkPropertyMetadata(0.0, null, DiameterPropertyCoerceValue));
            DiameterProperty = DiameterPropertyKey.DependencyProperty;
            GridClipPropertyKey = DependencyProperty.RegisterReadOnly(nameof(GridClip), typeof(Geometry), typeof(MelmedexHueSaturationBrightnessPicker), new FrameworkPropertyMetadata(null, null, GridClipPropertyCoerceValue));
            GridClipProperty = GridClipPropertyKey.DependencyProperty;
            ThumbSizeProperty = DependencyProperty.Register(nameof(ThumbSize), typeof(double), typeof(MelmedexHueSaturationBrightnessPicker), new PropertyMetadata(16.0));
            ColorProperty = DependencyProperty.Register(nameof(Color), typeof(Color), typeof(MelmedexHueSaturationBrightnessPicker), new FrameworkPropertyMetadata(default(Color), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, ColorPropertyChanged));
            HueArrowGeometryPropertyKey = DependencyProperty.RegisterReadOnly(nameof(HueArrowGeometry), typeof(Geometry), typeof(MelmedexHueSaturationBrightnessPicker), new PropertyMetadata(null));
            HueArrowGeometryProperty = HueArrowGeometryPropertyKey.DependencyProperty;
            SaturationArrowGeometryPropertyKey = DependencyProperty.RegisterReadOnly(nameof(SaturationArrowGeometry), typeof(Geometry), typeof(MelmedexHueSaturationBrightnessPicker), new PropertyMetadata(null));
            SaturationArrowGeometryProperty = SaturationArrowGeometryPropertyKey.DependencyProperty;
            BrightnessArrowGeometryPropertyKey = DependencyProperty.RegisterReadOnly(nameof(BrightnessArrowGeometry), typeof(Geometry), typeof(MelmedexHueSaturationBrightnessPicker), new PropertyMetadata(null));
            BrightnessArrowGeometryProperty = BrightnessArrowGeometryPropertyKey.DependencyProperty;
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexHueSaturationBrightnessPicker), new FrameworkPropertyMetadata(typeof(MelmedexHueSaturationBrightnessPicker)));
        }

        /// <summary>
        /// Builds a full ring centered at (R, R), where R is half the diameter. It starts at -90
        /// degrees, sweeps 360 clockwise, and has outer radius R with thickness Diameter ×
        /// HuePickerDepth laid inward. For a 200-unit control with depth 0.25 that is center (100,
        /// 100), outer radius 100 and thickness 50.
        /// </summary>
        private static object HuePickerGeometryPropertyCoerceValue(DependencyObject d, object baseValue)
        {
            var hsvpicker = (MelmedexHueSaturationBrightnessPicker)d;
            var controlDiameter = hsvpicker.Diameter;
            var huePickerThickness = controlDiameter * hsvpicker.HuePickerDepth;
            var huePickerOuterRadius = (controlDiameter / 2);

            return new RadialWedgeDefinition(
                new Point(huePickerOuterRadius, huePickerOuterRadius),
                -90, 360,
                SweepDirection.Clockwise,
                huePickerOuterRadius, huePickerThickness,
                direction: RadialWedgeLayoutDirection.TowardCenter);
        }

        /// <summary>
        /// OnPropertyChanged also refreshes GridOffset here, together with GridClip and the labels.
        /// </summary>
        private static void HuePickerGeometryPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(GridOffsetProperty);
        }

        /// <summary>
        /// Offsets the inner area to the corner of the square inscribed in the ring's hole. That
        /// corner lies InnerRadius × (1 − cos 45°) inside the hole's bounding box, which itself
        /// starts Depth in. With Depth 50 and InnerRadius 50 the offset is 50 + 50 × 0.2929 ≈ 64.6.
        /// </summary>
        private static object GridOffsetPropertyCoerceValue(DependencyObject d, object baseValue)
        {
            var fromThis = ((MelmedexHueSaturationBrightnessPicker)d).HuePickerGeometry;

            var depth = fromThis.Depth;
            var innerRadius = fromThis.InnerRadius;

            var multiplier = Math.Cos(Math.PI / 4);

            var inset = innerRadius * (1 - multiplier);

            return new GridLength(depth + inset);
        }

        /// <summary>
        /// Returns a circle with the hole's diameter, placed Depth in from the top-left so it lines
        /// up with the hole when the ring's outer edge touches the control's edge; with Depth 50
        /// and InnerRadius 50 it spans (50, 50) to (150, 150).
        /// </summary>
        private static object GridClipPropertyCoerceValue(DependencyObject d, object baseValue)
        {
            var fromThis = ((MelmedexHueSaturationBrightnessPicker)d).HuePickerGeometry;

            var depth = fromThis.Depth;
            var radius = fromThis.InnerRadius * 2 /* diameter */;

            var origin = new Point(depth, depth);
            var size = new Size(radius, radius);
            var ellipse = new EllipseGeometry(new Rect(origin, size));

            return ellipse;
        }

        /// <summary>
        /// Using the smaller side keeps the ring inside the control: a 300 × 200 control gets 200.
        /// </summary>
        private static object DiameterPropertyCoerceValue(DependencyObject d, object baseValue)
        {
            var fromThis = ((MelmedexHueSaturationBrightnessPicker)d);
            return Math.Min(fromThis.ActualWidth, fromThis.ActualHeight);
        }

        /// <summary>
        /// Rebuilds Color from Alpha and the three HSV values whenever any of those three changes.
        /// Setting Color inside the guard fires ColorPropertyChanged, which sees _updating and does
        /// nothing, so the values just entered are not overwritten by ones read back from the new
        /// Color.
        /// </summary>
        private static void HsvPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var hsv = (MelmedexHueSaturationBrightnessPicker)d;

            if (!hsv._updating)
            {
                hsv._updating = true;

                hsv.Color = ColorExtensions.FromAhsb(hsv.Alpha, hsv.Hue, hsv.Saturation, hsv.Brightness);

                hsv._updating = false;
            }
        }

        /// <summary>
        /// The guard matters because the four sets happen one at a time. Without it, setting Hue
        /// would rebuild Color at once from the new hue and the old saturation and brightness. That
        /// would replace the color being applied.
        /// </summary>
        private static void ColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var hsv = (MelmedexHueSaturationBrightnessPicker)d;

            if (!hsv._updating)
            {
                hsv._updating = true;

                hsv.Hue = hsv.Color.GetHue();
                hsv.Saturation = hsv.Color.GetSaturation();
                hsv.Brightness = hsv.Color.GetBrightness();
                hsv.Alpha = hsv.Color.A;

                hsv._updating = false;
            }
        }

        /// <summary>
        /// All sizes scale with the ring's outer radius R. The saturation and brightness arrows
        /// start at a corner point R × 1.35 × sin 45° left of and below the center. Each arrow is
        /// 0.4R long, with its label 40% of the way along. The hue arc and its label sit at 1.15R.
        /// </summary>
        private void UpdateLabels()
        {
            var hueArcCenter = HuePickerGeometry.ArcCenter;

            var labelRadius = HuePickerGeometry.OuterRadius * 1.15;
            // With R = 100 and center (100, 100) the offset is about 95.5, so the corner is (4.5,
            // 195.5); screen y grows downward, so this is below-left of the ring.
            var cos45 = HuePickerGeometry.OuterRadius * 1.35 * Math.Sin(Math.PI / 4);
            var bottomLeft = hueArcCenter + new Vector(-cos45, cos45);

            var arrowVector = HuePickerGeometry.OuterRadius * 0.4;

            var xVector = new Vector(arrowVector, 0.0);
            var xTextCenter = bottomLeft + (xVector * 0.4);

            // For R = 100 this arrow runs right to (44.5, 195.5) and its label is centered at
            // (20.5, 195.5).
            SaturationArrowGeometry = Arrows.GetStraightArrowGeometry(bottomLeft, bottomLeft + xVector, Arrows.Arrowheads.OpenPath, 15.0);

            UpdateLabel(xTextCenter, SaturationTextBlock);

            // Negative y points up the screen, so the brightness arrow rises from the same corner.
            var yVector = new Vector(0.0, -arrowVector);
            var yTextCenter = bottomLeft + (yVector * 0.4);

            BrightnessArrowGeometry = Arrows.GetStraightArrowGeometry(bottomLeft, bottomLeft + yVector, Arrows.Arrowheads.OpenPath, 15.0);

            UpdateLabel(yTextCenter, BrightnessTextBlock);

            var angle = (-45.0).DegreesToVector();
            angle.Normalize();
            angle *= labelRadius;

            var huePosition = hueArcCenter + angle;

            // The arguments -58 and 26 are centered on -45 (-58 + 26/2 = -45), the same direction
            // used for the hue label.
            HueArrowGeometry = Arrows.GetArcArrowGeometry(hueArcCenter, -58, 26, labelRadius, Arrows.Arrowheads.OpenPath, 15.0);

            UpdateLabel(huePosition, HueTextBlock);
        }

        /// <summary>
        /// Shifts the block up and left by half its rendered size, so an 80 × 20 block centered at
        /// (20.5, 195.5) gets Left -19.5 and Top 185.5. Before the block is measured its size is 0,
        /// which is why size changes rerun the layout. Canvas.Left/Top take effect only when its
        /// parent is a Canvas.
        /// </summary>
        private void UpdateLabel(Point center, TextBlock text)
        {
            if (text != null)
            {
                var displace = new Vector(-(text.ActualWidth / 2), -(text.ActualHeight / 2));
                var position = center + displace;

                Canvas.SetLeft(text, position.X);
                Canvas.SetTop(text, position.Y);
            }
        }

        /// <summary>
        /// Each CoerceValue that changes a value raises OnPropertyChanged again for that property.
        /// One size change therefore cascades from Diameter to HuePickerGeometry, then to
        /// GridOffset, GridClip and the labels. A coerce that yields an equal value raises no
        /// change and ends the chain there.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.Property == ActualHeightProperty ||
                e.Property == ActualWidthProperty)
            {
                CoerceValue(DiameterProperty);
            }

            if (e.Property == DiameterProperty ||
                e.Property == HuePickerDepthProperty)
            {
                CoerceValue(HuePickerGeometryProperty);
            }

            if (e.Property == HuePickerGeometryProperty)
            {
                CoerceValue(GridOffsetProperty);
                CoerceValue(GridClipProperty);

                UpdateLabels();
            }

            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// Subscribes to each part's size changes because UpdateLabel needs the measured size to
        /// center it.
        /// </summary>
        public override void OnApplyTemplate()
        {
            if (Template.FindName("PART_HueTextBlock", this) is TextBlock hue)
            {
                HueTextBlock = hue;
                HueTextBlock.AddHandler(SizeChangedEvent, new SizeChangedEventHandler(TextBlockSizeChanged));
            }

            if (Template.FindName("PART_SaturationTextBlock", this) is TextBlock saturation)
            {
                SaturationTextBlock = saturation;
                SaturationTextBlock.AddHandler(SizeChangedEvent, new SizeChangedEventHandler(TextBlockSizeChanged));
            }

            if (Template.FindName("PART_BrightnessTextBlock", this) is TextBlock brightness)
            {
                BrightnessTextBlock = brightness;
                BrightnessTextBlock.AddHandler(SizeChangedEvent, new SizeChangedEventHandler(TextBlockSizeChanged));
            }
            
            base.OnApplyTemplate();
        }

        /// <summary>
        /// Any one label's size change repositions every arrow and label.
        /// </summary>
        private void TextBlockSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateLabels();
        }
    }

    public class MelmedexHueSwatchDefinition
    {
        public double Hue { get; set; }
        public double ArcSweepDegrees { get; set; }
    }
}

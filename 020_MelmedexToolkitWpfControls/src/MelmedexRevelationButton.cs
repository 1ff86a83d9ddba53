using System;
using System.Windows;
using System.Windows.Media;

using Melmedex.Toolkit.Wpf.Controls.Geometry;
using Melmedex.Toolkit.Wpf.Extensions;
using Melmedex.Toolkit.Wpf.Guides;

using MediaGeometry = System.Windows.Media.Geometry;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Represents the Melmedex Revelation Button that show more widgets when
    /// pushed and conceal those widgets once again.
    /// </summary>
    [TemplatePart(Name = "PART_Button", Type = typeof(MelmedexButton))]
    public class MelmedexRevelationButton : MelmedexButton, IMelmedexControlGuideGeometryProvider, IMelmedexControlGuideGeometryChanged
    {
        /// <summary>
        /// Identifies the <see cref="ConcealedDynamicShape"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ConcealedDynamicShapeProperty =
            DependencyProperty.Register(nameof(ConcealedDynamicShape), typeof(Func<Size, MediaGeometry>), typeof(MelmedexRevelationButton), new PropertyMetadata(DynamicShapes.Rectangle, UpdateConcealedShape));

        /// <summary>
        /// Identifies the <see cref="ConcealedWidth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ConcealedWidthProperty =
                    DependencyProperty.Register(
                        nameof(ConcealedWidth),
                        typeof(double),
                        typeof(MelmedexRevelationButton),
                        new PropertyMetadata(10.0, UpdateConcealedShape));

        /// <summary>
        /// Identifies the <see cref="ConcealedHeight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ConcealedHeightProperty =
                    DependencyProperty.Register(
                        nameof(ConcealedHeight),
                        typeof(double),
                        typeof(MelmedexRevelationButton),
                        new PropertyMetadata(
                            10.0,
                            UpdateConcealedShape));

        /// <summary>
        /// Identifies the <see cref="ConcealedShape"/> dependency property.
        /// </summary>
        private static readonly DependencyPropertyKey ConcealedShapePropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(ConcealedShape),
                typeof(MediaGeometry),
                typeof(MelmedexRevelationButton),
                new PropertyMetadata(default));

        /// <summary>
        /// Identifies the <see cref="ConcealedShape"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ConcealedShapeProperty = ConcealedShapePropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="RevealedDynamicShape"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RevealedDynamicShapeProperty =
            DependencyProperty.Register(nameof(RevealedDynamicShape), typeof(Func<Size, MediaGeometry>), typeof(MelmedexRevelationButton), new PropertyMetadata(DynamicShapes.Rectangle, UpdateRevealedShape));

        /// <summary>
        /// Identifies the <see cref="RevealedWidth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RevealedWidthProperty =
                    DependencyProperty.Register(
                        nameof(RevealedWidth),
                        typeof(double),
                        typeof(MelmedexRevelationButton),
                        new PropertyMetadata(10.0, UpdateRevealedShape));

        /// <summary>
        /// Identifies the <see cref="RevealedHeight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RevealedHeightProperty =
                    DependencyProperty.Register(
                        nameof(RevealedHeight),
                        typeof(double),
                        typeof(MelmedexRevelationButton),
                        new PropertyMetadata(
                            10.0,
                            UpdateRevealedShape));

        /// <summary>
        /// Identifies the <see cref="RevealedShape"/> dependency property.
        /// </summary>
        private static readonly DependencyPropertyKey RevealedShapePropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(RevealedShape),
                typeof(MediaGeometry),
                typeof(MelmedexRevelationButton),
                new PropertyMetadata(default));

        /// <summary>
        /// Identifies the <see cref="RevealedShape"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RevealedShapeProperty = RevealedShapePropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="RevealedImageMargin"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RevealedImageMarginProperty =
            DependencyProperty.Register(nameof(RevealedImageMargin), typeof(Thickness), typeof(MelmedexRevelationButton), new PropertyMetadata(default(Thickness)));

        /// <summary>
        /// Identifies the <see cref="RevealedImageSize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RevealedImageSizeProperty =
            DependencyProperty.Register(nameof(RevealedImageSize), typeof(double), typeof(MelmedexRevelationButton), new PropertyMetadata(10.0));

        /// <summary>
        /// Identifies the <see cref="RevealRegionDynamicShape"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RevealRegionDynamicShapeProperty =
            DependencyProperty.Register(nameof(RevealRegionDynamicShape), typeof(Func<Size, MediaGeometry>), typeof(MelmedexRevelationButton), new PropertyMetadata(DynamicShapes.Rectangle, UpdateRevealRegionShape));

        /// <summary>
        /// Identifies the <see cref="RevealRegionWidth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RevealRegionWidthProperty =
                    DependencyProperty.Register(
                        nameof(RevealRegionWidth),
                        typeof(double),
                        typeof(MelmedexRevelationButton),
                        new PropertyMetadata(10.0, UpdateRevealRegionShape));

        /// <summary>
        /// Identifies the <see cref="RevealRegionHeight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RevealRegionHeightProperty =
                    DependencyProperty.Register(
                        nameof(RevealRegionHeight),
                        typeof(double),
                        typeof(MelmedexRevelationButton),
                        new PropertyMetadata(
                            10.0,
                            UpdateRevealRegionShape));

        /// <summary>
        /// Identifies the <see cref="RevealRegionShape"/> dependency property.
        /// </summary>
        private static readonly DependencyPropertyKey RevealRegionShapePropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(RevealRegionShape),
                typeof(MediaGeometry),
                typeof(MelmedexRevelationButton),
                new PropertyMetadata(default));

        /// <summary>
        /// Identifies the <see cref="RevealRegionShape"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RevealRegionShapeProperty = RevealRegionShapePropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="IsRevealed"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsRevealedProperty =
            DependencyProperty.Register(nameof(IsRevealed), typeof(bool), typeof(MelmedexRevelationButton), new PropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="IsTopAligned"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsTopAlignedProperty =
            DependencyProperty.Register(nameof(IsTopAligned), typeof(bool), typeof(MelmedexRevelationButton), new PropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="CheckedImageResourceKey"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CheckedImageResourceKeyProperty =
            DependencyProperty.Register(
                nameof(CheckedImageResourceKey), typeof(object), typeof(MelmedexRevelationButton), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the <see cref="UncheckedImageResourceKey"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UncheckedImageResourceKeyProperty =
            DependencyProperty.Register(
                nameof(UncheckedImageResourceKey), typeof(object), typeof(MelmedexRevelationButton), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Initializes static members of the <see cref="MelmedexRevelationButton"/> class.
        /// </summary>
        static MelmedexRevelationButton()
        {
            // Points the default style lookup at this type so its own theme style is applied.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexRevelationButton), new FrameworkPropertyMetadata(typeof(MelmedexRevelationButton)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexRevelationButton"/> class.
        /// </summary>
        public MelmedexRevelationButton()
        {
            // Change callbacks do not fire for default values, so the shapes are computed here once.
            UpdateConcealedShape(this, default);
            UpdateRevealedShape(this, default);
            UpdateRevealRegionShape(this, default);
        }

        /// <inheritdoc/>
        public event EventHandler ControlGuideGeometryChanged;

        /// <summary>
        /// Null until a template with a PART_Button of type MelmedexButton is applied; every update
        /// checks for that first.
        /// </summary>
        protected MelmedexButton PartButton { get; set; }

        /// <summary>
        /// Gets or sets a function that computes the shape of <see cref="ConcealedShape"/> dynamically based on the minimum and maximum available sizes.
        /// </summary>
        public Func<Size, MediaGeometry> ConcealedDynamicShape
        {
            get { return (Func<Size, MediaGeometry>)this.GetValue(ConcealedDynamicShapeProperty); }
            set { this.SetValue(ConcealedDynamicShapeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the width of the concealed control.
        /// </summary>
        public double ConcealedWidth
        {
            get { return (double)this.GetValue(ConcealedWidthProperty); }
            set { this.SetValue(ConcealedWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets the height of the concealed control.
        /// </summary>
        public double ConcealedHeight
        {
            get { return (double)this.GetValue(ConcealedHeightProperty); }
            set { this.SetValue(ConcealedHeightProperty, value); }
        }

        /// <summary>
        /// Gets the geometry of the revelation button when concealed.
        /// </summary>
        public MediaGeometry ConcealedShape
        {
            get { return (MediaGeometry)this.GetValue(ConcealedShapeProperty); }
            private set { this.SetValue(ConcealedShapePropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets a function that computes the shape of <see cref="RevealedShape"/> dynamically based on the minimum and maximum available sizes.
        /// </summary>
        public Func<Size, MediaGeometry> RevealedDynamicShape
        {
            get { return (Func<Size, MediaGeometry>)this.GetValue(RevealedDynamicShapeProperty); }
            set { this.SetValue(RevealedDynamicShapeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the width of the revealed control.
        /// </summary>
        public double RevealedWidth
        {
            get { return (double)this.GetValue(RevealedWidthProperty); }
            set { this.SetValue(RevealedWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets the height of the revealed control.
        /// </summary>
        public double RevealedHeight
        {
            get { return (double)this.GetValue(RevealedHeightProperty); }
            set { this.SetValue(RevealedHeightProperty, value); }
        }

        /// <summary>
        /// Gets the geometry of the revelation button when revealed.
        /// </summary>
        public MediaGeometry RevealedShape
        {
            get { return (MediaGeometry)this.GetValue(RevealedShapeProperty); }
            private set { this.SetValue(RevealedShapePropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets the margin for the image used by the revealed button.
        /// </summary>
        public Thickness RevealedImageMargin
        {
            get { return (Thickness)this.GetValue(RevealedImageMarginProperty); }
            set { this.SetValue(RevealedImageMarginProperty, value); }
        }

        /// <summary>
        /// Gets or sets the size for the image used by the revealed button.
        /// </summary>
        public double RevealedImageSize
        {
            get { return (double)this.GetValue(RevealedImageSizeProperty); }
            set { this.SetValue(RevealedImageSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a function that computes the shape of <see cref="RevealRegionShape"/> dynamically based on the minimum and maximum available sizes.
        /// </summary>
        public Func<Size, MediaGeometry> RevealRegionDynamicShape
        {
            get { return (Func<Size, MediaGeometry>)this.GetValue(RevealRegionDynamicShapeProperty); }
            set { this.SetValue(RevealRegionDynamicShapeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the width of the revealed region.
        /// </summary>
        public double RevealRegionWidth
        {
            get { return (double)this.GetValue(RevealRegionWidthProperty); }
            set { this.SetValue(RevealRegionWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets the height of the revealed region.
        /// </summary>
        public double RevealRegionHeight
        {
            get { return (double)this.GetValue(RevealRegionHeightProperty); }
            set { this.SetValue(RevealRegionHeightProperty, value); }
        }

        /// <summary>
        /// Gets the shape of the full revealed region.
        /// </summary>
        public MediaGeometry RevealRegionShape
        {
            get { return (MediaGeometry)this.GetValue(RevealRegionShapeProperty); }
            private set { this.SetValue(RevealRegionShapePropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="RevealRegionShape"/> is top-aligned or not. a value
        /// of <c>true</c> means that region grows downwards.
        /// </summary>
        public bool IsTopAligned
        {
            get { return (bool)this.GetValue(IsTopAlignedProperty); }
            set { this.SetValue(IsTopAlignedProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the button is revealed or not.
        /// </summary>
        public bool IsRevealed
        {
            get { return (bool)this.GetValue(IsRevealedProperty); }
            set { this.SetValue(IsRevealedProperty, value); }
        }

        /// <summary>
        /// Gets or sets an object used as a dependency-property key for the resource of the image shown when revealed and checked.
        /// </summary>
        /// <remarks>
        /// The object is normally a string, which is a key into a <see cref="ResourceDictionary"/>.
        /// </remarks>
        public object CheckedImageResourceKey
        {
            get { return this.GetValue(CheckedImageResourceKeyProperty); }
            set { this.SetValue(CheckedImageResourceKeyProperty, value); }
        }

        /// <summary>
        /// Gets or sets an object used as a dependency-property key for the resource of the image shown when revealed and unchecked.
        /// </summary>
        /// <remarks>
        /// The object is normally a string, which is a key into a <see cref="ResourceDictionary"/>.
        /// </remarks>
        public object UncheckedImageResourceKey
        {
            get { return this.GetValue(UncheckedImageResourceKeyProperty); }
            set { this.SetValue(UncheckedImageResourceKeyProperty, value); }
        }

        /// <summary>
        /// Runs when ConcealedDynamicShape, ConcealedWidth or ConcealedHeight changes, and once
        /// from the constructor because change callbacks do not fire for default values.
        /// </summary>
        private static void UpdateConcealedShape(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A null shape function leaves the last computed ConcealedShape in place.
            if (d is MelmedexRevelationButton source && source.ConcealedDynamicShape is not null)
            {
                // With the default sizes the function receives a 10 by 10 size.
                source.ConcealedShape = source.ConcealedDynamicShape(
                    new Size(source.ConcealedWidth, source.ConcealedHeight));
            }
        }

        /// <summary>
        /// Runs when RevealedDynamicShape, RevealedWidth or RevealedHeight changes, and once
        /// from the constructor.
        /// </summary>
        private static void UpdateRevealedShape(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexRevelationButton source && source.RevealedDynamicShape is not null)
            {
                // A null shape function skips this and keeps the previous RevealedShape.
                source.RevealedShape = source.RevealedDynamicShape(
                    new Size(source.RevealedWidth, source.RevealedHeight));
            }
        }

        /// <summary>
        /// Runs on changes to the region shape function, width or height, and once from the
        /// constructor; neither UpdatePartButton nor GetControlGuideGeometry reads the result.
        /// </summary>
        private static void UpdateRevealRegionShape(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexRevelationButton source && source.RevealRegionDynamicShape is not null)
            {
                // On this particular geometry shape we "offset" the origin into the top-left corner
                var geometry = source.RevealRegionDynamicShape(
                    new Size(source.RevealRegionWidth, source.RevealRegionHeight));
                // The vector is minus half the region size: a region 40 wide and 20 high is moved
                // by (-20, -10).
                source.RevealRegionShape = geometry.Translate(
                    new Vector(-source.RevealRegionWidth / 2.0, -source.RevealRegionHeight / 2.0));
            }
        }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            // The part lookup below needs the applied template.
            base.OnApplyTemplate();

            // attach part button and events if available
            if (this.Template.FindName("PART_Button", this) is MelmedexButton partButton)
            {
                this.PartButton = partButton;
                // Pushes the current state onto the new part at once, because changes made before
                // the template was applied found no part and had no effect.
                this.UpdatePartButton();
            }
        }

        /// <inheritdoc/>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // The base call runs the registered change callbacks, so a width or height change has
            // already recomputed its shape before the checks below.
            base.OnPropertyChanged(e);

            // RevealedShape and ConcealedShape are listed because the change callbacks write them;
            // a single width change therefore updates the part twice, first for the shape and then
            // for the width.
            if (e.Property == IsRevealedProperty
                || e.Property == RevealedWidthProperty
                || e.Property == RevealedHeightProperty
                || e.Property == RevealedShapeProperty
                || e.Property == CheckedImageResourceKeyProperty
                || e.Property == UncheckedImageResourceKeyProperty
                || e.Property == ConcealedWidthProperty
                || e.Property == ConcealedHeightProperty
                || e.Property == ConcealedShapeProperty)
            {
                this.UpdatePartButton();
            }

            // These two decide which geometry GetControlGuideGeometry returns, or whether it
            // returns null, so listeners re-read it when either changes.
            if (e.Property == IsRevealedProperty || e.Property == UIElement.IsVisibleProperty)
            {
                this.ControlGuideGeometryChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Updates the <see cref="PartButton"/> based on the <see cref="IsRevealed"/> and all related properties.
        /// </summary>
        protected void UpdatePartButton()
        {
            // Before the template is applied there is no part to update; OnApplyTemplate calls
            // this again once the part is found.
            if (this.PartButton is not null)
            {
                if (this.IsRevealed)
                {
                    // Revealed, the part takes the revealed size and shape.
                    this.PartButton.Width = this.RevealedWidth;
                    this.PartButton.Height = this.RevealedHeight;
                    this.PartButton.Shape = this.RevealedShape;
                    // The image follows the part's IsChecked at the moment of this call.
                    this.PartButton.ImageResourceKey = this.PartButton.IsChecked
                        ? this.CheckedImageResourceKey
                        : this.UncheckedImageResourceKey;
                }
                else
                {
                    // Concealed, the part falls back to the concealed size and shape;
                    // ConcealedShape is first computed in the constructor.
                    this.PartButton.Width = this.ConcealedWidth;
                    this.PartButton.Height = this.ConcealedHeight;
                    this.PartButton.Shape = this.ConcealedShape;
                    // Concealed, the part shows no image whatever its check state.
                    this.PartButton.ImageResourceKey = null;
                }
            }
        }

        /// <inheritdoc/>
        public MediaGeometry GetControlGuideGeometry()
        {
            // An invisible button returns null, so guides get no outline for it.
            if (this.IsVisible)
            {
                // Either shape can still be null here if its change callback has never run.
                return this.IsRevealed ? this.RevealedShape : this.ConcealedShape;
            }
            else
            {
                return null;
            }
        }
    }
}

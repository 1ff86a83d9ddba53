using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Melmedex.Toolkit.Wpf.Controls.Geometry;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.Radial
{
    /// <summary>
    /// The flyout a radial list opens beside its wedge, styled by the toolkit's theme.
    /// It places itself beside <see cref="Wedge"/> (the selected item's wedge, in the coordinates of the flyout's layout
    /// slot) on the side <see cref="FlyoutLocation"/> names, and gives its outline, with its point toward the wedge, as
    /// <see cref="Shape"/> in its own coordinates. At <see cref="MelmedexRadialFlyoutLocation.Custom"/> it stays where
    /// its container puts it and its outline is its bounds.
    /// </summary>
    public class MelmedexRadialFlyout : MelmedexInlinePopup
    {
        /// <summary>
        /// Identifies the FlyoutLocation attached property (inherited, so a flyout in a list's template takes the list's).
        /// </summary>
        public static readonly DependencyProperty FlyoutLocationProperty = DependencyProperty.RegisterAttached("FlyoutLocation",
            typeof(MelmedexRadialFlyoutLocation), typeof(MelmedexRadialFlyout),
            new FrameworkPropertyMetadata(MelmedexRadialFlyoutLocation.Auto, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Identifies the <see cref="Wedge"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty WedgeProperty = DependencyProperty.Register(nameof(Wedge), typeof(RadialWedgeDefinition),
            typeof(MelmedexRadialFlyout), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsArrange));

        private static readonly DependencyPropertyKey ShapePropertyKey = DependencyProperty.RegisterReadOnly(nameof(Shape),
            typeof(System.Windows.Media.Geometry), typeof(MelmedexRadialFlyout), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="Shape"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShapeProperty = ShapePropertyKey.DependencyProperty;

        static MelmedexRadialFlyout()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexRadialFlyout), new FrameworkPropertyMetadata(typeof(MelmedexRadialFlyout)));
        }

        public static MelmedexRadialFlyoutLocation GetFlyoutLocation(DependencyObject element) => (MelmedexRadialFlyoutLocation)element.GetValue(FlyoutLocationProperty);

        public static void SetFlyoutLocation(DependencyObject element, MelmedexRadialFlyoutLocation value) => element.SetValue(FlyoutLocationProperty, value);

        /// <summary>
        /// Gets or sets the side of the wedge the flyout opens on.
        /// </summary>
        public MelmedexRadialFlyoutLocation FlyoutLocation
        {
            get => (MelmedexRadialFlyoutLocation)GetValue(FlyoutLocationProperty);
            set => SetValue(FlyoutLocationProperty, value);
        }

        /// <summary>
        /// Gets or sets the wedge the flyout opens beside, or null.
        /// </summary>
        public RadialWedgeDefinition Wedge
        {
            get => (RadialWedgeDefinition)GetValue(WedgeProperty);
            set => SetValue(WedgeProperty, value);
        }

        /// <summary>
        /// Gets the outline of the flyout in its own coordinates, or null before it is arranged.
        /// </summary>
        public System.Windows.Media.Geometry Shape
        {
            get => (System.Windows.Media.Geometry)GetValue(ShapeProperty);
            private set => SetValue(ShapePropertyKey, value);
        }

        /// <inheritdoc />
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            Size size = base.ArrangeOverride(arrangeBounds);
            RadialWedgeDefinition wedge = Wedge;

            if (wedge == null || FlyoutLocation == MelmedexRadialFlyoutLocation.Custom)
            {
                RenderTransform = Transform.Identity;
                Shape = new RectangleGeometry(new Rect(size));
                return size;
            }

            MelmedexRadialFlyoutPlacement placement = new MelmedexRadialFlyoutPlacement(FlyoutLocation);
            Rect location = placement.GetLocation(wedge, size);
            RenderTransform = new TranslateTransform(location.X, location.Y);

            // The placement works in the wedge's coordinates; the outline is moved into the flyout's own.
            Shape = placement.GetShape(wedge, location, Padding, new CornerRadius())
                             .Translate(new Vector(-location.X, -location.Y));
            return size;
        }
    }
}

using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Media;
using Melmedex.Toolkit.Wpf.Controls.Geometry;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.Radial {
    /// <summary>
    /// A radial list whose items are laid out as a wedge in a corner.
    /// </summary>
    [TemplatePart(Name = "PART_Items", Type = typeof(ItemsPresenter))]
    [TemplatePart(Name = "PART_Content", Type = typeof(ContentControl))]
    public class MelmedexRadialCorner : MelmedexRadialFlyoutList,
                                     Guides.IMelmedexControlGuideGeometryProvider {
        /// <summary>
        /// Identifies the <see cref="RadialDepth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RadialDepthProperty =
            DependencyProperty.Register(nameof(RadialDepth), typeof(double),
                                        typeof(MelmedexRadialCorner),
                                        new PropertyMetadata(50.0,
                                                             RadialDepthPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="InnerRadius"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty InnerRadiusProperty =
            DependencyProperty.Register(nameof(InnerRadius), typeof(double),
                                        typeof(MelmedexRadialCorner),
                                        new PropertyMetadata(50.0,
                                                             InnerRadiusPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="Spacing"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SpacingProperty =
            DependencyProperty.Register(nameof(Spacing), typeof(double),
                                        typeof(MelmedexRadialCorner),
                                        new PropertyMetadata(5.0,
                                                             SpacingPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="Diameter"/> dependency property key.
        /// </summary>
        private static readonly DependencyPropertyKey DiameterPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(Diameter), typeof(double),
                                                typeof(MelmedexRadialCorner),
                                                new PropertyMetadata(0.0, null,
                                                                     DiameterPropertyCoerceValue));

        /// <summary>
        /// Identifiers the <see cref="Diameter"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DiameterProperty =
            DiameterPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="CircleContent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CircleContentProperty =
            DependencyProperty.Register(nameof(CircleContent), typeof(object),
                                        typeof(MelmedexRadialCorner));

        /// <summary>
        /// Identifies the <see cref="LayoutPosition"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LayoutPositionProperty =
            DependencyProperty.Register(nameof(LayoutPosition), typeof(MelmedexRadialCornerLayoutPosition),
                                        typeof(MelmedexRadialCorner),
                                        new PropertyMetadata(MelmedexRadialCornerLayoutPosition.BottomRight,
                                                             LayoutPositionPropertyChanged));

        /// <summary>
        /// The content control template part to lay out the circle content.
        /// </summary>
        private ContentControl _content;

        /// <summary>
        /// Initializes the <see cref="MelmedexRadialCorner"/> class.
        /// </summary>
        static MelmedexRadialCorner() {
            // note: this is how you override the dependency property metadata
            // so that it has a different style key than the base item.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexRadialCorner),
                                                     new FrameworkPropertyMetadata(typeof(MelmedexRadialCorner)));

            // note: we must also override metadata of the base dependency properties to associate the coercion callback
            GeometryProperty.OverrideMetadata(typeof(MelmedexRadialCorner),
                                              new FrameworkPropertyMetadata(null, null,
                                                                            GeometryPropertyCoerceValue));

            // note: do not allow SizedToBounds, because it does not make much sense for nested radial lists
            IsSizedToBoundsProperty.OverrideMetadata(typeof(MelmedexRadialCorner),
                                                     new PropertyMetadata(false));

            // note: no point allowing a size to be set when it can only be calculated
            WidthProperty.OverrideMetadata(typeof(MelmedexRadialCorner),
                                           new FrameworkPropertyMetadata(0.0, null,
                                                                         SizePropertyCoerceValue));
            HeightProperty.OverrideMetadata(typeof(MelmedexRadialCorner),
                                            new FrameworkPropertyMetadata(0.0, null,
                                                                          SizePropertyCoerceValue));

            // note: it doesn't make sense to allow the flyout location to
            // change since this is a nested radial list; default to custom so
            // that we can anchor flyout where we want it
            FlyoutLocationProperty.OverrideMetadata(typeof(MelmedexRadialCorner),
                                                    new FrameworkPropertyMetadata(MelmedexRadialFlyoutLocation.Custom,
                                                                                  null,
                                                                                  FlyoutLocationPropertyCoerceValue));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexRadialCorner"/> class.
        /// </summary>
        public MelmedexRadialCorner() {
            // note: need to make sure the geometry is updated based on our radial depth, etc.
            CoerceValue(GeometryProperty);
            // A coerce callback only runs on a recoercion or a set, so the callbacks must be run
            // once here. Otherwise the defaults for Diameter, Width, Height and the flyout
            // location would stay unrelated to the default radii.
            CoerceValue(DiameterProperty);
            CoerceValue(WidthProperty);
            CoerceValue(HeightProperty);
            CoerceValue(FlyoutLocationProperty);
        }

        /// <summary>
        /// Gets the circle content site.
        /// </summary>
        /// <value>
        /// The circle content site.
        /// </value>
        internal ContentControl CircleContentSite => _content;

        /// <summary>
        /// Gets or sets the radial depth.
        /// </summary>
        /// <value>
        /// The radial depth.
        /// </value>
        [TypeConverter(typeof(LengthConverter))]
        public double RadialDepth {
            get => (double) GetValue(RadialDepthProperty);
            set => SetValue(RadialDepthProperty, value);
        }

        /// <summary>
        /// Gets or sets the inner radius.
        /// </summary>
        /// <value>
        /// The inner radius.
        /// </value>
        [TypeConverter(typeof(LengthConverter))]
        public double InnerRadius {
            get => (double) GetValue(InnerRadiusProperty);
            set => SetValue(InnerRadiusProperty, value);
        }

        /// <summary>
        /// Gets or sets the spacing.
        /// </summary>
        /// <value>
        /// The spacing.
        /// </value>
        [TypeConverter(typeof(LengthConverter))]
        public double Spacing {
            get => (double) GetValue(SpacingProperty);
            set => SetValue(SpacingProperty, value);
        }

        /// <summary>
        /// Gets or sets the diameter.
        /// </summary>
        /// <value>
        /// The diameter.
        /// </value>
        public double Diameter {
            get => (double) GetValue(DiameterProperty);
            private set => SetValue(DiameterPropertyKey, value);
        }

        /// <summary>
        /// Gets or sets the circle content.
        /// </summary>
        /// <value>
        /// The circle content.
        /// </value>
        public object CircleContent {
            get => GetValue(CircleContentProperty);
            set => SetValue(CircleContentProperty, value);
        }

        /// <summary>
        /// Gets or sets the layout position.
        /// </summary>
        /// <value>
        /// The layout position.
        /// </value>
        public MelmedexRadialCornerLayoutPosition LayoutPosition {
            get => (MelmedexRadialCornerLayoutPosition) GetValue(LayoutPositionProperty);
            set => SetValue(LayoutPositionProperty, value);
        }

        /// <summary>
        /// Called when the <see cref="RadialDepth"/> property has changed.
        /// </summary>
        /// <param name="d">
        /// The dependency object on which the property changed.
        /// </param>
        /// <param name="a">
        /// An instance of <see cref="DependencyPropertyChangedEventArgs"/>
        /// that contains the old and new values.
        /// </param>
        private static void RadialDepthPropertyChanged(DependencyObject d,
                                                       DependencyPropertyChangedEventArgs a) {
            // note: force update of our properties
            d.CoerceValue(GeometryProperty);
            // Width and Height depend on RadialDepth through SizePropertyCoerceValue, so they have
            // to be refreshed alongside the geometry.
            d.CoerceValue(WidthProperty);
            d.CoerceValue(HeightProperty);
        }

        /// <summary>
        /// Called when the <see cref="InnerRadius"/> property has changed.
        /// </summary>
        /// <param name="d">
        /// The dependency object on which the property changed.
        /// </param>
        /// <param name="a">
        /// An instance of <see cref="DependencyPropertyChangedEventArgs"/>
        /// that contains the old and new values.
        /// </param>
        private static void InnerRadiusPropertyChanged(DependencyObject d,
                                                       DependencyPropertyChangedEventArgs a) {
            // note: force update of our properties
            d.CoerceValue(GeometryProperty);
            // InnerRadius is the only input to Diameter, so this is the only property-changed
            // handler that recoerces it.
            d.CoerceValue(DiameterProperty);
            d.CoerceValue(WidthProperty);
            d.CoerceValue(HeightProperty);
        }

        /// <summary>
        /// Called when the <see cref="Spacing"/> property has changed.
        /// </summary>
        /// <param name="d">
        /// The dependency object on which the property changed.
        /// </param>
        /// <param name="a">
        /// An instance of <see cref="DependencyPropertyChangedEventArgs"/>
        /// that contains the old and new values.
        /// </param>
        private static void SpacingPropertyChanged(DependencyObject d,
                                                   DependencyPropertyChangedEventArgs a) {
            // note: force update of our properties
            d.CoerceValue(WidthProperty);
            d.CoerceValue(HeightProperty);
            d.CoerceValue(GeometryProperty);
        }

        /// <summary>
        /// Called when the <see cref="LayoutPosition"/> property has changed.
        /// </summary>
        /// <param name="d">
        /// The dependency object on which the property changed.
        /// </param>
        /// <param name="a">
        /// An instance of <see cref="DependencyPropertyChangedEventArgs"/>
        /// that contains the old and new values.
        /// </param>
        private static void LayoutPositionPropertyChanged(DependencyObject d,
                                                          DependencyPropertyChangedEventArgs a) {
            MelmedexRadialCornerLayoutPosition position = (MelmedexRadialCornerLayoutPosition) a.NewValue;
            // Left-hand corners reverse the arc during arrangement, so the wheel direction is
            // flipped to keep scrolling moving items the same way visually.
            bool invertMouseWheel = position == MelmedexRadialCornerLayoutPosition.BottomLeft
                                    || position == MelmedexRadialCornerLayoutPosition.TopLeft;

            // note: force update of our properties
            d.CoerceValue(GeometryProperty);
            // Width and Height do not depend on the corner, but they are recoerced along with the
            // geometry and the flyout location.
            d.CoerceValue(WidthProperty);
            d.CoerceValue(HeightProperty);
            d.CoerceValue(FlyoutLocationProperty);

            // note: we need to invert the mouse wheel for left aligned, since the arc is reversed
            //       when we arrange the items
            MelmedexRadialScrollBehavior.SetInvertMouseWheel(d, invertMouseWheel);
        }

        /// <summary>
        /// Coerces the value of the <see cref="FlyoutLocationProperty"/>.
        /// </summary>
        /// <param name="d">
        /// The dependency object on which the property changed.
        /// </param>
        /// <param name="value">
        /// The new value of <see cref="FlyoutLocationProperty"/>.
        /// </param>
        /// <returns>
        /// The coerced value of of <see cref="FlyoutLocationProperty"/>, or <see cref="DependencyProperty.UnsetValue"/>.
        /// </returns>
        private static object FlyoutLocationPropertyCoerceValue(DependencyObject d,
                                                                object value) {
            // The flyout always opens toward the opposite corner, so it points into the window
            // rather than off its edge. Because this reads LayoutPosition,
            // LayoutPositionPropertyChanged must recoerce FlyoutLocationProperty.
            switch (((MelmedexRadialCorner) d).LayoutPosition) {
                case MelmedexRadialCornerLayoutPosition.TopLeft:
                    return MelmedexRadialFlyoutLocation.BottomRight;

                case MelmedexRadialCornerLayoutPosition.TopRight:
                    return MelmedexRadialFlyoutLocation.BottomLeft;

                case MelmedexRadialCornerLayoutPosition.BottomLeft:
                    return MelmedexRadialFlyoutLocation.TopRight;

                case MelmedexRadialCornerLayoutPosition.BottomRight:
                    return MelmedexRadialFlyoutLocation.TopLeft;

                // Only reachable when an undefined enum value is cast into LayoutPosition, and
                // that value is then rejected here.
                default:
                    throw new ArgumentOutOfRangeException(nameof(LayoutPosition));
            }
        }

        /// <summary>
        /// Coerces the value of the <see cref="FrameworkElement.WidthProperty"/> and <see cref="FrameworkElement.HeightProperty"/>.
        /// </summary>
        /// <param name="d">
        /// The dependency object on which the property changed.
        /// </param>
        /// <param name="value">
        /// The new value of <see cref="FrameworkElement.WidthProperty"/> and <see cref="FrameworkElement.HeightProperty"/>.
        /// </param>
        /// <returns>
        /// The coerced value of of <see cref="FrameworkElement.WidthProperty"/> and <see cref="FrameworkElement.HeightProperty"/>, or <see cref="DependencyProperty.UnsetValue"/>.
        /// </returns>
        private static object SizePropertyCoerceValue(DependencyObject d,
                                                      object value) {
            MelmedexRadialCorner control = (MelmedexRadialCorner) d;

            // Width and Height are always forced to the same computed value and any value set by
            // callers is ignored; with the defaults this is 50 * 2 + 5 + 50 = 155.
            return control.InnerRadius * 2.0
                   + control.Spacing
                   + control.RadialDepth;
        }

        /// <summary>
        /// Coerces the value of the <see cref="DiameterProperty"/>.
        /// </summary>
        /// <param name="d">
        /// The dependency object on which the property changed.
        /// </param>
        /// <param name="value">
        /// The new value of <see cref="DiameterProperty"/>.
        /// </param>
        /// <returns>
        /// The coerced value of of <see cref="DiameterProperty"/>, or <see cref="DependencyProperty.UnsetValue"/>.
        /// </returns>
        private static object DiameterPropertyCoerceValue(DependencyObject d,
                                                          object value) {
            MelmedexRadialCorner control = (MelmedexRadialCorner) d;

            // Diameter depends only on InnerRadius, so only the InnerRadius and constructor paths
            // need to recoerce it; with the default InnerRadius of 50 this gives 100.
            return control.InnerRadius * 2.0;
        }

        /// <summary>
        /// Coerces the value of the <see cref="MelmedexRadialListBase.GeometryProperty"/>.
        /// </summary>
        /// <param name="d">
        /// The dependency object on which the property changed.
        /// </param>
        /// <param name="value">
        /// The new value of <see cref="MelmedexRadialListBase.GeometryProperty"/>.
        /// </param>
        /// <returns>
        /// The coerced value of of <see cref="MelmedexRadialListBase.GeometryProperty"/>, or <see cref="DependencyProperty.UnsetValue"/>.
        /// </returns>
        private static object GeometryPropertyCoerceValue(DependencyObject d,
                                                          object value) {
            MelmedexRadialCorner control = (MelmedexRadialCorner) d;
            double radialDepth = control.RadialDepth;
            double spacing = control.Spacing;
            double innerRadius = control.InnerRadius;
            Point center;
            // The wedge sweeps 270 degrees from this start angle; each corner case below rotates
            // the start by 90 degrees so the swept arc stays inside the window.
            double layoutStartAngle = 270.0;
            // size is the distance from the left or top edge to a centre pinned at the far edge,
            // e.g. InnerRadius 50, RadialDepth 50, Spacing 5 gives 105.
            double size = innerRadius
                          + radialDepth
                          + spacing;

            // note: we need to layout at a point within the window
            switch (control.LayoutPosition) {
                // The centre always sits InnerRadius in from a near edge or size in from a far
                // edge, so the inner circle touches the near edges of its corner.
                case MelmedexRadialCornerLayoutPosition.TopLeft:
                    center = new Point(innerRadius, innerRadius);
                    layoutStartAngle = 270.0;
                    break;
                case MelmedexRadialCornerLayoutPosition.TopRight:
                    center = new Point(size, innerRadius);
                    layoutStartAngle = 0.0;
                    break;
                case MelmedexRadialCornerLayoutPosition.BottomLeft:
                    center = new Point(innerRadius, size);
                    layoutStartAngle = 180.0;
                    break;
                case MelmedexRadialCornerLayoutPosition.BottomRight:
                    center = new Point(size, size);
                    layoutStartAngle = 90.0;
                    break;
                default:
                    // Same guard as in the flyout coercion: an undefined LayoutPosition makes
                    // every geometry recoercion throw.
                    throw new ArgumentOutOfRangeException(nameof(LayoutPosition));
            }

            // note: our geometry is a wedge at the specified corner of the window
            return new Geometry.RadialWedge(center, layoutStartAngle, 270.0,
                                            innerRadius, radialDepth, RadialWedgeLayoutDirection.AwayFromCenter,
                                            SweepDirection.Clockwise, 0.0, 0.0);
        }

        /// <summary>
        /// When overridden in a derived class, creates or identifies the
        /// element that is used to display the given item.
        /// </summary>
        /// <returns>
        /// The element that is used to display the given item.
        /// </returns>
        protected override DependencyObject GetContainerForItemOverride() {
            // Item containers are always MelmedexRadialCornerItem, which matches the check in
            // IsItemItsOwnContainerOverride.
            return new MelmedexRadialCornerItem();
        }

        /// <summary>
        /// Determines if the specified item is (or is eligible to be) its own
        /// container.
        /// </summary>
        /// <param name="item">
        /// The item to check.
        /// </param>
        /// <returns>
        /// <see langword="true" /> if the item is (or is eligible to be) its
        /// own container; otherwise, <see langword="false" />.
        /// </returns>
        protected override bool IsItemItsOwnContainerOverride(object item) {
            return item is MelmedexRadialCornerItem;
        }

        /// <summary>
        /// Gets the control guide geometry for this element.
        /// </summary>
        /// <returns>
        /// The guide geometry for this element or <see langword="null" /> if the element does not represent a
        /// visible element on the screen.
        /// </returns>
        public override System.Windows.Media.Geometry GetControlGuideGeometry() {
            if (ItemsSite != null) {
                // The wedge geometry is in ItemsSite coordinates, so it is translated into this
                // control's space before it is clipped to the control's bounds.
                System.Windows.Media.Geometry geometry = RadialGeometry.GetActualGeometry(this)
                                                                       .Geometry
                                                                       .Translate(ItemsSite.GetTranslation(this));
                CombinedGeometry guideGeometry = new CombinedGeometry(GeometryCombineMode.Intersect, geometry,
                                                                      this.GetBoundsAsGeometry());
                // The flyout shape is included only while the flyout is open, so the guide area
                // never covers a closed flyout.
                if (FlyoutIsOpen
                    && Flyout.Shape is System.Windows.Media.Geometry flyoutGeometry) {
                    System.Windows.Media.Geometry flyoutTranslatedGeometry = flyoutGeometry.Translate(Flyout.GetTranslation(this));
                    guideGeometry = new CombinedGeometry(GeometryCombineMode.Union, guideGeometry, flyoutTranslatedGeometry);
                }

                return guideGeometry;
            }

            // With no items site there is nothing on screen to describe, so no guide geometry is
            // returned.
            return null;
        }

        /// <summary>
        /// When overridden in a derived class, is invoked
        /// whenever application code or internal processes (such as a rebuilding
        /// layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />. In simplest terms, this means the method is
        /// called just before a UI element displays in an application. For
        /// more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate() {
            // If PART_Content is missing or of another type, the earlier site is kept and
            // CircleContentSite can be null before the first template with that part is applied.
            if (Template.FindName("PART_Content", this) is ContentControl content) {
                _content = content;
            }

            // The site is captured before the base template logic runs, so base processing can
            // already use CircleContentSite.
            base.OnApplyTemplate();
        }

        /// <summary>
        /// Creates the automation peer.
        /// </summary>
        /// <returns>
        /// The automation peer.
        /// </returns>
        protected override AutomationPeer OnCreateAutomationPeer() {
            return new Automation.MelmedexRadialCornerAutomationPeer(this);
        }
    }
}

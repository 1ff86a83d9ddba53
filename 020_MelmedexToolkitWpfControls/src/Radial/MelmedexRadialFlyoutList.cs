/*
 * Implements a radial list that shows a flyout for whichever item container is tracked as
 * SelectedItemContainer, and paints an underlay behind the ring of items. Mouse movement over the
 * PART_Items presenter, delayed mouse-leave, selection changes and flyout closing all write
 * SelectedItemContainer. Its change callback recomputes IsPreviewing, keeps FlyoutIsOpen in step
 * and refreshes control guides; two flags stop the flyout-closed handler and that callback from
 * re-entering each other. The underlay uses a radial-gradient default brush and a mouse-over
 * VisualBrush. Both are rebuilt from the control's actual wedge geometry, and the mouse-over
 * brush's angular stops follow the pointer angle when Treatment is Glow. A clip is rebuilt from
 * every item's wedge after each arrangement pass. The template parts found in OnApplyTemplate back
 * most of these steps, so they have no effect until a template is applied.
 */
using System;
using Melmedex.Toolkit.Wpf.Controls.Automation;
using Melmedex.Toolkit.Wpf.Controls.Behaviors;
using Melmedex.Toolkit.Wpf.Controls.Geometry;
using Melmedex.Toolkit.Wpf.Controls.Primitives;
using Melmedex.Toolkit.Wpf.Effects.Brushes;
using Melmedex.Toolkit.Wpf.Extensions;
using Melmedex.Toolkit.Wpf.Guides;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls.Radial
{
    using Geometry = System.Windows.Media.Geometry;

    /// <summary>
    /// <para>
    /// An <see cref="MelmedexRadialFlyoutList"/> is an <see cref="MelmedexRadialList"/> that displays
    /// a flyout when an <see cref="MelmedexRadialFlyoutListItem"/> is selected.
    /// </para>
    /// </summary>
    [TemplatePart(Name = "PART_Flyout", Type = typeof(MelmedexRadialFlyout))]
    [TemplatePart(Name = "PART_Underlay", Type = typeof(Grid))]
    public class MelmedexRadialFlyoutList : MelmedexRadialList, IMelmedexControlGuideGeometryProvider, IMelmedexControlGuideBoundaryProvider
    {
        /// <summary>
        /// Stop count passed to RadialWedgeDefinition.GetRadialGradient for both the default
        /// underlay brush and the radial opacity mask of the mouse-over brush.
        /// </summary>
        private const int NumberRadialGradientStops = 5;
        /// <summary>
        /// Angular spacing, in degrees, of the fixed circumferential stops. The loop in
        /// BuildCircumferentialGradientStops steps from 0 through 360 inclusive, so it yields 13
        /// fixed stops (0, 30, ..., 360) plus at most one extra stop for the brightest angle and
        /// one for the dimmest.
        /// </summary>
        private const double CircumferentialGradientStopsAngle = 30;

        #region Attachable Dependency Properties

        /// <summary>
        /// Identifies the <see cref="Treatment"/> attached dependency property.
        /// </summary>
        public static readonly DependencyProperty TreatmentProperty =
            DependencyProperty.RegisterAttached("Treatment", typeof(MelmedexRadialFlyoutListTreatment), typeof(MelmedexRadialFlyoutList),
                                                new FrameworkPropertyMetadata(MelmedexRadialFlyoutListTreatment.Default, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits,
                                                                              OnTreatmentChanged));
        /// <summary>
        /// Identifies the <see cref="FlyoutLocation"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FlyoutLocationProperty =
            MelmedexRadialFlyout.FlyoutLocationProperty.AddOwner(typeof(MelmedexRadialFlyoutList),
                                                              new FrameworkPropertyMetadata(MelmedexRadialFlyoutLocation.TopRight));

        /// <summary>
        /// Identifies the <see cref="FlyoutStaysOpen"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FlyoutStaysOpenProperty =
            DependencyProperty.Register("FlyoutStaysOpen", typeof(bool), typeof(MelmedexRadialFlyoutList),
                                        new PropertyMetadata(false));

        #endregion

        #region Dependency Properties

        /// <summary>
        /// Identifies the <see cref="FlyoutIsOpen"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FlyoutIsOpenProperty =
            DependencyProperty.Register("FlyoutIsOpen", typeof(bool), typeof(MelmedexRadialFlyoutList),
                                        new PropertyMetadata(false, FlyoutIsOpenPropertyChanged));

        /// <summary>
        /// The key is private, so only this class can write SelectedItemContainer. Every change
        /// runs SelectedItemContainerPropertyChanged, which drives IsPreviewing, FlyoutIsOpen and
        /// the guide refresh.
        /// </summary>
        private static readonly DependencyPropertyKey SelectedItemContainerPropertyKey =
            DependencyProperty.RegisterReadOnly("SelectedItemContainer", typeof(MelmedexRadialFlyoutListItem), typeof(MelmedexRadialFlyoutList),
                                                new PropertyMetadata(null, SelectedItemContainerPropertyChanged));
        /// <summary>
        /// Identifies the <see cref="SelectedItemContainer"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedItemContainerProperty =
            SelectedItemContainerPropertyKey.DependencyProperty;

        /// <summary>
        /// This property has no change callback and its value is produced only by
        /// SelectedItemActualGeometryPropertyCoerceValue, which ignores the base value. It is
        /// refreshed by calling CoerceValue when SelectedItemGeometry changes or the radial scroll
        /// offset changes.
        /// </summary>
        private static readonly DependencyPropertyKey SelectedItemActualGeometryPropertyKey =
            DependencyProperty.RegisterReadOnly("SelectedItemActualGeometry", typeof(RadialWedgeDefinition), typeof(MelmedexRadialFlyoutList),
                                                new PropertyMetadata(null, null, SelectedItemActualGeometryPropertyCoerceValue));
        /// <summary>
        /// Identifies the <see cref="SelectedItemActualGeometry"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedItemActualGeometryProperty =
            SelectedItemActualGeometryPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="SelectedItemGeometry"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedItemGeometryProperty =
            DependencyProperty.Register("SelectedItemGeometry", typeof(RadialWedgeDefinition), typeof(MelmedexRadialFlyoutList),
                                        new FrameworkPropertyMetadata(null, SelectedItemGeometryPropertyChanged));

        /// <summary>
        /// Like the actual geometry, IsPreviewing is computed entirely in its coerce callback. Code
        /// that changes SelectedItemContainer or the selection has to call
        /// CoerceValue(IsPreviewingProperty) for the value to update.
        /// </summary>
        private static readonly DependencyPropertyKey IsPreviewingPropertyKey =
            DependencyProperty.RegisterReadOnly("IsPreviewing", typeof(bool), typeof(MelmedexRadialFlyoutList),
                                                new FrameworkPropertyMetadata(false, null, IsPreviewingPropertyCoerceValue));
        /// <summary>
        /// Identifies the <see cref="IsPreviewing"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsPreviewingProperty =
            IsPreviewingPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="UnderlayBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UnderlayBackgroundProperty =
            DependencyProperty.Register("UnderlayBackground", typeof(Brush), typeof(MelmedexRadialFlyoutList),
                                        new PropertyMetadata(null));

        ///<summary>Identifies the <see cref="UnderlayClip"></see> dependency property key.</summary>
        public static readonly DependencyPropertyKey UnderlayClipPropertyKey =
            DependencyProperty.RegisterReadOnly("UnderlayClip", typeof(Geometry), typeof(MelmedexRadialFlyoutList),
                                                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// Identifies the <see cref="UnderlayClip"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UnderlayClipProperty =
            UnderlayClipPropertyKey.DependencyProperty;

        /// <summary>Identifies the <see cref="RadialFlyoutMaxHeight"/> dependency property.</summary>
        public static readonly DependencyProperty RadialFlyoutMaxHeightProperty =
            DependencyProperty.RegisterAttached("RadialFlyoutMaxHeight", typeof(double), typeof(MelmedexRadialFlyoutList),
                                                new FrameworkPropertyMetadata(double.PositiveInfinity, FrameworkPropertyMetadataOptions.Inherits));
        /// <summary>
        /// Identifies the <see cref="RadialFlyoutMaxWidthProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RadialFlyoutMaxWidthProperty =
            DependencyProperty.RegisterAttached("RadialFlyoutMaxWidth", typeof(double), typeof(MelmedexRadialFlyoutList),
                                                new FrameworkPropertyMetadata(double.PositiveInfinity, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>Identifies the <see cref="RadialFlyoutHorizScrollPosition"/> dependency property.</summary>
        public static readonly DependencyProperty RadialFlyoutHorizScrollPositionProperty =
            DependencyProperty.RegisterAttached("RadialFlyoutHorizScrollPosition", typeof(MelmedexHorizontalScrollPosition), typeof(MelmedexRadialFlyoutList),
                                                new FrameworkPropertyMetadata(MelmedexHorizontalScrollPosition.Bottom, FrameworkPropertyMetadataOptions.Inherits));
        /// <summary>
        /// Identifies the <see cref="RadialFlyoutVertScrollPositionProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RadialFlyoutVertScrollPositionProperty =
            DependencyProperty.RegisterAttached("RadialFlyoutVertScrollPosition", typeof(MelmedexVerticalScrollPosition), typeof(MelmedexRadialFlyoutList),
                                                new FrameworkPropertyMetadata(MelmedexVerticalScrollPosition.Right, FrameworkPropertyMetadataOptions.Inherits));
        /// <summary>
        /// Identifies the <see cref="RadialFlyoutHorizScrollBarVisibilityProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RadialFlyoutHorizScrollBarVisibilityProperty =
            DependencyProperty.RegisterAttached("RadialFlyoutHorizScrollBarVisibility", typeof(ScrollBarVisibility), typeof(MelmedexRadialFlyoutList),
                                                new FrameworkPropertyMetadata(ScrollBarVisibility.Disabled, FrameworkPropertyMetadataOptions.Inherits));
        /// <summary>
        /// Identifies the <see cref="RadialFlyoutVertScrollBarVisibilityProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RadialFlyoutVertScrollBarVisibilityProperty =
            DependencyProperty.RegisterAttached("RadialFlyoutVertScrollBarVisibility", typeof(ScrollBarVisibility), typeof(MelmedexRadialFlyoutList),
                                                new FrameworkPropertyMetadata(ScrollBarVisibility.Disabled, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>Identifies the <see cref="UnderlayDefaultBackgroundColor"/> dependency property.</summary>
        public static readonly DependencyProperty UnderlayDefaultBackgroundColorProperty =
            DependencyProperty.Register("UnderlayDefaultBackgroundColor", typeof(Color), typeof(MelmedexRadialFlyoutList),
                                        new FrameworkPropertyMetadata(Colors.White, FrameworkPropertyMetadataOptions.AffectsRender, OnUnderlayDefaultBrushPropertyChanged));

        /// <summary>Identifies the <see cref="UnderlayDefaultBackground"/> dependency property key.</summary>
        public static readonly DependencyPropertyKey UnderlayDefaultBackgroundPropertyKey =
            DependencyProperty.RegisterReadOnly("UnderlayDefaultBackground", typeof(RadialGradientBrush), typeof(MelmedexRadialFlyoutList),
                                                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// Identifies the <see cref="UnderlayDefaultBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UnderlayDefaultBackgroundProperty =
            UnderlayDefaultBackgroundPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="UnderlayDefaultRadialInnerOpacity"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UnderlayDefaultRadialInnerOpacityProperty =
            DependencyProperty.Register("UnderlayDefaultRadialInnerOpacity", typeof(double), typeof(MelmedexRadialFlyoutList),
                                        new FrameworkPropertyMetadata(0.25, FrameworkPropertyMetadataOptions.AffectsRender, OnUnderlayDefaultBrushPropertyChanged, CoerceOpacity));

        /// <summary>
        /// Identifies the <see cref="UnderlayDefaultRadialOuterOpacity"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UnderlayDefaultRadialOuterOpacityProperty =
            DependencyProperty.Register("UnderlayDefaultRadialOuterOpacity", typeof(double), typeof(MelmedexRadialFlyoutList),
                                        new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender, OnUnderlayDefaultBrushPropertyChanged, CoerceOpacity));

        /// <summary>
        /// Identifies the <see cref="UnderlayDefaultRadialPower"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UnderlayDefaultRadialPowerProperty =
            DependencyProperty.Register("UnderlayDefaultRadialPower", typeof(double), typeof(MelmedexRadialFlyoutList),
                                        new FrameworkPropertyMetadata(0.5, FrameworkPropertyMetadataOptions.AffectsRender, OnUnderlayDefaultBrushPropertyChanged, CoercePower));

        /// <summary>
        /// Identifies the <see cref="UnderlayMouseOverBackgroundColor"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UnderlayMouseOverBackgroundColorProperty =
            DependencyProperty.Register("UnderlayMouseOverBackgroundColor", typeof(Color), typeof(MelmedexRadialFlyoutList),
                                        new FrameworkPropertyMetadata(Colors.White, FrameworkPropertyMetadataOptions.AffectsRender, OnUnderlayMouseOverBrushPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="UnderlayMouseOverBackground"/> dependency property key.
        /// </summary>
        public static readonly DependencyPropertyKey UnderlayMouseOverBackgroundPropertyKey =
            DependencyProperty.RegisterReadOnly("UnderlayMouseOverBackground", typeof(VisualBrush), typeof(MelmedexRadialFlyoutList),
                                                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// Identifies the dependency property <see cref="UnderlayMouseOverBackgroundProperty"></see>.
        /// </summary>
        public static readonly DependencyProperty UnderlayMouseOverBackgroundProperty =
            UnderlayMouseOverBackgroundPropertyKey.DependencyProperty;

        /// <summary>Identifies the <see cref="UnderlayMouseOverCircumferentialMinOpacity"/> dependency property.</summary>
        public static readonly DependencyProperty UnderlayMouseOverCircumferentialMinOpacityProperty =
            DependencyProperty.Register("UnderlayMouseOverCircumferentialMinOpacity", typeof(double), typeof(MelmedexRadialFlyoutList),
                                        new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsRender, OnUnderlayMouseOverBrushPropertyChanged, CoerceOpacity));

        /// <summary>
        /// Identifies the <see cref="UnderlayMouseOverCircumferentialMaxOpacity"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UnderlayMouseOverCircumferentialMaxOpacityProperty =
            DependencyProperty.Register("UnderlayMouseOverCircumferentialMaxOpacity", typeof(double), typeof(MelmedexRadialFlyoutList),
                                        new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsRender, OnUnderlayMouseOverBrushPropertyChanged, CoerceOpacity));

        /// <summary>
        /// Identifies the <see cref="UnderlayMouseOverCircumferentialPower"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UnderlayMouseOverCircumferentialPowerProperty =
            DependencyProperty.Register("UnderlayMouseOverCircumferentialPower", typeof(double), typeof(MelmedexRadialFlyoutList),
                                        new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsRender, OnUnderlayMouseOverBrushPropertyChanged, CoercePower));

        /// <summary>
        /// Identifies the <see cref="UnderlayMouseOverRadialInnerOpacity"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UnderlayMouseOverRadialInnerOpacityProperty =
            DependencyProperty.Register("UnderlayMouseOverRadialInnerOpacity", typeof(double), typeof(MelmedexRadialFlyoutList),
                                        new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsRender, OnUnderlayMouseOverBrushPropertyChanged, CoerceOpacity));

        /// <summary>
        /// Identifies the <see cref="UnderlayMouseOverRadialOuterOpacity"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UnderlayMouseOverRadialOuterOpacityProperty =
            DependencyProperty.Register("UnderlayMouseOverRadialOuterOpacity", typeof(double), typeof(MelmedexRadialFlyoutList),
                                        new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender, OnUnderlayMouseOverBrushPropertyChanged, CoerceOpacity));

        /// <summary>
        /// Identifies the <see cref="UnderlayMouseOverRadialPower"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UnderlayMouseOverRadialPowerProperty =
            DependencyProperty.Register("UnderlayMouseOverRadialPower", typeof(double), typeof(MelmedexRadialFlyoutList),
                                        new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsRender, OnUnderlayMouseOverBrushPropertyChanged, CoercePower));

        #endregion

        #region Fields

        /// <summary>
        /// Last pointer angle in degrees, set through the Angle setter.
        /// UpdateUnderlayMouseOverBackground reuses it so a rebuilt brush keeps its brightest point
        /// where the pointer was.
        /// </summary>
        private double _angle;

        /// <summary>
        /// Flyout from PART_Flyout. It stays null until OnApplyTemplate runs or when the template
        /// has no such part, and SelectedItemContainerChanged skips the FlyoutIsOpen update in that
        /// case.
        /// </summary>
        private MelmedexRadialFlyout _flyout;
        /// <summary>
        /// Presenter from PART_Items. It is the coordinate frame for SelectedItemActualGeometry,
        /// the source of preview mouse moves, and the element whose delayed-leave timer the flyout
        /// starts and stops.
        /// </summary>
        private ItemsPresenter _items;
        /// <summary>
        /// True only while SelectedItemContainerChanged is writing FlyoutIsOpen. FlyoutClosed
        /// checks it and ignores any Closed event that arrives during that write, so the selection
        /// is not cleared by the control's own close.
        /// </summary>
        private bool _closingFlyout;
        /// <summary>
        /// True only while FlyoutClosed clears SelectedItem and SelectedItemContainer. During that
        /// time SelectedItemContainerChanged does not write FlyoutIsOpen back, so the close is not
        /// undone.
        /// </summary>
        private bool _flyoutClosing;
        /// <summary>
        /// Grid from PART_Underlay. Pointer positions and item clip offsets are measured relative
        /// to it.
        /// </summary>
        private Grid _underlay;

        #endregion

        /// <summary>
        /// Static constructor.
        /// </summary>
        static MelmedexRadialFlyoutList()
        {
            // DefaultStyleKey Override
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexRadialFlyoutList),
                                                     new FrameworkPropertyMetadata(typeof(MelmedexRadialFlyoutList)));
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public MelmedexRadialFlyoutList()
            : base()
        {
            // Item arrangement changes move the wedges, so the underlay clip is rebuilt each time
            // the fit panel reports a new arrangement.
            AddHandler(MelmedexRadialFitPanel.ArrangementUpdatedEvent, new RoutedEventHandler(OnArrangementUpdated));
            // Scrolling moves the selected container relative to the items presenter. The
            // translated wedge stored in SelectedItemActualGeometry therefore has to be recomputed
            // on every scroll offset change.
            MelmedexRadialScrollBehavior.AddScrollOffsetChangedHandler(this,
                (s, e) =>
                {
                    CoerceValue(SelectedItemActualGeometryProperty);
                });
        }

        #region Public Properties

        /// <summary>
        /// <para>
        /// Gets the <see cref="MelmedexRadialFlyout"/> object being displayed by the 
        /// <see cref="MelmedexRadialFlyoutList"/>.
        /// </para>
        /// <remarks>
        /// Since the <see cref="MelmedexRadialFlyout"/> is created during initialization, any components
        /// or modifications to the <see cref="MelmedexRadialFlyout"/> object should be done in
        /// <see cref="MelmedexInitializableControl.OnInitialized"/>.
        /// </remarks>
        /// </summary>
        public MelmedexRadialFlyout Flyout
        {
            // Returns the template part captured in OnApplyTemplate, so it reads null before the
            // template is applied.
            get { return _flyout; }
        }

        /// <summary>
        /// Presenter captured from PART_Items. It is null before the template is applied or when
        /// that part is absent.
        /// </summary>
        internal ItemsPresenter ItemsSite
        {
            get { return _items; }
        }

        /// <summary>
        /// Setting Glow subscribes OnMouseMove so the mouse-over brush follows the pointer. Any
        /// other value unsubscribes it. The value inherits down the tree, but only instances of
        /// this class react to it.
        /// </summary>
        public MelmedexRadialFlyoutListTreatment Treatment
        {
            get { return (MelmedexRadialFlyoutListTreatment)GetValue(TreatmentProperty); }
            set { SetValue(TreatmentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="MelmedexRadialFlyoutLocation"/> that the flyout would preferred be displayed on.
        /// </summary>
        public MelmedexRadialFlyoutLocation FlyoutLocation
        {
            get { return (MelmedexRadialFlyoutLocation)GetValue(FlyoutLocationProperty); }
            set { SetValue(FlyoutLocationProperty, value); }
        }

        public bool FlyoutStaysOpen
        {
            get { return (bool)GetValue(FlyoutStaysOpenProperty); }
            set { SetValue(FlyoutStaysOpenProperty, value); }
        }

        /// <summary>
        /// The container whose flyout is shown. While the pointer hovers another item that has a
        /// flyout, this can differ from the container of SelectedItem; IsPreviewing reports that
        /// case.
        /// </summary>
        public MelmedexRadialFlyoutListItem SelectedItemContainer
        {
            get { return (MelmedexRadialFlyoutListItem)GetValue(SelectedItemContainerProperty); }
            private set { SetValue(SelectedItemContainerPropertyKey, value); }
        }

        /// <summary>
        /// Wedge geometry of the selected container in that container's own coordinates. Each
        /// change recoerces SelectedItemActualGeometry.
        /// </summary>
        public RadialWedgeDefinition SelectedItemGeometry
        {
            get { return (RadialWedgeDefinition)GetValue(SelectedItemGeometryProperty); }
            set { SetValue(SelectedItemGeometryProperty, value); }
        }

        /// <summary>
        /// SelectedItemGeometry shifted by the container's offset inside the items presenter. It is
        /// null when there is no tracked container or no geometry.
        /// </summary>
        public RadialWedgeDefinition SelectedItemActualGeometry
        {
            get { return (RadialWedgeDefinition)GetValue(SelectedItemActualGeometryProperty); }
        }

        /// <summary>
        /// True when a container is tracked but it is not the container of SelectedItem, which
        /// means a hovered item is being previewed.
        /// </summary>
        public bool IsPreviewing
        {
            get { return (bool)GetValue(IsPreviewingProperty); }
        }

        /// <summary>
        /// Gets or sets the <see cref="MelmedexRadialFlyout"/> open state.
        /// </summary>
        public bool FlyoutIsOpen
        {
            get { return (bool)GetValue(FlyoutIsOpenProperty); }
            set { SetValue(FlyoutIsOpenProperty, value); }
        }

        /// <summary>
        /// Gets or sets the background brush of the action (built with the underlay colors).
        /// </summary>
        public Brush UnderlayBackground
        {
            get { return (Brush)GetValue(UnderlayBackgroundProperty); }
            set { SetValue(UnderlayBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets the clip of the underlay built with each item geometry.
        /// </summary>
        public Geometry UnderlayClip
        {
            get { return (Geometry)GetValue(UnderlayClipProperty); }
            protected set { SetValue(UnderlayClipPropertyKey, value); }
        }

        /// <summary>
        /// Each write rebuilds the circumferential gradient stops of the mouse-over brush.
        /// OnMouseMove writes it on every pointer move while Treatment is Glow.
        /// </summary>
        public double Angle
        {
            get { return _angle; }
            protected set
            {
                _angle = value;
                UpdateUnderlayMouseOverBrushStops(value);
            }
        }

        /// <summary>
        /// Gets or sets the max height of the <see cref="MelmedexRadialFlyoutListContextMenu"/>.
        /// The default value is infinity.
        /// </summary>
        public double RadialFlyoutMaxHeight
        {
            get { return (double)GetValue(RadialFlyoutMaxHeightProperty); }
            set { SetValue(RadialFlyoutMaxHeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets the max width of the <see cref="MelmedexRadialFlyoutListContextMenu"/>.
        /// The default value is infinity.
        /// </summary>
        public double RadialFlyoutMaxWidth
        {
            get { return (double)GetValue(RadialFlyoutMaxWidthProperty); }
            set { SetValue(RadialFlyoutMaxWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets the horizontal scroll position for the other <see cref="MelmedexRadialFlyoutListContextMenu"/>s when a new first 
        /// item is selected. The default value is <see cref="MelmedexHorizontalScrollPosition.Bottom"/>, which scrolls all of the other 
        /// <see cref="MelmedexRadialFlyoutListContextMenu"/>s to the bottom.
        /// </summary>
        public MelmedexHorizontalScrollPosition RadialFlyoutHorizScrollPosition
        {
            get { return (MelmedexHorizontalScrollPosition)GetValue(RadialFlyoutHorizScrollPositionProperty); }
            set { SetValue(RadialFlyoutHorizScrollPositionProperty, value); }
        }

        /// <summary>
        /// Gets or sets the vertical scroll position for the other <see cref="MelmedexRadialFlyoutListContextMenu"/>s when a new first 
        /// item is selected. The default value is <see cref="MelmedexVerticalScrollPosition.Right"/>, which scrolls all of the other 
        /// <see cref="MelmedexRadialFlyoutListContextMenu"/>s to the right.
        /// </summary>
        public MelmedexVerticalScrollPosition RadialFlyoutVertScrollPosition
        {
            get { return (MelmedexVerticalScrollPosition)GetValue(RadialFlyoutVertScrollPositionProperty); }
            set { SetValue(RadialFlyoutVertScrollPositionProperty, value); }
        }

        /// <summary>
        /// Gets or sets the horizontal scrollbar visivility for the <see cref="MelmedexRadialFlyoutListContextMenu"/>.
        /// The default value is <see cref="ScrollBarVisibility.Disabled"/>.
        /// </summary>
        public ScrollBarVisibility RadialFlyoutHorizScrollBarVisibility
        {
            get { return (ScrollBarVisibility)GetValue(RadialFlyoutHorizScrollBarVisibilityProperty); }
            set { SetValue(RadialFlyoutHorizScrollBarVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the vertical scrollbar visivility for the <see cref="MelmedexRadialFlyoutListContextMenu"/>.
        /// The default value is <see cref="ScrollBarVisibility.Disabled"/>.
        /// </summary>
        public ScrollBarVisibility RadialFlyoutVertScrollBarVisibility
        {
            get { return (ScrollBarVisibility)GetValue(RadialFlyoutVertScrollBarVisibilityProperty); }
            set { SetValue(RadialFlyoutVertScrollBarVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the default background <see cref="Color"/> of the action.
        /// </summary>
        public Color UnderlayDefaultBackgroundColor
        {
            get { return (Color)GetValue(UnderlayDefaultBackgroundColorProperty); }
            set { SetValue(UnderlayDefaultBackgroundColorProperty, value); }
        }

        /// <summary>
        /// Rebuilt by UpdateUnderlayDefaultBackground. It stays null until the control has an
        /// actual radial geometry.
        /// </summary>
        public RadialGradientBrush UnderlayDefaultBackground
        {
            get { return (RadialGradientBrush)GetValue(UnderlayDefaultBackgroundProperty); }
            protected set { SetValue(UnderlayDefaultBackgroundPropertyKey, value); }
        }

        /// <summary>
        /// Coerced into the range 0 to 1 by CoerceOpacity, so 1.5 becomes 1.0 and -0.2 becomes 0.0.
        /// Each change rebuilds the default brush.
        /// </summary>
        public double UnderlayDefaultRadialInnerOpacity
        {
            get { return (double)GetValue(UnderlayDefaultRadialInnerOpacityProperty); }
            set { SetValue(UnderlayDefaultRadialInnerOpacityProperty, value); }
        }

        /// <summary>
        /// Same 0-to-1 clamp as the inner opacity. It sets the gradient's opacity at the outer edge
        /// of the wedge.
        /// </summary>
        public double UnderlayDefaultRadialOuterOpacity
        {
            get { return (double)GetValue(UnderlayDefaultRadialOuterOpacityProperty); }
            set { SetValue(UnderlayDefaultRadialOuterOpacityProperty, value); }
        }

        /// <summary>
        /// Coerced to zero or more by CoercePower, with no upper bound. It is passed to
        /// GetRadialGradient as the exponent that shapes the opacity falloff between inner and
        /// outer radius.
        /// </summary>
        public double UnderlayDefaultRadialPower
        {
            get { return (double)GetValue(UnderlayDefaultRadialPowerProperty); }
            set { SetValue(UnderlayDefaultRadialPowerProperty, value); }
        }

        /// <summary>
        /// Gets or sets the mouse over background <see cref="Color"/> of the action.
        /// </summary>
        public Color UnderlayMouseOverBackgroundColor
        {
            get { return (Color)GetValue(UnderlayMouseOverBackgroundColorProperty); }
            set { SetValue(UnderlayMouseOverBackgroundColorProperty, value); }
        }

        /// <summary>
        /// Rebuilt by UpdateUnderlayMouseOverBackground. Its visual is a CircularGradientVisual
        /// whose stops UpdateUnderlayMouseOverBrushStops replaces whenever Angle changes.
        /// </summary>
        public VisualBrush UnderlayMouseOverBackground
        {
            get { return (VisualBrush)GetValue(UnderlayMouseOverBackgroundProperty); }
            protected set { SetValue(UnderlayMouseOverBackgroundPropertyKey, value); }
        }

        /// <summary>
        /// Opacity used at the angle opposite the pointer, clamped to 0 to 1. With the defaults of
        /// 1.0 for both minimum and maximum, the circumferential fade has no visible effect.
        /// </summary>
        public double UnderlayMouseOverCircumferentialMinOpacity
        {
            get { return (double)GetValue(UnderlayMouseOverCircumferentialMinOpacityProperty); }
            set { SetValue(UnderlayMouseOverCircumferentialMinOpacityProperty, value); }
        }

        /// <summary>
        /// Opacity used at the pointer angle, clamped to 0 to 1.
        /// </summary>
        public double UnderlayMouseOverCircumferentialMaxOpacity
        {
            get { return (double)GetValue(UnderlayMouseOverCircumferentialMaxOpacityProperty); }
            set { SetValue(UnderlayMouseOverCircumferentialMaxOpacityProperty, value); }
        }

        /// <summary>
        /// Exponent applied to the normalized angular distance in GetCircumferentialOpacity,
        /// clamped to zero or more. Values above 1 keep the dim region wider; values below 1 widen
        /// the bright region.
        /// </summary>
        public double UnderlayMouseOverCircumferentialPower
        {
            get { return (double)GetValue(UnderlayMouseOverCircumferentialPowerProperty); }
            set { SetValue(UnderlayMouseOverCircumferentialPowerProperty, value); }
        }

        /// <summary>
        /// Opacity of the mouse-over mask at the inner radius, clamped to 0 to 1.
        /// </summary>
        public double UnderlayMouseOverRadialInnerOpacity
        {
            get { return (double)GetValue(UnderlayMouseOverRadialInnerOpacityProperty); }
            set { SetValue(UnderlayMouseOverRadialInnerOpacityProperty, value); }
        }

        /// <summary>
        /// Opacity of the mouse-over mask at the outer radius, clamped to 0 to 1.
        /// </summary>
        public double UnderlayMouseOverRadialOuterOpacity
        {
            get { return (double)GetValue(UnderlayMouseOverRadialOuterOpacityProperty); }
            set { SetValue(UnderlayMouseOverRadialOuterOpacityProperty, value); }
        }

        /// <summary>
        /// Exponent for the radial falloff of the mouse-over mask, clamped to zero or more.
        /// </summary>
        public double UnderlayMouseOverRadialPower
        {
            get { return (double)GetValue(UnderlayMouseOverRadialPowerProperty); }
            set { SetValue(UnderlayMouseOverRadialPowerProperty, value); }
        }

        #endregion
        #region Property Changed Handlers

        /// <summary>
        /// WPF raises this callback only when the effective value actually changes, so repeated
        /// Glow values do not subscribe OnMouseMove twice. Removing a handler that was never added
        /// has no effect.
        /// </summary>
        private static void OnTreatmentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexRadialFlyoutList rfl)
            {
                // Only Glow needs pointer tracking, because only the mouse-over brush depends on
                // Angle.
                if (rfl.Treatment == MelmedexRadialFlyoutListTreatment.Glow)
                {
                    rfl.MouseMove += rfl.OnMouseMove;
                }
                else
                {
                    rfl.MouseMove -= rfl.OnMouseMove;
                }
            }
        }

        /// <summary>
        /// Shared by the default color, opacity and power properties. Each change rebuilds the
        /// whole radial gradient brush.
        /// </summary>
        private static void OnUnderlayDefaultBrushPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexRadialFlyoutList ctrl)
            {
                ctrl.UpdateUnderlayDefaultBackground();
            }
        }

        /// <summary>
        /// Shared by every mouse-over property. Each change rebuilds the VisualBrush and then
        /// reapplies the current angle's stops.
        /// </summary>
        private static void OnUnderlayMouseOverBrushPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexRadialFlyoutList ctrl)
            {
                ctrl.UpdateUnderlayMouseOverBackground();
            }
        }

        // ==================== Nested Type Changed Callbacks ==================== //

        private static void SelectedItemGeometryPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The actual geometry depends on this wedge, so recoercing it keeps the translated
            // copy current.
            d.CoerceValue(SelectedItemActualGeometryProperty);
        }

        // ==================== PropertyKey Changed Callbacks ==================== //

        private static void SelectedItemContainerPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The property is registered with this class as owner, so the cast holds for this
            // class and its subclasses.
            MelmedexRadialFlyoutList flyoutList = (MelmedexRadialFlyoutList)d;

            // Flyout state is updated before the guides are refreshed, because the guide geometry
            // includes the flyout shape only while FlyoutIsOpen is true.
            flyoutList.SelectedItemContainerChanged();

            // Refresh Guides
            MelmedexControlGuides.RefreshGuides(flyoutList, true, true);
        }

        // ==================== CoerceValue Callbacks ==================== //

        private static object IsPreviewingPropertyCoerceValue(DependencyObject d, object value)
        {
            // The incoming value is ignored; the result is recomputed from current state. For
            // example, if item A is selected and the pointer hovers item B, whose container is
            // tracked, the two containers differ and the result is true.
            MelmedexRadialFlyoutList flyoutList = (MelmedexRadialFlyoutList)d;
            DependencyObject selectedItemContainer = flyoutList.ItemContainerGenerator.ContainerFromItem(flyoutList.SelectedItem);
            return (flyoutList.SelectedItemContainer != null) &&
                    (flyoutList.SelectedItemContainer != selectedItemContainer);
        }

        /// <summary>
        /// Guide geometry and boundary change with the flyout's visibility. Commands are told to
        /// requery because their CanExecute may depend on whether the flyout is open.
        /// </summary>
        private static void FlyoutIsOpenPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Refresh Guides
            MelmedexControlGuides.RefreshGuides((MelmedexRadialFlyoutList)d, true, true);

            // Update CanExecute on RoutedUICommands
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Clamps opacities into the range 0 to 1. The properties are typed double, so the
        /// non-double branch returns null only for values the property system would not pass here.
        /// </summary>
        private static object CoerceOpacity(DependencyObject d, object baseValue)
        {
            if (baseValue is double opacity)
            {
                if (opacity < 0.0) { return 0.0; }
                if (opacity > 1.0) { return 1.0; }
                return opacity;
            }

            return null;
        }

        /// <summary>
        /// Only negative values are rejected, and they become 0. A power of 0 makes Math.Pow return
        /// 1 for every distance, including a distance of 0, so the full maximum opacity is used
        /// everywhere.
        /// </summary>
        private static object CoercePower(DependencyObject d, object baseValue)
        {
            if (baseValue is double power)
            {
                if (power < 0.0) { return 0.0; }
                return power;
            }

            return null;
        }

        /// <summary>
        /// Converts the container-local wedge into items-presenter coordinates. For example, a
        /// container whose origin sits at (40, 10) inside the presenter yields SelectedItemGeometry
        /// moved by the vector (40, 10).
        /// </summary>
        private static object SelectedItemActualGeometryPropertyCoerceValue(DependencyObject d, object value)
        {
            MelmedexRadialFlyoutList flyoutList = (MelmedexRadialFlyoutList)d;
            if (flyoutList.SelectedItemContainer != null && flyoutList.SelectedItemGeometry != null)
            {
                Point pt = flyoutList.SelectedItemContainer.TranslatePoint(new Point(), flyoutList._items);
                RadialWedgeDefinition wedge = RadialWedgeDefinition.Translate(flyoutList.SelectedItemGeometry, new Vector(pt.X, pt.Y));
                return wedge;
            }
            else
            {
                return null;
            }
        }

        #endregion

        #region Attachable Helper Methods

        /// <summary>
        /// Helper for getting <see cref="TreatmentProperty"></see> from <see cref="DependencyObject"/>.
        /// </summary>
        /// <param name="obj"><see cref="DependencyObject"/> to read <see cref="TreatmentProperty"></see> from.</param>
        /// <returns>TreatmentProperty property value.</returns>
        public static MelmedexRadialFlyoutListTreatment GetTreatment(DependencyObject obj)
        {
            // Works on any DependencyObject because Treatment is attached and inherited.
            return (MelmedexRadialFlyoutListTreatment)obj.GetValue(TreatmentProperty);
        }

        /// <summary>
        /// Helper for setting <see cref="TreatmentProperty"/> on <see cref="DependencyObject"/>.
        /// </summary>
        /// <param name="obj"><see cref="DependencyObject"/> to set <see cref="TreatmentProperty"/> on.</param>
        /// <param name="value">TreatmentProperty <see cref="MelmedexRadialFlyoutListTreatment"/> value.</param>
        public static void SetTreatment(DependencyObject obj, MelmedexRadialFlyoutListTreatment value)
        {
            obj.SetValue(TreatmentProperty, value);
        }

        /// <summary>
        /// Helper for getting <see cref="RadialFlyoutMaxHeightProperty"></see> from <see cref="DependencyObject"/>.
        /// </summary>
        /// <param name="obj"><see cref="DependencyObject"/> to read <see cref="RadialFlyoutMaxHeightProperty"></see> from.</param>
        /// <returns>RadialFlyoutMaxHeightProperty property value.</returns>
        public static double GetRadialFlyoutMaxHeight(DependencyObject obj)
        {
            // Returns the inherited value, or positive infinity when nothing up the tree sets it.
            return (double)obj.GetValue(RadialFlyoutMaxHeightProperty);
        }

        /// <summary>
        /// Helper for setting <see cref="RadialFlyoutMaxHeightProperty"></see> on <see cref="DependencyObject"/>.
        /// </summary>
        /// <param name="obj"><see cref="DependencyObject"/> to set <see cref="RadialFlyoutMaxHeightProperty"></see> on.</param>
        /// <param name="value">RadialFlyoutMaxHeightProperty double value.</param>
        public static void SetRadialFlyoutMaxHeight(DependencyObject obj, double value)
        {
            obj.SetValue(RadialFlyoutMaxHeightProperty, value);
        }

        /// <summary>
        /// Helper for getting <see cref="RadialFlyoutMaxWidthProperty"></see> from <see cref="DependencyObject"/>.
        /// </summary>
        /// <param name="obj"><see cref="DependencyObject"/> to read <see cref="RadialFlyoutMaxWidthProperty"></see> from.</param>
        /// <returns>RadialFlyoutMaxWidthProperty property value.</returns>
        public static double GetRadialFlyoutMaxWidth(DependencyObject obj)
        {
            return (double)obj.GetValue(RadialFlyoutMaxWidthProperty);
        }

        /// <summary>
        /// Helper for setting <see cref="RadialFlyoutMaxWidthProperty"></see> on <see cref="DependencyObject"/>.
        /// </summary>
        /// <param name="obj"><see cref="DependencyObject"/> to set <see cref="RadialFlyoutMaxWidthProperty"></see> on.</param>
        /// <param name="value">RadialFlyoutMaxWidthProperty double value.</param>
        public static void SetRadialFlyoutMaxWidth(DependencyObject obj, double value)
        {
            obj.SetValue(RadialFlyoutMaxWidthProperty, value);
        }

        /// <summary>
        /// Helper for getting <see cref="RadialFlyoutHorizScrollPositionProperty"></see> from <see cref="DependencyObject"/>.
        /// </summary>
        /// <param name="obj"><see cref="DependencyObject"/> to read <see cref="RadialFlyoutHorizScrollPositionProperty"></see> from.</param>
        /// <returns>RadialFlyoutHorizScrollPosition property value.</returns>
        public static MelmedexHorizontalScrollPosition GetRadialFlyoutHorizScrollPosition(DependencyObject obj)
        {
            // Defaults to Bottom when no ancestor sets the value.
            return (MelmedexHorizontalScrollPosition)obj.GetValue(RadialFlyoutHorizScrollPositionProperty);
        }

        /// <summary>
        /// Helper for setting <see cref="RadialFlyoutHorizScrollPositionProperty"></see> on <see cref="DependencyObject"/>.
        /// </summary>
        /// <param name="obj"><see cref="DependencyObject"/> to set <see cref="RadialFlyoutHorizScrollPositionProperty"></see> on.</param>
        /// <param name="value">RadialFlyoutHorizScrollPosition.</param>
        public static void SetRadialFlyoutHorizScrollPosition(DependencyObject obj, MelmedexHorizontalScrollPosition value)
        {
            obj.SetValue(RadialFlyoutHorizScrollPositionProperty, value);
        }

        /// <summary>
        /// Helper for getting <see cref="RadialFlyoutVertScrollPositionProperty"></see> from <see cref="DependencyObject"/>.
        /// </summary>
        /// <param name="obj"><see cref="DependencyObject"/> to read <see cref="RadialFlyoutVertScrollPositionProperty"></see> from.</param>
        /// <returns>RadialFlyoutVertScrollPosition property value.</returns>
        public static MelmedexVerticalScrollPosition GetRadialFlyoutVertScrollPosition(DependencyObject obj)
        {
            // Defaults to Right when no ancestor sets the value.
            return (MelmedexVerticalScrollPosition)obj.GetValue(RadialFlyoutVertScrollPositionProperty);
        }

        /// <summary>
        /// Helper for setting <see cref="RadialFlyoutVertScrollPositionProperty"></see> on <see cref="DependencyObject"/>.
        /// </summary>
        /// <param name="obj"><see cref="DependencyObject"/> to set <see cref="RadialFlyoutVertScrollPositionProperty"></see> on.</param>
        /// <param name="value">RadialFlyoutVertScrollPosition.</param>
        public static void SetRadialFlyoutVertScrollPosition(DependencyObject obj, MelmedexVerticalScrollPosition value)
        {
            obj.SetValue(RadialFlyoutVertScrollPositionProperty, value);
        }

        /// <summary>
        /// Helper for getting <see cref="RadialFlyoutHorizScrollBarVisibilityProperty"></see> from <see cref="DependencyObject"/>.
        /// </summary>
        /// <param name="obj"><see cref="DependencyObject"/> to read <see cref="RadialFlyoutHorizScrollBarVisibilityProperty"></see> from.</param>
        /// <returns>HorizontalScrollBarVisibility property value.</returns>
        public static ScrollBarVisibility GetRadialFlyoutHorizScrollBarVisibility(DependencyObject obj)
        {
            // Defaults to Disabled when no ancestor sets the value.
            return (ScrollBarVisibility)obj.GetValue(RadialFlyoutHorizScrollBarVisibilityProperty);
        }

        /// <summary>
        /// Helper for setting <see cref="RadialFlyoutHorizScrollBarVisibilityProperty"></see> on <see cref="DependencyObject"/>.
        /// </summary>
        /// <param name="obj"><see cref="DependencyObject"/> to set <see cref="RadialFlyoutHorizScrollBarVisibilityProperty"></see> on.</param>
        /// <param name="value">HorizontalScrollBarVisibility property value.</param>
        public static void SetRadialFlyoutHorizScrollBarVisibility(DependencyObject obj, ScrollBarVisibility value)
        {
            obj.SetValue(RadialFlyoutHorizScrollBarVisibilityProperty, value);
        }

        /// <summary>
        /// Helper for getting <see cref="RadialFlyoutVertScrollBarVisibilityProperty"></see> from <see cref="DependencyObject"/>.
        /// </summary>
        /// <param name="obj"><see cref="DependencyObject"/> to read <see cref="RadialFlyoutVertScrollBarVisibilityProperty"></see> from.</param>
        /// <returns>VerticalScrollBarVisibility property value.</returns>
        public static ScrollBarVisibility GetRadialFlyoutVertScrollBarVisibility(DependencyObject obj)
        {
            // Defaults to Disabled when no ancestor sets the value.
            return (ScrollBarVisibility)obj.GetValue(RadialFlyoutVertScrollBarVisibilityProperty);
        }

        /// <summary>
        /// Helper for setting <see cref="RadialFlyoutVertScrollBarVisibilityProperty"></see> on <see cref="DependencyObject"/>.
        /// </summary>
        /// <param name="obj"><see cref="DependencyObject"/> to set <see cref="RadialFlyoutVertScrollBarVisibilityProperty"></see> on.</param>
        /// <param name="value">VerticalScrollBarVisibility property value.</param>
        public static void SetRadialFlyoutVertScrollBarVisibility(DependencyObject obj, ScrollBarVisibility value)
        {
            obj.SetValue(RadialFlyoutVertScrollBarVisibilityProperty, value);
        }
        #endregion
        #region Methods

        /// <summary>
        /// Runs on every change of SelectedItemContainer. IsPreviewing is recomputed first so it
        /// matches the new container before FlyoutIsOpen changes and any listeners respond.
        /// </summary>
        private void SelectedItemContainerChanged()
        {
            CoerceValue(IsPreviewingProperty);

            if (_flyout != null)
            {
                // The flyout is open exactly when some container is tracked. A null container
                // closes it.
                bool flyoutIsOpen = SelectedItemContainer != null;
                // Inside FlyoutClosed the flyout is already closing, so writing FlyoutIsOpen here
                // would fight that close.
                if (!_flyoutClosing)
                {
                    // The flag brackets the write so FlyoutClosed can tell that the control itself
                    // caused any Closed event raised during it.
                    _closingFlyout = true;
                    FlyoutIsOpen = flyoutIsOpen;
                    _closingFlyout = false;
                }
            }
        }

        /// <summary>
        /// Captures the template parts and wires pointer handling. Hovering the items drives the
        /// tracked container, and the delayed-leave behavior reverts it after the pointer has been
        /// gone for a while.
        /// </summary>
        public override void OnApplyTemplate()
        {
            ItemsPresenter items = Template.FindName("PART_Items", this) as ItemsPresenter;
            if (items != null)
            {
                _items = items;
                _items.AddHandler(PreviewMouseMoveEvent, new MouseEventHandler(ItemsPreviewMouseMove));
                // After the delay, OnDelayedMouseLeave drops any previewed container and returns
                // to the selected item's container.
                DelayedLeaveBehavior.AddDelayedLeaveEventHandler(_items, OnDelayedMouseLeave);
            }

            _flyout = Template.FindName("PART_Flyout", this) as MelmedexRadialFlyout;
            if (_flyout != null)
            {
                // Entering the flyout stops the presenter's delayed-leave timer and leaving it
                // restarts the timer. This lets the pointer travel from an item into its flyout
                // without the preview being dropped.
                _flyout.AddHandler(MouseEnterEvent, new MouseEventHandler(FlyoutMouseEnter));
                _flyout.AddHandler(MouseLeaveEvent, new MouseEventHandler(FlyoutMouseLeave));
                _flyout.AddHandler(PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(FlyoutPreviewMouseLeftButtonDown));
                // Gives the flyout the items presenter as its hit-test target.
                _flyout.HitTestTarget = _items;
                // A Closed event from the flyout's popup clears the selection unless the control
                // itself is closing it.
                _flyout.AddHandler(MelmedexInlinePopup.ClosedEvent, new RoutedEventHandler(FlyoutClosed));
            }

            Grid underlay = Template.FindName("PART_Underlay", this) as Grid;
            if (underlay != null)
            {
                _underlay = underlay;
            }

            // Base processing runs after the parts are captured.
            base.OnApplyTemplate();
        }

        /// <summary>
        /// Ignored while _closingFlyout is set. Otherwise, while _flyoutClosing is true, it clears
        /// SelectedItem and then the tracked container, so that SelectedItemContainerChanged does
        /// not reopen the flyout.
        /// </summary>
        private void FlyoutClosed(object sender, RoutedEventArgs e)
        {
            if (!_closingFlyout)
            {
                _flyoutClosing = true;

                if (SelectedItem != null)
                {
                    // Clearing the selection runs OnSelectionChanged, which may already set the
                    // tracked container to null.
                    SelectedItem = null;
                }

                // Also covers the case where OnSelectionChanged kept a hovered container, so the
                // tracked container is cleared as well.
                if (SelectedItemContainer != null)
                {
                    SelectedItemContainer = null;
                }

                _flyoutClosing = false;
            }
        }

        private void FlyoutMouseLeave(object sender, MouseEventArgs e)
        {
            // Starts the countdown that ends in OnDelayedMouseLeave, unless the pointer returns to
            // the flyout first.
            DelayedLeaveBehavior.StartTimer(_items);
        }

        private void FlyoutMouseEnter(object sender, MouseEventArgs e)
        {
            // Cancels a pending delayed leave, so the previewed item stays shown while the pointer
            // is inside the flyout.
            DelayedLeaveBehavior.StopTimer(_items);
        }

        /// <summary>
        /// A click inside a previewed item's flyout makes that item the real selection by setting
        /// its container's IsSelected before the click is handled further.
        /// </summary>
        private void FlyoutPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (SelectedItemContainer != null && !SelectedItemContainer.IsSelected)
            {
                SelectedItemContainer.IsSelected = true;
            }
        }

        /// <summary>
        /// When the pointer has been gone long enough, a preview that was never committed gives way
        /// to the selected item's container.
        /// </summary>
        private void OnDelayedMouseLeave(object sender, RoutedEventArgs e)
        {
            if (SelectedItemContainer != null && !SelectedItemContainer.IsSelected)
            {
                // If the selected item has no generated container of this type, the cast yields
                // null and the flyout closes.
                SelectedItemContainer = ItemContainerGenerator.ContainerFromItem(SelectedItem) as MelmedexRadialFlyoutListItem;
            }
        }

        /// <summary>
        /// Tracks hover over the items. Moving onto a different item with an enabled flyout
        /// previews it. Moving onto a gap, or onto an item that cannot show a flyout, reverts to
        /// the selected item's container. Moving within the same item changes nothing.
        /// </summary>
        private void ItemsPreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (e.OriginalSource is FrameworkElement originalSource)
            {
                // The pointer is usually over a child element, so the owning list item is found by
                // walking up from the original source.
                MelmedexRadialFlyoutListItem item = originalSource.FindParent<MelmedexRadialFlyoutListItem>();
                MelmedexRadialButton radialButton = item?.FindChild<MelmedexRadialButton>();
                // An item with no MelmedexRadialButton inside it counts as enabled.
                bool buttonEnabled = radialButton == null || radialButton.IsEnabled;

                // The pointer is over the presenter but not over any item, for example in a gap
                // between wedges.
                if (item == null)
                {
                    SelectedItemContainer = ItemContainerGenerator.ContainerFromItem(SelectedItem) as MelmedexRadialFlyoutListItem;
                }
                else if (SelectedItemContainer != item)
                {
                    // The item must have a flyout, the element under the pointer must be enabled,
                    // and any radial button inside the item must be enabled.
                    if (item.HasFlyout && originalSource.IsEnabled && buttonEnabled)
                    {
                        SelectedItemContainer = item;
                    }
                    else
                    {
                        SelectedItemContainer = ItemContainerGenerator.ContainerFromItem(SelectedItem) as MelmedexRadialFlyoutListItem;
                    }
                }
            }
        }

        /// <summary>
        /// A change of this control's attached actual geometry resizes or moves both underlay
        /// brushes, so both are rebuilt before base processing.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.Property == RadialGeometry.ActualGeometryProperty)
            {
                UpdateUnderlayDefaultBackground();
                UpdateUnderlayMouseOverBackground();
            }

            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// Keeps the preview when the pointer is still over the tracked container. Otherwise it
        /// switches to the new selected item's container. In both cases IsPreviewing ends up
        /// recomputed, either directly or through the container change.
        /// </summary>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            MelmedexRadialFlyoutListItem selectedItemContainer = ItemContainerGenerator.ContainerFromItem(SelectedItem) as MelmedexRadialFlyoutListItem;
            // For example, if the pointer rests on item B while code selects item C, B stays
            // tracked, and IsPreviewing becomes true because B is not C's container.
            if (SelectedItemContainer != null && SelectedItemContainer.IsMouseOver)
            {
                CoerceValue(IsPreviewingProperty);
            }
            else if (SelectedItemContainer != selectedItemContainer)
            {
                // The container change runs SelectedItemContainerChanged, which recoerces
                // IsPreviewing itself.
                SelectedItemContainer = selectedItemContainer;
            }
            else
            {
                // The container is unchanged, but the selected item may have moved to or away from
                // it, so IsPreviewing still has to be recomputed.
                CoerceValue(IsPreviewingProperty);
            }

            base.OnSelectionChanged(e);
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            // Every generated container is a MelmedexRadialFlyoutListItem, which the hover, clip
            // and flyout logic cast to.
            return new MelmedexRadialFlyoutListItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // Items that are already MelmedexRadialFlyoutListItem instances are used directly as
            // their own containers.
            return (item is MelmedexRadialFlyoutListItem);
        }

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new MelmedexRadialFlyoutListAutomationPeer(this);
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public override Geometry GetControlGuideGeometry()
        {
            // Get base geometry
            Geometry baseGeometry = base.GetControlGuideGeometry();

            // Make sure that the flyout we are expecting is still visible
            if (FlyoutIsOpen && _flyout.Shape != null)
            {
                // Translate 
                Vector translation = _flyout.GetTranslation(this);
                // The flyout shape is in the flyout's own coordinates, so it is moved by the
                // flyout's offset relative to this control before the union.
                Geometry flyoutGeometry = _flyout.Shape.Translate(translation);

                // Union base and flyout geometries
                return new CombinedGeometry(GeometryCombineMode.Union, baseGeometry, flyoutGeometry);
            }

            return baseGeometry;
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public Rect GetControlGuideBoundary()
        {
            // Uses the same open-and-has-shape condition as GetControlGuideGeometry, so the
            // boundary includes the flyout exactly when the guide geometry does.
            bool isHitTestable = FlyoutIsOpen && _flyout.Shape != null;
            if (isHitTestable)
            {
                Geometry geometry = GetControlGuideGeometry();
                // The bounds of the union of the control's base guide geometry and the translated
                // flyout shape.
                return geometry.Bounds;
            }
            else
            {
                // Without a visible flyout the boundary is the control's own rectangle at its
                // origin.
                return new Rect(new Size(ActualWidth, ActualHeight));
            }
        }

        private void OnArrangementUpdated(object sender, RoutedEventArgs e)
        {
            // Marking the event handled stops it from bubbling to outer containers of this type.
            UpdateItemsUnderlayClip();
            e.Handled = true;
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            Point mouse = e.GetPosition(_underlay);
            Point origin = RadialGeometry.GetActualGeometry(this).ArcCenter;
            // Screen Y grows downward, so the Y difference is flipped to get a counterclockwise
            // angle from the positive X axis, in degrees between -180 and 180. For example, a
            // pointer straight above the arc center gives atan2(positive, 0), which is 90 degrees.
            Angle = Math.Atan2(origin.Y - mouse.Y, mouse.X - origin.X) * 180 / Math.PI;
        }

        /// <summary>
        /// Updates the <see cref="UnderlayDefaultBackground"/> based on other properties on
        /// <see cref="MelmedexRadialFlyoutList"/>.
        /// </summary>
        protected void UpdateUnderlayDefaultBackground()
        {
            // Without an actual geometry there is nothing to size the gradient from. The previous
            // brush, or null, is then left in place.
            RadialWedgeDefinition wedge = RadialGeometry.GetActualGeometry(this);
            if (wedge == null) { return; }

            UnderlayDefaultBackground =
                RadialWedgeDefinition.GetRadialGradient(wedge,
                                                        UnderlayDefaultBackgroundColor,
                                                        UnderlayDefaultRadialInnerOpacity,
                                                        UnderlayDefaultRadialOuterOpacity,
                                                        UnderlayDefaultRadialPower,
                                                        NumberRadialGradientStops);
        }

        /// <summary>
        /// Builds a full 360-degree ring with the same inner radius and depth as the control's
        /// wedge, centered at (R, R) inside a 2R by 2R square. Its radial gradient masks a
        /// CircularGradientVisual, and a VisualBrush places that square over the real arc center.
        /// </summary>
        protected void UpdateUnderlayMouseOverBackground()
        {
            RadialWedgeDefinition wedge = RadialGeometry.GetActualGeometry(this);
            if (wedge == null) { return; }

            double outerRadius = wedge.OuterRadius;

            // The transparent color means the mask carries only the radial opacity profile; the
            // visible color comes from the circumferential stops.
            RadialGradientBrush radialGradient =
                RadialWedgeDefinition.GetRadialGradient(new RadialWedgeDefinition(new Point(outerRadius, outerRadius),
                                                                                  0, 360, SweepDirection.Clockwise,
                                                                                  wedge.InnerRadius, wedge.Depth,
                                                                                  RadialWedgeLayoutDirection.AwayFromCenter, 0, 0),
                                                        Colors.Transparent,
                                                        UnderlayMouseOverRadialInnerOpacity,
                                                        UnderlayMouseOverRadialOuterOpacity,
                                                        UnderlayMouseOverRadialPower,
                                                        NumberRadialGradientStops);

            // The absolute viewport centers the square on the arc center. For example, R = 100 and
            // an arc center at (150, 120) give a viewport of (50, 20, 200, 200). The unit viewbox
            // shows the whole visual, unstretched.
            UnderlayMouseOverBackground = new VisualBrush
            {
                TileMode = TileMode.None,
                Stretch = Stretch.None,
                Viewport = new Rect(wedge.ArcCenter.X - outerRadius, wedge.ArcCenter.Y - outerRadius, outerRadius * 2, outerRadius * 2),
                Viewbox = new Rect(0, 0, 1, 1),
                ViewportUnits = BrushMappingMode.Absolute,
                Visual = new CircularGradientVisual
                {
                    Height = outerRadius * 2,
                    Width = outerRadius * 2,
                    OpacityMask = radialGradient
                }
            };

            // The new visual starts without stops, so the stops for the last known pointer angle
            // are applied right away.
            UpdateUnderlayMouseOverBrushStops(_angle);
        }

        /// <summary>
        /// Before UpdateUnderlayMouseOverBackground has produced a brush, changes to Angle do
        /// nothing except update _angle.
        /// </summary>
        private void UpdateUnderlayMouseOverBrushStops(double angle)
        {
            if (UnderlayMouseOverBackground != null)
            {
                VisualBrush underlayMouseOverBackground = UnderlayMouseOverBackground;
                if (underlayMouseOverBackground != null)
                {
                    CircularGradientVisual gradientVisual = underlayMouseOverBackground.Visual as CircularGradientVisual;
                    if (gradientVisual != null)
                    {
                        GradientStopCollection circumferentialGradient = BuildCircumferentialGradientStops(angle);
                        gradientVisual.GradientStops = circumferentialGradient;
                    }
                }
            }
        }

        /// <summary>
        /// Builds stops around the circle with offsets from angle divided by 360. The brightest
        /// stop is at the pointer angle and the dimmest is 180 degrees away. For example, an angle
        /// of 45 adds a stop at 45 and another at 225 to the 13 fixed stops, giving 15 stops.
        /// </summary>
        private GradientStopCollection BuildCircumferentialGradientStops(double angleOpacityMax)
        {
            // Atan2 output in (-180, 0) is mapped to (180, 360), so both special angles fall
            // within the 0-to-360 range the loop covers.
            if (angleOpacityMax < 0)
            {
                angleOpacityMax += 360;
            }

            // The dimmest angle is opposite the brightest. A value of exactly 360 is kept and
            // coincides with the final fixed stop.
            double angleOpacityMin = angleOpacityMax + 180;
            if (angleOpacityMin > 360)
            {
                angleOpacityMin -= 360;
            }

            List<double> angles = new List<double>();
            GradientStopCollection gradientStops = new GradientStopCollection();

            // Adding 30 to a whole-number double is exact, so the loop reaches 360 exactly and
            // stops after it.
            for (double a = 0; a <= 360; a += CircumferentialGradientStopsAngle)
            {
                angles.Add(a);

                // The comparisons are strict, so an angle that falls exactly on a multiple of 30
                // is not added twice. The fixed stop there already takes its extreme opacity. Each
                // extra is appended right after its interval's start, which keeps the offsets
                // ascending.
                if (angleOpacityMax > a && angleOpacityMax < (a + CircumferentialGradientStopsAngle))
                {
                    angles.Add(angleOpacityMax);
                }

                if (angleOpacityMin > a && angleOpacityMin < (a + CircumferentialGradientStopsAngle))
                {
                    angles.Add(angleOpacityMin);
                }
            }

            foreach (double a in angles)
            {
                // Converts degrees to a gradient offset in the range 0 to 1. For example, 90
                // degrees becomes 0.25.
                double relativeAngle = a / 360;
                // The opacity comes from the angular distance between the stop's angle and the
                // dimmest angle.
                Color color = UnderlayMouseOverBackgroundColor.FromColorAndOpacity(GetCircumferentialOpacity(a, angleOpacityMax));
                gradientStops.Add(new GradientStop(color, relativeAngle));
            }

            return gradientStops;
        }

        /// <summary>
        /// Interpolates between the minimum and maximum circumferential opacity using the shortest
        /// angular distance from the dimmest angle, normalized to the range 0 to 1 and raised to
        /// the power. For example, with min 0.2, max 1 and power 1, a stop 45 degrees from the
        /// pointer is 135 degrees from the dimmest angle and gets 0.2 + 0.8 × 0.75 = 0.8.
        /// </summary>
        private double GetCircumferentialOpacity(double angle, double angleMax)
        {
            // determine angle at which opacity is minimum
            double angleMin = angleMax + 180;
            if (angleMin > 360) { angleMin -= 360; }

            // determine difference between angle and angleMin
            double diff = Math.Abs(angle - angleMin);
            // Folds the difference so that angles on either side of 0/360 measure the short way
            // around. For example, 10 against 350 gives 340, which folds to 20.
            if (diff > 180) { diff = 360 - diff; }

            return UnderlayMouseOverCircumferentialMinOpacity +
                   (UnderlayMouseOverCircumferentialMaxOpacity - UnderlayMouseOverCircumferentialMinOpacity) * Math.Pow(diff / 180, UnderlayMouseOverCircumferentialPower);
        }

        /// <summary>
        /// Collects every generated container's wedge geometry, moved into underlay coordinates,
        /// into one group used as the underlay clip. Items without a generated container, without
        /// geometry, or whose container is not a UIElement add nothing.
        /// </summary>
        private void UpdateItemsUnderlayClip()
        {
            // A GeometryGroup uses the EvenOdd fill rule by default, so any area where two
            // translated wedges overlap is left out of the clip.
            GeometryGroup clip = new GeometryGroup();

            foreach (object item in ItemContainerGenerator.Items)
            {
                DependencyObject container = ItemContainerGenerator.ContainerFromItem(item);
                if (container != null)
                {
                    RadialWedgeDefinition wedge = RadialGeometry.GetActualGeometry(container);

                    // regardless of whether or not this wegdge has an arc segment,
                    // it should still be added into the clip to cover the entire ring
                    if (wedge != null)
                    {
                        if (container is UIElement containerElement)
                        {
                            // Wedge geometry is in container-local coordinates, so each wedge is
                            // shifted by its container's origin relative to the underlay grid.
                            Point offset = containerElement.TranslatePoint(new Point(0, 0), _underlay);
                            if (wedge.Geometry != null)
                            {
                                Geometry translated = wedge.Geometry.Translate(new Vector(offset.X, offset.Y));
                                clip.Children.Add(translated);
                            }
                        }
                    }
                }
            }

            // A new group is assigned on every arrangement pass rather than the previous one being
            // edited, so the read-only property always changes and triggers a re-render.
            UnderlayClip = clip;
        }

        #endregion
    }
}

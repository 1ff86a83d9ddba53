/*
 * A combo box that shows its choices as a horizontal row of shaped item buttons, unfolding left or
 * right from a toggle button whose outline morphs between two polygons. Opening or closing the
 * drop-down updates the toggle shape's transition factor, re-sizes and re-shapes every item
 * container, shifts the control's Margin by the strip width, and takes subtree mouse capture so
 * that a click elsewhere closes it. Callers supply geometry and point callbacks that receive the
 * item size. The combined outline of the strip and toggle is rebuilt on request through
 * GetControlGuideGeometry, and ControlGuideGeometryChanged tells listeners when to ask again.
 */
using Melmedex.Toolkit.Wpf.Controls.Geometry.TransitionShapes;
using Melmedex.Toolkit.Wpf.Guides;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The template is searched for a MelmedexButton used as the toggle and an ItemsPresenter that
    /// holds the item strip. Either may be absent, and then the behaviour tied to it is skipped.
    /// </summary>
    [TemplatePart(Name = "PART_Toggle", Type = typeof(MelmedexButton))]
    [TemplatePart(Name = "PART_ItemsPresenter", Type = typeof(ItemsPresenter))]
    public class MelmedexSelectionButton : ComboBox, IMelmedexControlGuideGeometryProvider, IMelmedexControlGuideGeometryChanged
    {
        static MelmedexSelectionButton()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexSelectionButton),
                new FrameworkPropertyMetadata(typeof(MelmedexSelectionButton)));
        }

        /// <summary>
        /// Containers may not exist yet when the drop-down first opens, so shapes are applied again
        /// once the generator reports that containers are generated.
        /// </summary>
        public MelmedexSelectionButton()
        {
            ItemContainerGenerator.StatusChanged += OnItemContainerGeneratorOnStatusChanged;
        }

        /// <summary>
        /// Null until OnApplyTemplate finds a matching toggle in the template;
        /// GetControlGuideGeometry tolerates null here.
        /// </summary>
        public MelmedexButton PartToggleButton
        {
            get;
            protected set;
        }

        /// <summary>
        /// Null until OnApplyTemplate finds the presenter; while null, opening the drop-down
        /// changes neither item visibility, item shapes nor the margin.
        /// </summary>
        public ItemsPresenter PartItemsPresenter
        {
            get;
            protected set;
        }

        #region Dependency Properties

        public static readonly DependencyProperty ContentMarginProperty = DependencyProperty.Register(
            nameof(ContentMargin),
            typeof(Thickness),
            typeof(MelmedexSelectionButton),
            new FrameworkPropertyMetadata(new Thickness(0)));

        public Thickness ContentMargin
        {
            get => (Thickness)GetValue(ContentMarginProperty);
            set => SetValue(ContentMarginProperty, value);
        }

        /// <summary>
        /// Defaults to Left, and the coercion turns Up and Down into Left as well.
        /// </summary>
        public static readonly DependencyProperty ExpandDirectionProperty = DependencyProperty.Register(
            nameof(ExpandDirection),
            typeof(ExpandDirection),
            typeof(MelmedexSelectionButton),
            new FrameworkPropertyMetadata(ExpandDirection.Left, null, CoerceExpandDirection));

        public ExpandDirection ExpandDirection
        {
            get => (ExpandDirection)GetValue(ExpandDirectionProperty);
            set => SetValue(ExpandDirectionProperty, value);
        }

        public static readonly DependencyProperty IsMouseOverToggleButtonProperty = DependencyProperty.Register(
            nameof(IsMouseOverToggleButton),
            typeof(bool),
            typeof(MelmedexSelectionButton),
            new FrameworkPropertyMetadata(false));

        public bool IsMouseOverToggleButton
        {
            get => (bool)GetValue(IsMouseOverToggleButtonProperty);
            set => SetValue(IsMouseOverToggleButtonProperty, value);
        }

        public static readonly DependencyProperty IsPressedProperty = DependencyProperty.Register(
            nameof(IsPressed),
            typeof(bool),
            typeof(MelmedexSelectionButton),
            new FrameworkPropertyMetadata(false));

        public bool IsPressed
        {
            get => (bool)GetValue(IsPressedProperty);
            set => SetValue(IsPressedProperty, value);
        }

        /// <summary>
        /// Each item's width and the horizontal step between items. A change rebuilds the toggle
        /// polygon, but item containers only pick it up on their next shape update.
        /// </summary>
        public new static readonly DependencyProperty ItemWidthProperty = DependencyProperty.Register(
            nameof(ItemWidth),
            typeof(double),
            typeof(MelmedexSelectionButton),
            new FrameworkPropertyMetadata(0.0, OnToggleButtonTransitionShapePropertyChanged));

        public new double ItemWidth
        {
            get => (double)GetValue(ItemWidthProperty);
            set => SetValue(ItemWidthProperty, value);
        }

        public new static readonly DependencyProperty ItemHeightProperty = DependencyProperty.Register(
            nameof(ItemHeight),
            typeof(double),
            typeof(MelmedexSelectionButton),
            new FrameworkPropertyMetadata(0.0, OnToggleButtonTransitionShapePropertyChanged));

        public new double ItemHeight
        {
            get => (double)GetValue(ItemHeightProperty);
            set => SetValue(ItemHeightProperty, value);
        }

        /// <summary>
        /// Produces the outline of the first unselected item in the strip, given the item size; it
        /// is also used for the first slot of the guide geometry.
        /// </summary>
        public static readonly DependencyProperty FirstItemGeometryCallbackProperty = DependencyProperty.Register(
            nameof(FirstItemGeometryCallback),
            typeof(Func<Size, System.Windows.Media.Geometry>),
            typeof(MelmedexSelectionButton),
            new PropertyMetadata(null));

        public Func<Size, System.Windows.Media.Geometry> FirstItemGeometryCallback
        {
            get => (Func<Size, System.Windows.Media.Geometry>)GetValue(FirstItemGeometryCallbackProperty);
            set => SetValue(FirstItemGeometryCallbackProperty, value);
        }

        /// <summary>
        /// Produces the outline of every other item in the strip, including the selected one, given
        /// the item size.
        /// </summary>
        public static readonly DependencyProperty IntermediateItemGeometryCallbackProperty = DependencyProperty.Register(
        nameof(IntermediateItemGeometryCallback),
            typeof(Func<Size, System.Windows.Media.Geometry>),
            typeof(MelmedexSelectionButton),
            new PropertyMetadata(null));

        public Func<Size, System.Windows.Media.Geometry> IntermediateItemGeometryCallback
        {
            get => (Func<Size, System.Windows.Media.Geometry>)GetValue(IntermediateItemGeometryCallbackProperty);
            set => SetValue(IntermediateItemGeometryCallbackProperty, value);
        }

        /// <summary>
        /// This and the final-points callback are both required; while either is null,
        /// UpdateToggleButtonTransitionShape keeps whatever shape is already set.
        /// </summary>
        public static readonly DependencyProperty ToggleButtonInitialPointsCallbackProperty = DependencyProperty.Register(
            nameof(ToggleButtonInitialPointsCallback),
            typeof(Func<Size, PointCollection>),
            typeof(MelmedexSelectionButton),
            new PropertyMetadata(null, OnToggleButtonTransitionShapePropertyChanged));

        public Func<Size, PointCollection> ToggleButtonInitialPointsCallback
        {
            get => (Func<Size, PointCollection>)GetValue(ToggleButtonInitialPointsCallbackProperty);
            set => SetValue(ToggleButtonInitialPointsCallbackProperty, value);
        }

        public static readonly DependencyProperty ToggleButtonFinalPointsCallbackProperty = DependencyProperty.Register(
            nameof(ToggleButtonFinalPointsCallback),
            typeof(Func<Size, PointCollection>),
            typeof(MelmedexSelectionButton),
            new PropertyMetadata(null, OnToggleButtonTransitionShapePropertyChanged));

        public Func<Size, PointCollection> ToggleButtonFinalPointsCallback
        {
            get => (Func<Size, PointCollection>)GetValue(ToggleButtonFinalPointsCallbackProperty);
            set => SetValue(ToggleButtonFinalPointsCallbackProperty, value);
        }

        /// <summary>
        /// Normally assigned by UpdateToggleButtonTransitionShape; while it is null, opening or
        /// closing changes neither the mouse capture nor ControlGuideGeometryChanged.
        /// </summary>
        public static readonly DependencyProperty ToggleButtonTransitionShapeProperty = DependencyProperty.Register(
            nameof(ToggleButtonTransitionShape),
            typeof(TransitionShape),
            typeof(MelmedexSelectionButton),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));

        public TransitionShape ToggleButtonTransitionShape
        {
            get => (TransitionShape)GetValue(ToggleButtonTransitionShapeProperty);
            set => SetValue(ToggleButtonTransitionShapeProperty, value);
        }

        public static readonly DependencyProperty UnderLayerBackgroundProperty = DependencyProperty.Register(
            nameof(UnderLayerBackground),
            typeof(Brush),
            typeof(MelmedexSelectionButton),
            new FrameworkPropertyMetadata(Brushes.Transparent));

        public Brush UnderLayerBackground
        {
            get => (Brush)GetValue(UnderLayerBackgroundProperty);
            set => SetValue(UnderLayerBackgroundProperty, value);
        }

        public static readonly DependencyProperty UnderLayerBorderBrushProperty = DependencyProperty.Register(
            nameof(UnderLayerBorderBrush),
            typeof(Brush),
            typeof(MelmedexSelectionButton),
            new FrameworkPropertyMetadata(Brushes.Transparent));

        public Brush UnderLayerBorderBrush
        {
            get => (Brush)GetValue(UnderLayerBorderBrushProperty);
            set => SetValue(UnderLayerBorderBrushProperty, value);
        }

        public static readonly DependencyProperty UnderLayerBorderThicknessProperty = DependencyProperty.Register(
            nameof(UnderLayerBorderThickness),
            typeof(Thickness),
            typeof(MelmedexSelectionButton),
            new FrameworkPropertyMetadata(new Thickness(0)));

        public Thickness UnderLayerBorderThickness
        {
            get => (Thickness)GetValue(UnderLayerBorderThicknessProperty);
            set => SetValue(UnderLayerBorderThicknessProperty, value);
        }

        #endregion

        /// <summary>
        /// Raised after each open or close, but only when a toggle transition shape exists.
        /// </summary>
        public event EventHandler ControlGuideGeometryChanged;

        /// <summary>
        /// Any value other than ExpandDirection.Right, including a non-ExpandDirection object,
        /// coerces to Left.
        /// </summary>
        private static object CoerceExpandDirection(DependencyObject d, object basevalue)
        {
            //Only allow ExpandDirections.Left and ExpandDirections.Right
            if (basevalue is ExpandDirection)
            {
                var direction = (ExpandDirection)basevalue;
                if (direction == ExpandDirection.Right)
                {
                    return ExpandDirection.Right;
                }
            }
            return ExpandDirection.Left;
        }

        /// <summary>
        /// Shared by ItemWidth, ItemHeight and both point callbacks, so changing any of them
        /// regenerates the toggle polygon.
        /// </summary>
        private static void OnToggleButtonTransitionShapePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexSelectionButton selectionButton)
            {
                selectionButton.UpdateToggleButtonTransitionShape();
            }
        }

        /// <summary>
        /// Items that are already MelmedexSelectionButtonItem instances are used as they are, as
        /// IsItemItsOwnContainerOverride decides.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Every non-self item gets a MelmedexSelectionButtonItem, so UpdateItemContainerShapes
            // can cast each container.
            return new MelmedexSelectionButtonItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is MelmedexSelectionButtonItem;
        }

        /// <summary>
        /// Each part is looked up by name and type. When a part is missing, its property keeps its
        /// earlier value.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (Template.FindName("PART_ToggleButton", this) is MelmedexButton toggleButton)
            {
                PartToggleButton = toggleButton;
                UpdateToggleButtonTransitionShape();
            }

            if (Template.FindName("PART_ItemsPresenter", this) is ItemsPresenter itemWrapper)
            {
                PartItemsPresenter = itemWrapper;
                // The template may be applied while the drop-down is already open, so the strip's
                // visibility is synced at once rather than waiting for the next open or close.
                PartItemsPresenter.Visibility = IsDropDownOpen ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Open and close both route through one method, which reads IsDropDownOpen to decide which
        /// way to go.
        /// </summary>
        protected override void OnDropDownOpened(EventArgs e)
        {
            base.OnDropDownOpened(e);
            OnIsDropDownOpenChanged();
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            OnIsDropDownOpenChanged();
        }

        /// <summary>
        /// Items are re-shaped before the margin is changed, and the guide event fires last, after
        /// the transition factor and capture have been set.
        /// </summary>
        private void OnIsDropDownOpenChanged()
        {
            if (PartItemsPresenter != null)
            {
                PartItemsPresenter.Visibility = IsDropDownOpen ? Visibility.Visible : Visibility.Collapsed;
                UpdateItemContainerShapes();
                UpdateItemsPresenterMargin();
            }

            if (ToggleButtonTransitionShape == null)
            {
                return;
            }

            // 1 selects the final polygon (open) and 0 the initial polygon (closed).
            ToggleButtonTransitionShape.TransitionFactor = IsDropDownOpen ? 1 : 0;

            if (IsDropDownOpen)
            {
                // SubTree capture keeps clicks on the items and toggle working normally while
                // routing any click elsewhere to the outside-click event.
                Mouse.Capture(this, CaptureMode.SubTree);
                // handledEventsToo is true so that a click outside still closes the strip even
                // when another element has already handled it.
                AddHandler(Mouse.PreviewMouseDownOutsideCapturedElementEvent, new MouseButtonEventHandler(this.OnClickOutsideOfControl), true);
                LostMouseCapture += OnLostMouseCapture;
            }
            else
            {
                // A new delegate built from the same method and target compares equal, so this
                // removes the handler added on open.
                RemoveHandler(Mouse.PreviewMouseDownOutsideCapturedElementEvent, new MouseButtonEventHandler(this.OnClickOutsideOfControl));
                LostMouseCapture -= OnLostMouseCapture;
                Mouse.Capture(null);
            }

            // Listeners call GetControlGuideGeometry again after this, since the outline differs
            // between the open and closed states.
            ControlGuideGeometryChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnItemContainerGeneratorOnStatusChanged(object sender, EventArgs e)
        {
            if (ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
            {
                UpdateItemContainerShapes();
            }
        }

        /// <summary>
        /// Choosing an item closes the strip. Shapes are then recomputed because the first-item
        /// rule depends on which item is selected.
        /// </summary>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            // Setting this makes ComboBox run OnDropDownClosed, which releases the capture and
            // resets the toggle shape.
            IsDropDownOpen = false;
            UpdateItemContainerShapes();
        }

        /// <summary>
        /// When capture is lost while the pointer is not over any part of this control, capture is
        /// taken back so that outside clicks are still detected.
        /// </summary>
        private void OnLostMouseCapture(object sender, MouseEventArgs e)
        {
            if (VisualTreeHelper.HitTest(this, e.GetPosition(this)) == null)
            {
                Mouse.Capture(this, CaptureMode.SubTree);
            }
        }

        private void OnClickOutsideOfControl(object sender, MouseButtonEventArgs e)
        {
            OnClickOutsideOfControlHelper();
        }

        /// <summary>
        /// Protected so that derived controls can close the strip through the same path as an
        /// outside click.
        /// </summary>
        protected void OnClickOutsideOfControlHelper()
        {
            IsDropDownOpen = false;
        }

        /// <summary>
        /// Lays the strip out along x from 0, stepping by ItemWidth in the expand direction, and
        /// places the toggle outline last at the final offset. For example, with 4 items, ItemWidth
        /// 30 and Left: the first shape goes at 0, the two intermediates at -30 and -60, and the
        /// toggle at -90.
        /// </summary>
        public System.Windows.Media.Geometry GetControlGuideGeometry()
        {
            var group = new GeometryGroup();

            double x = 0;
            // When closed, the group holds only the toggle outline, at x 0.
            if (IsDropDownOpen)
            {
                // The first slot needs at least 2 items. Together with the loop below, it adds
                // Items.Count - 1 item shapes in all.
                if (Items.Count >= 2 && FirstItemGeometryCallback != null)
                {
                    System.Windows.Media.Geometry geom = FirstItemGeometryCallback(new Size(ItemWidth, ItemHeight));
                    geom.Transform = new TranslateTransform(x, 0);
                    x += ExpandDirection == ExpandDirection.Left ? -ItemWidth : ItemWidth;
                    group.Children.Add(geom);
                }

                // The loop starts at 2 because slot 0 is the first shape above. With 5 items it
                // adds three intermediates.
                if (Items.Count >= 3 && IntermediateItemGeometryCallback != null)
                {
                    for (int i = 2; i < Items.Count; i++)
                    {
                        var geom = IntermediateItemGeometryCallback(new Size(ItemWidth, ItemHeight));
                        geom.Transform = new TranslateTransform(x, 0);
                        x += ExpandDirection == ExpandDirection.Left ? -ItemWidth : ItemWidth;
                        group.Children.Add(geom);
                    }
                }
            }

            // Each call to GetOutlinedPathGeometry yields a geometry of its own, so setting its
            // Transform does not move the toggle's drawn shape.
            if (PartToggleButton?.Shape != null)
            {
                var geom = PartToggleButton.Shape.GetOutlinedPathGeometry();
                geom.Transform = new TranslateTransform(x, 0);
                group.Children.Add(geom);
            }

            return group;
        }

        /// <summary>
        /// Protected so that derived controls can re-apply item sizes and outlines.
        /// </summary>
        protected void UpdateItemContainerShapes()
        {
            bool expectIsFirst = true;

            // Forcing layout lets the generator create the containers so that ContainerFromIndex
            // returns them in the loop below.
            if (ItemContainerGenerator.Status == GeneratorStatus.NotStarted)
            {
                PartItemsPresenter?.UpdateLayout();
            }

            // Entries whose container is missing or of another type are skipped, and they do not
            // change expectIsFirst.
            for (int i = 0; i < Items.Count; i++)
            {
                if (ItemContainerGenerator.ContainerFromIndex(i) is MelmedexSelectionButtonItem item)
                {
                    item.Width = ItemWidth;
                    item.Height = ItemHeight;
                    // Trace with items A, B, C. If none is selected, A gets the first shape and B
                    // and C get intermediate shapes. If A is selected, A gets an intermediate
                    // shape, expectIsFirst stays true, and B gets the first shape.
                    item.Shape = expectIsFirst && !item.IsSelected ? 
                        FirstItemGeometryCallback?.Invoke(new Size(ItemWidth, ItemHeight)) :
                        IntermediateItemGeometryCallback?.Invoke(new Size(ItemWidth, ItemHeight));
                    // Clipping to the same geometry keeps each item's content inside its outline;
                    // a null shape leaves the item unclipped.
                    item.Clip = item.Shape;

                    //Expect the next item to be intermediate unless the selected item is the first item
                    expectIsFirst = i == 0 && item.IsSelected;
                }
            }
        }

        /// <summary>
        /// This changes the control's own Margin, not the presenter's, so that the control makes
        /// room for the open strip on the side where it expands.
        /// </summary>
        private void UpdateItemsPresenterMargin()
        {
            if (PartItemsPresenter != null && PartItemsPresenter.IsVisible)
            {
                if (ExpandDirection == ExpandDirection.Left)
                {
                    // Pulls the left edge out by the width of all items but one; for example, 4
                    // items at 30 wide give a left margin of -90, which matches the toggle offset
                    // in GetControlGuideGeometry.
                    var xOffset = (1 - Items.Count) * ItemWidth;
                    Margin = new Thickness(xOffset, 0, 0, 0);
                    return;
                }

                var yOffset = (1 - Items.Count) * ItemWidth;
                Margin = new Thickness(0, 0, yOffset, 0);
                return;
            }
            // Closed, hidden or template-less states reset the margin to zero, and this overwrites
            // any Margin set from outside.
            Margin = new Thickness(0);
        }

        /// <summary>
        /// A new PolygonTransitionShape is built each time; setting the property triggers a measure
        /// pass through AffectsMeasure.
        /// </summary>
        protected void UpdateToggleButtonTransitionShape()
        {
            // Sizes must be positive and both callbacks present; otherwise the call does nothing,
            // and a default of 0 for either size blocks shape creation.
            if (ToggleButtonInitialPointsCallback != null && ToggleButtonFinalPointsCallback != null && ItemHeight > 0 && ItemWidth > 0)
            {
                var size = new Size(ItemWidth, ItemHeight);
                var initial = ToggleButtonInitialPointsCallback(size);
                var final = ToggleButtonFinalPointsCallback(size);

                // The new shape does not copy the old TransitionFactor, so after a rebuild the
                // factor matches IsDropDownOpen only after the next open or close.
                ToggleButtonTransitionShape = new PolygonTransitionShape
                {
                    InitialPoints = initial,
                    FinalPoints = final
                };
                ToggleButtonTransitionShape.UpdateShape();
            }
        }
    }
}

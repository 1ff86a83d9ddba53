using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Melmedex.Toolkit.Common.Extensions;
using Melmedex.Toolkit.Wpf.Controls.Behaviors;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Represents a selection control that allows the user to scroll up or down through
    /// a list of options.
    /// </summary>
    [TemplatePart(Name = "PART_Popup", Type = typeof(Popup))]
    [TemplatePart(Name = "PART_SelectionFrame", Type = typeof(Popup))]
    public class MelmedexScrollBox : MelmedexComboBox
    {
        #region Ctor
        static MelmedexScrollBox()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexScrollBox), new FrameworkPropertyMetadata(typeof(MelmedexScrollBox)));
        }

        public MelmedexScrollBox()
        {
            UpdateBehavior();

            AddHandler(SizeChangedEvent, new SizeChangedEventHandler((s, e) =>
            {
                var updatedOffsets = UpdateOffsets();
                PopupOffset = updatedOffsets.Item1;
                SelectionFrameOffset = updatedOffsets.Item2;
            }));

            ItemContainerGenerator.StatusChanged += OnItemContainerGeneratorStatusChanged;
            Loaded += OnLoaded;
        }
        #endregion

        #region Private Properties
        private MelmedexDragControl DragControl { get; set; }
        private Point DragControlReferenceLocation { get; set; }
        private Window HostWindow { get; set; }
        #endregion

        #region Dependency Properties
        public static readonly DependencyProperty AnimationEasingFunctionProperty =
            DependencyProperty.Register("AnimationEasingFunction", typeof(EasingFunctionBase), typeof(MelmedexScrollBox), new PropertyMetadata(new QuarticEase { EasingMode = EasingMode.EaseInOut }));

        public static readonly DependencyProperty AnimationMinimumDurationProperty =
            DependencyProperty.Register("AnimationMinimumDuration", typeof(Duration), typeof(MelmedexScrollBox), new PropertyMetadata(new Duration(TimeSpan.FromMilliseconds(500))));

        public static readonly DependencyProperty AnimationMaximumDurationProperty =
            DependencyProperty.Register("AnimationMaximumDuration", typeof(Duration), typeof(MelmedexScrollBox), new PropertyMetadata(new Duration(TimeSpan.FromMilliseconds(2000))));

        public static readonly DependencyProperty AnimationSpeedProperty =
            DependencyProperty.Register("AnimationSpeed", typeof(double), typeof(MelmedexScrollBox), new PropertyMetadata(150d));

        public static readonly DependencyProperty ButtonImageResourceKeyProperty =
            DependencyProperty.Register("ButtonImageResourceKey", typeof(object), typeof(MelmedexScrollBox), new PropertyMetadata(null));

        public static readonly DependencyProperty MouseScrollOffsetProperty =
            DependencyProperty.Register("MouseScrollOffset", typeof(double), typeof(MelmedexScrollBox), new PropertyMetadata(14d));

        public static readonly DependencyProperty IsPopupOpenProperty =
            DependencyProperty.Register("IsPopupOpen", typeof(bool), typeof(MelmedexScrollBox), new PropertyMetadata(false));

        public static readonly DependencyProperty KeepPopupOpenProperty =
            DependencyProperty.Register("KeepPopupOpen", typeof(bool), typeof(MelmedexScrollBox), new PropertyMetadata(false));

        public static readonly DependencyProperty PopupHeaderProperty =
            DependencyProperty.Register("PopupHeader", typeof(object), typeof(MelmedexScrollBox), new PropertyMetadata(null));

        public static readonly DependencyProperty PopupOffsetProperty =
            DependencyProperty.Register("PopupOffset", typeof(Vector), typeof(MelmedexScrollBox), new PropertyMetadata(new Vector(0, 0)));

        public static readonly DependencyProperty PopupPanelPositionProperty =
            DependencyProperty.Register("PopupPanelPosition", typeof(double), typeof(MelmedexScrollBox), new PropertyMetadata(0d, OnPopupPanelPositionChanged, CoercePopupPanelPosition));

        public static readonly DependencyProperty ScrollBehaviorProperty =
            DependencyProperty.Register("ScrollBehavior", typeof(MelmedexScrollBehavior), typeof(MelmedexScrollBox), new PropertyMetadata(MelmedexScrollBehavior.Slide, ScrollBehaviorPropertyChanged));

        public static readonly DependencyProperty SelectedBindingDelayProperty =
            DependencyProperty.Register("SelectedBindingDelay", typeof(int), typeof(MelmedexScrollBox), new PropertyMetadata(0, SelectedBindingDelayChanged, CoerceSelectedBindingDelay));

        public static readonly DependencyProperty SelectionFrameBorderBrushProperty =
            DependencyProperty.Register("SelectionFrameBorderBrush", typeof(Brush), typeof(MelmedexScrollBox), new PropertyMetadata(Brushes.Transparent));

        public static readonly DependencyProperty SelectionFrameBorderThicknessProperty =
            DependencyProperty.Register("SelectionFrameBorderThickness", typeof(Thickness), typeof(MelmedexScrollBox), new PropertyMetadata(new Thickness(1)));

        public static readonly DependencyProperty SelectionFrameOffsetProperty =
            DependencyProperty.Register("SelectionFrameOffset", typeof(Vector), typeof(MelmedexScrollBox), new PropertyMetadata(new Vector(0, 0)));

        /// <summary>
        /// Gets or sets the easing function applied to the animation.
        /// </summary>
        public EasingFunctionBase AnimationEasingFunction
        {
            get { return (EasingFunctionBase)GetValue(AnimationEasingFunctionProperty); }
            set { SetValue(AnimationEasingFunctionProperty, value); }
        }

        /// <summary>
        /// Gets or sets the animation minimum duration.
        /// </summary>
        public Duration AnimationMinimumDuration
        {
            get { return (Duration)GetValue(AnimationMinimumDurationProperty); }
            set { SetValue(AnimationMinimumDurationProperty, value); }
        }

        /// <summary>
        /// Gets or sets the animation maximum duration.
        /// </summary>
        public Duration AnimationMaximumDuration
        {
            get { return (Duration)GetValue(AnimationMaximumDurationProperty); }
            set { SetValue(AnimationMaximumDurationProperty, value); }
        }

        /// <summary>
        /// Gets or sets the animation speed (pixels per second).
        /// </summary>
        public double AnimationSpeed
        {
            get { return (double)GetValue(AnimationSpeedProperty); }
            set { SetValue(AnimationSpeedProperty, value); }
        }

        /// <summary>
        /// Gets or sets the SelectionFrame Border thickness.
        /// </summary>
        public Thickness SelectionFrameBorderThickness
        {
            get { return (Thickness)GetValue(SelectionFrameBorderThicknessProperty); }
            set { SetValue(SelectionFrameBorderThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets the button image resource key.
        /// </summary>
        public object ButtonImageResourceKey
        {
            get { return (object)GetValue(ButtonImageResourceKeyProperty); }
            set { SetValue(ButtonImageResourceKeyProperty, value); }
        }

        /// <summary>
        /// Gets the Popup location in relation to the screen.
        /// </summary>
        public Point LocationWhenOpened { get; protected set; }

        /// <summary>
        /// Gets or sets the mouse scroll offset.
        /// </summary>
        public double MouseScrollOffset
        {
            get { return (double)GetValue(MouseScrollOffsetProperty); }
            set { SetValue(MouseScrollOffsetProperty, value); }
        }

        protected bool IsSelectionByClicking { get; set; }

        /// <summary>
        /// Gets the maximum popup panel's position.
        /// </summary>
        public double MaximumPopupPanelPosition { get; protected set; }

        /// <summary>
        /// Gets the minimum popup panel's position.
        /// </summary>
        public double MinimumPopupPanelPosition { get; protected set; }

        /// <summary>
        /// Gets or sets the popup state.
        /// </summary>
        public bool IsPopupOpen
        {
            get { return (bool)GetValue(IsPopupOpenProperty); }
            set { SetValue(IsPopupOpenProperty, value); }
        }

        /// <summary>
        /// Gets or sets if the popup should remain open on lost mouse capture.
        /// </summary>
        public bool KeepPopupOpen
        {
            get { return (bool)GetValue(KeepPopupOpenProperty); }
            set { SetValue(KeepPopupOpenProperty, value); }
        }

        /// <summary>
        /// Gets the popup control present in this control's visual tree.
        /// </summary>
        public Popup Popup { get; protected set; }

        /// <summary>
        /// Gets the popup child control.
        /// </summary>
        public FrameworkElement PopupChild { get; protected set; }

        /// <summary>
        /// Gets or sets the Popup header.
        /// </summary>
        public object PopupHeader
        {
            get { return GetValue(PopupHeaderProperty); }
            set { SetValue(PopupHeaderProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Popup offset.
        /// </summary>
        public Vector PopupOffset
        {
            get { return (Vector)GetValue(PopupOffsetProperty); }
            set { SetValue(PopupOffsetProperty, value); }
        }

        /// <summary>
        /// Gets or sets the popup panel's position.
        /// </summary>
        public double PopupPanelPosition
        {
            get { return (double)GetValue(PopupPanelPositionProperty); }
            set { SetValue(PopupPanelPositionProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Popup pre-width for it to be restored.
        /// </summary>
        public double PrePopupWidth { get; set; }

        /// <summary>
        /// Gets or sets the scroll behavior.
        /// </summary>
        public MelmedexScrollBehavior ScrollBehavior
        {
            get { return (MelmedexScrollBehavior)GetValue(ScrollBehaviorProperty); }
            set { SetValue(ScrollBehaviorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the delay of the binding update for the SelectedValue, SelectedIndex
        /// and SelectedItem properties of MelmedexScrollBox.
        /// </summary>
        /// <remarks>The default value for the binding delay is 0 and the minimum is also 0.
        /// Should a value that is lower than 0 (default value) be set it would be coerced to
        /// 0. Setting a binding delay is strongly recommenced for performance reasons when
        /// MelmedexScrollBox is bound to large collections.</remarks>
        public int SelectedBindingDelay
        {
            get { return (int)GetValue(SelectedBindingDelayProperty); }
            set { SetValue(SelectedBindingDelayProperty, value); }
        }

        /// <summary>
        /// Gets the SelectionFrame popup control present in this control's visual tree.
        /// </summary>
        public Popup SelectionFrame { get; protected set; }

        /// <summary>
        /// Gets the SelectionFrame child control.
        /// </summary>
        public FrameworkElement SelectionFrameChild { get; protected set; }

        /// <summary>
        /// Gets or sets the SelectionFrame Border brush.
        /// </summary>
        public Brush SelectionFrameBorderBrush
        {
            get { return (Brush)GetValue(SelectionFrameBorderBrushProperty); }
            set { SetValue(SelectionFrameBorderBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the SelectionFrame Offset.
        /// </summary>
        public Vector SelectionFrameOffset
        {
            get { return (Vector)GetValue(SelectionFrameOffsetProperty); }
            set { SetValue(SelectionFrameOffsetProperty, value); }
        }
        #endregion

        #region Property Change Notification
        protected static object CoerceSelectedBindingDelay(DependencyObject d, object baseValue)
        {
            // Only work with MelmedexScrollBox values.
            if (d is MelmedexScrollBox scrollBox && baseValue is int delay)
            {
                // The default is 0 which equates to the same behavior as ComboBox. 
                // This means that by default updates to SelectedValue and
                // SelectedIndex properties are propagated immediately.
                if (delay < 0)
                {
                    return 0;
                }
            }
            return baseValue;
        }

        private static object CoercePopupPanelPosition(DependencyObject d, object baseValue)
        {
            if (d is MelmedexScrollBox sb && baseValue is double d1)
            {
                // Coerce new value to min and max boundaries.
                if (d1 < sb.MinimumPopupPanelPosition)
                    return sb.MinimumPopupPanelPosition;
                else if (d1 > sb.MaximumPopupPanelPosition)
                    return sb.MaximumPopupPanelPosition;
            }
            return baseValue;
        }

        private static void OnPopupPanelPositionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexScrollBox sb)
            {
                // Both offsets follow from the panel position, so they are recomputed on every
                // change, including each animation frame.
                sb.PopupOffset = sb.GetPopupOffset();
                sb.SelectionFrameOffset = sb.GetSelectionFrameOffset(sb.PopupOffset.X);

                // During a smooth scroll frame selection is turned off, so the animation does not
                // pick each item it passes.
                if (sb.IsPopupOpen && sb.IsFrameSelectionEnabled)
                {
                    sb.SelectItemInSelectionFrame();
                }
            }
        }

        private static void ScrollBehaviorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexScrollBox sb)
            {
                sb.UpdateBehavior();
            }
        }

        private static void SelectedBindingDelayChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexScrollBox scrollBox)
            {
                scrollBox.SetSelectedPropertyBindingDelays();
            }
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            var item = new MelmedexScrollBoxItem();
            return item;
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return (item is MelmedexScrollBoxItem);
        }

        /// <summary>
        /// Called when the Template's tree has been generated.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Gets the popup control
            if (Template.FindName("PART_Popup", this) is Popup popup)
            {
                Popup = popup;
                Popup.AddHandler(SizeChangedEvent, new SizeChangedEventHandler(OnPopupSizeChanged));
                Popup.AddHandler(MouseWheelEvent, new MouseWheelEventHandler(OnPopupMouseWheelEvent), true);
                // Weak handlers keep the popup's events from holding this control alive.
                WeakEventManager<Popup, EventArgs>.AddHandler(Popup, "Opened", OnPopupOpened);
                WeakEventManager<Popup, EventArgs>.AddHandler(Popup, "Closed", OnPopupClosed);

                if (Popup.Child is FrameworkElement child)
                {
                    PopupChild = child;
                }
                else
                {
                    throw new InvalidOperationException("TemplatePart: PART_Popup must contain a Child that is a FrameworkElement");
                }
            }
            else
            {
                throw new InvalidOperationException("TemplatePart missing: PART_Popup");
            }

            // Gets the SelectionFrame's popup child control
            if (Template.FindName("PART_SelectionFrame", this) is Popup selectionFrame)
            {
                SelectionFrame = selectionFrame;
                if (SelectionFrame.Child is FrameworkElement child)
                {
                    SelectionFrameChild = child;
                }
                else
                {
                    throw new InvalidOperationException("TemplatePart: PART_SelectionFrame must contain a Child that is a FrameworkElement");
                }
            }
            else
            {
                throw new InvalidOperationException("TemplatePart missing: PART_SelectionFrame");
            }

            base.OnApplyTemplate();
        }

        protected override void OnLostMouseCapture(MouseEventArgs e)
        {
            base.OnLostMouseCapture(e);
            // The dropdown closes on lost mouse capture unless KeepPopupOpen is set, as during a
            // smooth scroll.
            if (IsDropDownOpen && !KeepPopupOpen)
            {
                IsDropDownOpen = false;
            }
        }

        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            IsSelectionByClicking = true;
            base.OnPreviewMouseDown(e);
        }

        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
        {
            IsSelectionByClicking = false;
            base.OnPreviewMouseWheel(e);
        }

        private void OnItemContainerGeneratorStatusChanged(object sender, EventArgs e)
        {
            // Once containers exist and the popup is shown, its width is recomputed for the new
            // items.
            if (ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
            {
                var popup = Popup;
                if (popup?.IsVisible == true)
                {
                    SetPopupWidthToMaximumItemWidth();
                }
            }
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);

            // update selection when adding or removing items
            if (Items.Count == 1)
            {
                SelectedItem = Items[0];
            }
        }

        private void OnDragControlLayoutUpdated(object sender, EventArgs e)
        {
            if (!IsPopupOpen)
                return;

            // The drag control's origin is compared with the origin recorded at the last layout
            // pass, so the differences are only the movement since then. Example: recorded (100,
            // 40), now (112, 40) gives horzDiff 12 and vertDiff 0.
            Point currentLocation = DragControl.Origin;
            double horzDiff = currentLocation.X - DragControlReferenceLocation.X;
            double vertDiff = currentLocation.Y - DragControlReferenceLocation.Y;

            // WORKAROUND: force update in X
            Popup.HorizontalOffset = horzDiff + 1;
            Popup.HorizontalOffset = horzDiff;
            // The selection frame's horizontal offset takes the horizontal difference, as the
            // popup's does.
            SelectionFrame.HorizontalOffset = horzDiff + 1;
            SelectionFrame.HorizontalOffset = horzDiff;

            // record position
            DragControlReferenceLocation = new Point(DragControlReferenceLocation.X + horzDiff, DragControlReferenceLocation.Y + vertDiff);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire more than once, so the drag control and window are looked up and
            // hooked only the first time.
            if (DragControl == null)
            {
                DragControl = this.FindAncestor<MelmedexDragControl>();
                if (DragControl != null)
                {
                    DragControl.LayoutUpdated += OnDragControlLayoutUpdated;
                    DragControlReferenceLocation = DragControl.Origin;
                }
            }

            if (HostWindow == null)
            {
                HostWindow = Window.GetWindow(this);
                if (HostWindow != null)
                {
                    WeakEventManager<Window, EventArgs>.AddHandler(HostWindow, "LocationChanged", OnWindowLocationChanged);
                }
            }
        }

        private void OnPopupMouseWheelEvent(object sender, MouseWheelEventArgs e)
        {
            IsSelectionByClicking = false;
            if (ScrollBehavior == MelmedexScrollBehavior.Slide)
            {
                // A negative delta (wheel towards the user) moves the panel down the list; a delta
                // of zero counts as scrolling up.
                if (e.Delta < 0)
                {
                    PopupPanelPosition += MouseScrollOffset;
                }
                else if (e.Delta >= 0)
                {
                    PopupPanelPosition -= MouseScrollOffset;
                }
            }
            else if (ScrollBehavior == MelmedexScrollBehavior.OneElement)
            {
                // With nothing selected the first wheel step only selects the first item.
                if (SelectedIndex < 0)
                {
                    SelectedIndex = 0;
                    return;
                }

                if (e.Delta < 0)
                {
                    ScrollDown();
                }
                else if (e.Delta > 0)
                {
                    ScrollUp();
                }
            }
        }

        private void OnPopupOpened(object sender, EventArgs e)
        {
            // The screen location when the popup opens is the reference that later offsets
            // subtract the control's movement from.
            LocationWhenOpened = this.TranslatePoint(new Point(0, 0), null);

            SetPopupWidthToMaximumItemWidth();

            var updatedOffsets = UpdateOffsets();
            PopupOffset = updatedOffsets.Item1;
            SelectionFrameOffset = updatedOffsets.Item2;

            // in the case the width of the popup is greater than the current width, the popup will
            // set its width in function of the popup child. Hence, save current width and apply back
            // on closed to restore it.
            PrePopupWidth = this.Width;
            this.Width = this.ActualWidth;

            if (DragControl != null)
            {
                DragControlReferenceLocation = DragControl.Origin;
            }
        }

        private void OnPopupClosed(object sender, EventArgs e)
        {
            this.Width = PrePopupWidth;

            // Delayed bindings are pushed to their sources at once when the popup closes so the
            // chosen value is not held back by the delay.
            UpdateBindingSourcesNow();
        }

        private void OnPopupSizeChanged(object sender, SizeChangedEventArgs e)
        {
            var updatedOffsets = UpdateOffsets();
            PopupOffset = updatedOffsets.Item1;
            SelectionFrameOffset = updatedOffsets.Item2;
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // This is a workaround to size correctly when the SIzeChanged event of the
            // component doesn't trigger due to being in a sticky user control.
            if (e.Property == IsDropDownOpenProperty && !IsDropDownOpen)
            {
                RaiseEvent(new RoutedEventArgs(SizeScopeBehavior.RefreshEvent));
            }

            // If MelmedexScrollBox lost focus update binding sources immediately.
            if (e.Property == IsKeyboardFocusWithinProperty)
            {
                if (!IsKeyboardFocusWithin)
                {
                    UpdateBindingSourcesNow();
                }
            }

            if (e.Property == FrameworkElement.DataContextProperty)
            {
                // When the item is detached from its data, the selection bindings are cleared so
                // they stop writing to the old source.
                if (DataContext == BindingOperations.DisconnectedSource)
                {
                    ClearSelectedPropertyBindings();
                }
            }

            base.OnPropertyChanged(e);
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);

            if (ShouldCenterOnSelectionChanged && IsPopupOpen)
            {
                ScrollToSelectedItemSmoothly();
            }
        }

        private void OnWindowLocationChanged(object sender, EventArgs e)
        {
            if (IsPopupOpen && (Popup != null))
            {
                // Setting the current offset again would be no change, so it is nudged by one
                // pixel and then restored to make both popups follow the moved window. The
                // selection frame is given the popup's horizontal offset, not its own.
                double horzDiff = Popup.HorizontalOffset;
                Popup.HorizontalOffset = horzDiff + 1;
                Popup.HorizontalOffset = horzDiff;
                SelectionFrame.HorizontalOffset = horzDiff + 1;
                SelectionFrame.HorizontalOffset = horzDiff;
            }
        }
        #endregion

        #region SelectedXXX Bindings
        /// <summary>
        /// Clears the bindings of the SelectedValue, SelectedIndex and SelectedItem
        /// properties of MelmedexScrollBox.
        /// </summary>
        protected void ClearSelectedPropertyBindings()
        {
            BindingOperations.ClearBinding(this, SelectedValueProperty);
            BindingOperations.ClearBinding(this, SelectedIndexProperty);
            BindingOperations.ClearBinding(this, SelectedItemProperty);
        }

        /// <summary>
        /// Sets the delay of the binding update for the SelectedValue, SelectedIndex
        /// and SelectedItem properties of MelmedexScrollBox.
        /// </summary>
        protected void SetSelectedPropertyBindingDelays()
        {
            SetBindingDelayForProperty(SelectedValueProperty);
            SetBindingDelayForProperty(SelectedIndexProperty);
            SetBindingDelayForProperty(SelectedItemProperty);
        }

        /// <summary>
        /// Updates the delay of the binding update of the specified dependency property.
        /// </summary>
        private void SetBindingDelayForProperty(DependencyProperty dependencyProperty)
        {
            var bindingExpression = GetBindingExpression(dependencyProperty);
            // A Binding cannot change after use, so a new one is built with the old source, path,
            // mode and trigger and only the delay changed. Other settings of the old binding are
            // not carried over.
            if ((bindingExpression?.ParentBinding != null) && (bindingExpression.ParentBinding.Delay != SelectedBindingDelay))
            {
                var bindingDelaySettings = new Binding
                {
                    Path = bindingExpression.ParentBinding.Path,
                    Mode = bindingExpression.ParentBinding.Mode,
                    UpdateSourceTrigger = bindingExpression.ParentBinding.UpdateSourceTrigger,
                    Delay = SelectedBindingDelay
                };
                if (bindingExpression.ParentBinding.Source != null)
                    bindingDelaySettings.Source = bindingExpression.ParentBinding.Source;
                else if (bindingExpression.ParentBinding.RelativeSource != null)
                    bindingDelaySettings.RelativeSource = bindingExpression.ParentBinding.RelativeSource;
                else if (bindingExpression.ParentBinding.ElementName != null)
                    bindingDelaySettings.ElementName = bindingExpression.ParentBinding.ElementName;
                BindingOperations.SetBinding(this, dependencyProperty, bindingDelaySettings);
            }
        }

        /// <summary>
        /// Forces update of the SelectedValue, SelectedIndex and SelectedItem properties.
        /// </summary>
        private void UpdateBindingSourcesNow()
        {
            UpdateBindingSourceForPropertyNow(SelectedValueProperty);
            UpdateBindingSourceForPropertyNow(SelectedIndexProperty);
            UpdateBindingSourceForPropertyNow(SelectedItemProperty);
        }

        /// <summary>
        /// Forces update of the specified dependency property.
        /// </summary>
        private void UpdateBindingSourceForPropertyNow(DependencyProperty dependencyProperty)
        {
            GetBindingExpression(dependencyProperty)?.UpdateSource();
        }
        #endregion

        #region FeaturesMethods
        /// <summary>
        /// Updates the current behavior adding the ItemsPanel property to either 
        /// a selector or a panel with offset.
        /// </summary>
        private void UpdateBehavior()
        {
            switch (ScrollBehavior)
            {
                case MelmedexScrollBehavior.OneElement:
                    var panelFramework = new FrameworkElementFactory(typeof(MelmedexScrollCenterPanel));
                    var indexBinding = new Binding { Path = new PropertyPath(SelectedIndexProperty), Source = this };
                    panelFramework.SetBinding(MelmedexScrollCenterPanel.IndexProperty, indexBinding);
                    // OneElement uses a center panel whose Index follows SelectedIndex; Slide uses
                    // a plain StackPanel moved by the panel position.
                    ItemsPanel = new ItemsPanelTemplate(panelFramework);
                    break;

                case MelmedexScrollBehavior.Slide:
                    var stackPanelFramework = new FrameworkElementFactory(typeof(StackPanel));
                    ItemsPanel = new ItemsPanelTemplate(stackPanelFramework);
                    break;
            }
        }

        /// <summary>
        /// Updates the popup offset and the selection frame offset
        /// </summary>
        public void UpdatePopupOffsets()
        {
            if (Popup == null)
                return;

            // update current offsets
            var updatedOffsets = UpdateOffsets();
            PopupOffset = updatedOffsets.Item1;
            SelectionFrameOffset = updatedOffsets.Item2;
        }

        /// <summary>
        /// Updates the popup and selection frame offsets.
        /// </summary>
        private (Vector, Vector) UpdateOffsets()
        {
            if (Popup == null)
                return (new Vector(), new Vector());

            // update popup
            if (ScrollBehavior == MelmedexScrollBehavior.Slide)
            {
                // compute min and max popup panel position
                MinimumPopupPanelPosition = Items.Count > 0 ? GetPopupPanelPosition(0) : 0;
                MaximumPopupPanelPosition = Items.Count > 0 ? GetPopupPanelPosition(Items.Count - 1) : 0;

                // update min and max boundaries to consider the selection frame
                var height = PopupChild.ActualHeight - SelectionFrameChild.ActualHeight;
                if (height < MaximumPopupPanelPosition && height > 0)
                {
                    MaximumPopupPanelPosition = height;
                }

                // Reassigning the position runs the coercion again against the new bounds.
                PopupPanelPosition = GetPopupPanelPosition();
            }

            // compute popup offset
            Vector popupOffset = GetPopupOffset();
            Vector selectionFrameOffset = GetSelectionFrameOffset(popupOffset.X);

            return (popupOffset, selectionFrameOffset);
        }

        /// <summary>
        /// Updates the selection frame offset.
        /// </summary>
        protected Vector GetSelectionFrameOffset(double popupOffsetX)
        {
            if (Popup == null)
                return new Vector();

            var offset = new Vector(0, 0);

            if (ScrollBehavior == MelmedexScrollBehavior.Slide)
            {
                var frameLocation = PopupChild.TranslatePoint(new Point(0, PopupPanelPosition), this);
                offset.X = frameLocation.X;
                offset.Y = frameLocation.Y;
            }
            else if (ScrollBehavior == MelmedexScrollBehavior.OneElement)
            {
                double headerHeight = 0.0;
                if (PopupHeader is FrameworkElement header)
                {
                    headerHeight = header.ActualHeight;
                }

                var frameLocation = PopupChild.TranslatePoint(new Point(0, 0), this);
                offset.X = frameLocation.X;
                // In OneElement mode the frame sits at the vertical centre of the popup child,
                // shifted by half the header height. Example: child 300 high, control 30 high,
                // header 20 gives 150 - 15 + 10 = 145 below the child's top.
                offset.Y = frameLocation.Y + (PopupChild.ActualHeight / 2d) - (this.ActualHeight / 2d) + (headerHeight / 2d);
            }

            // This overrides the X computed in either branch above, so the frame always lines up
            // horizontally with the popup.
            offset.X = popupOffsetX;

            // Popup child position
            var hostPointRelReference = this.TranslatePoint(new Point(0d, 0d), null);
            // Subtracting how far the control has moved since the popup opened keeps the frame at
            // the same screen spot. Example: opened at Y 200 and now at Y 230, the offset drops by
            // 30.
            offset.Y -= (hostPointRelReference.Y - LocationWhenOpened.Y);

            return offset;
        }

        /// <summary>
        /// Updates the popup offset.
        /// </summary>
        protected Vector GetPopupOffset()
        {
            if (Popup == null)
                return new Vector();

            var offset = new Vector(0, 0);

            if (ScrollBehavior == MelmedexScrollBehavior.Slide)
            {
                offset.Y = -PopupPanelPosition;
            }
            else if (ScrollBehavior == MelmedexScrollBehavior.OneElement)
            {
                double headerHeight = 0.0;
                if (PopupHeader is FrameworkElement header)
                {
                    headerHeight = header.ActualHeight;
                }

                // Centers the popup child on the control, the header pushing it up by half its
                // height. Example: child 300, control 30, header 20 gives -(300 - 30 + 20) / 2 =
                // -145.
                offset.Y = -(PopupChild.ActualHeight - this.ActualHeight + headerHeight) / 2d;
            }

            // With right-aligned menus the popup is shifted by the control's width.
            offset.X = SystemParameters.IsMenuDropRightAligned ? this.ActualWidth : 0;

            var hostPointRelReference = this.TranslatePoint(new Point(0d, 0d), null);
            // Both axes are corrected by the control's movement since the popup opened, as in
            // GetSelectionFrameOffset.
            return new Vector(offset.X - (hostPointRelReference.X - LocationWhenOpened.X), offset.Y - (hostPointRelReference.Y - LocationWhenOpened.Y));
        }

        /// <summary>
        /// Gets the popup panel position.
        /// </summary>
        protected double GetPopupPanelPosition(int index = -1)
        {
            double position = 0;
            // Returns 0 when there is nothing to measure: no popup, no items, or a popup child not
            // yet laid out.
            if ((Popup == null) || Items.Count == 0 || PopupChild.ActualWidth.IsEqualTo(0) || PopupChild.ActualHeight.IsEqualTo(0))
            {
                return position;
            }

            // -1 means the selected item, or the first one when nothing is selected.
            if (index == -1)
            {
                index = (SelectedIndex >= 0) ? SelectedIndex : 0;
            }

            // make sure index is between range
            if (index >= Items.Count)
            {
                index = 0;
            }

            var container = ItemContainerGenerator.ContainerFromIndex(index);
            if (ScrollBehavior == MelmedexScrollBehavior.Slide)
            {
                // When the container is not generated yet, the position stays 0.
                if (container is FrameworkElement element)
                {
                    var locationPopupParent = element.TranslatePoint(new Point(0d, 0d), PopupChild);
                    // The panel position places the item's centre level with the control's centre.
                    // Example: item at Y 120 and 40 high, control 30 high gives 120 + (40 - 30) /
                    // 2 = 125.
                    position = locationPopupParent.Y + (element.ActualHeight - this.ActualHeight) / 2d;
                }
            }

            return position;
        }

        /// <summary>
        /// Scrolls smoothly to the currently selected item.
        /// </summary>
        protected void ScrollToSelectedItemSmoothly()
        {
            if ((Popup == null) || (AnimationSpeed <= 0.0))
                return;

            var sb = BuildSmoothScrollStoryboard();
            // Frame selection is switched off only when a storyboard is started, and it is
            // switched back on by the storyboard's Completed handler.
            if (sb == null)
                return;

            IsFrameSelectionEnabled = false;
            sb.Begin();
        }

        /// <summary>
        /// Builds a smooth scroll storyboard.
        /// </summary>
        protected Storyboard BuildSmoothScrollStoryboard()
        {
            Storyboard sb = null;

            if (ScrollBehavior == MelmedexScrollBehavior.Slide)
            {
                double popupPanelStart = PopupPanelPosition;
                double popupPanelEnd = GetPopupPanelPosition(-1);
                double popupPanelOffsset = Math.Abs(popupPanelStart - popupPanelEnd);

                Duration duration = new Duration(TimeSpan.Zero);
                if (AnimationSpeed > 0.0)
                {
                    duration = TimeSpan.FromSeconds(popupPanelOffsset / AnimationSpeed);
                }

                // A zero duration is kept so a scroll that does not move ends at once; other
                // durations are clamped between the minimum and maximum. Example: 300 px at 150
                // px/s is 2 s, inside the 0.5 to 2 s default range.
                if (duration != TimeSpan.Zero && duration < AnimationMinimumDuration)
                    duration = AnimationMinimumDuration;
                if (duration > AnimationMaximumDuration)
                    duration = AnimationMaximumDuration;

                var da = new DoubleAnimation
                {
                    From = popupPanelStart,
                    Duration = duration,
                    To = popupPanelEnd,
                    FillBehavior = FillBehavior.Stop,
                    EasingFunction = AnimationEasingFunction
                };

                sb = new Storyboard();

                sb.Children.Add(da);
                Storyboard.SetTarget(da, this);
                Storyboard.SetTargetProperty(da, new PropertyPath(PopupPanelPositionProperty));

                // The popup stays open on lost mouse capture while the animation runs; Completed
                // clears this.
                KeepPopupOpen = true;
                sb.Completed += (s, e) =>
                {
                    KeepPopupOpen = false;
                    PopupPanelPosition = popupPanelEnd;
                    IsFrameSelectionEnabled = true;
                };
            }

            return sb;
        }

        /// <summary>
        /// Scroll up the options.
        /// </summary>
        public void ScrollUp()
        {
            var containersCount = ItemContainerGenerator.Items.Count;
            // At the first item, OneElement wraps to the last; Slide stays put.
            if (SelectedIndex == 0)
            {
                // Circular list.
                if (ScrollBehavior == MelmedexScrollBehavior.OneElement)
                {
                    SelectedIndex = containersCount - 1;
                }
            }
            else
            {
                SelectedIndex -= 1;
            }
        }

        /// <summary>
        /// Scroll down the options.
        /// </summary>
        public void ScrollDown()
        {
            var containersCount = ItemContainerGenerator.Items.Count;
            // At the last item, OneElement wraps to the first; Slide stays put.
            if (SelectedIndex + 1 == containersCount)
            {
                // Circular list.
                if (ScrollBehavior == MelmedexScrollBehavior.OneElement)
                {
                    SelectedIndex = 0;
                }
            }
            else
            {
                SelectedIndex += 1;
            }
        }

        /// <summary>
        /// Selects the item that is located under the SelectionFrame, if any.
        /// </summary>
        private void SelectItemInSelectionFrame()
        {
            if (SelectionFrame.IsOpen)
            {
                foreach (var item in Items)
                {
                    if (ItemContainerGenerator.ContainerFromItem(item) is MelmedexScrollBoxItem container)
                    {
                        // An item counts as under the frame when its vertical midpoint falls
                        // within the frame's height; the first such item in Items order wins.
                        var pos = container.TranslatePoint(new Point(0, container.ActualHeight / 2), SelectionFrameChild);
                        if (pos.Y >= 0 && pos.Y <= SelectionFrameChild.ActualHeight)
                        {
                            // Centring is switched off around this selection so that choosing the
                            // item under the frame does not start a scroll that would move the
                            // frame again.
                            ShouldCenterOnSelectionChanged = false;
                            container.IsSelected = true;
                            ShouldCenterOnSelectionChanged = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the popup width to the maximum item width. Updates popup and selection frame sizes.
        /// </summary>
        private void SetPopupWidthToMaximumItemWidth()
        {
            double expectedWidth = 0;

            // get max item width
            for (int index = 0; index < Items.Count; ++index)
            {
                if (ItemContainerGenerator.ContainerFromIndex(index) is MelmedexScrollBoxItem container)
                {
                    // Each container is measured with unbounded space so its desired width is its
                    // natural width, not one clipped by the popup.
                    container.Measure(new Size(double.MaxValue, double.MaxValue));
                    if (container.DesiredSize.Width > expectedWidth)
                    {
                        expectedWidth = container.DesiredSize.Width;
                    }
                }
            }

            // consider padding and border thickness
            expectedWidth += DropdownBorderThickness.Left + DropdownBorderThickness.Right;
            expectedWidth += DropdownPadding.Left + DropdownPadding.Right;

            // update popup
            if (expectedWidth < ActualWidth)
            {
                expectedWidth = ActualWidth;
            }

            PopupChild.Width = expectedWidth;
            SelectionFrame.Width = expectedWidth;
        }

        public bool IsFrameSelectionEnabled { get; protected set; } = true;

        protected bool ShouldCenterOnSelectionChanged { get; set; } = true;
        #endregion
    }
}

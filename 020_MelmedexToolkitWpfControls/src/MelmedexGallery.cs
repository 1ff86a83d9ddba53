/*
 * Implements a paged gallery on top of the toolkit's tab control, where CurrentPosition is the
 * index of the first visible item. The scroll commands, the mouse wheel and collection changes
 * move it, and CoerceCurrentPosition clamps it. One previewed container is chosen, with text
 * editing first, then an open context menu, then mouse-over. Setting ItemContainerPreviewing
 * copies that container's data into PreviewItem and PreviewContent and slides a frame rectangle to
 * it on a canvas, and page scrolling freezes the frame until scrolling stops. Clicking an item
 * selects it and runs SelectionCompleted, and so does a click outside the gallery's group when
 * GroupName is set.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

using Melmedex.Toolkit.Wpf.Extensions;
using Melmedex.Toolkit.Wpf.Extensions.Events;

using Boolean = System.Boolean;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Tab control whose items are shown as pages of gallery items with a moving preview frame. The
    /// template supplies a Canvas that hosts the frame, the ItemsPresenter, and the Rectangle used
    /// as the frame. OnApplyTemplate leaves any part that is missing or of another type unassigned.
    /// </summary>
    [TemplatePart(Name = "PART_ItemsCanvas", Type = typeof(Canvas))]
    [TemplatePart(Name = "PART_ItemsPresenter", Type = typeof(ItemsPresenter))]
    [TemplatePart(Name = "PART_PreviewFrame", Type = typeof(Rectangle))]
    public class MelmedexGallery : MelmedexTabControl
    {
        public static readonly DependencyProperty ContentMarginProperty = DependencyProperty.Register("ContentMargin", typeof(Thickness), typeof(MelmedexGallery), new FrameworkPropertyMetadata(new Thickness()));
        /// <summary>
        /// Number of items in the current page. CoerceCurrentPosition and the scroll commands read
        /// it, and this class never writes it.
        /// </summary>
        public static readonly DependencyProperty CurrentPageSizeProperty = DependencyProperty.Register("CurrentPageSize", typeof(Int32), typeof(MelmedexGallery), new FrameworkPropertyMetadata(0));
        /// <summary>
        /// Index of the first item of the visible page, or NoCurrentPosition while there are no
        /// items. It is not coerced on set, so writers here pass values through
        /// CoerceCurrentPosition, except the Reset case, which assigns SelectedIndex directly.
        /// </summary>
        public static readonly DependencyProperty CurrentPositionProperty = DependencyProperty.Register("CurrentPosition", typeof(Int32), typeof(MelmedexGallery), new FrameworkPropertyMetadata(NoCurrentPosition));
        public static readonly DependencyProperty ItemContextMenuProperty = DependencyProperty.Register("ItemContextMenu", typeof(MelmedexContextMenu), typeof(MelmedexGallery), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Page size limit. AffectsMeasure re-measures the gallery when it changes, and the Reset
        /// handler uses it to decide whether the selected item already lies in the first page.
        /// </summary>
        public static readonly DependencyProperty MaximumPageSizeProperty = DependencyProperty.Register("MaximumPageSize", typeof(Int32), typeof(MelmedexGallery), new FrameworkPropertyMetadata(6, FrameworkPropertyMetadataOptions.AffectsMeasure));
        public static readonly DependencyProperty NavigationBackgroundProperty = DependencyProperty.Register("NavigationBackground", typeof(Brush), typeof(MelmedexGallery), new FrameworkPropertyMetadata(Brushes.Black));
        public static readonly DependencyProperty NavigationMarginProperty = DependencyProperty.Register("NavigationMargin", typeof(Thickness), typeof(MelmedexGallery), new FrameworkPropertyMetadata(new Thickness()));
        public static readonly DependencyProperty PreLeftNavigationButtonContentProperty = DependencyProperty.Register("PreLeftNavigationButtonContent", typeof(Object), typeof(MelmedexGallery), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty PostLeftNavigationButtonContentProperty = DependencyProperty.Register("PostLeftNavigationButtonContent", typeof(Object), typeof(MelmedexGallery), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty PreRightNavigationButtonContentProperty = DependencyProperty.Register("PreRightNavigationButtonContent", typeof(Object), typeof(MelmedexGallery), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty PostRightNavigationButtonContentProperty = DependencyProperty.Register("PostRightNavigationButtonContent", typeof(Object), typeof(MelmedexGallery), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty PreviewContentProperty = DependencyProperty.Register("PreviewContent", typeof(Object), typeof(MelmedexGallery), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty PreviewFrameBorderBrushProperty = DependencyProperty.Register("PreviewFrameBorderBrush", typeof(Brush), typeof(MelmedexGallery), new FrameworkPropertyMetadata(Brushes.White));
        public static readonly DependencyProperty PreviewFrameBorderThicknessProperty = DependencyProperty.Register("PreviewFrameBorderThickness", typeof(Double), typeof(MelmedexGallery), new FrameworkPropertyMetadata(1.0));
        public static readonly DependencyProperty PreviewItemProperty = DependencyProperty.Register("PreviewItem", typeof(Object), typeof(MelmedexGallery), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Command run with a null parameter when a click selects an item, or, with a GroupName,
        /// when a click lands outside the group. No metadata is given, so it defaults to null, and
        /// then nothing is executed.
        /// </summary>
        public static readonly DependencyProperty SelectionCompletedProperty = DependencyProperty.Register("SelectionCompleted", typeof(ICommand), typeof(MelmedexGallery));

        /// <summary>
        /// Easing for the preview frame's slide. The QuarticEase here is the metadata default, so
        /// one instance is shared by every gallery that does not set its own.
        /// </summary>
        public static readonly DependencyProperty PreviewFrameAnimationEasingFunctionProperty = DependencyProperty.Register("PreviewFrameAnimationEasingFunction", typeof(EasingFunctionBase), typeof(MelmedexGallery), new PropertyMetadata(new QuarticEase() { EasingMode = EasingMode.EaseInOut }));
        /// <summary>
        /// Speed of the preview frame in device-independent units per second. MovePreviewFrame
        /// divides the horizontal distance by it to get the duration and then clamps that between
        /// the minimum and maximum durations below. A value of zero or less makes the frame jump
        /// instead of animate.
        /// </summary>
        public static readonly DependencyProperty PreviewFrameAnimationSpeedProperty = DependencyProperty.Register("PreviewFrameAnimationSpeed", typeof(Double), typeof(MelmedexGallery), new PropertyMetadata(300.0));
        public static readonly DependencyProperty PreviewFrameMaximumAnimationDurationProperty = DependencyProperty.Register("PreviewFrameMaximumAnimationDuration", typeof(Duration), typeof(MelmedexGallery), new PropertyMetadata(new Duration(TimeSpan.FromMilliseconds(2000.0))));
        public static readonly DependencyProperty PreviewFrameMinimumAnimationDurationProperty = DependencyProperty.Register("PreviewFrameMinimumAnimationDuration", typeof(Duration), typeof(MelmedexGallery), new PropertyMetadata(new Duration(TimeSpan.FromMilliseconds(500.0))));

        public static readonly DependencyProperty ScrollingAnimationEasingFunctionProperty = DependencyProperty.Register("ScrollingAnimationEasingFunction", typeof(EasingFunctionBase), typeof(MelmedexGallery), new PropertyMetadata(new QuarticEase() { EasingMode = EasingMode.EaseInOut }));
        public static readonly DependencyProperty ScrollingAnimationSpeedProperty = DependencyProperty.Register("ScrollingAnimationSpeed", typeof(Double), typeof(MelmedexGallery), new PropertyMetadata(300.0));
        public static readonly DependencyProperty ScrollingMaximumAnimationDurationProperty = DependencyProperty.Register("ScrollingMaximumAnimationDuration", typeof(Duration), typeof(MelmedexGallery), new PropertyMetadata(new Duration(TimeSpan.FromMilliseconds(2000.0))));
        public static readonly DependencyProperty ScrollingMinimumAnimationDurationProperty = DependencyProperty.Register("ScrollingMinimumAnimationDuration", typeof(Duration), typeof(MelmedexGallery), new PropertyMetadata(new Duration(TimeSpan.FromMilliseconds(500.0))));

        /// <summary>
        /// Inherited attached property, so an element gets the gallery's group name unless it sets
        /// its own. OnClickOutsideOfVisualHelper treats a click on any element with the same name
        /// as inside the gallery, so that click does not run SelectionCompleted.
        /// </summary>
        public static readonly DependencyProperty GroupNameProperty = DependencyProperty.RegisterAttached("GroupName", typeof(String), typeof(MelmedexGallery), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
        /// <summary>
        /// Inherited attached property. When it resolves to true on the clicked element,
        /// ItemsMouseDownHelper neither selects the item nor runs SelectionCompleted.
        /// </summary>
        public static readonly DependencyProperty IgnoreClickForSelectProperty = DependencyProperty.RegisterAttached("IgnoreClickForSelect", typeof(Boolean), typeof(MelmedexGallery), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Value of CurrentPosition when the gallery has no items. It is also the default and what
        /// CoerceCurrentPosition returns for an empty collection.
        /// </summary>
        public const Int32 NoCurrentPosition = -1;

        /// <summary>
        /// Backing field of ItemContainerPreviewing. It is only assigned through the property
        /// setter, so the preview item, content and frame follow every change.
        /// </summary>
        private MelmedexGalleryItem _itemContainerPreviewing;

        static MelmedexGallery()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexGallery), new FrameworkPropertyMetadata(typeof(MelmedexGallery)));
        }

        public MelmedexGallery()
        {
            // Handlers for visibility and for item mouse-over and text-editing changes are
            // attached once here. Visibility drives the click-outside registration in
            // OnIsVisibleChanged.
            IsVisibleChanged += OnIsVisibleChanged;
            MelmedexGalleryItem.AddIsMouseOverChangedHandler(this, OnGalleryItemIsMouseOverChanged);
            MelmedexGalleryItem.AddIsTextEditingChangedHandler(this, OnGalleryItemIsTextEditingChanged);
            // Items is subscribed through the weak event manager, so this handler does not let the
            // collection hold the gallery strongly. OnItemsCollectionChanged keeps CurrentPosition
            // and the preview in step with inserts, removals and resets.
            INotifyCollectionChanged itemsSource = Items;
            if (itemsSource != null)
                WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler(itemsSource,
                                                                                                        "CollectionChanged",
                                                                                                        OnItemsCollectionChanged);
            // Scrolling state is raised by a MelmedexPageScrollPanel inside the gallery and
            // reaches it as a routed event.
            AddHandler(MelmedexPageScrollPanel.IsScrollingChangedEvent, new RoutedEventHandler(OnIsScrollingChanged));
        }

        public Thickness ContentMargin
        {
            get => (Thickness)GetValue(ContentMarginProperty);
            set => SetValue(ContentMarginProperty, value);
        }

        public Int32 CurrentPageSize
        {
            get => (Int32)GetValue(CurrentPageSizeProperty);
            set => SetValue(CurrentPageSizeProperty, value);
        }

        public Int32 CurrentPosition
        {
            get => (Int32)GetValue(CurrentPositionProperty);
            set => SetValue(CurrentPositionProperty, value);
        }

        public MelmedexContextMenu ItemContextMenu
        {
            get => (MelmedexContextMenu)GetValue(ItemContextMenuProperty);
            set => SetValue(ItemContextMenuProperty, value);
        }

        public Int32 MaximumPageSize
        {
            get => (Int32)GetValue(MaximumPageSizeProperty);
            set => SetValue(MaximumPageSizeProperty, value);
        }

        public Brush NavigationBackground
        {
            get => (Brush)GetValue(NavigationBackgroundProperty);
            set => SetValue(NavigationBackgroundProperty, value);
        }

        public Thickness NavigationMargin
        {
            get => (Thickness)GetValue(NavigationMarginProperty);
            set => SetValue(NavigationMarginProperty, value);
        }

        public Object PreLeftNavigationButtonContent
        {
            get => GetValue(PreLeftNavigationButtonContentProperty);
            set => SetValue(PreLeftNavigationButtonContentProperty, value);
        }

        public Object PostLeftNavigationButtonContent
        {
            get => GetValue(PostLeftNavigationButtonContentProperty);
            set => SetValue(PostLeftNavigationButtonContentProperty, value);
        }

        public Object PreRightNavigationButtonContent
        {
            get => GetValue(PreRightNavigationButtonContentProperty);
            set => SetValue(PreRightNavigationButtonContentProperty, value);
        }

        public Object PostRightNavigationButtonContent
        {
            get => GetValue(PostRightNavigationButtonContentProperty);
            set => SetValue(PostRightNavigationButtonContentProperty, value);
        }

        public Object PreviewContent
        {
            get => GetValue(PreviewContentProperty);
            set => SetValue(PreviewContentProperty, value);
        }

        public Brush PreviewFrameBorderBrush
        {
            get => (Brush)GetValue(PreviewFrameBorderBrushProperty);
            set => SetValue(PreviewFrameBorderBrushProperty, value);
        }

        public Double PreviewFrameBorderThickness
        {
            get => (Double)GetValue(PreviewFrameBorderThicknessProperty);
            set => SetValue(PreviewFrameBorderThicknessProperty, value);
        }

        public Object PreviewItem
        {
            get => GetValue(PreviewItemProperty);
            set => SetValue(PreviewItemProperty, value);
        }

        public ICommand SelectionCompleted
        {
            get => (ICommand)GetValue(SelectionCompletedProperty);
            set => SetValue(SelectionCompletedProperty, value);
        }

        public EasingFunctionBase PreviewFrameAnimationEasingFunction
        {
            get => (EasingFunctionBase)GetValue(PreviewFrameAnimationEasingFunctionProperty);
            set => SetValue(PreviewFrameAnimationEasingFunctionProperty, value);
        }

        public Double PreviewFrameAnimationSpeed
        {
            get => (Double)GetValue(PreviewFrameAnimationSpeedProperty);
            set => SetValue(PreviewFrameAnimationSpeedProperty, value);
        }

        public Duration PreviewFrameMaximumAnimationDuration
        {
            get => (Duration)GetValue(PreviewFrameMaximumAnimationDurationProperty);
            set => SetValue(PreviewFrameMaximumAnimationDurationProperty, value);
        }

        public Duration PreviewFrameMinimumAnimationDuration
        {
            get => (Duration)GetValue(PreviewFrameMinimumAnimationDurationProperty);
            set => SetValue(PreviewFrameMinimumAnimationDurationProperty, value);
        }

        public EasingFunctionBase ScrollingAnimationEasingFunction
        {
            get => (EasingFunctionBase)GetValue(ScrollingAnimationEasingFunctionProperty);
            set => SetValue(ScrollingAnimationEasingFunctionProperty, value);
        }

        public Double ScrollingAnimationSpeed
        {
            get => (Double)GetValue(ScrollingAnimationSpeedProperty);
            set => SetValue(ScrollingAnimationSpeedProperty, value);
        }

        public Duration ScrollingMaximumAnimationDuration
        {
            get => (Duration)GetValue(ScrollingMaximumAnimationDurationProperty);
            set => SetValue(ScrollingMaximumAnimationDurationProperty, value);
        }

        public Duration ScrollingMinimumAnimationDuration
        {
            get => (Duration)GetValue(ScrollingMinimumAnimationDurationProperty);
            set => SetValue(ScrollingMinimumAnimationDurationProperty, value);
        }

        public String GroupName
        {
            get => (String)GetValue(GroupNameProperty);
            set => SetValue(GroupNameProperty, value);
        }

        public Boolean IgnoreClickForSelect
        {
            get => (Boolean)GetValue(IgnoreClickForSelectProperty);
            set => SetValue(IgnoreClickForSelectProperty, value);
        }

        /// <summary>
        /// Mirrors the page scroll panel's state. While it is true, MovePreviewFrame returns at
        /// once, so the frame stays where HaltPreviewFrameAnimation froze it.
        /// </summary>
        public Boolean IsScrolling { get; protected set; }
        /// <summary>
        /// Container whose context menu is open. While it is set, UpdatePreviewContainer keeps the
        /// preview on it regardless of the mouse.
        /// </summary>
        public MelmedexGalleryItem ItemContainerContextMenuOpen { get; protected set; }
        /// <summary>
        /// Container currently under the pointer. It is the fallback preview when no container is
        /// text editing or has its menu open.
        /// </summary>
        public MelmedexGalleryItem ItemContainerMouseOver { get; set; }

        /// <summary>
        /// Container whose item is shown in the preview. The setter acts only on a real change,
        /// then copies its data into PreviewItem and PreviewContent and repositions the frame.
        /// Setting IsPreviewing on containers is left to the callers.
        /// </summary>
        protected MelmedexGalleryItem ItemContainerPreviewing
        {
            get => _itemContainerPreviewing;
            set
            {
                if (_itemContainerPreviewing != value)
                {
                    _itemContainerPreviewing = value;
                    UpdatePreviewItem(value);
                }
            }
        }

        /// <summary>
        /// Container in text-editing mode. Like the context-menu container, it takes precedence
        /// over mouse-over for the preview.
        /// </summary>
        public MelmedexGalleryItem ItemContainerTextEditing { get; protected set; }
        protected Canvas ItemsCanvas { get; set; }
        protected ItemsPresenter ItemsPresenter { get; set; }
        /// <summary>
        /// Last animation started on the frame's Canvas.Left. HaltPreviewFrameAnimation does
        /// nothing while it is still null, that is, before the frame has ever been animated.
        /// </summary>
        private DoubleAnimation PreviewFrameAnimation { get; set; }
        protected Rectangle PreviewFrame { get; set; }

        public static String GetGroupName(DependencyObject obj)
        {
            return (String)obj.GetValue(GroupNameProperty);
        }

        public static void SetGroupName(DependencyObject obj, String value)
        {
            obj.SetValue(GroupNameProperty, value);
        }

        public static Boolean GetIgnoreClickForSelect(DependencyObject obj)
        {
            return (Boolean)obj.GetValue(IgnoreClickForSelectProperty);
        }

        public static void SetIgnoreClickForSelect(DependencyObject obj, Boolean value)
        {
            obj.SetValue(IgnoreClickForSelectProperty, value);
        }

        /// <summary>
        /// Going back one page first clears the preview, so the frame does not stay on an item that
        /// scrolls away. It then moves CurrentPosition back by the page size, clamped at 0:
        /// position 3 with page size 4 becomes 0.
        /// </summary>
        protected override void ExecuteDecrementScrollOffsetCommand(Object sender, ExecutedRoutedEventArgs e)
        {
            if (ItemContainerPreviewing != null)
                ItemContainerPreviewing.IsPreviewing = false;
            ItemContainerPreviewing = null;
            CurrentPosition = CoerceCurrentPosition(CurrentPosition - CurrentPageSize);
        }

        /// <summary>
        /// Going forward one page clears the preview the same way, then moves by the page size,
        /// clamped so the last page is full. With 10 items and page size 4, position 4 computes to
        /// 8 and is clamped to 6.
        /// </summary>
        protected override void ExecuteIncrementScrollOffsetCommand(Object sender, ExecutedRoutedEventArgs e)
        {
            if (ItemContainerPreviewing != null)
                ItemContainerPreviewing.IsPreviewing = false;
            ItemContainerPreviewing = null;
            CurrentPosition = CoerceCurrentPosition(CurrentPosition + CurrentPageSize);
        }

        /// <summary>
        /// Gallery items placed directly in Items act as their own containers. Anything else gets a
        /// MelmedexGalleryItem from GetContainerForItemOverride.
        /// </summary>
        protected override Boolean IsItemItsOwnContainerOverride(Object item)
        {
            return item is MelmedexGalleryItem;
        }

        /// <summary>
        /// New containers take the ItemContextMenu that is current when they are generated.
        /// Containers created before that property changes keep the menu they were given.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MelmedexGalleryItem { ContextMenu = ItemContextMenu };
        }

        /// <summary>
        /// Right-button presses are skipped so the context menu can open without selecting the
        /// item. Otherwise the event is marked handled only when the helper selected an item.
        /// </summary>
        protected override void ItemsMouseDown(Object sender, MouseButtonEventArgs e)
        {
            if (e.RightButton == MouseButtonState.Pressed)
                return;
            if (ItemsMouseDownHelper(e.OriginalSource))
                e.Handled = true;
        }

        /// <summary>
        /// Click selection applies only when IsClosedOnSelectedTabClicked is true. The clicked
        /// element must be a FrameworkElement inside a MelmedexTabItem and must not carry
        /// IgnoreClickForSelect. The container's index becomes SelectedIndex, and only then does
        /// SelectionCompleted run, so the command runs after the selection has changed.
        /// </summary>
        protected Boolean ItemsMouseDownHelper(Object mousedDownElement)
        {
            if (mousedDownElement is FrameworkElement element && IsClosedOnSelectedTabClicked)
            {
                MelmedexTabItem tabItem = element.FindParent<MelmedexTabItem>();
                if (GetIgnoreClickForSelect(element))
                    return false;
                if (tabItem != null)
                {
                    Int32 containerIndex = ItemContainerGenerator.IndexFromContainer(tabItem);
                    SelectedIndex = containerIndex;
                    ExecuteSelectionCompletedCommand();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Left empty, so the base tab control's handling of IsOpen changes does not run for the
        /// gallery.
        /// </summary>
        protected override void IsOpenPropertyChanged(Boolean value) { }

        /// <summary>
        /// Each part is looked up by name and kept only if it has the expected type. The canvas and
        /// presenter are taken before the frame because MovePreviewFrame runs as soon as the frame
        /// is found, translates into ItemsCanvas, and may test ItemsPresenter.
        /// </summary>
        public override void OnApplyTemplate()
        {
            if (Template.FindName("PART_ItemsCanvas", this) is Canvas itemsCanvas)
                ItemsCanvas = itemsCanvas;
            if (Template.FindName("PART_ItemsPresenter", this) is ItemsPresenter itemsPresenter)
                ItemsPresenter = itemsPresenter;
            if (Template.FindName("PART_PreviewFrame", this) is Rectangle previewFrame)
            {
                PreviewFrame = previewFrame;
                MovePreviewFrame();
            }
            base.OnApplyTemplate();
        }

        /// <summary>
        /// The wheel moves by one item rather than a page. A zero or positive delta moves back one
        /// and a negative delta moves forward one, each clamped by CoerceCurrentPosition, and the
        /// base handler is not called.
        /// </summary>
        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            CurrentPosition = e.Delta >= 0 ? CoerceCurrentPosition(CurrentPosition - 1) : CoerceCurrentPosition(CurrentPosition + 1);
        }

        /// <summary>
        /// When ItemContextMenu is replaced, the old menu's Opened and Closed handlers are removed
        /// before the new menu's are added, so a swapped-out menu no longer reports to this
        /// gallery. The new menu also gets this gallery as its ReferenceElement.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.Property == ItemContextMenuProperty)
            {
                if (e.OldValue is MelmedexContextMenu oldContextMenu)
                {
                    oldContextMenu.Opened -= OnItemContextMenuOpened;
                    oldContextMenu.Closed -= OnItemContextMenuClosed;
                }
                if (e.NewValue != null)
                {
                    ItemContextMenu.Opened += OnItemContextMenuOpened;
                    ItemContextMenu.Closed += OnItemContextMenuClosed;
                    ItemContextMenu.ReferenceElement = this;
                }
            }
            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// When the selection becomes empty while items exist, the first item is selected again, so
        /// a non-empty gallery keeps a selection.
        /// </summary>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            if (SelectedItem == null && Items.Count >= 1)
                SelectedItem = Items[0];
            base.OnSelectionChanged(e);
        }

        /// <summary>
        /// Both scroll buttons follow IsOverflowing alone, so they appear together whenever content
        /// overflows, even on the first or last page.
        /// </summary>
        protected override void UpdateShowScrollButtons()
        {
            ShowMinimumScrollButton = IsOverflowing;
            ShowMaximumScrollButton = IsOverflowing;
        }

        private void OnClickOutsideOfVisual()
        {
            OnClickOutsideOfVisualHelper(Mouse.DirectlyOver);
        }

        /// <summary>
        /// A click on an element whose inherited GroupName equals this gallery's counts as inside
        /// the group and is ignored. Any other target runs SelectionCompleted, including null or an
        /// object that is not a DependencyObject.
        /// </summary>
        protected void OnClickOutsideOfVisualHelper(Object mouseDirectlyOver)
        {
            if (mouseDirectlyOver is DependencyObject mouseOver && GetGroupName(mouseOver) == GroupName)
                return;
            ExecuteSelectionCompletedCommand();
        }

        private void OnGalleryItemIsMouseOverChanged(Object sender,
                                                     RoutedEventArgs e)
        {
            // Only gallery items raising the event are processed, but the event is marked handled
            // in every case, so it stops bubbling here.
            if (e.OriginalSource is MelmedexGalleryItem galleryItem)
                OnGalleryItemIsMouseOverChangedHelper(galleryItem, galleryItem.IsMouseOver);
            e.Handled = true;
        }

        /// <summary>
        /// Entering an item records it as the mouse-over container. Leaving clears the record only
        /// if it still names that item, so a leave that arrives after the next item's enter does
        /// not wipe the newer value. The preview is then recomputed for the item that changed.
        /// </summary>
        protected void OnGalleryItemIsMouseOverChangedHelper(MelmedexGalleryItem galleryItem,
                                                             Boolean isMouseOver)
        {
            if (isMouseOver)
                ItemContainerMouseOver = galleryItem;
            else if (galleryItem == ItemContainerMouseOver)
                ItemContainerMouseOver = null;
            UpdatePreviewContainer(galleryItem);
        }

        private void OnGalleryItemIsTextEditingChanged(Object sender,
                                                       RoutedEventArgs e)
        {
            // Text editing follows the mouse-over pattern: the editing container is recorded, or
            // cleared when editing ends on it. The preview is then recomputed, so editing pins the
            // preview to that item.
            if (e.OriginalSource is MelmedexGalleryItem galleryItem)
            {
                if (galleryItem.IsTextEditing)
                    ItemContainerTextEditing = galleryItem;
                else if (ItemContainerTextEditing == galleryItem)
                    ItemContainerTextEditing = null;
                UpdatePreviewContainer(galleryItem);
            }
        }

        private void OnIsScrollingChanged(Object sender,
                                          RoutedEventArgs e)
        {
            // The frame's slide stops at its current spot when the panel starts scrolling. When
            // scrolling ends, the frame moves toward the previewed item's new position.
            if (e.OriginalSource is MelmedexPageScrollPanel panel)
            {
                IsScrolling = panel.IsScrolling;
                if (IsScrolling)
                    HaltPreviewFrameAnimation();
                else
                    MovePreviewFrame();
            }
        }

        private void OnIsVisibleChanged(Object sender,
                                        DependencyPropertyChangedEventArgs e)
        {
            // Galleries without a group never register for outside clicks. With a group, the
            // handler is added while the gallery is visible and removed when it is hidden, through
            // the IContainerEvents service resolved from the toolkit container.
            if (GroupName == null)
                return;
            Boolean isVisible = (Boolean)e.NewValue;
            IContainerEvents container = ToolkitContainer.Instance.Resolve<IContainerEvents>();
            if (isVisible)
                container.AddClickOutsideOfVisualEventHandler(this, OnClickOutsideOfVisual);
            else
                container.RemoveClickOutsideOfVisualEventHandler(this, OnClickOutsideOfVisual);
        }

        /// <summary>
        /// The menu's DataContext is taken as the item it was opened for and mapped back to its
        /// container. On close, that item becomes the mouse-over container again and the preview is
        /// recomputed, which keeps the preview on it unless another container is text editing.
        /// </summary>
        private void OnItemContextMenuClosed(Object sender, 
                                             RoutedEventArgs e)
        {
            if (sender is ContextMenu contextMenu)
            {
                Object contextMenuTarget = contextMenu.DataContext;
                if (contextMenuTarget != null &&
                    ItemContainerGenerator.ContainerFromItem(contextMenuTarget) is MelmedexGalleryItem galleryItem)
                {
                    galleryItem.IsContextMenuOpen = false;
                    ItemContainerContextMenuOpen = null;
                    ItemContainerMouseOver = galleryItem;
                    UpdatePreviewContainer(galleryItem);
                }
            }
        }

        private void OnItemContextMenuOpened(Object sender,
                                             RoutedEventArgs e)
        {
            if (sender is ContextMenu contextMenu)
                OnItemContextMenuOpenedHelper(contextMenu);
        }

        /// <summary>
        /// Opening a menu for an item marks its container and pins the preview to it until the menu
        /// closes. A menu whose DataContext is null or is not an item of this gallery changes
        /// nothing.
        /// </summary>
        protected void OnItemContextMenuOpenedHelper(ContextMenu contextMenu)
        {
            Object contextMenuTarget = contextMenu.DataContext;
            if (contextMenuTarget != null &&
                ItemContainerGenerator.ContainerFromItem(contextMenuTarget) is MelmedexGalleryItem galleryItem)
            {
                galleryItem.IsContextMenuOpen = true;
                ItemContainerContextMenuOpen = galleryItem;
                UpdatePreviewContainer(galleryItem);
            }
        }

        private void OnItemsCollectionChanged(Object sender,
                                              NotifyCollectionChangedEventArgs e)
        {
            // Replace and Move actions leave CurrentPosition and the preview unchanged.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // The first insertion into a gallery with no position shows the first page.
                    // Inserts before the current position shift it by the number inserted, so the
                    // same first item stays visible: inserting 2 items at index 1 with position 5
                    // gives 7, uncoerced.
                    if (CurrentPosition == NoCurrentPosition)
                        CurrentPosition = 0;
                    else if (e.NewStartingIndex < CurrentPosition &&
                             e.NewItems != null)
                        CurrentPosition += e.NewItems.Count;
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // A removal drops the context-menu container. For items removed before the
                    // position, it moves back by the count with clamping: removing 3 items at
                    // index 0 with position 4 gives 1. The preview frame is then hidden and the
                    // preview item and content cleared.
                    ItemContainerContextMenuOpen = null;
                    if (e.OldStartingIndex < CurrentPosition &&
                        e.OldItems != null)
                        CurrentPosition = CoerceCurrentPosition(CurrentPosition - e.OldItems.Count);
                    if (PreviewFrame != null)
                        PreviewFrame.Visibility = Visibility.Hidden;
                    PreviewItem = null;
                    PreviewContent = null;
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // After a reset, an empty gallery has no position. Otherwise the first page is
                    // shown unless the selected index is at or beyond MaximumPageSize; then the
                    // page starts at the selected item, so with the default size 6 a selected
                    // index of 8 gives position 8, uncoerced.
                    if (Items.Count == 0)
                        CurrentPosition = NoCurrentPosition;
                    else if (SelectedIndex == -1 || SelectedIndex < MaximumPageSize)
                        CurrentPosition = 0;
                    else
                        CurrentPosition = SelectedIndex;
                    break;
            }
        }

        /// <summary>
        /// Clamps a position into the range where a full page fits. An empty gallery gives
        /// NoCurrentPosition and negatives give 0. Values past Items.Count minus CurrentPageSize
        /// give that limit, or 0 when all items fit in one page, so with 3 items and page size 4
        /// every value gives 0.
        /// </summary>
        protected Int32 CoerceCurrentPosition(Int32 value)
        {
            if (Items.Count == 0)
                return NoCurrentPosition;
            if (value < 0)
                return 0;
            if (value > Items.Count - CurrentPageSize)
                return Items.Count <= CurrentPageSize ? 0 : Items.Count - CurrentPageSize;
            return value;
        }

        private void ExecuteSelectionCompletedCommand()
        {
            ICommand command = SelectionCompleted;
            command?.Execute(null);
        }

        /// <summary>
        /// Reads the frame's current Left, which includes the running animation's value, then
        /// removes the animation from Canvas.LeftProperty and writes that value back locally. The
        /// frame therefore stops where it is instead of returning to its base value.
        /// </summary>
        private void HaltPreviewFrameAnimation()
        {
            if (PreviewFrameAnimation == null)
                return;
            Double left = Canvas.GetLeft(PreviewFrame);
            PreviewFrameAnimation.BeginTime = null;
            PreviewFrame.BeginAnimation(Canvas.LeftProperty, null);
            Canvas.SetLeft(PreviewFrame, left);
        }

        private void MovePreviewFrame()
        {
            // Nothing moves while the page panel is scrolling. OnIsScrollingChanged calls this
            // again when scrolling ends.
            if (IsScrolling)
                return;
            if (ItemContainerPreviewing != null)
            {
                // The frame takes the size of the previewed container's header border and that
                // border's position within ItemsCanvas. Only the vertical position is set
                // directly; the horizontal one may animate.
                PreviewFrame.Width = ItemContainerPreviewing.PartHeaderBorder.ActualWidth;
                PreviewFrame.Height = ItemContainerPreviewing.PartHeaderBorder.ActualHeight;
                Point coordinate = ItemContainerPreviewing.PartHeaderBorder.TranslatePoint(new Point(), ItemsCanvas);
                Canvas.SetTop(PreviewFrame, coordinate.Y);
                Double left = Canvas.GetLeft(PreviewFrame);
                // The frame jumps without animation in three cases: Left was never set, the frame
                // is hidden so no slide from a stale spot is shown, or the speed is zero or
                // negative, which also avoids dividing by it.
                if (Double.IsNaN(left) ||
                    PreviewFrame.Visibility == Visibility.Hidden ||
                    PreviewFrameAnimationSpeed <= 0.0)
                {
                    Canvas.SetLeft(PreviewFrame, coordinate.X);
                    PreviewFrame.Visibility = Visibility.Visible;
                    return;
                }
                // Duration is distance over speed, clamped to the minimum and maximum. With the
                // defaults, a 150-unit move takes 0.5 s, a 60-unit move computes to 0.2 s and is
                // raised to 500 ms, and a 900-unit move computes to 3 s and is cut to 2 s.
                Double difference = Math.Abs(left - coordinate.X);
                Duration duration = new Duration(TimeSpan.FromSeconds(difference / PreviewFrameAnimationSpeed));
                if (duration < PreviewFrameMinimumAnimationDuration)
                    duration = PreviewFrameMinimumAnimationDuration;
                if (duration > PreviewFrameMaximumAnimationDuration)
                    duration = PreviewFrameMaximumAnimationDuration;
                // Each move builds a new animation from the Left read just above, so a move
                // requested mid-slide starts from the frame's current spot rather than from the
                // previous target.
                PreviewFrameAnimation = new DoubleAnimation
                {
                    From = left,
                    To = coordinate.X,
                    Duration = duration,
                    EasingFunction = PreviewFrameAnimationEasingFunction
                };
                PreviewFrame.Visibility = Visibility.Visible;
                PreviewFrame.BeginAnimation(Canvas.LeftProperty, PreviewFrameAnimation);
            }
            else if (ItemsPresenter.IsMouseOver == false)
            {
                // With nothing previewed, the frame is hidden and stopped only when the pointer is
                // outside the items presenter. While the pointer is still over the items, the
                // frame stays where it is.
                PreviewFrame.Visibility = Visibility.Hidden;
                HaltPreviewFrameAnimation();
            }
        }

        /// <summary>
        /// Recomputes which container is previewed after the given one changed state. A container
        /// that is text editing or has its menu open wins, and the mouse decides only when neither
        /// is set. A change on another container while one is pinned leaves the preview alone, and
        /// null throws ArgumentNullException.
        /// </summary>
        protected void UpdatePreviewContainer(MelmedexGalleryItem container)
        {
            if (container == null)
                throw new ArgumentNullException(nameof(container));
            if (ItemContainerTextEditing == container ||
                ItemContainerContextMenuOpen == container)
                SetItemContainerPreviewing(container);
            else if (ItemContainerTextEditing == null && 
                     ItemContainerContextMenuOpen == null)
            {
                if (container == ItemContainerMouseOver)
                    SetItemContainerPreviewing(container);
                else
                {
                    // The changed container is not under the mouse, so its flag is cleared and the
                    // preview falls back to the mouse-over container, or to none when the pointer
                    // is over no item.
                    container.IsPreviewing = false;
                    if (ItemContainerMouseOver != null)
                        ItemContainerMouseOver.IsPreviewing = true;
                    ItemContainerPreviewing = ItemContainerMouseOver;
                }
            }
        }

        /// <summary>
        /// Moves the IsPreviewing flag from the old container to the new one around the property
        /// change, and that change updates the preview data and frame. Nothing happens when the
        /// container is already the previewed one.
        /// </summary>
        protected void SetItemContainerPreviewing(MelmedexGalleryItem container)
        {
            if (ItemContainerPreviewing != container)
            {
                if (ItemContainerPreviewing != null)
                    ItemContainerPreviewing.IsPreviewing = false;
                ItemContainerPreviewing = container;
                if (ItemContainerPreviewing != null)
                    ItemContainerPreviewing.IsPreviewing = true; 
            }
        }

        /// <summary>
        /// Null clears the preview. Otherwise the container's DataContext becomes PreviewItem and
        /// its Content becomes PreviewContent, and the frame is moved either way, so it follows the
        /// item or hides.
        /// </summary>
        protected void UpdatePreviewItem(MelmedexGalleryItem container)
        {
            if (container == null)
            {
                PreviewItem = null;
                PreviewContent = null;
            }
            else
            {
                PreviewItem = container.DataContext;
                PreviewContent = container.Content;
            }
            MovePreviewFrame();
        }
    }
}

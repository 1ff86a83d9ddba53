using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Melmedex.Toolkit.Wpf.Controls.Primitives;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Represents an item container found within a <see cref="MelmedexDragDropItemsControl"/>.
    /// </summary>
    [TemplatePart(Name = "PART_DropSiteBefore", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_DropSiteAfter", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_DropSiteOnto", Type = typeof(FrameworkElement))]
    public class MelmedexDragDropItem : MelmedexMultiSelectListBoxItem
    {
        /// <summary>
        /// Initializes the static members of the <see cref="MelmedexDragDropItem"/> class.
        /// </summary>
        static MelmedexDragDropItem()
        {
            // Makes the item look up its default style keyed by its own type rather than the base
            // item's style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexDragDropItem), new FrameworkPropertyMetadata(typeof(MelmedexDragDropItem)));
        }

        #region Fields

        private bool _isMouseClicking;
        private bool _deferSelection;
        private Point _mouseDownPoint;

        private static readonly DependencyPropertyKey IsDropBeforeVisiblePropertyKey =
            DependencyProperty.RegisterReadOnly("IsDropBeforeVisible", typeof(bool), typeof(MelmedexDragDropItem), new FrameworkPropertyMetadata(false));

        private static readonly DependencyPropertyKey IsDropAfterVisiblePropertyKey =
            DependencyProperty.RegisterReadOnly("IsDropAfterVisible", typeof(bool), typeof(MelmedexDragDropItem), new FrameworkPropertyMetadata(false));

        private static readonly DependencyPropertyKey IsDropOntoVisiblePropertyKey =
            DependencyProperty.RegisterReadOnly("IsDropOntoVisible", typeof(bool), typeof(MelmedexDragDropItem), new FrameworkPropertyMetadata(false));

        private static readonly DependencyPropertyKey IsDropBeforeDragOverPropertyKey =
            DependencyProperty.RegisterReadOnly("IsDropBeforeDragOver", typeof(bool), typeof(MelmedexDragDropItem), new FrameworkPropertyMetadata(false));

        private static readonly DependencyPropertyKey IsDropAfterDragOverPropertyKey =
            DependencyProperty.RegisterReadOnly("IsDropAfterDragOver", typeof(bool), typeof(MelmedexDragDropItem), new FrameworkPropertyMetadata(false));

        private static readonly DependencyPropertyKey IsDropOntoDragOverPropertyKey =
            DependencyProperty.RegisterReadOnly("IsDropOntoDragOver", typeof(bool), typeof(MelmedexDragDropItem), new FrameworkPropertyMetadata(false));

        private static readonly DependencyPropertyKey IsDragDropSourcePropertyKey =
            DependencyProperty.RegisterReadOnly("IsDragDropSource", typeof(bool), typeof(MelmedexDragDropItem), new FrameworkPropertyMetadata(false));

        #endregion

        #region Routed Commands

        public static readonly RoutedEvent MovingEvent =
            EventManager.RegisterRoutedEvent("Moving", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MelmedexDragDropItem));

        /// <summary>
        /// Represents a command used to specify the target <see cref="MelmedexDragDropItem"/> as a drop destination preceding the source <see cref="MelmedexDragDropItem"/>.
        /// </summary>
        public static readonly RoutedCommand DropBefore = new RoutedCommand("Drop Before", typeof(MelmedexDragDropItem));

        /// <summary>
        /// Represents a command used to specify the target <see cref="MelmedexDragDropItem"/> as a drop destination following the source <see cref="MelmedexDragDropItem"/>.
        /// </summary>
        public static readonly RoutedCommand DropAfter = new RoutedCommand("Drop After", typeof(MelmedexDragDropItem));

        /// <summary>
        /// Represents a command used to specify the target <see cref="MelmedexDragDropItem"/> as a drop destination ontop the source <see cref="MelmedexDragDropItem"/>.
        /// </summary>
        public static readonly RoutedCommand DropOnto = new RoutedCommand("Drop Onto", typeof(MelmedexDragDropItem));

        #endregion

        #region Routed Properties

        /// <summary>
        /// Identifies the <see cref="IsDropBeforeVisible"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDropBeforeVisibleProperty = IsDropBeforeVisiblePropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="IsDropAfterVisible"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDropAfterVisibleProperty = IsDropAfterVisiblePropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="IsDropOntoVisible"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDropOntoVisibleProperty = IsDropOntoVisiblePropertyKey.DependencyProperty;

        /// <summary>
        ///Identifies the <see cref="IsDropBeforeDragOver"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDropBeforeDragOverProperty = IsDropBeforeDragOverPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="IsDropAfterDragOver"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDropAfterDragOverProperty = IsDropAfterDragOverPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="IsDropOntoDragOver"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDropOntoDragOverProperty = IsDropOntoDragOverPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="IsDragDropSource"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDragDropSourceProperty = IsDragDropSourcePropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="DropPreview"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DropPreviewProperty =
            DependencyProperty.Register(
                "DropPreview",
                typeof(object),
                typeof(MelmedexDragDropItem),
                new FrameworkPropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// Identifies the <see cref="DropPreviewTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DropPreviewTemplateProperty =
            DependencyProperty.Register(
                "DropPreviewTemplate",
                typeof(System.Windows.DataTemplate),
                typeof(MelmedexDragDropItem),
                new FrameworkPropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// Identifies the <see cref="DropPreviewTemplateSelector"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DropPreviewTemplateSelectorProperty =
            DependencyProperty.Register(
                "DropPreviewTemplateSelector",
                typeof(DataTemplateSelector),
                typeof(MelmedexDragDropItem),
                new FrameworkPropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// Identifies the <see cref="IsDragEnabled"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDragEnabledProperty =
            DependencyProperty.RegisterAttached(
                "IsDragEnabled",
                typeof(bool),
                typeof(MelmedexDragDropItem),
                new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Gets a value indicating whether the this <see cref="MelmedexDragDropItem"/> is the source of the current drag operation.
        /// </summary>
        public bool IsDragDropSource
        {
            get { return (bool)GetValue(IsDragDropSourceProperty); }
            private set { SetValue(IsDragDropSourcePropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets an item that represents a data item that is used as a preview during a drag operation.
        /// </summary>
        public object DropPreview
        {
            get { return GetValue(DropPreviewProperty); }
            set { SetValue(DropPreviewProperty, value); }
        }

        /// <summary>
        /// Gets or sets the data template that is used as a drop preview.
        /// </summary>
        public DataTemplate DropPreviewTemplate
        {
            get { return (DataTemplate)GetValue(DropPreviewTemplateProperty); }
            set { SetValue(DropPreviewTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the data template selector that is used as a drop preview.
        /// </summary>
        public DataTemplateSelector DropPreviewTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(DropPreviewTemplateSelectorProperty); }
            set { SetValue(DropPreviewTemplateSelectorProperty, value); }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="MelmedexDragDropItem"/> is the drop target before of the source item.
        /// </summary>
        public bool IsDropBeforeDragOver
        {
            get { return (bool)GetValue(IsDropBeforeDragOverProperty); }
            private set { SetValue(IsDropBeforeDragOverPropertyKey, value); }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="MelmedexDragDropItem"/> is the drop target after of the source item.
        /// </summary>
        public bool IsDropAfterDragOver
        {
            get { return (bool)GetValue(IsDropAfterDragOverProperty); }
            private set { SetValue(IsDropAfterDragOverPropertyKey, value); }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="MelmedexDragDropItem"/> is the drop target onto of the source item.
        /// </summary>
        public bool IsDropOntoDragOver
        {
            get { return (bool)GetValue(IsDropOntoDragOverProperty); }
            private set { SetValue(IsDropOntoDragOverPropertyKey, value); }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="MelmedexDragDropItem"/> can be dropped before the source item.
        /// </summary>
        public bool IsDropBeforeVisible
        {
            get { return (bool)GetValue(IsDropBeforeVisibleProperty); }
            private set { SetValue(IsDropBeforeVisiblePropertyKey, value); }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="MelmedexDragDropItem"/> can be dropped after the source item.
        /// </summary>
        public bool IsDropAfterVisible
        {
            get { return (bool)GetValue(IsDropAfterVisibleProperty); }
            private set { SetValue(IsDropAfterVisiblePropertyKey, value); }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="MelmedexDragDropItem"/> can be dropped onto the source item.
        /// </summary>
        public bool IsDropOntoVisible
        {
            get { return (bool)GetValue(IsDropOntoVisibleProperty); }
            private set { SetValue(IsDropOntoVisiblePropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets a value that indicated whether dragging is allowed on the specified element.
        /// </summary>
        public bool IsDragEnabled
        {
            get { return (bool)GetValue(IsDragEnabledProperty); }
            set { SetValue(IsDragEnabledProperty, value); }
        }

        /// <summary>
        /// Gets a value that indicated whether dragging is allowed on the specified element.
        /// </summary>
        public static bool GetIsDragEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsDragEnabledProperty);
        }

        /// <summary>
        /// Sets a value that indicated whether dragging is allowed on the specified element.
        /// </summary>
        public static void SetIsDragEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsDragEnabledProperty, value);
        }
        #endregion

        public MelmedexDragDropItem()
        {
            // The item itself must accept drops to receive the item-level drag enter and leave
            // events that show and clear the drop sites.
            AllowDrop = true;
        }

        /// <summary>
        /// Each drop site is optional in the template; a missing part simply leaves that kind of
        /// drop unavailable. Handlers are added to the part elements, so the part must allow drops
        /// itself to receive drag events.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Wire-up drag over events.
            if (this.Template.FindName("PART_DropSiteBefore", this) is FrameworkElement dropAreaBefore)
            {
                dropAreaBefore.AllowDrop = true;
                dropAreaBefore.AddHandler(DragOverEvent, new DragEventHandler(OnDragOverBefore));
                dropAreaBefore.AddHandler(DropEvent, new DragEventHandler(OnDropBefore));

                // The highlight is never shown on the item that is itself being dragged, because
                // the source flag is true for the whole drag.
                dropAreaBefore.AddHandler(DragEnterEvent, new DragEventHandler((s, e) => IsDropBeforeDragOver = !IsDragDropSource));
                dropAreaBefore.AddHandler(DragLeaveEvent, new DragEventHandler((s, e) => IsDropBeforeDragOver = false));
            }

            if (this.Template.FindName("PART_DropSiteAfter", this) is FrameworkElement dropAreaAfter)
            {
                dropAreaAfter.AllowDrop = true;
                dropAreaAfter.AddHandler(DragOverEvent, new DragEventHandler(OnDragOverAfter));
                dropAreaAfter.AddHandler(DropEvent, new DragEventHandler(OnDropAfter));

                dropAreaAfter.AddHandler(DragEnterEvent, new DragEventHandler((s, e) => IsDropAfterDragOver = !IsDragDropSource));
                dropAreaAfter.AddHandler(DragLeaveEvent, new DragEventHandler((s, e) => IsDropAfterDragOver = false));
            }

            if (this.Template.FindName("PART_DropSiteOnto", this) is FrameworkElement dropAreaOnto)
            {
                dropAreaOnto.AllowDrop = true;
                dropAreaOnto.AddHandler(DragOverEvent, new DragEventHandler(OnDragOverOnto));
                dropAreaOnto.AddHandler(DropEvent, new DragEventHandler(OnDropOnto));

                dropAreaOnto.AddHandler(DragEnterEvent, new DragEventHandler((s, e) => IsDropOntoDragOver = !IsDragDropSource));
                dropAreaOnto.AddHandler(DragLeaveEvent, new DragEventHandler((s, e) => IsDropOntoDragOver = false));
            }

            // Sites are wired before the base call; the base implementation is still run
            // afterwards.
            base.OnApplyTemplate();
        }

        private void OnDropOnto(object sender, DragEventArgs e) => OnDropOnto(e.Data);
        private void OnDropAfter(object sender, DragEventArgs e) => OnDropAfter(e.Data);
        private void OnDropBefore(object sender, DragEventArgs e) => OnDropBefore(e.Data);

        private void OnDragOverAfter(object sender, DragEventArgs e)
        {
            // Setting Handled stops the item-level drag-over handling from overriding the effect
            // chosen for this drop site.
            e.Effects = GetCanDrop(e.Data, DropAfter) ? System.Windows.DragDropEffects.Move : System.Windows.DragDropEffects.None;
            e.Handled = true;
        }

        private void OnDragOverBefore(object sender, DragEventArgs e)
        {
            e.Effects = GetCanDrop(e.Data, DropBefore) ? System.Windows.DragDropEffects.Move : System.Windows.DragDropEffects.None;
            e.Handled = true;
        }

        private void OnDragOverOnto(object sender, DragEventArgs e)
        {
            e.Effects = GetCanDrop(e.Data, DropOnto) ? System.Windows.DragDropEffects.Move : System.Windows.DragDropEffects.None;
            e.Handled = true;
        }

        private bool GetCanDrop(System.Windows.IDataObject data, RoutedCommand command)
        {
            // A drop is allowed only when the data came from a MelmedexDragDropItem, that item is
            // not this one, and the routed command reports it can execute with the data as
            // parameter and this item as target. Dropping an item onto itself is therefore always
            // refused.
            if (data.GetDataPresent(typeof(MelmedexDragDropItem)) &&
                data.GetData(typeof(MelmedexDragDropItem)) != this &&
                command.CanExecute(data, this))
            {
                return true;
            }

            return false;
        }

        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            // The press state is cleared on the preview pass so it is already reset when child
            // elements handle the release.
            OnMouseLeftButtonUp();
            base.OnPreviewMouseLeftButtonUp(e);
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // HitTest and GetPosition need the item to be connected to a presentation source;
            // while it is detached the press is passed on without arming a drag.
            if (PresentationSource.FromVisual(this) != null)
            {
                Point point = e.GetPosition(this);
                // Only a press whose hit element's nearest enclosing MelmedexDragDropItem is this
                // one arms a drag, so presses landing inside a nested item do not also start a
                // drag from the outer item.
                if (VisualTreeHelper.HitTest(this, point)?.VisualHit?.FindParent<MelmedexDragDropItem>() == this)
                {
                    OnMouseLeftButtonDown(point);
                }
            }

            base.OnPreviewMouseLeftButtonDown(e);
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // A single press on an already selected item would otherwise collapse a
            // multi-selection to this item before a drag of all selected items could start.
            // Presses on unselected items, and double-clicks, go to the base handler at once.
            if (e.ClickCount == 1 && IsSelected)
            {
                // If the item is already selected then defer selection until 
                // i) The mouse is left button is released (ClickCount = 1)
                // ii) A double-click is made (ClickCount = 2)
                _deferSelection = true;
                return;
            }

            base.OnMouseLeftButtonDown(e);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            if (_deferSelection)
            {
                try
                {
                    // Applies the selection that the press held back, by replaying the base
                    // button-down handling on release. The flag is cleared in finally so a
                    // throwing selection change cannot leave every later release reselecting.
                    base.OnMouseLeftButtonDown(e);
                }
                finally
                {
                    _deferSelection = false;
                }
            }

            _isMouseClicking = false;
            base.OnMouseLeftButtonUp(e);
        }

        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            // A move without the left button down means the release was missed, so the armed press
            // is discarded.
            if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
            {
                _isMouseClicking = false;
            }

            if (OnMouseMove(e.GetPosition(this)))
            {
                e.Handled = true;
            }

            base.OnPreviewMouseMove(e);
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            OnDragEnter(e.Data);
            // The event is marked handled before the base call so enclosing items do not also
            // react to this drag entering.
            e.Handled = true;
            base.OnDragEnter(e);
        }

        protected override void OnDragLeave(DragEventArgs e)
        {
            base.OnDragLeave(e);
            OnDragLeave();
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            // Leaving the item cancels a pending deferred selection, so releasing the button
            // elsewhere does not change the selection.
            _deferSelection = false;
            base.OnMouseLeave(e);
            OnMouseLeave();
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.Property == IsMouseOverProperty)
            {
                // Any change of mouse-over state disarms a pending drag, so a press followed by
                // leaving and re-entering cannot start one later.
                _isMouseClicking = false;
            }
        }

        /// <summary>
        /// Drops whose data lacks a MelmedexDragDropItem entry are ignored. After the command runs,
        /// the highlight and every preview are reset so the item returns to its resting look.
        /// </summary>
        protected void OnDropOnto(System.Windows.IDataObject d)
        {
            if (d.GetDataPresent(typeof(MelmedexDragDropItem)))
            {
                DropOnto.Execute(d, this);
                IsDropOntoDragOver = false;
                ClearPreviews();
            }
        }

        protected void OnDropAfter(System.Windows.IDataObject d)
        {
            if (d.GetDataPresent(typeof(MelmedexDragDropItem)))
            {
                DropAfter.Execute(d, this);
                IsDropAfterDragOver = false;
                ClearPreviews();
            }
        }

        protected void OnDropBefore(System.Windows.IDataObject d)
        {
            if (d.GetDataPresent(typeof(MelmedexDragDropItem)))
            {
                DropBefore.Execute(d, this);
                IsDropBeforeDragOver = false;
                ClearPreviews();
            }
        }

        /// <summary>
        /// Resets the visible sites and the preview together; the drag-over highlights are reset
        /// separately by the drop sites.
        /// </summary>
        private void ClearPreviews()
        {
            IsDropBeforeVisible = false;
            IsDropAfterVisible = false;
            IsDropOntoVisible = false;

            DropPreview = null;
            DropPreviewTemplate = null;
            DropPreviewTemplateSelector = null;
        }

        protected void OnMouseLeftButtonDown(Point position)
        {
            _isMouseClicking = true;
            _mouseDownPoint = position;
        }

        protected void OnMouseLeftButtonUp()
        {
            _isMouseClicking = false;
            // The press point is reset together with the flag; it is read only while the flag is
            // set.
            _mouseDownPoint = default;
        }

        protected bool OnMouseMove(Point position)
        {
            // A drag starts only after a press armed on this item, when the hosting list has a
            // command attached and dragging is enabled here or inherited from an ancestor.
            if (_isMouseClicking &&
                MelmedexDragDropItemsControl.GetHasCommand(this) &&
                IsDragEnabled)
            {
                Vector difference = position - _mouseDownPoint;
                // Each axis is compared with its own system threshold, so small jitter during a
                // click does not start a drag. For example, with a threshold of 4 on both axes, a
                // move of (3, 5) from the press point starts one because 5 exceeds 4.
                if (Math.Abs(difference.Y) > SystemParameters.MinimumVerticalDragDistance ||
                    Math.Abs(difference.X) > SystemParameters.MinimumHorizontalDragDistance)
                {
                    // Get the selected items
                    var selectedItems = MelmedexDragDropItemsControl.GetSelectedItemContainers(this);

                    var data = new System.Windows.DataObject();
                    // The data object carries three entries: the source's DataContext under
                    // object, the selected containers under IEnumerable<object>, and this
                    // container under its own type, which GetCanDrop and the drop handlers look
                    // up.
                    data.SetData(typeof(object), DataContext);

                    // A null selection is replaced by an empty collection so the flag loops below
                    // and receivers of the data never see null.
                    if (selectedItems == null)
                    {
                        selectedItems = new ObservableCollection<MelmedexDragDropItem>();
                    }

                    data.SetData(typeof(System.Collections.Generic.IEnumerable<object>), selectedItems);
                    data.SetData(typeof(MelmedexDragDropItem), this);

                    IsDragDropSource = true;
                    foreach (var item in selectedItems)
                    {
                        item.IsDragDropSource = true;
                    }

                    // DragDrop.DoDragDrop blocks until the drop completes or is cancelled, so the
                    // source flags set above stay true for the whole drag and are cleared here
                    // only after it ends, even when nothing was dropped.
                    DoDragDrop(data, System.Windows.DragDropEffects.Move);

                    IsDragDropSource = false;
                    foreach (var item in selectedItems)
                    {
                        item.IsDragDropSource = false;
                    }

                    // Returning true lets OnPreviewMouseMove mark the move handled, since the drag
                    // has consumed it.
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Initiates a drag-and-drop operation with the specified data and allowed drag effects.
        /// </summary>
        /// <param name="data">The data to drag.</param>
        /// <param name="allowedEffects">The set of allowable effects for the drag operation.</param>
        protected virtual void DoDragDrop(object data, System.Windows.DragDropEffects allowedEffects)
        {
            System.Windows.DragDrop.DoDragDrop(this, data, allowedEffects);
        }

        /// <summary>
        /// Each site's visibility is computed separately, so a template shows only those sites
        /// whose command currently accepts the dragged data.
        /// </summary>
        protected void OnDragEnter(System.Windows.IDataObject data)
        {
            IsDropBeforeVisible = GetCanDrop(data, DropBefore);
            IsDropAfterVisible = GetCanDrop(data, DropAfter);
            IsDropOntoVisible = GetCanDrop(data, DropOnto);

            if (data.GetDataPresent(typeof(MelmedexDragDropItem)))
            {
                // The preview is filled only when at least one site can take the drop, copying the
                // source's data and templates so it renders the dragged entry as the source does.
                if (IsDropBeforeVisible || IsDropAfterVisible || IsDropOntoVisible)
                {
                    // Get the MelmedexDragDropItem 
                    var sourceItemContainer = data.GetData(typeof(MelmedexDragDropItem)) as MelmedexDragDropItem;
                    // GetCanDrop already required a MelmedexDragDropItem entry, so this cast is
                    // expected to succeed whenever a site is visible.
                    Debug.Assert(sourceItemContainer != null);

                    DropPreview = sourceItemContainer.DataContext;
                    DropPreviewTemplate = sourceItemContainer.ContentTemplate;
                    DropPreviewTemplateSelector = sourceItemContainer.ContentTemplateSelector;
                }
            }
        }

        protected void OnDragLeave()
        {
            ClearPreviews();
        }

        protected void OnMouseLeave()
        {
            ClearPreviews();
        }
    }
}

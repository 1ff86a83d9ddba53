using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Melmedex.Toolkit.Common.Extensions;
using Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization.Leaders;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization.Behaviors
{
    /// <summary>
    /// Provides attached properties for the <see cref="IteratedDataBehavior"/>.
    /// </summary>
    public class MelmedexIteratedTreeData : TreeDataBehavior<MelmedexIteratedTreeData.IteratedDataBehavior>
    {
        /// <summary>
        /// Gets a value indicating whether the iterator behavior has a remainder to present.
        /// </summary>
        public static bool GetHasRemainder(DependencyObject obj)
            => (bool)obj.GetValue(HasRemainderProperty);

        /// <summary>
        /// Sets a value indicating whether the iterator behavior has a remainder to present.
        /// </summary>
        public static void SetHasRemainder(DependencyObject obj, bool value)
            => obj.SetValue(HasRemainderProperty, value);

        /// <summary>
        /// Gets the available height of the control representing space available for layout.
        /// </summary>
        public static double GetAvailableHeight(DependencyObject obj)
            => (double)obj.GetValue(AvailableHeightProperty);

        /// <summary>
        /// Sets the available height of the control representing space available for layout.
        /// </summary>
        public static void SetAvailableHeight(DependencyObject obj, double value)
            => obj.SetValue(AvailableHeightProperty, value);

        /// <summary>
        /// Gets a collection of offsets where lines of text should terminate.
        /// </summary>
        public static IteratedDataLeaderCollectionBase GetLineOffsets(DependencyObject obj)
            => (IteratedDataLeaderCollectionBase)obj.GetValue(LineOffsetsProperty);

        /// <summary>
        /// Sets a collection of offsets where lines of text should terminate.
        /// </summary>
        public static void SetLineOffsets(DependencyObject obj, IteratedDataLeaderCollectionBase value)
            => obj.SetValue(LineOffsetsProperty, value);

        /// <summary>
        /// Gets the number of items in the underlying collection.
        /// </summary>
        public static int GetCount(DependencyObject obj)
            => (int)obj.GetValue(CountProperty);

        /// <summary>
        /// Sets the number of items in the underlying collection.
        /// </summary>
        public static void SetCount(DependencyObject obj, int value)
            => obj.SetValue(CountProperty, value);

        /// <summary>
        /// Gets the number of items shown at any given time. The equation is RANGE = HEIGHT OF AVAILABLE SPACE / HEIGHT OF ITEM.
        /// </summary>
        public static int GetRange(DependencyObject obj)
            => (int)obj.GetValue(RangeProperty);

        /// <summary>
        /// The setter is private because the behavior alone derives Range from the available and
        /// item heights; callers only read it.
        /// </summary>
        private static void SetRange(DependencyObject obj, int value)
            => obj.SetValue(RangePropertyKey, value);

        /// <summary>
        /// Gets the current offset into the underlying item collection.
        /// </summary>
        public static int GetOffset(DependencyObject obj)
            => (int)obj.GetValue(OffsetProperty);

        /// <summary>
        /// Sets the current offset into the underlying item collection.
        /// </summary>
        public static void SetOffset(DependencyObject obj, int value)
            => obj.SetValue(OffsetProperty, value);

        /// <summary>
        /// Gets the maximum possible offset into the underlying item collection. The equation is MAX OFFSET = COUNT - RANGE.
        /// </summary>
        public static int GetMaxOffset(DependencyObject obj)
            => (int)obj.GetValue(MaxOffsetProperty);

        /// <summary>
        /// Sets the maximum possible offset into the underlying item collection.
        /// </summary>
        public static void SetMaxOffset(DependencyObject obj, int value)
            => obj.SetValue(MaxOffsetProperty, value);

        /// <summary>
        /// Gets the height of an individual item.
        /// </summary>
        public static double GetItemHeight(DependencyObject obj)
            => (double)obj.GetValue(ItemHeightProperty);

        /// <summary>
        /// Sets the height of an individual item.
        /// </summary>
        public static void SetItemHeight(DependencyObject obj, double value)
            => obj.SetValue(ItemHeightProperty, value);

        /// <summary>
        /// Provides the property changed handler for the <see cref="CountProperty"/> dependency property.
        /// </summary>
        private static void CountPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Every handler below ignores targets that are not ItemsControl instances, since only
            // those can carry a behavior.
            if (d is ItemsControl control)
            {
                // The event is raised before the behavior recomputes MaxHeight, so CountChanged
                // handlers still see the previous MaxHeight.
                control.RaiseEvent(new RoutedEventArgs(CountChangedEvent));

                // GetBehavior may return null when no behavior is attached yet, in which case only
                // the event is raised.
                GetBehavior(control)?.UpdateCount();
            }
        }

        /// <summary>
        /// Called when the item height value changes.
        /// </summary>
        private static void ItemHeightPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ItemsControl control)
            {
                // Item height feeds both Range and MaxHeight, so the behavior recomputes both.
                GetBehavior(control)?.UpdateItemHeight();
            }
        }

        /// <summary>
        /// Called when the available height changes.
        /// </summary>
        private static void AvailableHeightPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ItemsControl control)
            {
                // Available height only affects Range; MaxHeight depends on count and item height
                // alone.
                GetBehavior(control)?.UpdateAvailableHeight();
            }
        }

        /// <summary>
        /// Provides the property changed handler for the <see cref="OffsetProperty"/> dependency property.
        /// Resets keyboard focus of the hosting <see cref="ItemsControl"/>.
        /// </summary>
        private static void OffsetPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Focus is cleared only when it is inside this control, because paging replaces the
            // shown items and a focused container could now hold a different item.
            if (d is ItemsControl control && control.IsKeyboardFocusWithin)
            {
                Keyboard.ClearFocus();
            }
        }


        /// <summary>
        /// Specifies whether text lines should be rendered asynchronously; i.e. in the background.
        /// </summary>
        public static bool IsAsync { get; set; } = true;

        /// <summary>
        /// Identifies the <b>LineOffsets</b> dependency property.
        /// </summary>
        public static readonly DependencyProperty LineOffsetsProperty =
            DependencyProperty.RegisterAttached(
                    "LineOffsets",
                                typeof(IteratedDataLeaderCollectionBase),
                                typeof(MelmedexIteratedTreeData),
                                new FrameworkPropertyMetadata(default(IteratedDataLeaderCollectionBase), FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifies the <b>CountChanged</b> routed event.
        /// </summary>
        public static readonly RoutedEvent CountChangedEvent =
            EventManager.RegisterRoutedEvent("CountChanged", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(MelmedexIteratedTreeData));

        /// <summary>
        /// Identifies the <b>Range</b> dependency property key.
        /// </summary>
        private static readonly DependencyPropertyKey RangePropertyKey =
            DependencyProperty.RegisterAttachedReadOnly(
                    "Range",
                                typeof(int),
                                typeof(MelmedexIteratedTreeData),
                                new FrameworkPropertyMetadata(0));

        /// <summary>
        /// Identifies the <b>Range</b> dependency property.
        /// </summary>
        public static readonly DependencyProperty RangeProperty = RangePropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <b>Offset</b> dependency property.
        /// </summary>
        public static readonly DependencyProperty OffsetProperty =
            DependencyProperty.RegisterAttached(
                    "Offset",
                                typeof(int),
                                typeof(MelmedexIteratedTreeData),
                                new FrameworkPropertyMetadata(
                                        0,
                                                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                                                new PropertyChangedCallback(OffsetPropertyChanged)));


        /// <summary>
        /// Identifies the <b>MaxOffset</b> dependency property.
        /// </summary>
        public static readonly DependencyProperty MaxOffsetProperty =
            DependencyProperty.RegisterAttached("MaxOffset", typeof(int), typeof(MelmedexIteratedTreeData), new PropertyMetadata(0));

        /// <summary>
        /// Identifies the <b>Count</b> dependency property.
        /// </summary>
        public static readonly DependencyProperty CountProperty =
            DependencyProperty.RegisterAttached(
                    "Count",
                                typeof(int),
                                typeof(MelmedexIteratedTreeData),
                                new PropertyMetadata(0, new PropertyChangedCallback(CountPropertyChanged)));


        /// <summary>
        /// Identifies the <b>ItemHeight</b> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemHeightProperty =
            DependencyProperty.RegisterAttached(
                    "ItemHeight",
                            typeof(double),
                            typeof(MelmedexIteratedTreeData),
                            new FrameworkPropertyMetadata(24.0, FrameworkPropertyMetadataOptions.Inherits, new PropertyChangedCallback(ItemHeightPropertyChanged)));


        /// <summary>
        /// Identifies the <b>AvailableHeight</b> dependency property.
        /// </summary>
        public static readonly DependencyProperty AvailableHeightProperty =
            DependencyProperty.RegisterAttached(
                    "AvailableHeight",
                            typeof(double),
                            typeof(MelmedexIteratedTreeData),
                            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.Inherits, new PropertyChangedCallback(AvailableHeightPropertyChanged)));


        /// <summary>
        /// Provides an attached property for enabling existance of a remainder over whole values.
        /// </summary>
        public static readonly DependencyProperty HasRemainderProperty =
            DependencyProperty.RegisterAttached(
                    "HasRemainder",
                                typeof(bool),
                                typeof(MelmedexIteratedTreeData),
                                new PropertyMetadata(false));

        /// <summary>
        /// Represenets the behavior for iterating data from an <see cref="IMelmedexVirtualizedDataSource{TSource}"/> via <see cref="IteratedDataRoot{T}"/>.
        /// </summary>
        public sealed class IteratedDataBehavior : IDataBehavior
        {
            /// <summary>
            /// The hosting control; it is also the source of the Range, Offset and HasRemainder
            /// bindings into the iterator.
            /// </summary>
            private ItemsControl _tree;
            /// <summary>
            /// Created per Initialize call as IteratedDataRoot&lt;T&gt; for the source's item type.
            /// </summary>
            private IteratedDataBase _iterator;
            /// <summary>
            /// Lets Initialize be called again on the same behavior: the earlier bindings, events
            /// and tree state are torn down first.
            /// </summary>
            private bool _initialized = false;

            /// <summary>
            /// Initializes the behavior.
            /// </summary>
            /// <param name="tree">The parent <see cref="ItemsControl"/> being behavior-enabled.</param>
            /// <param name="source">The underlying source object of the item.</param>
            public void Initialize(ItemsControl tree, object source)
            {
                // A repeat call tears down the previous wiring before the new iterator is created.
                if (_initialized)
                {
                    UnInitialize();
                }

                _tree = tree;

                // The source must implement IMelmedexVirtualizedDataSource<T> for some T; a null
                // source throws on GetType before this check.
                var isType = source.GetType().IsAssignableAsRawGeneric(typeof(IMelmedexVirtualizedDataSource<>));

                if (!isType)
                {
                    throw new InvalidOperationException("Source must be an IMelmedexVirtualizedTreeSource");
                }

                // Get the generic type from the source type
                var genType = source.GetType().GetTypeDefinitionForRawGeneric(typeof(IMelmedexVirtualizedDataSource<>)).GetGenericArguments();

                // The closed root type matches the source's generic argument, e.g. a source of
                // Node gives IteratedDataRoot<Node>.
                var rootType = typeof(IteratedDataRoot<>).MakeGenericType(genType);

                // Create an instance
                _iterator = Activator.CreateInstance(rootType, new object[] { source, IsAsync }) as IteratedDataBase;

                // Bindings run before UpdateRange so the first Range value computed there flows
                // through to the iterator.
                InitBindings();

                InitEvents();

                InitTree();

                // Range is computed once here because no height change may occur after attaching.
                UpdateRange();

                // Set last, so an exception during setup leaves the behavior marked uninitialized.
                _initialized = true;
            }

            /// <summary>
            /// Cleans up the behavior.
            /// </summary>
            private void UnInitialize()
            {
                if (_initialized)
                {
                    ClearBindings();
                    ClearEvents();
                    UnInitTree();

                    _initialized = false;
                }
            }

            /// <summary>
            /// Initializes the tree's state.
            /// </summary>
            private void InitTree()
            {
                ScrollViewer.SetIsDeferredScrollingEnabled(_tree, true);
                _tree.ClipToBounds = true;
            }

            /// <summary>
            /// Uninitializes the tree's state.
            /// </summary>
            private void UnInitTree()
            {
                ScrollViewer.SetIsDeferredScrollingEnabled(_tree, false);
            }

            /// <summary>
            /// Initializes the bindings.
            /// </summary>
            private void InitBindings()
            {
                // Items shown come from the iterator's current page, not from the source directly.
                Binding itemsBind = new Binding
                {
                    Source = _iterator,
                    Path = new PropertyPath(MelmedexVirtualizedDataRoot.ItemsSourceProperty)
                };

                _tree.SetBinding(ItemsControl.ItemsSourceProperty, itemsBind);

                Binding countBind = new Binding
                {
                    Source = _iterator,
                    Path = new PropertyPath(IteratedDataBase.MaxOffsetProperty)
                };

                // MaxOffset flows one way, from iterator to tree, and gates mouse-wheel paging.
                _tree.SetBinding(MaxOffsetProperty, countBind);

                Binding osBind = new Binding
                {
                    Source = _iterator,
                    Path = new PropertyPath(IteratedDataBase.CountProperty)
                };

                // The Count binding triggers CountPropertyChanged, which recomputes the tree's
                // MaxHeight.
                _tree.SetBinding(CountProperty, osBind);

                Binding liBind = new Binding
                {
                    Source = _iterator,
                    Path = new PropertyPath(IteratedDataBase.LineOffsetsProperty)
                };

                // LineOffsets inherits down the visual tree, so item containers can read the
                // iterator's line offsets.
                _tree.SetBinding(LineOffsetsProperty, liBind);

                Binding inBind = new Binding
                {
                    Source = _tree,
                    Path = new PropertyPath(RangeProperty)
                };

                // Range, Offset and HasRemainder flow the other way: the tree drives which page
                // the iterator produces.
                BindingOperations.SetBinding(_iterator, IteratedDataBase.RangeProperty, inBind);

                Binding offBind = new Binding
                {
                    Source = _tree,
                    Path = new PropertyPath(OffsetProperty)
                };

                BindingOperations.SetBinding(_iterator, IteratedDataBase.OffsetProperty, offBind);

                Binding remBind = new Binding
                {
                    Source = _tree,
                    Path = new PropertyPath(HasRemainderProperty)
                };

                BindingOperations.SetBinding(_iterator, IteratedDataBase.HasRemainderProperty, remBind);
            }

            /// <summary>
            /// Clears out previously assigned bindings.
            /// </summary>
            private void ClearBindings()
            {
                // All bindings set in InitBindings are cleared here.
                BindingOperations.ClearBinding(_tree, ItemsControl.ItemsSourceProperty);
                BindingOperations.ClearBinding(_tree, MaxOffsetProperty);
                BindingOperations.ClearBinding(_tree, CountProperty);
                BindingOperations.ClearBinding(_tree, LineOffsetsProperty);
                BindingOperations.ClearBinding(_iterator, IteratedDataBase.RangeProperty);
                BindingOperations.ClearBinding(_iterator, IteratedDataBase.OffsetProperty);
                BindingOperations.ClearBinding(_iterator, IteratedDataBase.HasRemainderProperty);
            }

            /// <summary>
            /// Initializes event subscriptions.
            /// </summary>
            private void InitEvents()
            {
                // A weak handler keeps the tree from holding this behavior alive through the event
                // subscription.
                WeakEventManager<ItemsControl, MouseWheelEventArgs>.AddHandler(_tree, "PreviewMouseWheel", TreePreviewMouseWheel);
            }

            /// <summary>
            /// Clears out previous event subscriptions.
            /// </summary>
            private void ClearEvents()
            {
                WeakEventManager<ItemsControl, MouseWheelEventArgs>.RemoveHandler(_tree, "PreviewMouseWheel", TreePreviewMouseWheel);
            }

            /// <summary>
            /// Handles the preview mouse wheel event from the tree.
            /// </summary>
            public bool OnPreviewMouseWheel(int delta)
            {
                // Paging by wheel needs a MaxOffset above 0; otherwise the event is left unhandled
                // so normal scrolling applies.
                if (GetMaxOffset(_tree) > 0)
                {
                    // A negative delta means the wheel turned toward the user, which steps the
                    // page down.
                    bool scrollDown = delta < 0;

                    var v = GetOffset(_tree);

                    if (scrollDown)
                    {
                        // Each wheel notch moves by one item regardless of the delta's magnitude;
                        // the result is clamped to 0 and MaxOffset below.
                        v++;
                    }
                    else
                    {
                        v--;
                    }

                    v = Math.Max(0, Math.Min(v, GetMaxOffset(_tree)));

                    // Writing Offset updates the iterator through the binding and clears focus in
                    // the tree via OffsetPropertyChanged.
                    SetOffset(_tree, v);

                    return true;
                }

                return false;
            }

            /// <summary>
            /// Delegate event to handle think-bit scrolling mouse wheel functionality.
            /// </summary>
            private void TreePreviewMouseWheel(object sender, MouseWheelEventArgs e)
            {
                // Marking the event handled when paging keeps the ScrollViewer from also
                // scrolling.
                e.Handled = OnPreviewMouseWheel(e.Delta);
            }

            /// <inheritdoc/>
            public void Dispose()
            {
                UnInitialize();
            }

            /// <summary>
            /// Delegate handler for any changes to item height.
            /// </summary>
            public void UpdateItemHeight()
            {
                UpdateRange();
                // MaxHeight is count times item height, so an item height change affects it too.
                UpdateMaxHeight();
            }

            /// <summary>
            /// Delegate handler for any changes to available height.
            /// </summary>
            public void UpdateAvailableHeight()
            {
                UpdateRange();
            }

            /// <summary>
            /// Delegate handler for any changes to count.
            /// </summary>
            public void UpdateCount()
            {
                UpdateMaxHeight();
            }

            /// <summary>
            /// Called when count or available space changes.
            /// </summary>
            public void UpdateRange()
            {
                bool hasRemainder = false;
                // Defaults to one item when the available height does not exceed the item height.
                double rounded = 1.0;

                double availableHeight = GetAvailableHeight(_tree);
                double itemHeight = GetItemHeight(_tree);

                if (availableHeight.IsGreaterThan(itemHeight))
                {
                    // Example: 100 available over 24 per item gives about 4.17, a remainder, so
                    // Range becomes 5 with HasRemainder true.
                    rounded = (double)availableHeight / (double)itemHeight;
                    double remainder = rounded % 1.0;
                    // A fraction near 0 or 1 is treated as a whole number, so floating error like
                    // 3.9999999 does not add a partially visible row.
                    hasRemainder = !(remainder.IsEqualTo(0.0) || remainder.IsEqualTo(1.0));

                    if (!hasRemainder)
                    {
                        // Rounding snaps near-whole results, e.g. 3.9999999 to 4, before the
                        // ceiling below.
                        rounded = Math.Round(rounded);
                    }
                }

                SetHasRemainder(_tree, hasRemainder);

                // Ceiling counts a partly visible row as a full item; Max keeps Range at least 1.
                int value = Convert.ToInt32(Math.Ceiling(Math.Max(1.0, rounded)));

                // Writing only on change avoids re-notifying the iterator through the Range
                // binding.
                if (GetRange(_tree) != value)
                {
                    SetRange(_tree, value);
                }
            }

            /// <summary>
            /// Called when count or item height changes.
            /// </summary>
            public void UpdateMaxHeight()
            {
                int count = GetCount(_tree);
                double itemHeight = GetItemHeight(_tree);

                // Caps the tree at the height needed to show every item, e.g. 10 items at 24 gives
                // 240; zero items gives 0.
                _tree.MaxHeight = count * itemHeight;
            }
        }
    }
}

/*
 * Attaches paging over virtualized data to an ItemsControl, so the tree shows only a window of
 * rows from a search data root and the mouse wheel moves that window instead of scrolling it.
 * Setting the Source property from TreeDataBehavior creates one SearchDataBehavior per tree. That
 * behavior builds the root for the source's item type and links it to the tree by bindings. The
 * root feeds ItemsSource, Count and MaxOffset to the tree, and the tree's Range, Offset,
 * SearchCriteria and HasRemainder feed the root. Change callbacks on the attached properties hand
 * off to the tree's behavior, which works out Range from AvailableHeight and ItemHeight and caps
 * MaxHeight at Count rows.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Melmedex.Toolkit.Common.Extensions;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization.Behaviors
{
    /// <summary>
    /// Tree Data Behavior for iterated data
    /// </summary>
    public class MelmedexSearchIteratedTreeData : TreeDataBehavior<MelmedexSearchIteratedTreeData.SearchDataBehavior>
    {        

        /// <summary>
        /// Direct routing means only handlers on the tree itself receive CountChanged; it is raised
        /// before the behavior resizes the tree.
        /// </summary>
        public static readonly RoutedEvent CountChangedEvent = EventManager.RegisterRoutedEvent("CountChanged", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(MelmedexSearchIteratedTreeData));
        /// <summary>
        /// Read once in each Initialize and passed to the data root's constructor, so a change
        /// affects only trees initialized afterwards.
        /// </summary>
        public static bool IsAsync { get; set; } = true;
        /// <summary>
        /// Read-only to callers; only UpdateRange writes it, through the private SetRange and this
        /// key.
        /// </summary>
        private static readonly DependencyPropertyKey RangePropertyKey = DependencyProperty.RegisterAttachedReadOnly("Range", typeof(int), typeof(MelmedexSearchIteratedTreeData), new FrameworkPropertyMetadata(0));
        public static readonly DependencyProperty RangeProperty = RangePropertyKey.DependencyProperty;
        /// <summary>
        /// Two-way by default, so a binding placed on the tree's Offset also receives the offsets
        /// the wheel handler writes; the root's Offset is bound to this value.
        /// </summary>
        public static readonly DependencyProperty OffsetProperty = DependencyProperty.RegisterAttached("Offset", typeof(int), typeof(MelmedexSearchIteratedTreeData), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OffsetPropertyChanged));
        /// <summary>
        /// Fed from the data root by binding; the wheel handler pages only while this is greater
        /// than 0.
        /// </summary>
        public static readonly DependencyProperty MaxOffsetProperty = DependencyProperty.RegisterAttached("MaxOffset", typeof(int), typeof(MelmedexSearchIteratedTreeData), new PropertyMetadata(0));
        /// <summary>
        /// Bound from the root's Count; each change raises CountChanged and resizes the tree's
        /// MaxHeight.
        /// </summary>
        public static readonly DependencyProperty CountProperty = DependencyProperty.RegisterAttached("Count", typeof(int), typeof(MelmedexSearchIteratedTreeData), new PropertyMetadata(0, CountPropertyChanged));
        /// <summary>
        /// Inherits, so a value set on an ancestor reaches the tree; the callback may run on every
        /// element that picks the value up, but acts only on ItemsControls that have a behavior.
        /// </summary>
        public static readonly DependencyProperty ItemHeightProperty = DependencyProperty.RegisterAttached("ItemHeight", typeof(double), typeof(MelmedexSearchIteratedTreeData), new FrameworkPropertyMetadata(24d, FrameworkPropertyMetadataOptions.Inherits, ItemHeightPropertyChanged));
        /// <summary>
        /// Also inherited; at its default of 0 it leaves Range at 1 until a height greater than
        /// ItemHeight arrives.
        /// </summary>
        public static readonly DependencyProperty AvailableHeightProperty = DependencyProperty.RegisterAttached("AvailableHeight", typeof(double), typeof(MelmedexSearchIteratedTreeData), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.Inherits, AvailableHeightPropertyChanged));
        /// <summary>
        /// The callback hands the new text straight to the root, in addition to the binding made in
        /// InitBindings.
        /// </summary>
        public static readonly DependencyProperty SearchCriteriaProperty = DependencyProperty.RegisterAttached("SearchCriteria", typeof(string), typeof(MelmedexSearchIteratedTreeData), new PropertyMetadata(null, SearchCriteriaPropertyChanged));
        /// <summary>
        /// Written by UpdateRange: true when the available height is not a whole number of rows.
        /// </summary>
        public static readonly DependencyProperty HasRemainderProperty = DependencyProperty.RegisterAttached("HasRemainder", typeof(bool), typeof(MelmedexSearchIteratedTreeData), new PropertyMetadata(false));

        #region Attached Properties
        public static bool GetHasRemainder(DependencyObject obj)
        {
            return (bool)obj.GetValue(HasRemainderProperty);
        }

        public static void SetHasRemainder(DependencyObject obj, bool value)
        {
            obj.SetValue(HasRemainderProperty, value);
        }

        public static double GetAvailableHeight(DependencyObject obj)
        {
            return (double)obj.GetValue(AvailableHeightProperty);
        }

        public static void SetAvailableHeight(DependencyObject obj, double value)
        {
            obj.SetValue(AvailableHeightProperty, value);
        }

        public static int GetCount(DependencyObject obj)
        {
            return (int)obj.GetValue(CountProperty);
        }

        public static void SetCount(DependencyObject obj, int value)
        {
            obj.SetValue(CountProperty, value);
        }

        public static string GetSearchCriteria(DependencyObject obj)
        {
            return (string)obj.GetValue(SearchCriteriaProperty);
        }

        private static void CountPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ItemsControl tree = d as ItemsControl;
            
            if(tree != null)
            {
                tree.RaiseEvent(new RoutedEventArgs(CountChangedEvent));
                // GetBehavior returns null for a tree without a behavior, so CountChanged is still
                // raised but no resize happens.
                GetBehavior(tree)?.UpdateCount();
                
            }
        }

        public static void SetSearchCriteria(DependencyObject obj, string value)
        {
            obj.SetValue(SearchCriteriaProperty, value);
        }

        private static void SearchCriteriaPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ItemsControl tree = d as ItemsControl;

            if (tree != null)
            {
                SearchDataBehavior behavior = GetBehavior(tree);
                string searchFilter = e.NewValue as string;
                // A tree with no behavior yet keeps the value, and the binding made later in
                // InitBindings carries it to the root.
                behavior?.SetSearchFilter(searchFilter);
            }
        }

        public static int GetRange(DependencyObject obj)
        {
            return (int)obj.GetValue(RangeProperty);
        }

        private static void SetRange(DependencyObject obj, int value)
        {
            obj.SetValue(RangePropertyKey, value);
        }

        public static int GetOffset(DependencyObject obj)
        {
            return (int)obj.GetValue(OffsetProperty);
        }

        public static void SetOffset(DependencyObject obj, int value)
        {
            obj.SetValue(OffsetProperty, value);
        }

        public static int GetMaxOffset(DependencyObject obj)
        {
            return (int)obj.GetValue(MaxOffsetProperty);
        }

        public static void SetMaxOffset(DependencyObject obj, int value)
        {
            obj.SetValue(MaxOffsetProperty, value);
        }

        public static double GetItemHeight(DependencyObject obj)
        {
            return (double)obj.GetValue(ItemHeightProperty);
        }

        public static void SetItemHeight(DependencyObject obj, double value)
        {
            obj.SetValue(ItemHeightProperty, value);
        }

        private static void ItemHeightPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ItemsControl tree = d as ItemsControl;

            if (tree != null)
            {
                GetBehavior(tree)?.UpdateItemHeight();
            }
        }

        private static void AvailableHeightPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ItemsControl tree = d as ItemsControl;

            if (tree != null)
            {
                GetBehavior(tree)?.UpdateAvailableHeight();
            }
        }

        private static void OffsetPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ItemsControl tree = d as ItemsControl;

            if (tree != null)
            {
                // Any offset change, whether from the wheel handler or through the two-way
                // binding, drops keyboard focus when it lies inside the tree; focus elsewhere is
                // left as it is.
                if (tree.IsKeyboardFocusWithin)
                {
                    Keyboard.ClearFocus();
                }
            }
        }
        #endregion

        #region Data Behavior
        /// <summary>
        /// Data Behavior Class for Search Iterated Data
        /// </summary>
        public sealed class SearchDataBehavior : IDataBehavior
        {
            private ItemsControl _tree;
            /// <summary>
            /// Search data root built in Initialize, held through its non-generic base; it is the
            /// source of ItemsSource, Count and MaxOffset, and the target of the tree's Range,
            /// Offset, SearchCriteria and HasRemainder.
            /// </summary>
            SearchDataBase _iterator;
            /// <summary>
            /// Guards UnInitialize so that teardown runs at most once for each Initialize.
            /// </summary>
            bool _initialized;

            /// <summary>
            /// Calling this again on the same behavior first tears down the old bindings, events
            /// and tree settings. The source must implement IMelmedexVirtualizedDataSource&lt;&gt;
            /// or an InvalidOperationException is thrown, and a null source throws on GetType.
            /// </summary>
            public void Initialize(ItemsControl tree, object source)
            {
                if (_initialized)
                {
                    UnInitialize();
                }

                _tree = tree;

                if (!source.GetType().IsAssignableAsRawGeneric(typeof(IMelmedexVirtualizedDataSource<>)))
                {
                    throw new InvalidOperationException("Source must be an IMelmedexVirtualizedTreeSource");
                }

                // Takes the type arguments of the matched interface so the root is closed over the
                // same item type; a source implementing IMelmedexVirtualizedDataSource<Item>
                // yields SearchDataRoot<Item>.
                Type[] itemTypes = source.GetType().GetTypeDefinitionForRawGeneric(typeof(IMelmedexVirtualizedDataSource<>)).GetGenericArguments();

                Type actualType = typeof(SearchDataRoot<>).MakeGenericType(itemTypes);

                // Built by reflection with (source, IsAsync), so SearchDataRoot<> needs a public
                // constructor that accepts those two arguments.
                _iterator = Activator.CreateInstance(actualType, source, IsAsync) as SearchDataBase;

                // Order matters: the bindings need _iterator, and UpdateRange runs after them so
                // the Range and HasRemainder it computes reach the root through those bindings.
                InitBindings();
                InitEvents();
                InitTree();
                UpdateRange();

                // Set only after every step has succeeded; if a step above throws, a later
                // Initialize or Dispose skips the teardown.
                _initialized = true;
            }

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



            private void InitTree()
            {
                // With deferred scrolling, the ScrollViewer updates its content only when the
                // thumb is released; clipping hides anything drawn past the tree's bounds.
                ScrollViewer.SetIsDeferredScrollingEnabled(_tree, true);
                _tree.ClipToBounds = true;
            }

            private void UnInitTree()
            {
                ScrollViewer.SetIsDeferredScrollingEnabled(_tree, false);
            }

            private void InitBindings()
            {
                Binding itemsBinding = new Binding()
                {
                    Source = _iterator,
                    Path = new PropertyPath(MelmedexVirtualizedDataRoot.ItemsSourceProperty),
                };
                // The tree is the target here and for the next two bindings, so the root drives
                // what the tree shows.
                _tree.SetBinding(ItemsControl.ItemsSourceProperty, itemsBinding);

                Binding maxOffsetBinding = new Binding()
                {
                    Source = _iterator,
                    Path = new PropertyPath(IteratedDataBase.MaxOffsetProperty),
                };
                _tree.SetBinding(MaxOffsetProperty, maxOffsetBinding);

                Binding countBinding = new Binding()
                {
                    Source = _iterator,
                    Path = new PropertyPath(IteratedDataBase.CountProperty),
                };
                _tree.SetBinding(CountProperty, countBinding);

                // From here on the root is the binding target and the tree's attached properties
                // are the sources, so values written on the tree reach the root.
                Binding rangeBinding = new Binding()
                {
                    Source = _tree,
                    Path = new PropertyPath(RangeProperty),
                };
                BindingOperations.SetBinding(_iterator, IteratedDataBase.RangeProperty, rangeBinding);

                Binding offsetBinding = new Binding()
                {
                    Source = _tree,
                    Path = new PropertyPath(OffsetProperty),
                };
                BindingOperations.SetBinding(_iterator, IteratedDataBase.OffsetProperty, offsetBinding);

                Binding searchCriteriaBinding = new Binding()
                {
                    Source = _tree,
                    Path = new PropertyPath(SearchCriteriaProperty),
                };
                BindingOperations.SetBinding(_iterator, SearchDataBase.SearchCriteriaProperty, searchCriteriaBinding);

                Binding remainderBinding = new Binding()
                {
                    Source = _tree,
                    Path = new PropertyPath(HasRemainderProperty),
                };
                BindingOperations.SetBinding(_iterator, IteratedDataBase.HasRemainderProperty, remainderBinding);
            }

            /// <summary>
            /// The Count binding is cleared here too, so it does not stay on the tree after teardown.
            /// </summary>
            private void ClearBindings()
            {
                // Each binding is cleared on the object that holds it as target: the tree for the
                // first three, the root for the rest.
                BindingOperations.ClearBinding(_tree, ItemsControl.ItemsSourceProperty);
                BindingOperations.ClearBinding(_tree, MaxOffsetProperty);
                BindingOperations.ClearBinding(_tree, CountProperty);
                BindingOperations.ClearBinding(_iterator, IteratedDataBase.RangeProperty);
                BindingOperations.ClearBinding(_iterator, IteratedDataBase.OffsetProperty);
                BindingOperations.ClearBinding(_iterator, SearchDataBase.SearchCriteriaProperty);
                BindingOperations.ClearBinding(_iterator, IteratedDataBase.HasRemainderProperty);
            }

            private void InitEvents()
            {
                // The weak manager stops the tree's event from keeping the behavior alive;
                // ClearEvents must remove this same handler.
                WeakEventManager<ItemsControl, MouseWheelEventArgs>.AddHandler(_tree, nameof(_tree.PreviewMouseWheel), TreePreviewMouseWheel);
            }

            private void ClearEvents()
            {
                WeakEventManager<ItemsControl, MouseWheelEventArgs>.RemoveHandler(_tree, nameof(_tree.PreviewMouseWheel), TreePreviewMouseWheel);
            }
            /// <summary>
            /// Moves one row per wheel notch whatever the size of delta, down for negative delta
            /// and up for positive. Returns true to mark the event handled, which stops the tree's
            /// own scrolling. The offset is clamped to 0 and MaxOffset.
            /// </summary>
            public bool OnPreviewMouseWheel(int delta)
            {
                // With MaxOffset at 0 or below, the event is left unhandled and the tree's own
                // scrolling applies.
                if (GetMaxOffset(_tree) > 0)
                {
                    bool wheelDown = delta < 0;
                    int newOffset = GetOffset(_tree);
                    if (wheelDown)
                    {
                        newOffset++;
                    }
                    else
                    {
                        newOffset--;
                    }

                    // Offset 0 with the wheel up gives -1, clamped to 0; Offset 5 with MaxOffset 5
                    // and the wheel down gives 6, clamped to 5. The event counts as handled in
                    // both cases.
                    newOffset = Math.Max(0, Math.Min(newOffset, GetMaxOffset(_tree)));
                    SetOffset(_tree, newOffset);
                    return true;
                }
                return false;
            }

            private void TreePreviewMouseWheel(object sender, MouseWheelEventArgs e)
            {
                // Marks the event handled only when the behavior paged, which happens when
                // MaxOffset is greater than 0.
                e.Handled = OnPreviewMouseWheel(e.Delta);
            }


            public void Dispose()
            {
                UnInitialize();
            }

            /// <summary>
            /// A new row height changes both how many rows fit in the view and the total height of
            /// all rows.
            /// </summary>
            public void UpdateItemHeight()
            {
                UpdateRange();
                UpdateMaxHeight();
            }

            public void UpdateAvailableHeight()
            {
                UpdateRange();
            }

            public void UpdateCount()
            {
                UpdateMaxHeight();
            }

            /// <summary>
            /// Works out how many rows the visible window needs: the ceiling of AvailableHeight /
            /// ItemHeight, never less than 1.
            /// </summary>
            public void UpdateRange()
            {
                bool hasRemainder = false;
                double rawRange = 1;
                double availableHeight = GetAvailableHeight(_tree);
                double itemheight = GetItemHeight(_tree);
                // When the available height is not greater than one row, Range stays 1 and
                // HasRemainder stays false.
                if (availableHeight.IsGreaterThan(itemheight))
                {
                    rawRange = availableHeight / itemheight;
                    // For example, 100 / 24 = 4.1667 leaves a remainder of 0.1667, so HasRemainder
                    // is true and Range is 5.
                    double remainder = rawRange % 1;
                    hasRemainder = !remainder.IsEqualTo(0) && !remainder.IsEqualTo(1);

                    // When IsEqualTo treats the fraction as 0 or 1, the value is rounded: 96 / 24
                    // gives exactly 4, so Range is 4. A result of 3.9999999 or 4.0000001 from
                    // floating-point error also becomes 4 rather than 5 after Ceiling.
                    if (!hasRemainder)
                    {
                        rawRange = Math.Round(rawRange);
                    }
                }


                SetHasRemainder(_tree, hasRemainder);
                SetRange(_tree, (int)Math.Ceiling(rawRange));
            }

            public void SetSearchFilter(string searchString)
            {
                // Null until Initialize has built the root, and in that case the text is ignored
                // here.
                if(_iterator != null)
                {
                    _iterator.SearchCriteria = searchString;
                }
            }

            /// <summary>
            /// Caps the tree at Count rows: Count 10 with ItemHeight 24 gives a MaxHeight of 240,
            /// and Count 0 gives 0.
            /// </summary>
            public void UpdateMaxHeight()
            {
                int count = GetCount(_tree);
                double itemHeight = GetItemHeight(_tree);
                _tree.MaxHeight = count * itemHeight;
            }
        }
        #endregion
    }
}

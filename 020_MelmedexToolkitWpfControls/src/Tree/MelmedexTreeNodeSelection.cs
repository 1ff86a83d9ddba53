/*
 * Implements selection for tree nodes through attached properties: setting IsSelectionScope on a
 * container attaches a ScopeBehavior, and setting a non-null SelectionId on a node element
 * attaches a NodeBehavior. Each behaviour is kept in its element's Resources under a fixed key, so
 * a later property change can find it, dispose it and replace it. Nodes register with the nearest
 * scope by raising SelectionIdChanged, and they turn hover, scroll end, clicks and double-clicks
 * into ChangeSelection events that carry their id, an action and one of four selection kinds. The
 * scope applies each request to its Selection, AltSelection, PreSelection or DoubleClickSelection
 * collection, and every change raises a routed event that makes the scope push the matching
 * read-only flag to each registered node. Shift-click ranges go to a SelectUptoBehavior built for
 * the generic type of the scope's data source.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Melmedex.Toolkit.Wpf.Controls.Behaviors;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.Tree
{
    public static class MelmedexTreeNodeSelection
    {
        /// <summary>
        /// Computes shift-click ranges by walking the data source one node at a time with index
        /// paths (List&lt;int&gt;), which GetNode resolves and IterateNext advances in place; a
        /// path's Count is what the method compares as depth.
        /// </summary>
        public sealed class SelectUptoBehavior<T> : ISelectUpToBehavior
        {
            private readonly IMelmedexVirtualizedDataSource<T> _source;
            
            /// <summary>
            /// Initializes a new instance of the <see cref="SelectUptoBehavior{T}"/> class.
            /// </summary>
            /// <param name="source">
            /// The source.
            /// </param>
            public SelectUptoBehavior(IMelmedexVirtualizedDataSource<T> source)
            {
                _source = source;
            }

            /// <summary>
            /// Returns the existing selection extended by the range between its last item (the
            /// anchor) and upTo. A first pass over every node records both paths and counts the
            /// nodes between them. A second pass, starting at whichever end came first, takes that
            /// many nodes. initial must not be null, because it is copied into the result.
            /// </summary>
            public IEnumerable<object> SelectUpTo(IEnumerable<object> initial, object upTo, bool requireDepth, bool requireSibling)
            {
                T node;
                // Iteration starts at path [0] and IterateNext rewrites this list as it moves on.
                var root = new List<int>() { 0 };
                // Path of the node equal to upTo; it stays empty if that node is never visited.
                var topDomainMember = new List<int>();
                // The anchor is the last item of the current selection and is null when the
                // selection is empty. With no anchor the count never starts, so the walk takes
                // upTo alone and the result is just [upTo].
                var upToModel = initial?.LastOrDefault();
                // Path of the anchor node; it stays empty if the anchor is not met.
                var firstDomainMember = new List<int>();
                // True when upTo is met before the anchor, so the second pass must start at upTo
                // instead of at the anchor.
                var foundTopDomainMember = false;
                // Number of nodes in the inclusive range; it starts at 1 for the node that opens
                // the range.
                var count = 1;

                do
                {
                    node = _source.GetNode(root);

                    if (node != null && node.Equals(upTo))
                    {
                        topDomainMember = new List<int>(root);
                        // This check runs before the anchor test, so if upTo is the anchor node
                        // itself, the flag is set true before the anchor path is recorded.
                        foundTopDomainMember = !firstDomainMember.Any();
                    }

                    if (node != null && node.Equals(upToModel))
                    {
                        firstDomainMember = new List<int>(root);
                    }

                    // Counting runs once either end has been met and stops once both have.
                    // Example: with the anchor at visit 2 and upTo at visit 5, visits 2, 3 and 4
                    // each add one, so count is 4 for the four nodes 2 through 5. Meeting upTo
                    // alone starts the count only when there is an anchor.
                    if (firstDomainMember.Any() || (topDomainMember.Any() && upToModel != null))
                    {
                        if(firstDomainMember.Any() && !topDomainMember.Any())
                        {
                            count++;
                        }

                        if(topDomainMember.Any() && !firstDomainMember.Any())
                        {
                            count++;
                        }
                    }
                } while (_source.IterateNext(ref root, out node));

                // The second pass starts at whichever end was visited first, so it always walks
                // forward through the range.
                var next = foundTopDomainMember ? new List<int>(topDomainMember) : new List<int>(firstDomainMember);
                // The result keeps the existing selection in its order, and new nodes are appended
                // after it.
                var results = new List<object>(initial);

                // Take(Count - 1) drops each path's last index, so the comparison is between
                // parent paths: [0,1] and [0,4] share [0], while [0,1] and [1,2] do not. Take with
                // a negative count yields nothing, so an empty path matches any top-level path.
                // When the parents differ, only upTo is appended.
                if (requireSibling && !firstDomainMember.Take(firstDomainMember.Count - 1).SequenceEqual(topDomainMember.Take(topDomainMember.Count - 1)))
                {
                    results.Add(upTo);
                }
                else
                {
                    // index counts visited nodes, so the walk covers exactly count nodes, or fewer
                    // if IterateNext reaches the end first.
                    int index = 0;
                    do
                    {
                        node = _source.GetNode(next);
                        // Nodes that are already selected, the anchor among them, are not added a
                        // second time.
                        if (!results.Contains(node))
                        {
                            // With either limit set, only nodes whose path length equals upTo's
                            // are taken; with neither limit set, every node in the range is taken.
                            if((requireSibling | requireDepth) && next.Count == topDomainMember.Count)
                            {
                                results.Add(node);
                            }
                            else if(!requireSibling && !requireDepth)
                            {
                                results.Add(node);
                            }
                        }
                        index++;
                    }
                    while (_source.IterateNext(ref next, out node) && index < count);

                    // Moves upTo to the end so that the next shift-click uses it as the anchor.
                    // Example: with initial [D], and IterateNext visiting A, B, C, D in that order
                    // with A clicked, the walk gives [D, A, B, C], which becomes [D, B, C, A].
                    if(results.Last() != upTo)
                    {
                        results.Remove(upTo);
                        results.Add(upTo);
                    }
                }

                return results;
            }
        }

        /// <summary>
        /// Handler type for ChangeSelection, which carries SelectionEventArgs instead of plain
        /// RoutedEventArgs.
        /// </summary>
        public delegate void SelectionEventHandler(object sender, SelectionEventArgs e);
        
        /// <summary>
        /// Actions the scope applies to one collection: Add and Remove change this id only, Set
        /// replaces the collection with this id alone, Clear empties it, and SelectUpto adds a
        /// range through ISelectUpToBehavior.
        /// </summary>
        public enum SelectionEventType
        {
            Add,

            Remove,

            Set,

            Clear,
            
            SelectUpto
        }

        /// <summary>
        /// Chooses which of the scope's four collection properties an event changes.
        /// </summary>
        public enum SelectionType
        {
            Selection,

            AltSelection,

            PreSelection,

            DoubleClickSelection,
        }

        /// <summary>
        /// Payload of ChangeSelection; its values are fixed at construction.
        /// </summary>
        public class SelectionEventArgs : RoutedEventArgs
        {
            /// <summary>
            /// Constructor of <see cref="SelectionEventArgs"/>
            /// </summary>
            /// <param name="routedEvent">The routed event.</param>
            /// <param name="id">Id of the selected item.</param>
            /// <param name="eventType">The selection event type.</param>
            /// <param name="selectionType">The selection.</param>
            public SelectionEventArgs(RoutedEvent routedEvent, object id, SelectionEventType eventType, SelectionType selectionType) : base(routedEvent)
            {
                Id = id;
                EventType = eventType;
                SelectionType = selectionType;
            }

            /// <summary>
            /// The node's SelectionId, matched against the collection items by default equality in
            /// Contains, Distinct and Except.
            /// </summary>
            public object Id { get; }

            public SelectionEventType EventType { get; }

            public SelectionType SelectionType { get; }
        }

        /// <summary>
        /// Lets ScopeBehavior call SelectUpTo without knowing the generic argument of the data
        /// source.
        /// </summary>
        public interface ISelectUpToBehavior
        {
            IEnumerable<object> SelectUpTo(IEnumerable<object> initial, object upTo, bool requireDepth, bool requireSibling);
        }

        /// <summary>
        /// Stored in the scope element's Resources, it holds the scope's state: the registered node
        /// elements and the range behaviour. It subscribes to six routed events on the scope
        /// element, so events raised on descendant nodes reach it by bubbling.
        /// </summary>
        private sealed class ScopeBehavior : DependencyObject, IDisposable
        {
            /// <summary>
            /// Bound to the scope element's MelmedexVirtualizedTreeView.Source, so each new source
            /// value rebuilds the range behaviour.
            /// </summary>
            public static readonly DependencyProperty SourceProperty =
                DependencyProperty.Register(
                    "Source",
                    typeof(object),
                    typeof(ScopeBehavior),
                    new PropertyMetadata(null, SourcePropertyChanged)
                    );

            private readonly UIElement _element;
            /// <summary>
            /// Node elements in this scope that currently hold a non-null SelectionId; the flags
            /// are pushed to these elements only.
            /// </summary>
            private readonly HashSet<UIElement> _elements = new HashSet<UIElement>();
            /// <summary>
            /// The handlers are kept in fields so that Dispose removes the same delegates that the
            /// constructor added.
            /// </summary>
            private readonly SelectionEventHandler _changeSelection;
            private readonly RoutedEventHandler _selectionIdChanged;
            private readonly RoutedEventHandler _selectionChanged;
            private readonly RoutedEventHandler _altSelectionChanged;
            private readonly RoutedEventHandler _preSelectionChanged;
            private readonly RoutedEventHandler _doubleClickSelectionChanged;
            /// <summary>
            /// Null until Source gets a non-null value; SelectUpto events rely on it.
            /// </summary>
            private ISelectUpToBehavior _selectUpToBehavior;

            public ScopeBehavior(UIElement element)
            {
                _element = element;

                BindingOperations.SetBinding(this, SourceProperty, new Binding()
                {
                    Path = new PropertyPath(MelmedexVirtualizedTreeView.SourceProperty),
                    Source = _element,
                });

                // From the delegate types, overload resolution picks the SelectionEventArgs
                // overload of SelectionChanged here and the RoutedEventArgs overload for
                // _selectionChanged below.
                _changeSelection = SelectionChanged;
                _element.AddHandler(ChangeSelectionEvent, _changeSelection);

                _selectionIdChanged = SelectionIdChanged;
                _element.AddHandler(SelectionIdChangedEvent, _selectionIdChanged);

                _selectionChanged = SelectionChanged;
                _element.AddHandler(SelectionChangedEvent, _selectionChanged);

                _altSelectionChanged = AltSelectionChanged;
                _element.AddHandler(AltSelectionChangedEvent, _altSelectionChanged);

                _doubleClickSelectionChanged = DoubleClickSelectionChanged;
                _element.AddHandler(DoubleClickSelectionChangedEvent, _doubleClickSelectionChanged);

                _preSelectionChanged = PreSelectionChanged;
                _element.AddHandler(PreSelectionChangedEvent, _preSelectionChanged);

                // Marks the scope as scrollable for ScrollingBehavior; nodes skip hover
                // pre-selection while ScrollingBehavior reports that they are scrolling.
                ScrollingBehavior.SetIsScrollable(_element, true);
            }

            /// <summary>
            /// Builds a SelectUptoBehavior&lt;T&gt; whose T is taken from the
            /// IMelmedexVirtualizedDataSource&lt;T&gt; that the source implements, using
            /// reflection, because the generic argument is known only at run time. A null source
            /// leaves the previous behaviour in place. Any other type throws.
            /// </summary>
            private static void SourcePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
            {
                if (d is ScopeBehavior element)
                {
                    if (e.NewValue is object value)
                    {
                        if (!value.GetType().IsAssignableAsRawGeneric(typeof(IMelmedexVirtualizedDataSource<>)))
                        {
                            throw new InvalidOperationException("Source must be an IMelmedexVirtualizedTreeSource");
                        }

                        var sourceType = value.GetType()
                            .GetTypeDefinitionForRawGeneric(typeof(IMelmedexVirtualizedDataSource<>))
                            .GetGenericArguments();

                        // Example: a source implementing IMelmedexVirtualizedDataSource<string>
                        // yields the arguments [string], which gives SelectUptoBehavior<string>,
                        // and Activator passes the source to its constructor.
                        var selectorType = typeof(SelectUptoBehavior<>).MakeGenericType(sourceType);
                        element._selectUpToBehavior = Activator.CreateInstance(selectorType, new[] { value }) as ISelectUpToBehavior;
                    }
                }
            }

            /// <summary>
            /// Detaches every routed-event handler that the constructor attached; it runs when
            /// IsSelectionScope changes.
            /// </summary>
            public void Dispose()
            {
                _element.RemoveHandler(ChangeSelectionEvent, _changeSelection);
                _element.RemoveHandler(SelectionIdChangedEvent, _selectionIdChanged);
                _element.RemoveHandler(SelectionChangedEvent, _selectionChanged);
                _element.RemoveHandler(AltSelectionChangedEvent, _altSelectionChanged);
                _element.RemoveHandler(PreSelectionChangedEvent, _preSelectionChanged);
                _element.RemoveHandler(DoubleClickSelectionChangedEvent, _doubleClickSelectionChanged);
            }

            /// <summary>
            /// Runs after Selection changes and sets IsSelected on each registered node according
            /// to whether the collection contains that node's SelectionId. The collection is always
            /// read from the scope element, and a null collection clears every flag.
            /// </summary>
            private void SelectionChanged(object sender, RoutedEventArgs e)
            {
                IEnumerable<object> selection = GetSelection(_element) ?? new object[0];

                foreach (UIElement element in _elements)
                {
                    object elementValue = GetSelectionId(element);
                    bool isSelectedElement = selection.Contains(elementValue);

                    element.SetValue(IsSelectedPropertyKey, isSelectedElement);
                }
            }

            /// <summary>
            /// Same refresh as SelectionChanged, for AltSelection and IsAltSelected.
            /// </summary>
            private void AltSelectionChanged(object sender, RoutedEventArgs e)
            {
                IEnumerable<object> altSelection = GetAltSelection(_element) ?? new object[0];

                foreach (UIElement element in _elements)
                {
                    object elementValue = GetSelectionId(element);
                    bool isSelectedElement = altSelection.Contains(elementValue);

                    element.SetValue(IsAltSelectedPropertyKey, isSelectedElement);
                }
            }

            /// <summary>
            /// Same refresh, for PreSelection and IsPreSelected.
            /// </summary>
            private void PreSelectionChanged(object sender, RoutedEventArgs e)
            {
                IEnumerable<object> preSelection = GetPreSelection(_element) ?? new object[0];

                foreach (UIElement element in _elements)
                {
                    object elementValue = GetSelectionId(element);
                    bool isSelectedElement = preSelection.Contains(elementValue);

                    element.SetValue(IsPreSelectedPropertyKey, isSelectedElement);
                }
            }

            /// <summary>
            /// Same refresh, for DoubleClickSelection and IsDoubleClickSelected.
            /// </summary>
            private void DoubleClickSelectionChanged(object sender, RoutedEventArgs e)
            {
                IEnumerable<object> dblClickSelection = GetDoubleClickSelection(_element) ?? new object[0];

                foreach (UIElement element in _elements)
                {
                    object elementValue = GetSelectionId(element);
                    bool isSelectedElement = dblClickSelection.Contains(elementValue);

                    element.SetValue(IsDoubleClickSelectedPropertyKey, isSelectedElement);
                }
            }

            /// <summary>
            /// Raised by a node whose SelectionId was set or cleared; OriginalSource is that node
            /// element.
            /// </summary>
            private void SelectionIdChanged(object sender, RoutedEventArgs e)
            {
                var element = e.OriginalSource as UIElement;
                object elementValue = GetSelectionId(element);

                // A non-null id registers the element and a null id unregisters it, so later
                // collection changes reach only the nodes that are live.
                if (elementValue != null && !_elements.Contains(element))
                {
                    _elements.Add(element);
                }

                if (elementValue == null && _elements.Contains(element))
                {
                    _elements.Remove(element);
                }

                // All four flags are set here, so a node that registers after the collections were
                // set starts out matching them.
                bool isSelectedElement = (GetSelection(_element) ?? new object[0]).Contains(elementValue);
                element.SetValue(IsSelectedPropertyKey, isSelectedElement);

                bool isAltSelectedElement = (GetAltSelection(_element) ?? new object[0]).Contains(elementValue);
                element.SetValue(IsAltSelectedPropertyKey, isAltSelectedElement);

                bool IsPreSelectedElement = (GetPreSelection(_element) ?? new object[0]).Contains(elementValue);
                element.SetValue(IsPreSelectedPropertyKey, IsPreSelectedElement);

                bool isDoubleClickElement = (GetDoubleClickSelection(_element) ?? new object[0]).Contains(elementValue);
                element.SetValue(IsDoubleClickSelectedPropertyKey, isDoubleClickElement);

                // Marking the event handled stops outer scopes from also registering the node, so
                // only the nearest scope owns it.
                e.Handled = true;
            }

            /// <summary>
            /// Maps a SelectionType to the scope's collection of that kind; a value outside the
            /// enum throws.
            /// </summary>
            private IEnumerable<object> GetSelectionByType(SelectionType type)
            {
                switch (type)
                {
                    case SelectionType.AltSelection:
                        return GetAltSelection(_element);
                    case SelectionType.Selection:
                        return GetSelection(_element);
                    case SelectionType.PreSelection:
                        return GetPreSelection(_element);
                    case SelectionType.DoubleClickSelection:
                        return GetDoubleClickSelection(_element);
                    default:
                        throw new NotImplementedException();
                }
            }

            /// <summary>
            /// Setting the property raises its change event, which refreshes the node flags; a
            /// value outside the enum is ignored.
            /// </summary>
            private void SetSelectionByType(SelectionType type, IEnumerable<object> value)
            {
                switch (type)
                {
                    case SelectionType.AltSelection:
                        SetAltSelection(_element, value);
                        break;
                    case SelectionType.Selection:
                        SetSelection(_element, value);
                        break;
                    case SelectionType.PreSelection:
                        SetPreSelection(_element, value);
                        break;
                    case SelectionType.DoubleClickSelection:
                        SetDoubleClickSelection(_element, value);
                        break;
                }
            }

            /// <summary>
            /// Applies a node's request to the collection of the requested kind and writes back a
            /// new value, which a two-way binding on that property passes on.
            /// </summary>
            private void SelectionChanged(object sender, SelectionEventArgs e)
            {
                // A null collection is treated as empty.
                var value = GetSelectionByType(e.SelectionType) ?? new object[0];
                IEnumerable<object> result;
                switch (e.EventType)
                {
                    case SelectionEventType.Add:
                        // Add and Remove store deferred LINQ queries over the previous collection,
                        // not a materialized list. Add keeps the existing order and appends the id
                        // only when it is absent.
                        result = value.Concat(new[] { e.Id }).Distinct();
                        break;
                    case SelectionEventType.Remove:
                        result = value.Except(new[] { e.Id }).Distinct();
                        break;
                    case SelectionEventType.Set:
                        // Set always makes a new one-item array, so the property changes even when
                        // the id was already the only item.
                        result = new[] { e.Id };
                        break;
                    case SelectionEventType.Clear:
                        result = new object[0];
                        break;
                    case SelectionEventType.SelectUpto:
                        // The range limits are read from the scope element, and the current
                        // collection is passed as the initial selection, whose last item is the
                        // anchor.
                        result = _selectUpToBehavior.SelectUpTo(value, e.Id, GetLimitShiftSelectionToDepth(_element), GetLimitShiftSelectionToSiblings(_element));
                        break;
                    default:
                        throw new NotImplementedException();
                }

                SetSelectionByType(e.SelectionType, result);
            }
        }

        /// <summary>
        /// Attached to one node element for one SelectionId, it turns hover, scroll end, clicks and
        /// double-clicks into ChangeSelection events that bubble to the scope.
        /// </summary>
        private sealed class NodeBehavior : DependencyObject, IDisposable
        {
            /// <summary>
            /// Bound to the element's IsMouseOver, so its change callback serves as the enter and
            /// leave notification.
            /// </summary>
            private static readonly DependencyProperty IsMouseOverElementProperty =
                DependencyProperty.Register(
                    "IsMouseOverElement",
                    typeof(bool),
                    typeof(NodeBehavior),
                    new PropertyMetadata(false, IsMouseOverElementPropertyChanged)
                   );

            private readonly MouseButtonEventHandler _onMouseUp;
            private readonly MouseButtonEventHandler _onMouseDown;
            private readonly UIElement _element;
            private readonly object _id;
            /// <summary>
            /// Set by a double-click and cleared by the next click, enter or leave; it keeps the
            /// mouse-up that ends a double-click from counting as a single click.
            /// </summary>
            private bool _isDoubleClickFired;

            public NodeBehavior(FrameworkElement element, object id)
            {
                _onMouseUp = OnMouseUp;
                _onMouseDown = OnMouseDown;
                _id = id;
                _element = element;
                _element.AddHandler(UIElement.MouseDownEvent, _onMouseDown);
                _element.AddHandler(UIElement.MouseUpEvent, _onMouseUp);
                // Announces the node to the enclosing scope so the scope registers the element and
                // sets its flags.
                _element.RaiseEvent(new RoutedEventArgs(SelectionIdChangedEvent));

                var mouseIsOverBinding = new Binding()
                {
                    Path = new PropertyPath(UIElement.IsMouseOverProperty),
                    Source = element
                };
                BindingOperations.SetBinding(this, IsMouseOverElementProperty, mouseIsOverBinding);

                ScrollingBehavior.AddIsScrollingChangedHandler(_element, OnIsScrollingChanged);
            }

            private static void IsMouseOverElementPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
            {
                if (d is NodeBehavior inst)
                {
                    if (Convert.ToBoolean(e.NewValue))
                    {
                        inst.OnMouseEnter();
                    }
                    else
                    {
                        inst.OnMouseLeave();
                    }
                }
            }

            /// <summary>
            /// When scrolling ends with the mouse over this node, makes it the only pre-selected
            /// id; this covers hover changes that were skipped during scrolling.
            /// </summary>
            private void OnIsScrollingChanged(object sender, RoutedEventArgs e)
            {
                if (!ScrollingBehavior.GetIsScrolling(_element))
                {
                    if (_element.IsMouseOver)
                    {
                        _element.RaiseEvent(new SelectionEventArgs(ChangeSelectionEvent, _id, SelectionEventType.Set, SelectionType.PreSelection));
                    }
                }
            }


            /// <summary>
            /// Entering replaces the whole pre-selection with this id, so the pre-selection holds
            /// just the hovered node.
            /// </summary>
            public void OnMouseEnter()
            {
                _isDoubleClickFired = false;
                if (!ScrollingBehavior.GetIsScrolling(_element))
                {
                    _element.RaiseEvent(new SelectionEventArgs(ChangeSelectionEvent, _id, SelectionEventType.Set, SelectionType.PreSelection));
                }
            }

            /// <summary>
            /// Leaving removes only this id, and any other pre-selected id stays in place.
            /// </summary>
            public void OnMouseLeave()
            {
                _isDoubleClickFired = false;
                if (!ScrollingBehavior.GetIsScrolling(_element))
                {
                    _element.RaiseEvent(new SelectionEventArgs(ChangeSelectionEvent, _id, SelectionEventType.Remove, SelectionType.PreSelection));
                }
            }

            /// <summary>
            /// Each left-button release counts as one click; OnClick and _isDoubleClickFired decide
            /// whether it selects.
            /// </summary>
            private void OnMouseUp(object sender, MouseButtonEventArgs e)
            {
                if (e.ChangedButton == MouseButton.Left)
                {
                    // The modifiers are read from Keyboard at the time of release, not taken from
                    // the event arguments.
                    bool alt = Keyboard.Modifiers.HasFlag(ModifierKeys.Alt);
                    bool ctrl = Keyboard.Modifiers.HasFlag(ModifierKeys.Control);
                    bool shift = Keyboard.Modifiers.HasFlag(ModifierKeys.Shift);

                    OnClick(ctrl, alt, shift, 1);
                }
            }

            private void OnMouseDown(object sender, MouseButtonEventArgs e)
            {
                if (e.ChangedButton == MouseButton.Left)
                {
                    bool alt = Keyboard.Modifiers.HasFlag(ModifierKeys.Alt);
                    bool ctrl = Keyboard.Modifiers.HasFlag(ModifierKeys.Control);
                    bool shift = Keyboard.Modifiers.HasFlag(ModifierKeys.Shift);

                    // Only the second press of a double-click is acted on at mouse-down, and it is
                    // marked handled for later handlers. When double-click selection is disabled,
                    // that press does nothing and its release becomes an ordinary click.
                    if (e.ClickCount == 2 && GetIsDoubleClickSelectionEnabled(_element))
                    {
                        OnClick(ctrl, alt, shift, e.ClickCount);
                        e.Handled = true;
                    }
                }
            }

            /// <summary>
            /// Trace of a double-click: release 1 gives a single click, press 2 runs OnDoubleClick
            /// and sets _isDoubleClickFired, and release 2 sees the flag, skips the single click
            /// and clears it. With Alt held, a count of 2 takes the single-click path, so Alt never
            /// reaches double-click selection. Counts above 2 without Alt do nothing.
            /// </summary>
            public void OnClick(bool ctrl, bool alt, bool shift, int clickCount)
            {

                if ((clickCount == 1) | alt)
                {
                    if (!_isDoubleClickFired)
                    {
                        OnSingleClick(ctrl, alt, shift);
                    }
                    _isDoubleClickFired = false;
                }
                else if (clickCount == 2)
                {
                    OnDoubleClick(ctrl);
                }
            }

            public void OnSingleClick(bool ctrl, bool alt, bool shift)
            {
                if (!GetIsSelectionEnabled(_element))
                {
                    return;
                }

                // Alt falls back to the normal Selection when alt selection is disabled on the
                // element.
                bool isAltSelection = alt && GetIsAltSelectionEnabled(_element);

                // The toggle decision uses the flag of the kind that is about to change.
                bool IsSelectedElement = isAltSelection
                    ? GetIsAltSelected(_element)
                    : GetIsSelected(_element);

                SelectionEventType eventType;
                // Ctrl toggles this node, and in Search mode Shift toggles it too instead of
                // selecting a range. Plain Shift selects a range, and a click with no modifier
                // replaces the selection with this node.
                if (ctrl || (shift && MelmedexVirtualizedTreeView.GetMode(_element) == MelmedexVirtualizedDataMode.Search))
                {
                    if (IsSelectedElement)
                    {
                        eventType = SelectionEventType.Remove;
                    }
                    else
                    {
                        eventType = SelectionEventType.Add;
                    }
                }
                else if (shift)
                {
                    eventType = SelectionEventType.SelectUpto;
                }
                else
                {
                    eventType = SelectionEventType.Set;
                }

                _element.RaiseEvent(new SelectionEventArgs(ChangeSelectionEvent, _id, eventType, isAltSelection ? SelectionType.AltSelection : SelectionType.Selection));
            }

            /// <summary>
            /// Ctrl toggles this node in the double-click collection. Without Ctrl, a double-click
            /// on a node that is already in it clears the whole collection; otherwise this node
            /// becomes its only item.
            /// </summary>
            public void OnDoubleClick(bool ctrl)
            {
                if (!GetIsSelectionEnabled(_element) || !GetIsDoubleClickSelectionEnabled(_element))
                {
                    return;
                }

                var IsSelectedDoubleClickElement = GetIsDoubleClickSelected(_element);
                SelectionEventType eventType;
                if (ctrl)
                {
                    if (IsSelectedDoubleClickElement)
                    {
                        eventType = SelectionEventType.Remove;
                    }
                    else
                    {
                        eventType = SelectionEventType.Add;
                    }
                }
                else if (IsSelectedDoubleClickElement)
                {
                    eventType = SelectionEventType.Clear;
                }
                else
                {
                    eventType = SelectionEventType.Set;
                }
                // Set before raising, so that the release which follows is not treated as a single
                // click.
                _isDoubleClickFired = true;
                _element.RaiseEvent(new SelectionEventArgs(ChangeSelectionEvent, _id, eventType, SelectionType.DoubleClickSelection));

            }

            /// <summary>
            /// Removes the input and scroll hooks; clearing the IsMouseOver binding stops further
            /// enter and leave callbacks.
            /// </summary>
            public void Dispose()
            {
                WeakEventManager<UIElement, MouseButtonEventArgs>.RemoveHandler(_element, "MouseLeftButtonUp", OnMouseUp);
                _element.RemoveHandler(UIElement.MouseDownEvent, _onMouseDown);
                _element.RemoveHandler(UIElement.MouseUpEvent, _onMouseUp);
                ScrollingBehavior.RemoveIsScrollingChangedHandler(_element, OnIsScrollingChanged);
                BindingOperations.ClearAllBindings(this);
            }
        }

        /// <summary>
        /// Resource keys under which each behaviour is stored on its element, which keeps the
        /// behaviour alive and lets a later property change find and dispose it.
        /// </summary>
        private const string MelmedexTreeNodeSelectionScopeResourceKey = "MelmedexTreeNodeSelectionScopeResourceKey";
        private const string MelmedexTreeNodeSelectionNodeResourceKey = "MelmedexTreeNodeSelectionNodeResourceKey";

        /// <summary>
        /// Set to true on the container that owns the selection collections.
        /// </summary>
        public static readonly DependencyProperty IsSelectionScopeProperty =
            DependencyProperty.RegisterAttached(
                "IsSelectionScope",
                typeof(bool),
                typeof(MelmedexTreeNodeSelection),
                new PropertyMetadata(false, IsSelectionScopePropertyChanged)
                );

        /// <summary>
        /// Read-only flags that only the scope sets, through their keys; Inherits lets descendants
        /// of a node element read the same value.
        /// </summary>
        private static readonly DependencyPropertyKey IsSelectedPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly(
                "IsSelected",
                typeof(bool),
                typeof(MelmedexTreeNodeSelection),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits)
                );

        public static readonly DependencyProperty IsSelectedProperty = IsSelectedPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey IsAltSelectedPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly(
                "IsAltSelected",
                typeof(bool),
                typeof(MelmedexTreeNodeSelection),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits)
                );

        public static readonly DependencyProperty IsAltSelectedProperty = IsAltSelectedPropertyKey.DependencyProperty;


        public static readonly DependencyPropertyKey IsPreSelectedPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly(
                "IsPreSelected",
                typeof(bool),
                typeof(MelmedexTreeNodeSelection),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits)
                );

        public static readonly DependencyProperty IsPreSelectedProperty = IsPreSelectedPropertyKey.DependencyProperty;


        private static readonly DependencyPropertyKey IsDoubleClickSelectedPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly(
                "IsDoubleClickSelected",
                typeof(bool),
                typeof(MelmedexTreeNodeSelection),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits)
                );

        public static readonly DependencyProperty IsDoubleClickSelectedProperty = IsDoubleClickSelectedPropertyKey.DependencyProperty;

        /// <summary>
        /// Collections of selected ids, which the scope sets on itself and which bind two-way by
        /// default. The getters cast to IEnumerable&lt;object&gt;, so a bound value must implement
        /// that interface.
        /// </summary>
        public static readonly DependencyProperty SelectionProperty =
            DependencyProperty.RegisterAttached(
                "Selection",
                typeof(IEnumerable),
                typeof(MelmedexTreeNodeSelection),
                new FrameworkPropertyMetadata(default(IEnumerable), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, SelectionPropertyChanged)
                );

        public static readonly DependencyProperty AltSelectionProperty =
            DependencyProperty.RegisterAttached(
                "AltSelection",
                typeof(IEnumerable),
                typeof(MelmedexTreeNodeSelection),
                new FrameworkPropertyMetadata(default(IEnumerable), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, AltSelectionPropertyChanged)
                );

        public static readonly DependencyProperty PreSelectionProperty =
            DependencyProperty.RegisterAttached(
                "PreSelection",
                typeof(IEnumerable),
                typeof(MelmedexTreeNodeSelection),
                new FrameworkPropertyMetadata(default(IEnumerable), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, PreSelectionPropertyChanged)
                );

        public static readonly DependencyProperty DoubleClickSelectionProperty =
            DependencyProperty.RegisterAttached(
            "DoubleClickSelection",
            typeof(IEnumerable),
            typeof(MelmedexTreeNodeSelection),
            new FrameworkPropertyMetadata(default(IEnumerable), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, DoubleClickSelectionPropertyChanged)
            );

        /// <summary>
        /// A non-null value makes the element a node; changing the value replaces the element's
        /// NodeBehavior.
        /// </summary>
        public static readonly DependencyProperty SelectionIdProperty =
            DependencyProperty.RegisterAttached(
                "SelectionId",
                typeof(object),
                typeof(MelmedexTreeNodeSelection),
                new PropertyMetadata(default(object), SelectionIdPropertyChanged)
                );

        /// <summary>
        /// Bubbles from a node to its scope with SelectionEventArgs; it is not marked handled.
        /// </summary>
        private static readonly RoutedEvent ChangeSelectionEvent = EventManager.RegisterRoutedEvent(
            name: "ChangeSelection",
            routingStrategy: RoutingStrategy.Bubble,
            handlerType: typeof(SelectionEventHandler),
            ownerType: typeof(MelmedexTreeNodeSelection));

        /// <summary>
        /// Bubbles from a node to register or unregister it; the first scope that handles it marks
        /// it handled.
        /// </summary>
        private static readonly RoutedEvent SelectionIdChangedEvent = EventManager.RegisterRoutedEvent(
            name: "SelectionIdChanged",
            routingStrategy: RoutingStrategy.Bubble,
            handlerType: typeof(RoutedEventHandler),
            ownerType: typeof(MelmedexTreeNodeSelection));

        /// <summary>
        /// Raised on the element whose collection changed; because it bubbles, a scope above also
        /// refreshes from its own collection.
        /// </summary>
        private static readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent(
            name: "SelectionChanged",
            routingStrategy: RoutingStrategy.Bubble,
            handlerType: typeof(RoutedEventHandler),
            ownerType: typeof(MelmedexTreeNodeSelection));

        private static readonly RoutedEvent AltSelectionChangedEvent = EventManager.RegisterRoutedEvent(
            name: "AltSelectionChanged",
            routingStrategy: RoutingStrategy.Bubble,
            handlerType: typeof(SelectionEventHandler),
            ownerType: typeof(MelmedexTreeNodeSelection));

        private static readonly RoutedEvent PreSelectionChangedEvent = EventManager.RegisterRoutedEvent(
            name: "PreSelectionChanged",
            routingStrategy: RoutingStrategy.Bubble,
            handlerType: typeof(SelectionEventHandler),
            ownerType: typeof(MelmedexTreeNodeSelection));

        private static readonly RoutedEvent DoubleClickSelectionChangedEvent = EventManager.RegisterRoutedEvent(
            name: "DoubleClickSelectionChanged",
            routingStrategy: RoutingStrategy.Bubble,
            handlerType: typeof(RoutedEventHandler),
            ownerType: typeof(MelmedexTreeNodeSelection));

        /// <summary>
        /// The enable flags default to true and inherit, so a value set on the scope reaches its
        /// nodes; nodes read the flags on their own element.
        /// </summary>
        public static readonly DependencyProperty IsAltSelectionEnabledProperty =
            DependencyProperty.RegisterAttached(
                "IsAltSelectionEnabled",
                typeof(bool),
                typeof(MelmedexTreeNodeSelection),
                new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits)
                );

        public static readonly DependencyProperty IsDoubleClickSelectionEnabledProperty =
            DependencyProperty.RegisterAttached(
                "IsDoubleClickSelectionEnabled",
                typeof(bool),
                typeof(MelmedexTreeNodeSelection),
                new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits)
                );

        public static readonly DependencyProperty IsSelectionEnabledProperty =
            DependencyProperty.RegisterAttached(
                "IsSelectionEnabled",
                typeof(bool),
                typeof(MelmedexTreeNodeSelection),
                new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits)
                );

        /// <summary>
        /// Inherits, but only the scope element's value is read.
        /// </summary>
        public static readonly DependencyProperty LimitShiftSelectionToSiblingsProperty =
            DependencyProperty.RegisterAttached(
                "LimitShiftSelectionToSiblings",
                typeof(bool),
                typeof(MelmedexTreeNodeSelection),
                new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits)
                );

        /// <summary>
        /// Does not inherit and is read only on the scope element, so it takes effect only when set
        /// there.
        /// </summary>
        public static readonly DependencyProperty LimitShiftSelectionToDepthProperty =
            DependencyProperty.RegisterAttached(
                "LimitShiftSelectionToDepth",
                typeof(bool),
                typeof(MelmedexTreeNodeSelection),
                new PropertyMetadata(true)
                );

        public static bool GetLimitShiftSelectionToDepth(DependencyObject obj)
        {
            return (bool)obj.GetValue(LimitShiftSelectionToDepthProperty);
        }

        public static void SetLimitShiftSelectionToDepth(DependencyObject obj, bool value)
        {
            obj.SetValue(LimitShiftSelectionToDepthProperty, value);
        }

        public static bool GetLimitShiftSelectionToSiblings(DependencyObject obj)
        {
            return (bool)obj.GetValue(LimitShiftSelectionToSiblingsProperty);
        }

        public static void SetLimitShiftSelectionToSiblings(DependencyObject obj, bool value)
        {
            obj.SetValue(LimitShiftSelectionToSiblingsProperty, value);
        }


        public static bool GetIsAltSelectionEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsAltSelectionEnabledProperty);
        }

        public static void SetIsAltSelectionEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsAltSelectionEnabledProperty, value);
        }

        public static bool GetIsDoubleClickSelectionEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsDoubleClickSelectionEnabledProperty);
        }

        public static void SetIsDoubleClickSelectionEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsDoubleClickSelectionEnabledProperty, value);
        }


        public static bool GetIsSelectionEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsSelectionEnabledProperty);
        }

        public static void SetIsSelectionEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsSelectionEnabledProperty, value);
        }

        public static IEnumerable<object> GetSelection(DependencyObject obj)
        {
            return (IEnumerable<object>)obj.GetValue(SelectionProperty);
        }

        public static void SetSelection(DependencyObject obj, IEnumerable<object> value)
        {
            obj.SetValue(SelectionProperty, value);
        }

        public static IEnumerable<object> GetAltSelection(DependencyObject obj)
        {
            return (IEnumerable<object>)obj.GetValue(AltSelectionProperty);
        }

        public static void SetAltSelection(DependencyObject obj, IEnumerable<object> value)
        {
            obj.SetValue(AltSelectionProperty, value);
        }

        public static IEnumerable<object> GetPreSelection(DependencyObject obj)
        {
            return (IEnumerable<object>)obj.GetValue(PreSelectionProperty);
        }

        /// <summary>
        /// Accepts any IEnumerable, but GetPreSelection later casts the value to
        /// IEnumerable&lt;object&gt;.
        /// </summary>
        public static void SetPreSelection(DependencyObject obj, IEnumerable value)
        {
            obj.SetValue(PreSelectionProperty, value);
        }

        public static IEnumerable<object> GetDoubleClickSelection(DependencyObject obj)
        {
            return (IEnumerable<object>)obj.GetValue(DoubleClickSelectionProperty);
        }

        public static void SetDoubleClickSelection(DependencyObject obj, IEnumerable value)
        {
            obj.SetValue(DoubleClickSelectionProperty, value);
        }

        public static object GetSelectionId(DependencyObject obj)
        {
            return obj.GetValue(SelectionIdProperty);
        }

        public static void SetSelectionId(DependencyObject obj, object value)
        {
            obj.SetValue(SelectionIdProperty, value);
        }

        public static bool GetIsSelectionScope(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsSelectionScopeProperty);
        }

        public static void SetIsSelectionScope(DependencyObject obj, bool value)
        {
            obj.SetValue(IsSelectionScopeProperty, value);
        }

        public static bool GetIsSelected(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsSelectedProperty);
        }

        public static bool GetIsAltSelected(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsAltSelectedProperty);
        }

        public static bool GetIsPreSelected(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsPreSelectedProperty);
        }

        public static bool GetIsDoubleClickSelected(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsDoubleClickSelectedProperty);
        }

        private static void SelectionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            if (d is UIElement element)
            {
                element.RaiseEvent(new RoutedEventArgs(SelectionChangedEvent));
            }
        }

        private static void AltSelectionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            if (d is UIElement element)
            {
                element.RaiseEvent(new RoutedEventArgs(AltSelectionChangedEvent));
            }
        }

        private static void PreSelectionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            if (d is UIElement element)
            {
                element.RaiseEvent(new RoutedEventArgs(PreSelectionChangedEvent));
            }
        }

        private static void DoubleClickSelectionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            if (d is UIElement element)
            {
                element.RaiseEvent(new RoutedEventArgs(DoubleClickSelectionChangedEvent));
            }
        }

        /// <summary>
        /// Any existing ScopeBehavior is disposed and removed first, so turning the flag off
        /// detaches its handlers and turning it on attaches a fresh behaviour.
        /// </summary>
        private static void IsSelectionScopePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            if (d is FrameworkElement element)
            {
                if (element.Resources.Contains(MelmedexTreeNodeSelectionScopeResourceKey))
                {
                    (element.Resources[MelmedexTreeNodeSelectionScopeResourceKey] as ScopeBehavior).Dispose();
                    element.Resources.Remove(MelmedexTreeNodeSelectionScopeResourceKey);
                }

                if (GetIsSelectionScope(element))
                {
                    var behavior = new ScopeBehavior(element);
                    element.Resources[MelmedexTreeNodeSelectionScopeResourceKey] = behavior;
                }
            }
        }

        /// <summary>
        /// Each node follows the same replace pattern: the old NodeBehavior is disposed, a new one
        /// is made only for a non-null id, and SelectionIdChanged is raised in every case so the
        /// scope adds or drops the element.
        /// </summary>
        private static void SelectionIdPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            if (d is FrameworkElement element)
            {
                object value = GetSelectionId(element);

                if (element.Resources.Contains(MelmedexTreeNodeSelectionNodeResourceKey))
                {
                    ((NodeBehavior)element.Resources[MelmedexTreeNodeSelectionNodeResourceKey]).Dispose();
                    element.Resources.Remove(MelmedexTreeNodeSelectionNodeResourceKey);
                }

                if (value != default(object))
                {
                    var behavior = new NodeBehavior(element, value);
                    element.Resources[MelmedexTreeNodeSelectionNodeResourceKey] = behavior;
                }

                element.RaiseEvent(new RoutedEventArgs(SelectionIdChangedEvent));
            }
        }

        /// <summary>
        /// Performs a single click on the node from code; element needs a non-null SelectionId,
        /// because the call goes to the NodeBehavior stored in its resources.
        /// </summary>
        public static void Click(FrameworkElement element, bool ctrl, bool alt, bool shift)
        {
            ((NodeBehavior)element.Resources[MelmedexTreeNodeSelectionNodeResourceKey]).OnClick(ctrl, alt, shift, 1);
        }

        /// <summary>
        /// A clickCount of 2 runs double-click handling unless alt is set; other counts above 1 do
        /// nothing without alt.
        /// </summary>
        public static void Click(FrameworkElement element, bool ctrl, bool alt, bool shift, int clickCount)
        {
            ((NodeBehavior)element.Resources[MelmedexTreeNodeSelectionNodeResourceKey]).OnClick(ctrl, alt, shift, clickCount);
        }

        /// <summary>
        /// Drives hover pre-selection from code; the same requirement on element applies.
        /// </summary>
        public static void MouseEnter(FrameworkElement element)
        {
            ((NodeBehavior)element.Resources[MelmedexTreeNodeSelectionNodeResourceKey]).OnMouseEnter();
        }

        /// <summary>
        /// Removes this node's id from the pre-selection from code, with the same requirement on
        /// element.
        /// </summary>
        public static void MouseLeave(FrameworkElement element)
        {
            ((NodeBehavior)element.Resources[MelmedexTreeNodeSelectionNodeResourceKey]).OnMouseLeave();
        }
    }
}

/*
 * Hosts a list whose MelmedexDragDropItem containers can be reordered, or dropped onto one
 * another, by raising bound ICommand properties rather than editing Items itself. Containers raise
 * the routed DropBefore, DropAfter and DropOnto commands, and the constructor's bindings turn each
 * one into a target index and a call to InsertItemCommand or DropItemCommand. Before that call,
 * Moving is raised on the dragged containers, and OnMoving turns each one into a RemoveItemCommand
 * call by index. So removal runs before insertion, and the insert index is adjusted for it. While
 * the list is empty, native drag events on the control show the PART_Target placeholder with a
 * drop preview, and a drop there inserts at index 0. Each selection change rebuilds
 * SelectedItemContainers, an inherited property through which containers see the selection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Melmedex.Toolkit.Wpf.Controls.Primitives;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The placeholder part is looked up in OnApplyTemplate, and its Visibility is switched by the
    /// drag enter, leave and drop handlers below.
    /// </summary>
    [TemplatePart(Name = "PART_Target", Type = typeof(MelmedexDragDropTarget))]
    public class MelmedexDragDropItemsControl : MelmedexMultiSelectListBox
    {
        /// <summary>
        /// Registered with MelmedexMultiSelectListBox as owner and inherited, so containers below
        /// the list can read the same collection through GetSelectedItemContainers.
        /// </summary>
        public static readonly DependencyProperty SelectedItemContainersProperty =
            DependencyProperty.RegisterAttached("SelectedItemContainers", typeof(ObservableCollection<MelmedexDragDropItem>), typeof(MelmedexMultiSelectListBox),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// DropOnto calls it with a Tuple of the dragged item's DataContext, the index of the item
        /// dropped onto, and the dragged selection; its change callback recomputes
        /// HasInsertItemCommand.
        /// </summary>
        public static readonly DependencyProperty DropItemCommandProperty = DependencyProperty.Register("DropItemCommand", typeof(ICommand),
            typeof(MelmedexDragDropItemsControl), new FrameworkPropertyMetadata(null, DropItemCommandPropertyChanged));

        /// <summary>
        /// OnMoving calls it with the int index of each container that raises Moving, always before
        /// the insert or drop command of the same drop runs.
        /// </summary>
        public static readonly DependencyProperty RemoveItemCommandProperty = DependencyProperty.Register("RemoveItemCommand", typeof(ICommand),
            typeof(MelmedexDragDropItemsControl), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Read-only and inherited, so containers can ask through GetHasCommand whether the owning
        /// list has an insert or drop command; only the list itself computes the value, in the
        /// coerce callback.
        /// </summary>
        private static readonly DependencyPropertyKey HasInsertItemCommandPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly("HasInsertItemCommand", typeof(bool), typeof(MelmedexDragDropItemsControl),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits, null,
                    HasCommandPropertyCoerceValue));

        public static readonly DependencyProperty HasCommandProperty = HasInsertItemCommandPropertyKey.DependencyProperty;

        /// <summary>
        /// Called for DropBefore, DropAfter and drops into the empty list, with a Tuple of the
        /// dragged item's DataContext, the insert index and the DataContexts of the selection.
        /// </summary>
        public static readonly DependencyProperty InsertItemCommandProperty = DependencyProperty.Register("InsertItemCommand",
            typeof(ICommand), typeof(MelmedexDragDropItemsControl), new FrameworkPropertyMetadata(null, InsertItemCommandPropertyChanged));

        /// <summary>
        /// Filled from the dragged container in OnDragEnter and reset to null on drop or leave, so
        /// the template can render the dragged content inside the placeholder.
        /// </summary>
        public static readonly DependencyProperty DropPreviewProperty = DependencyProperty.Register("DropPreview", typeof(object),
            typeof(MelmedexDragDropItemsControl), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty DropPreviewTemplateProperty = DependencyProperty.Register("DropPreviewTemplate", typeof(DataTemplate),
            typeof(MelmedexDragDropItemsControl), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty DropPreviewTemplateSelectorProperty = DependencyProperty.Register("DropPreviewTemplateSelector",
            typeof(DataTemplateSelector), typeof(MelmedexDragDropItemsControl), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Attached and inherited, so containers read the list's setting through
        /// GetIsDropPreviewEnabled without a reference to the list.
        /// </summary>
        public static readonly DependencyProperty IsDropPreviewEnabledProperty = DependencyProperty.RegisterAttached("IsDropPreviewEnabled",
            typeof(bool), typeof(MelmedexDragDropItemsControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Attached and inherited like IsDropPreviewEnabled, so each container can read the list's
        /// treatment through GetSelectionTreatment.
        /// </summary>
        public static readonly DependencyProperty SelectionTreatmentProperty = DependencyProperty.RegisterAttached("SelectionTreatment",
            typeof(MelmedexDragDropItemSelectionTreatment), typeof(MelmedexDragDropItemsControl), new FrameworkPropertyMetadata(MelmedexDragDropItemSelectionTreatment.None,
                FrameworkPropertyMetadataOptions.Inherits));
    
        /// <summary>
        /// Stays null until OnApplyTemplate finds PART_Target in the template.
        /// </summary>
        private MelmedexDragDropTarget _target;

        static MelmedexDragDropItemsControl()
        {
            // Lets the theme supply the default style keyed by this type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexDragDropItemsControl), new FrameworkPropertyMetadata(typeof(MelmedexDragDropItemsControl)));

            // Shares the item's IsDragEnabled property identifier, so the IsDragEnabled wrapper on
            // the list reads and writes that same property.
            MelmedexDragDropItem.IsDragEnabledProperty.AddOwner(typeof(MelmedexDragDropItemsControl));
        }

        /// <summary>
        /// Constructor, bind events for Commanding to process the drag and drop logic
        /// </summary>
        public MelmedexDragDropItemsControl()
        {       
            // Moving is raised on the dragged containers during a drop; handling it here turns
            // each one into a RemoveItemCommand call.
            AddHandler(MelmedexDragDropItem.MovingEvent, new RoutedEventHandler(OnMoving));

            // Each handler reads the dragged container from the command parameter and the item
            // dropped on from OriginalSource.
            CommandBinding dropOntoCommand = new CommandBinding(MelmedexDragDropItem.DropOnto, ExecuteDropOnto, CanExecuteDropOnto);
            CommandBinding dropBeforeCommand = new CommandBinding(MelmedexDragDropItem.DropBefore, ExecuteDropBefore, CanExecuteDropBefore);
            CommandBinding dropAfterCommand = new CommandBinding(MelmedexDragDropItem.DropAfter, ExecuteDropAfter, CanExecuteDropAfter);

            CommandBindings.Add(dropBeforeCommand);
            CommandBindings.Add(dropAfterCommand);
            CommandBindings.Add(dropOntoCommand);

            // Accepts drops from the start, while the list is still empty; OnPropertyChanged then
            // ties AllowDrop to HasItems.
            AllowDrop = true;
        }

        /// <summary>
        /// Gets the drop target shown when dragging onto an empty list
        /// </summary>
        public MelmedexDragDropTarget Target => _target;

        /// <summary>
        /// Gets/sets the containers of the selected items
        /// </summary>
        public ObservableCollection<MelmedexDragDropItem> SelectedItemContainers
        {
            get => (ObservableCollection<MelmedexDragDropItem>)GetValue(SelectedItemContainersProperty);
            set => SetValue(SelectedItemContainersProperty, value);
        }

        /// <summary>
        /// Gets/sets the drag and drop element selection treatment
        /// </summary>
        public MelmedexDragDropItemSelectionTreatment SelectionTreatment
        {
            get => (MelmedexDragDropItemSelectionTreatment)GetValue(SelectionTreatmentProperty);
            set => SetValue(SelectionTreatmentProperty, value);
        }

        /// <summary>
        /// Gets/sets if drag is enabled
        /// </summary>
        public bool IsDragEnabled
        {
            get => (bool)GetValue(MelmedexDragDropItem.IsDragEnabledProperty);
            set => SetValue(MelmedexDragDropItem.IsDragEnabledProperty, value);
        }

        /// <summary>
        /// Gets/sets if the drop preview is displayed
        /// </summary>
        public bool IsDropPreviewEnabled
        {
            get => (bool)GetValue(IsDropPreviewEnabledProperty);
            set => SetValue(IsDropPreviewEnabledProperty, value);
        }

        /// <summary>
        /// Gets/sets the item to use when dragging
        /// </summary>
        public object DropPreview
        {
            get => GetValue(DropPreviewProperty);
            set => SetValue(DropPreviewProperty, value);
        }

        /// <summary>
        /// Gets/sets the template to use when displaying during drag
        /// </summary>
        public DataTemplate DropPreviewTemplate
        {
            get => (DataTemplate)GetValue(DropPreviewTemplateProperty);
            set => SetValue(DropPreviewTemplateProperty, value);
        }

        /// <summary>
        /// Gets/sets the template selector to use when displaying during drag
        /// </summary>
        public DataTemplateSelector DropPreviewTemplateSelector
        {
            get => (DataTemplateSelector)GetValue(DropPreviewTemplateSelectorProperty);
            set => SetValue(DropPreviewTemplateSelectorProperty, value);
        }

        /// <summary>
        /// Gets whether an item command is specified
        /// </summary>
        public bool HasInsertItemCommand => (bool)GetValue(HasCommandProperty);

        /// <summary>
        /// Gets/sets the command to be executed when inserting an item
        /// </summary>
        public ICommand InsertItemCommand
        {
            get => (ICommand)GetValue(InsertItemCommandProperty);
            set => SetValue(InsertItemCommandProperty, value);
        }

        /// <summary>
        /// Gets/sets the command to be executed when removing an item
        /// </summary>
        public ICommand RemoveItemCommand
        {
            get => (ICommand)GetValue(RemoveItemCommandProperty);
            set => SetValue(RemoveItemCommandProperty, value);
        }

        /// <summary>
        /// Gets/sets the command to be executed when dropping an item
        /// </summary>
        public ICommand DropItemCommand
        {
            get => (ICommand)GetValue(DropItemCommandProperty);
            set => SetValue(DropItemCommandProperty, value);
        }

        /// <summary>
        /// Gets the selected item containers
        /// </summary>
        /// <param name="obj">The dependency object</param>
        /// <returns>The selected drag and drop item containers</returns>
        public static ObservableCollection<MelmedexDragDropItem> GetSelectedItemContainers(DependencyObject obj) => (ObservableCollection<MelmedexDragDropItem>)obj.GetValue(SelectedItemContainersProperty);

        /// <summary>
        /// Gets the selection treatment to use when dragging an item
        /// </summary>
        /// <param name="obj">The drag and drop item container</param>
        /// <returns>The selection treatment</returns>
        public static MelmedexDragDropItemSelectionTreatment GetSelectionTreatment(DependencyObject obj) => (MelmedexDragDropItemSelectionTreatment)obj.GetValue(SelectionTreatmentProperty);

        /// <summary>
        /// Sets the selection treatment to use when dragging an item container
        /// </summary>
        /// <param name="obj">The drag and drop item container</param>
        /// <param name="value">The selection treatment</param>
        public static void SetSelectionTreatment(DependencyObject obj, MelmedexDragDropItemSelectionTreatment value) => obj.SetValue(SelectionTreatmentProperty, value);

        /// <summary>
        /// Gets whether the drop preview is enabled
        /// </summary>
        /// <param name="obj">The drag and drop item container</param>
        /// <returns>Whether the drop preview is enabled</returns>
        public static bool GetIsDropPreviewEnabled(DependencyObject obj) => (bool)obj.GetValue(IsDropPreviewEnabledProperty);

        /// <summary>
        /// Sets whether the drop preview is enabled
        /// </summary>
        /// <param name="obj">The drag and drop item container</param>
        /// <param name="value">Whether the drop preview is enabled</param>
        public static void SetIsDropPreviewEnabled(DependencyObject obj, bool value) => obj.SetValue(IsDropPreviewEnabledProperty, value);

        /// <summary>
        /// Gets whether the HasCommandProperty is enabled
        /// </summary>
        /// <param name="obj">The dependency object</param>
        /// <returns>Whether the hascommand property is enabled</returns>
        public static bool GetHasCommand(DependencyObject obj) => (bool)obj.GetValue(HasCommandProperty);

        /// <summary>
        /// Coerces the hascommand property to whether an insert or drop command is set
        /// </summary>
        /// <param name="d">The dependency object to check</param>
        /// <param name="value">The value to coerce</param>
        /// <returns>Whether a command is set, or the value for other objects</returns>
        private static object HasCommandPropertyCoerceValue(DependencyObject d, object value)
        {
            // Only the list owns the two commands to check; a descendant keeps the inherited value
            // it was handed.
            if (d is MelmedexDragDropItemsControl)
            {
                return d.GetValue(InsertItemCommandProperty) != null || d.GetValue(DropItemCommandProperty) != null;
            }
            return value;
        }

        /// <summary>
        /// Handle changing the insert item command
        /// </summary>
        /// <param name="d">The dependency object to check</param>
        /// <param name="e">The event arguments</param>
        private static void InsertItemCommandPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The coerce callback reads both command properties, so a change to either one must
            // force a recompute. For example, setting InsertItemCommand while DropItemCommand is
            // null turns the value from false to true.
            d.CoerceValue(HasCommandProperty);
        }

        /// <summary>
        /// Handle changing the drop item command
        /// </summary>
        /// <param name="d">The dependency object to check</param>
        /// <param name="e">The event arguments</param>
        private static void DropItemCommandPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(HasCommandProperty);
        }

        /// <summary>
        /// Items that already are MelmedexDragDropItem serve as their own containers and all others
        /// get one, so every container is of the type the casts in this class assume.
        /// </summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is MelmedexDragDropItem;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MelmedexDragDropItem();
        }

        /// <summary>
        /// The parameter is either the drag IDataObject, which carries the dragged container and
        /// the selection list, or the container itself, in which case the selection is an empty
        /// collection.
        /// </summary>
        private void ExecuteDropOnto(object sender, ExecutedRoutedEventArgs e)
        {
            bool isDataRaw = e.Parameter is IDataObject;
            IDataObject data = e.Parameter as IDataObject;

            MelmedexDragDropItem source = isDataRaw ? data.GetData(typeof(MelmedexDragDropItem)) as MelmedexDragDropItem : e.Parameter as MelmedexDragDropItem;
            MelmedexDragDropItem target = e.OriginalSource as MelmedexDragDropItem;

            IEnumerable<object> selectedList = isDataRaw ? data.GetData(typeof(IEnumerable<object>)) as IEnumerable<object> : new ObservableCollection<object>();

            // The index of the item dropped onto is passed to DropItemCommand as it is, with no
            // adjustment for removal.
            int index = GetIndex(ItemContainerGenerator.ItemFromContainer(target));

            Tuple<object, int, IEnumerable<object>> parameters = new Tuple<object, int, IEnumerable<object>>(source.DataContext, index, selectedList);

            // Dropping an item onto itself does nothing, while a source from another list has
            // index -1 here and so differs from any real target index.
            if (GetIndex(ItemContainerGenerator.ItemFromContainer(source)) != index)
            {
                // Raising Moving first makes OnMoving call RemoveItemCommand with the source's
                // index before DropItemCommand runs.
                source.RaiseEvent(new RoutedEventArgs(MelmedexDragDropItem.MovingEvent));

                DropItemCommand?.Execute(parameters);
            }
        }

        /// <summary>
        /// Builds the same Tuple as ExecuteDropOnto, so DropItemCommand.CanExecute judges the
        /// arguments Execute would pass; with no DropItemCommand the drop is refused.
        /// </summary>
        private void CanExecuteDropOnto(object sender, CanExecuteRoutedEventArgs e)
        {
            bool isDataRaw = e.Parameter is IDataObject;
            IDataObject data = e.Parameter as IDataObject;

            MelmedexDragDropItem source = isDataRaw ? data.GetData(typeof(MelmedexDragDropItem)) as MelmedexDragDropItem : e.Parameter as MelmedexDragDropItem;
            MelmedexDragDropItem target = e.OriginalSource as MelmedexDragDropItem;

            IEnumerable<object> selectedList = isDataRaw ? data.GetData(typeof(IEnumerable<object>)) as IEnumerable<object> : new ObservableCollection<object>();

            int index = GetIndex(ItemContainerGenerator.ItemFromContainer(target));

            Tuple<object, int, IEnumerable<object>> parameters = new Tuple<object, int, IEnumerable<object>>(source.DataContext, index, selectedList);

            if (DropItemCommand != null)
            {
                e.CanExecute = DropItemCommand.CanExecute(parameters);
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// GetParameter turns the target's position into an insert index that allows for the
        /// source's removal, and OnDrop does the removal and the insertion.
        /// </summary>
        private void ExecuteDropBefore(object sender, ExecutedRoutedEventArgs e)
        {
            bool isDataRaw = e.Parameter is IDataObject;
            IDataObject data = e.Parameter as IDataObject;

            MelmedexDragDropItem source = isDataRaw ? data.GetData(typeof(MelmedexDragDropItem)) as MelmedexDragDropItem : e.Parameter as MelmedexDragDropItem;
            MelmedexDragDropItem target = e.OriginalSource as MelmedexDragDropItem;

            IEnumerable<object> selectedList = isDataRaw ? data.GetData(typeof(IEnumerable<object>)) as IEnumerable<object> : new ObservableCollection<object>();

            Tuple<object, int> parameter = GetParameter(source, target, false);

            OnDrop(source, parameter.Item2, selectedList);
        }

        /// <summary>
        /// Refused with no InsertItemCommand; otherwise the command judges the dragged DataContext
        /// at the adjusted index.
        /// </summary>
        private void CanExecuteDropBefore(object sender, CanExecuteRoutedEventArgs e)
        {
            bool isDataRaw = e.Parameter is IDataObject;
            IDataObject data = e.Parameter as IDataObject;

            MelmedexDragDropItem source = isDataRaw ? data.GetData(typeof(MelmedexDragDropItem)) as MelmedexDragDropItem : e.Parameter as MelmedexDragDropItem;
            MelmedexDragDropItem target = e.OriginalSource as MelmedexDragDropItem;

            IEnumerable<object> selectedList = isDataRaw ? data.GetData(typeof(IEnumerable<object>)) as IEnumerable<object> : new ObservableCollection<object>();

            Tuple<object, int> parameter = GetParameter(source, target, false);

            if (InsertItemCommand != null && parameter != null)
            {
                e.CanExecute = InsertItemCommand.CanExecute(new Tuple<object, int, IEnumerable<object>>(parameter.Item1, parameter.Item2, selectedList));
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Same path as ExecuteDropBefore, except that GetParameter is asked for the slot after the
        /// target.
        /// </summary>
        private void ExecuteDropAfter(object sender, ExecutedRoutedEventArgs e)
        {
            bool isDataRaw = e.Parameter is IDataObject;
            IDataObject data = e.Parameter as IDataObject;

            MelmedexDragDropItem source = isDataRaw ? data.GetData(typeof(MelmedexDragDropItem)) as MelmedexDragDropItem : e.Parameter as MelmedexDragDropItem;
            MelmedexDragDropItem target = e.OriginalSource as MelmedexDragDropItem;

            IEnumerable<object> selectedList = isDataRaw ? data.GetData(typeof(IEnumerable<object>)) as IEnumerable<object> : new ObservableCollection<object>();

            Tuple<object, int> parameter = GetParameter(source, target, true);

            OnDrop(source, parameter.Item2, selectedList);
        }

        private void CanExecuteDropAfter(object sender, CanExecuteRoutedEventArgs e)
        {
            bool isDataRaw = e.Parameter is IDataObject;
            IDataObject data = e.Parameter as IDataObject;

            MelmedexDragDropItem source = isDataRaw ? data.GetData(typeof(MelmedexDragDropItem)) as MelmedexDragDropItem : e.Parameter as MelmedexDragDropItem;
            MelmedexDragDropItem target = e.OriginalSource as MelmedexDragDropItem;

            IEnumerable<object> selectedList = isDataRaw ? data.GetData(typeof(IEnumerable<object>)) as IEnumerable<object> : new ObservableCollection<object>();

            Tuple<object, int> parameter = GetParameter(source, target, true);

            if (InsertItemCommand != null && parameter != null)
            {
                e.CanExecute = InsertItemCommand.CanExecute(new Tuple<object, int, IEnumerable<object>>(parameter.Item1, parameter.Item2, selectedList));
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Maps an item back to its container here and then to that container's position. A result
        /// of -1 means there is no container in this list, which GetParameter and OnDrop read as a
        /// source from elsewhere.
        /// </summary>
        protected virtual int GetIndex(object item)
        {
            DependencyObject container = ItemContainerGenerator.ContainerFromItem(item);

            if (container == null)
            {
                return -1;
            }

            return ItemContainerGenerator.IndexFromContainer(container);
        }

        /// <summary>
        /// Converts the target's position into the index the dragged item should take once it has
        /// been removed from this list; the result is the pair of the source's DataContext and that
        /// index.
        /// </summary>
        protected virtual Tuple<object, int> GetParameter(MelmedexDragDropItem source, MelmedexDragDropItem target, bool after)
        {
            int sourceIndex = GetIndex(ItemContainerGenerator.ItemFromContainer(source));
            int targetIndex = GetIndex(ItemContainerGenerator.ItemFromContainer(target));

            if (sourceIndex >= 0)
            {
                // After a target above the source: source 4 with target 1 gives 2, just below the
                // target. With a target below the source, the removal moves the target up one, so
                // the unchanged index already lands after it: source 1 with target 3 gives 3.
                if (after && targetIndex < sourceIndex)
                {
                    targetIndex++;
                }

                // Before a target below the source: source 1 with target 3 gives 2, because the
                // target sits at 2 once the source is removed. A target above the source needs no
                // change.
                if (!after && (targetIndex > sourceIndex))
                {
                    targetIndex--;
                }
            }
            else
            {
                // Nothing is removed from this list, so after just adds one and before keeps the
                // index: target 3 gives 4 or 3.
                if (after)
                    targetIndex++;
            }

            return new Tuple<object, int>(source.DataContext, targetIndex);
        }

        public override void OnApplyTemplate()
        {
            // The part is optional; when it is found, it starts hidden until a drag enters an
            // empty list.
            if (Template.FindName("PART_Target", this) is MelmedexDragDropTarget tb)
            {
                _target = tb;

                _target.Visibility = Visibility.Collapsed;
            }

            base.OnApplyTemplate();
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // With items present, drops land on containers and go through the routed commands, so
            // only the empty list accepts drops on the control itself.
            if (e.Property == HasItemsProperty)
            {
                AllowDrop = !HasItems;
            }

            base.OnPropertyChanged(e);
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            OnDragEnter(e.Data);

            base.OnDragEnter(e);
        }

        protected override void OnDragLeave(DragEventArgs e)
        {
            base.OnDragLeave(e);

            OnDragLeave();
        }

        /// <summary>
        /// Calls OnDrop(IDataObject) with its default index 0, the insert position for an empty
        /// list.
        /// </summary>
        protected override void OnDrop(DragEventArgs e)
        {
            OnDrop(e.Data);

            base.OnDrop(e);
        }

        /// <summary>
        /// Shared insert path for drops before or after an item and for drops into the empty list;
        /// index is GetParameter's result or 0.
        /// </summary>
        private void OnDrop(MelmedexDragDropItem item, int index, IEnumerable<object> selectedList)
        {
            int sourceIndex = GetIndex(ItemContainerGenerator.ItemFromContainer(item));

            // An equal index would put the item back where it already is, so only the Items
            // refresh below runs.
            if (sourceIndex != index)
            {
                object source = item.DataContext;

                List<object> sources = new List<object>();

                int move = index;

                bool alreadyBeingMoved = false;

                // The corrections below apply only when the dragged item is already in this list;
                // a foreign source keeps move equal to index.
                if (sourceIndex >= 0)
                {
                    int reorder = 0;

                    foreach (var selectedItem in selectedList)
                    {
                        // Entries are cast to containers, so the selection list must hold
                        // MelmedexDragDropItem instances.
                        int selectedIndex = GetIndex(ItemContainerGenerator.ItemFromContainer((MelmedexDragDropItem)selectedItem));

                        // Selected items above the insert point each shift it up by one when
                        // removed; an item exactly at the insert index sets alreadyBeingMoved and
                        // is not counted.
                        if (selectedIndex < index)
                        {
                            reorder++;
                        }
                        else if (selectedIndex == index)
                        {
                            alreadyBeingMoved = true;
                        }
                    }

                    move -= reorder;

                    // With an empty selection, this decrement and the increment below cancel, so
                    // move keeps GetParameter's index. For example, source 1 and index 3 stay 3.
                    if ((sourceIndex < index) && !alreadyBeingMoved && !selectedList.Any())
                    {
                        move--;
                    }

                    // With a selection, only this increment applies. For example, selected
                    // containers at 1 and 2, source 1 and index 5 give reorder 2, so move becomes
                    // 3 and then 4.
                    if ((sourceIndex < index) && !alreadyBeingMoved)
                    {
                        move++;
                    }
                }

                // With no selection, only the dragged container is removed; otherwise the selected
                // containers raise Moving and the dragged one is not raised separately.
                if (!selectedList.Any())
                {
                    item.RaiseEvent(new RoutedEventArgs(MelmedexDragDropItem.MovingEvent));
                }
                else
                {
                    foreach (var selectedItem in selectedList)
                    {
                        // The DataContexts are gathered in selection order before any removal, and
                        // they become the insert command's third value.
                        sources.Add(((MelmedexDragDropItem)selectedItem).DataContext);
                    }

                    // Raising Moving from the last selected entry to the first means that, when
                    // the list is in ascending index order, each removal leaves the indexes of
                    // entries still to be removed unchanged.
                    for (int forward = selectedList.Count() - 1; forward > -1; forward--)
                    {
                        ((MelmedexDragDropItem)selectedList.ElementAt(forward)).RaiseEvent(new RoutedEventArgs(MelmedexDragDropItem.MovingEvent));
                    }
                }

                // Runs after all removals, with the dragged DataContext, the adjusted index, and
                // the selected DataContexts (empty when nothing was selected).
                InsertItemCommand?.Execute(new Tuple<object, int, IEnumerable<object>>(source, move, sources));
            }

            // Need to update the items so that the UI does not remove the dragged element
            Items.Refresh();
        }

        /// <summary>
        /// The container's position is looked up when its Moving event arrives; marking the event
        /// handled stops it from travelling on to outer elements.
        /// </summary>
        private void OnMoving(object sender, RoutedEventArgs e)
        {
            MelmedexDragDropItem element = e.OriginalSource as MelmedexDragDropItem;

            int index = GetIndex(ItemContainerGenerator.ItemFromContainer(element));

            RemoveItemCommand?.Execute(index);

            e.Handled = true;
        }

        /// <summary>
        /// Data without a dragged container inserts nothing, but still hides the placeholder and
        /// clears the preview.
        /// </summary>
        protected void OnDrop(IDataObject d, int index = 0)
        {
            bool containsElement = d.GetDataPresent(typeof(MelmedexDragDropItem));

            if (containsElement)
            {
                MelmedexDragDropItem item = d.GetData(typeof(MelmedexDragDropItem)) as MelmedexDragDropItem;

                IEnumerable<object> selectedList = d.GetData(typeof(IEnumerable<object>)) as IEnumerable<object>;

                OnDrop(item, index, selectedList);
            }

            _target.Visibility = Visibility.Collapsed;

            // reset drop preview
            DropPreview = null;
            DropPreviewTemplate = null;
            DropPreviewTemplateSelector = null;
        }

        /// <summary>
        /// Undoes what OnDragEnter showed; OnDragLeave(DragEventArgs) calls it after the base
        /// handling.
        /// </summary>
        protected void OnDragLeave()
        {
            _target.Visibility = Visibility.Collapsed;

            // reset drop preview
            DropPreview = null;
            DropPreviewTemplate = null;
            DropPreviewTemplateSelector = null;
        }

        /// <summary>
        /// Shows the placeholder only for an empty list, and only when InsertItemCommand accepts
        /// the dragged item at index 0, the index a drop on the control uses.
        /// </summary>
        protected void OnDragEnter(IDataObject d)
        {
            bool containsElement = d.GetDataPresent(typeof(MelmedexDragDropItem));

            if (containsElement && !HasItems)
            {
                MelmedexDragDropItem item = d.GetData(typeof(MelmedexDragDropItem)) as MelmedexDragDropItem;

                IEnumerable<object> selectedList = d.GetData(typeof(IEnumerable<object>)) as IEnumerable<object>;

                Tuple<object, int, IEnumerable<object>> parameters = new Tuple<object, int, IEnumerable<object>>(item.DataContext, 0, selectedList);

                if (InsertItemCommand != null && InsertItemCommand.CanExecute(parameters))
                {
                    // set drop preview
                    DropPreview = item.DataContext;
                    // Reusing the container's own template and selector makes the preview look
                    // like the dragged item.
                    DropPreviewTemplate = item.ContentTemplate;
                    DropPreviewTemplateSelector = item.ContentTemplateSelector;

                    _target.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Creates the collection on first use, then clears and refills that same instance from
        /// SelectedItemsBindable, so anything holding the inherited reference keeps seeing current
        /// contents.
        /// </summary>
        protected void UpdateSelectedItemContainers()
        {
            if (SelectedItemContainers is null)
            {
                SelectedItemContainers = new ObservableCollection<MelmedexDragDropItem>();
            }

            SelectedItemContainers.Clear();

            if (SelectedItemsBindable != null)
            {
                foreach (var selectedItem in SelectedItemsBindable)
                {
                    SelectedItemContainers.Add(ItemContainerGenerator.ContainerFromItem(selectedItem) as MelmedexDragDropItem);
                }
            }
        }

        /// <summary>
        /// Base handling runs first, then the container list is rebuilt on every selection change.
        /// </summary>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);

            UpdateSelectedItemContainers();
        }
    }
}

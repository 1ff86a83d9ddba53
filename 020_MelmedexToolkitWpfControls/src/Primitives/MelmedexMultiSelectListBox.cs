/*
 * Keeps a two-way-bindable ObservableCollection<object> and the ListBox's own selection in step in
 * both directions. User or code selection changes arrive through OnSelectionChanged and are copied
 * into the collection by UpdateSelectionFromSelectedItems. Assigning a new collection goes through
 * SelectionPropertyChanged, which moves the CollectionChanged subscription and pushes the
 * collection into the selection. Later edits to the collection reach the selection through
 * SelectionCollectionChanged. The two flags mark which direction is currently writing, so each
 * side ignores the changes it causes on the other and the sync does not loop.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Melmedex.Toolkit.Common.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.Primitives
{
    public class MelmedexMultiSelectListBox : ListBox
    {
        /// <summary>
        /// Set while the selection is being copied into SelectedItemsBindable; collection and
        /// property-change callbacks check it and do nothing meanwhile.
        /// </summary>
        private bool _isUpdatingSelectionFromSelectedItems;
        /// <summary>
        /// Set while SelectedItemsBindable is being copied into the selection; OnSelectionChanged's
        /// sync checks it so the resulting selection events are not copied back.
        /// </summary>
        private bool _isUpdatingSelectedItemsFromSelection;

        /// <summary>
        /// Identifies the <see cref="SelectedItemsBindable"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsBindableProperty =
            DependencyProperty.RegisterAttached("SelectedItemsBindable", typeof(ObservableCollection<object>), typeof(MelmedexMultiSelectListBox),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    SelectionPropertyChanged)
                );

        /// <summary>
        /// Gets or sets a collection that contains the currently selected items in the control that supports multiple selection.
        /// </summary>
        public ObservableCollection<object> SelectedItemsBindable
        {
            get => (ObservableCollection<object>)GetValue(SelectedItemsBindableProperty);
            set => SetValue(SelectedItemsBindableProperty, value);
        }

        private static void SelectionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Unsubscribing the old collection first means edits to a detached collection no
            // longer move the selection.
            if (d is MelmedexMultiSelectListBox listbox)
            {
                if (e.OldValue is ObservableCollection<object> oldValue)
                {
                    oldValue.CollectionChanged -= listbox.SelectionCollectionChanged;
                }

                // Runs before the new collection is subscribed, so the selection is replaced with
                // the new collection's contents. It returns early when the assignment came from
                // UpdateSelectionFromSelectedItems itself.
                listbox.UpdateSelectedItemsFromSelection();

                if (e.NewValue is ObservableCollection<object> newValue)
                {
                    newValue.CollectionChanged += listbox.SelectionCollectionChanged;
                }
            }
        }

        /// <summary>
        /// Only MelmedexMultiSelectListBoxItem instances are used directly as their own containers.
        /// Any other item is wrapped in a new MelmedexMultiSelectListBoxItem.
        /// </summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // Any other item returns false, so GetContainerForItemOverride supplies its wrapper.
            return item is MelmedexMultiSelectListBoxItem;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MelmedexMultiSelectListBoxItem();
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            // Called after the base handler, so SelectedItems and SelectedItem already hold the
            // new state when the collection is reconciled.
            UpdateSelectionFromSelectedItems(e.AddedItems, e.RemovedItems);
        }

        private void UpdateSelectionFromSelectedItems(IList addedItems, IList removedItems)
        {
            if (_isUpdatingSelectedItemsFromSelection)
            {
                return;
            }

            try
            {
                _isUpdatingSelectionFromSelectedItems = true;

                if (SelectedItemsBindable is null)
                {
                    // Assigning here raises SelectionPropertyChanged, which only rewires the
                    // handler because the flag set above makes its selection update return at
                    // once.
                    SelectedItemsBindable = new ObservableCollection<object>();
                }

                if (addedItems != null)
                {
                    foreach (object addedItem in addedItems)
                    {
                        SelectedItemsBindable.Add(addedItem);
                    }
                }

                if (removedItems != null)
                {
                    foreach (object removedItem in removedItems)
                    {
                        SelectedItemsBindable.Remove(removedItem);
                    }
                }

                // Incremental add/remove can leave the collection out of step with SelectedItems,
                // so counts are compared and missing items are inserted at their SelectedItems
                // index. For example, SelectedItems [A, B, C] against a collection [A, C] inserts
                // B at index 1, giving [A, B, C].
                if (SelectionMode is not SelectionMode.Single)
                {
                    if (SelectedItemsBindable.Count != SelectedItems.Count)
                    {
                        for (int i = 0; i < SelectedItems.Count; i++)
                        {
                            var item = SelectedItems[i];
                            if (!SelectedItemsBindable.Contains(item))
                            {
                                SelectedItemsBindable.Insert(i, item);
                            }
                        }
                        // If counts still differ after inserting, the collection holds items that
                        // are no longer selected; they are gathered first and removed afterwards
                        // because the collection cannot be changed while it is being enumerated.
                        if (SelectedItemsBindable.Count != SelectedItems.Count)
                        {
                            List<object> itemsToRemove = new();
                            foreach (var item in SelectedItemsBindable)
                            {
                                if (!SelectedItems.Contains(item))
                                {
                                    itemsToRemove.Add(item);
                                }
                            }

                            foreach (var item in itemsToRemove)
                            {
                                SelectedItemsBindable.Remove(item);
                            }
                        }
                    }
                }

                // In single mode the collection is replaced only when its count is not one while
                // an item is selected, or when it is non-empty with nothing selected.
                if (SelectionMode is SelectionMode.Single)
                {
                    if (SelectedItem != null)
                    {
                        if (SelectedItemsBindable is null || SelectedItemsBindable.Count != 1)
                        {
                            SelectedItemsBindable = new ObservableCollection<object>() { SelectedItem };
                        }
                    }
                    else if (SelectedItemsBindable != null)
                    {
                        if (SelectedItemsBindable.Count != 0)
                        {
                            SelectedItemsBindable = new ObservableCollection<object>();
                        }
                    }
                }

            }
            finally
            {
                // The flag is cleared before the reassignment below on purpose. The new collection
                // then passes through SelectionPropertyChanged and is pushed back into the
                // selection. Selection events from that push are ignored because the other flag is
                // set.
                _isUpdatingSelectionFromSelectedItems = false;
                // Reorders the collection by position in Items, so the bound order follows list
                // order and not the order of selection. For example, Items [A, B, C] with a
                // collection [C, A] becomes [A, C]. Items not found in Items get index -1 and sort
                // first.
                SelectedItemsBindable = new ObservableCollection<object>(SelectedItemsBindable.OrderBy(x => Items.IndexOf(x)).ToList());
            }
        }

        private void UpdateSelectedItemsFromSelection()
        {
            if (_isUpdatingSelectionFromSelectedItems)
            {
                return;
            }

            try
            {
                _isUpdatingSelectedItemsFromSelection = true;

                // In single mode only the first element matters; an empty or null collection
                // clears SelectedItem.
                if (SelectionMode == SelectionMode.Single)
                {
                    object newValue = null;
                    if (SelectedItemsBindable != null && SelectedItemsBindable.Count > 0)
                    {
                        newValue = SelectedItemsBindable[0];
                    }
                    SelectedItem = newValue;
                }
                else
                {
                    if (SelectedItems != null)
                    {
                        // In multi mode the selection is cleared and refilled in collection order,
                        // so the collection's contents replace the selection entirely.
                        SelectedItems.Clear();

                        if (SelectedItemsBindable != null)
                        {
                            foreach (object item in SelectedItemsBindable)
                            {
                                SelectedItems.Add(item);
                            }
                        }
                    }
                }
            }
            finally
            {
                _isUpdatingSelectedItemsFromSelection = false;
            }
        }

        private void SelectionCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Ignores edits this control makes to the collection while mirroring the selection.
            if (_isUpdatingSelectionFromSelectedItems)
            {
                return;
            }

            // A Reset carries no old or new items, so the selection is rebuilt from the collection.
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                UpdateSelectedItemsFromSelection();
                return;
            }

            try
            {
                _isUpdatingSelectedItemsFromSelection = true;

                IList newItems = e.NewItems;
                IList oldItems = e.OldItems;

                // The first added item becomes the selection. If the current SelectedItem was
                // among the removed items, the selection falls back to the collection's last
                // element, or to null when it is empty. Removing an item that is not selected
                // satisfies neither test below, so SelectedItem is left unchanged.
                if (SelectionMode is SelectionMode.Single)
                {
                    object newValue = null;
                    if (newItems != null && newItems.Count > 0)
                    {
                        newValue = newItems[0];
                    }
                    if (oldItems != null && oldItems.Contains(SelectedItem))
                    {
                        if (SelectedItemsBindable != null && SelectedItemsBindable.Count > 0)
                        {
                            newValue = SelectedItemsBindable[SelectedItemsBindable.Count - 1];
                        }
                        else
                        {
                            newValue = null;
                        }
                    }

                    if ((newItems != null && newItems.Count > 0) || (oldItems != null && oldItems.Contains(SelectedItem)))
                    {
                        SelectedItem = newValue;
                    }
                }
                else
                {
                    // Old items are removed before new ones are added, so a Replace becomes a
                    // remove plus an add, and a Move removes and re-adds the same item.
                    if (oldItems != null)
                    {
                        foreach (object item in oldItems)
                        {
                            SelectedItems.Remove(item);
                        }
                    }

                    if (newItems != null)
                    {
                        foreach (object item in newItems)
                        {
                            SelectedItems.Add(item);
                        }
                    }
                }
            }
            finally
            {
                _isUpdatingSelectedItemsFromSelection = false;
            }
        }
    }
}

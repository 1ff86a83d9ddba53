/*
 * Keeps a list of mesh-repair status items for display and lets the user step through the failures
 * among them. Repair messages arrive through a handler registered with a mesh modeler's message
 * source. When needed they are moved to the main thread, wrapped in item view models stamped with
 * the current time and the active window, and appended to the backing list. Once a list is
 * attached through the Items setter, its changes raise an Items notification and recompute the
 * failure flag, while Changed reports each batch of new arrivals to listeners. Reads of Items go
 * through the current message filter, and selection and previous/next navigation work over the
 * failure items of that filtered view.
 */
using LorlaLin;
using OblaLio.Commands;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using RalvoLio.ViewModels;
using System.Collections.ObjectModel;
using OblaLio.Collections;
using BriveVik.MeshModeler;

namespace OblaLio.ViewModels
{
    internal class DynamicStatusViewModel : BaseViewModel, IDynamicStatusViewModel
    {
        private WatchActiveView watchSelection;

        /// <summary>
        /// Backing list holding every item regardless of filter; additions and removals in this
        /// class go here, never to what Items returns.
        /// </summary>
        private ObservableCollection<IDynamicStatusItemViewModel> _Items;
        public ObservableCollection<IDynamicStatusItemViewModel> Items
        {
            // The getter applies MessageFilter on every read, so under a narrowing filter each
            // read builds a new collection and changes made to it do not reach _Items.
            get { return GetItemsWithFilter(MessageFilter); }
            private set
            {
                // Moves the CollectionChanged subscription from the old list to the new one so
                // only the current backing list feeds Items_CollectionChanged.
                if (_Items != value)
                {
                    if (_Items != null)
                    {
                        _Items.CollectionChanged -= Items_CollectionChanged;
                    }
                    _Items = value;
                    if (_Items != null)
                    {
                        _Items.CollectionChanged += Items_CollectionChanged;
                    }
                }
            }
        }

        /// <summary>
        /// All and any unlisted value return the live backing list; the two narrowing filters
        /// return a new snapshot of visible items of the chosen types. With a visible Message, a
        /// hidden Failure and a visible Failure, All_except_Failure_Mode_Messages yields the
        /// Message and the visible Failure, and Only_Failure_Mode_Messages yields only the visible
        /// Failure.
        /// </summary>
        public ObservableCollection<IDynamicStatusItemViewModel> GetItemsWithFilter(MessageFilter filter)
        {
            switch (filter)
            {
                case RalvoLio.ViewModels.MessageFilter.All:
                    return _Items;
                case RalvoLio.ViewModels.MessageFilter.All_except_Failure_Mode_Messages:
                    return new ObservableCollection<IDynamicStatusItemViewModel>(_Items.Where((i) => i.Visible && (i.Type == StatusHistoryItemType.Message || i.Type == StatusHistoryItemType.Warning || i.Type == StatusHistoryItemType.Failure)).ToList());
                case RalvoLio.ViewModels.MessageFilter.Only_Failure_Mode_Messages:
                    return new ObservableCollection<IDynamicStatusItemViewModel>(_Items.Where((i) => i.Visible && i.Type == StatusHistoryItemType.Failure).ToList());
                default:
                    return _Items;
            }
        }

        /// <summary>
        /// Attaches RepairMessage_Added to the message source of the modeler carried by the event;
        /// does nothing when there is no modeler or it has no message source.
        /// </summary>
        private void InitializeModeler(object sender, DynamicStatusEventArgs e)
        {
            ILorlaLin meshModeler = e.MeshModeler;
            if (meshModeler == null || meshModeler.MeshRepairMessages == null)
            {
                return;
            }
            else
            {
                meshModeler.MeshRepairMessages.HandleMessageAdded(this, RepairMessage_Added);
            }
        }

        /// <summary>
        /// Same registration as InitializeModeler, but for the modeler of the currently active
        /// interaction window.
        /// </summary>
        private void ActiveWindowChanged()
        {
            ILorlaLin meshModeler = AmiMeshHelper.GetMeshModeler(InteractionWindow.ActiveWindow);

            if (meshModeler == null)
                return;
            if (meshModeler.MeshRepairMessages == null)
                return;
            else
                meshModeler.MeshRepairMessages.HandleMessageAdded(this, RepairMessage_Added);
        }

        /// <summary>
        /// Drops events with no message and events arriving after disposal; otherwise runs
        /// HandleRepairMessageAdded on the main thread, wrapping it in a task when called from
        /// another thread, because it modifies _Items and raises Changed.
        /// </summary>
        private void RepairMessage_Added(object sender, DynamicMessageEventArgs eventArgs)
        {
            if (eventArgs == null || eventArgs.Message == null)
                return;

            if (IsDisposed)
            {
                return;
            }
            if (InvokeHelper.InvokeRequired)
            {
                InvokeHelper.ExecuteOnMainThread(new Task(() =>
                {
                    HandleRepairMessageAdded(eventArgs);
                }));
            }
            else
                HandleRepairMessageAdded(eventArgs);
        }

        /// <summary>
        /// Because RepairMessage_Added has already rejected a null message, this yields the window
        /// active when the handler runs, which may be later than when the message was raised.
        /// </summary>
        private IInteractionWindow GetWindowForStatusEvent(DynamicMessageEventArgs messageEventArgs)
        {
            if (messageEventArgs != null && messageEventArgs.Message != null)
                return InteractionWindow.ActiveWindow;
            else
                return null;
        }

        private void HandleRepairMessageAdded(DynamicMessageEventArgs eventArgs)
        {
            IInteractionWindow parentWindow = GetWindowForStatusEvent(eventArgs);
            // A single RepairMessage takes precedence; the RepairMessages batch is only read when
            // it is null, and every item from one event shares the same parent window.
            if (eventArgs.RepairMessage != null)
            {
                DynamicStatusItemViewModel item = new DynamicStatusItemViewModel(eventArgs.RepairMessage, parentWindow) { Time = DateTime.Now };
                _Items.Add(item);
            }
            else if (eventArgs.RepairMessages != null && !CollectionHelper.IsEmpty(eventArgs.RepairMessages))
            {
                foreach (IDynamicMeshMessage message in eventArgs.RepairMessages)
                {
                    var item = new DynamicStatusItemViewModel(message, parentWindow) { Time = DateTime.Now };
                    _Items.Add(item);
                }
            }
            // Raised with newItem set even when neither branch added anything.
            NotifyChanged(true);
        }

        public void Clear()
        {
            // Only visible items are removed; hidden ones stay. Matches are copied to a list first
            // because removing from _Items while enumerating it would throw.
            IList<IDynamicStatusItemViewModel> removables = _Items.Where((i) => i.Visible).ToList();
            foreach (var item in removables)
                _Items.Remove(item);
        }

        public event EventHandler<DynamicStatusViewModelEventArgs> Changed;
        private MessageFilter _messageFilter;

        private bool _UserOverrideFilter = false;
        public MessageFilter MessageFilter // Debug switch messages filter.
        {
            get
            {
                // Until a value is assigned, the getter returns All whenever
                // Session.ShowDebugOptions is on; after any assignment the stored value wins.
                return _UserOverrideFilter || !Session.ShowDebugOptions
                    ? _messageFilter
                    : MessageFilter.All; //show all messages if user has activated Debug Options
            }
            set { _messageFilter = value; _UserOverrideFilter = true; } // User has set the filter manually. Don't let Debug Options override.
        }

        bool _hasFailures = false;

        public void RefreshFailureFlags()
        {
            // Computed over the filtered Items, so failures excluded by the current filter are not
            // counted.
            _hasFailures = Items.Any(item => item.IsFailMessage);
        }

        void Items_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Each removed item gets its own Clear call before observers are notified, whether it
            // left through Clear or any other removal.
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                foreach (var item in e.OldItems.OfType<IDynamicStatusItemViewModel>())
                {
                    item.Clear();
                }
            }

            Notify("Items");
            // Keeps _hasFailures in step with the list; HasFailures only returns this cached
            // value.
            this.RefreshFailureFlags();
        }

        void NotifyChanged(bool newItem = false)
        {
            if (Changed != null) Changed(this, new DynamicStatusViewModelEventArgs(newItem));
        }

        public bool HasFailures()
        {
            return _hasFailures;
        }

        /// <summary>
        /// True only when an item is selected, the last recompute found a failure, and the selected
        /// item reports multiple objects.
        /// </summary>
        public bool HasSelectedItemWithMultipleFailedObjects()
        {
            if (selectedItem == null)
                return false;
            return HasFailures() && selectedItem.HasMultipleObjects;
        }

        IDynamicStatusItemViewModel selectedItem;

        /// <summary>
        /// The new item's Select(zoom) runs before the previous selection is cleared; re-selecting
        /// the current item sets Selected false, then true, on it.
        /// </summary>
        public void Select(IDynamicStatusItemViewModel item, bool zoom)
        {
            item.Select(zoom);
            if (selectedItem != null)
                selectedItem.Selected = false;
            selectedItem = item;
            selectedItem.Selected = true;
        }

        /// <summary>
        /// Unlike Select, the previewed item becomes selectedItem without its Selected flag being
        /// set, and the old item is cleared only when it differs.
        /// </summary>
        public void Preview(IDynamicStatusItemViewModel item)
        {
            item.Preview();
            if (selectedItem != null && selectedItem != item)
                selectedItem.Selected = false;
            selectedItem = item;
        }

        /// <summary>
        /// Steps backward through failures with wrap-around: with three failures and the first
        /// selected, index 0 gives -1 &lt; 0, index becomes 3 and failures[2] is chosen; a
        /// selection not among them gives IndexOf -1, which also lands on the last failure.
        /// </summary>
        public void SelectPrevious(bool zoom)
        {
            List<IDynamicStatusItemViewModel> failures = Items.Where(f => f.IsFailMessage).ToList();
            int index = failures.IndexOf(selectedItem);
            if (index - 1 < 0)
                index = failures.Count;
            IDynamicStatusItemViewModel item = failures[index - 1];
            Select(item, zoom);
        }

        /// <summary>
        /// Steps forward with wrap-around: with three failures and the last selected, 2 + 1 reaches
        /// the count, index resets to -1 and failures[0] is chosen; a selection not among the
        /// failures also starts from the first.
        /// </summary>
        public void SelectNext(bool zoom)
        {
            List<IDynamicStatusItemViewModel> failures = Items.Where(f => f.IsFailMessage).ToList();
            int index = failures.IndexOf(selectedItem);
            if (index < 0 || index + 1 >= failures.Count)
                index = -1;
            IDynamicStatusItemViewModel item = failures[index + 1];
            Select(item, zoom);
        }

        /// <summary>
        /// Object-level navigation is delegated to the selected item and ignored when nothing is
        /// selected.
        /// </summary>
        public void SelectNextObject(bool zoom)
        {
            if (selectedItem == null)
                return;
            selectedItem.SelectNextObject(zoom);
        }

        public void SelectPreviousObject(bool zoom)
        {
            if (selectedItem == null)
                return;
            selectedItem.SelectPreviousObject(zoom);
        }

        /// <summary>
        /// Re-registers for repair messages, through ActiveWindowChanged, whenever the active scene
        /// changes.
        /// </summary>
        private void ActiveScene_Changed(object sender, ValueChangedEventArgs<GraphicsScene> e)
        {
            ActiveWindowChanged();
        }
    }
}

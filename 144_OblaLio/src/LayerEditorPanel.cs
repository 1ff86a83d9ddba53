/*
 * Shows the layers of the active window as a vertical list of LayerListItem entries and turns list
 * clicks, property buttons and context-menu commands into calls on journal executable actions.
 * Initialize subscribes to session updates, part changes, active-window changes, document
 * completion, current-layer changes and ribbon presentation changes; most of these end in
 * UpdateLayerList, which asks LayerListItem.TryGetCompleteLayerListAndUpdateStates for the items,
 * refills layerList and then runs LayoutLayerList. Every item made through AddListItem is kept in
 * itemCache, and selection, range selection and the layer names sent to actions all come from that
 * cache. The vertical scroll position is saved in lastScroll and restored after mouse, rename and
 * edit events. The action fields are only set in InitializeJournalCommands, so it must run before
 * any command or item handler fires.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.SessionCore;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using UICommand = OblaLio.UICommands.UICommand;
using UpdatedEventArgs = OblaLio.SessionCore.UpdatedEventArgs;

namespace OblaLio
{
    /// <summary>
    /// Panel that hosts layerList and implements IHasLayerList, so LayerListItem code can create
    /// items through AddListItem and read itemCache.
    /// </summary>
    internal class LayerEditorPanel : OblaLio.UIFoundation.BasePanel, INotifyDisposed, System.IDisposable, IHasLayerList
    {
        #region Event Handlers

        /// <summary>
        /// Item that a Shift-click range starts from. Plain and Ctrl left-clicks set it; reads go
        /// through ShiftSelectAnchor, which drops it once the item has left itemCache.
        /// </summary>
        private LayerListItem shiftSelectAnchor;
        /// <summary>
        /// The last scroll value of the layer list.
        /// </summary>
        private int lastScroll;

        /// <summary>
        /// Item that has already had one rename timer tick. When the timer fires again for the same
        /// item, that item enters in-place rename. Modified clicks, double-clicks and
        /// ClearListSelection reset it to null.
        /// </summary>
        private LayerListItem possibleRenameItem;
        /// <summary>
        /// Started with the clicked item as its data on each plain label click. Disposed in
        /// Dispose.
        /// </summary>
        private OneShotTimer renameOneShotTimer;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        /// <summary>
        /// Created in Initialize so that a change of current part rebuilds the list. Disposed in
        /// Dispose.
        /// </summary>
        private WatchCurrentPart watchPart;
        /// <summary>
        /// Created in Initialize to mark the item whose first layer becomes the current layer.
        /// Disposed in Dispose.
        /// </summary>
        private OblaLio.UserInterface.WatchCurrentLayer watchCurrentLayer;

        /// <summary>
        /// Collects the selected items in itemCache order, not in the display order of
        /// layerList.Items.
        /// </summary>
        private System.Collections.Generic.ICollection<LayerListItem> GetSelectedItems()
        {
            OblaLio.Collections.LazyList<LayerListItem> items = new OblaLio.Collections.LazyList<LayerListItem>();
            foreach (LayerListItem itm in this.itemCache)
            {
                if (itm.IsSelected)
                {
                    items.Add(itm);
                }
            }

            return items.List;
        }

        /// <summary>
        /// Linear search by reference equality. Returns -1 when the item is not in itemCache.
        /// </summary>
        private int GetItemIndex(LayerListItem item)
        {
            for (int i = 0; i < this.itemCache.Count; i++)
            {
                if (this.itemCache[i] == item)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Walks up the parents of the given item until the LayerListItem holding it is found.
        /// The item may be a label, text box or icon of the LayerListItem.
        /// </summary>
        /// <returns>The LayerListItem object we are looking for.</returns>
        private static LayerListItem GetLayerListItem(BaseItem item)
        {
            // When item is already a LayerListItem the loop is skipped. Otherwise it climbs Parent
            // links and returns null if the top is reached with no LayerListItem on the way.
            LayerListItem layerItem = item as LayerListItem;
            while (layerItem == null)
            {
                item = item.Parent;
                if (item == null)
                {
                    break;
                }
                layerItem = item as LayerListItem;
            }

            return layerItem;
        }

        /// <summary>
        /// Selects the range of layeritems between the given indices.
        /// </summary>
        /// <param name="start">Starting index</param>
        /// <param name="end">Ending index.</param>
        private void SelectRange(int start, int end)
        {
            // Orders the bounds so that a range can be picked upward or downward. For example,
            // start 5 and end 2 select indices 2 to 5. Items outside the range are deselected, so
            // a Shift-click replaces the selection instead of adding to it.
            int startIndex = Math.Min(start, end);
            int endIndex = Math.Max(start, end);
            for (int i = 0; i < this.itemCache.Count; i++)
            {
                this.itemCache[i].IsSelected = i >= startIndex && i <= endIndex;
            }
        }

        /// <summary>
        /// Also forgets any pending rename, so a timer tick that comes after the selection was
        /// cleared does not open the editor.
        /// </summary>
        internal void ClearListSelection()
        {
            foreach (LayerListItem item in this.itemCache)
            {
                item.IsSelected = false;
            }
            possibleRenameItem = null;
        }

        /// <summary>
        /// Returns null when the anchor was never set or when a rebuild has removed it from
        /// itemCache, so a Shift-click then falls back to selecting only the clicked item.
        /// </summary>
        private LayerListItem ShiftSelectAnchor
        {
            get
            {
                if (shiftSelectAnchor == null)
                    return null;

                if (!this.itemCache.Contains(shiftSelectAnchor))
                    return null;

                return shiftSelectAnchor;
            }
        }
        /// <summary>
        /// Handles selection in the list.
        /// </summary>
        /// <param name="selectedItem">The selected item, if present.</param>
        private void HandleListSelection(LayerListItem selectedItem, MouseButtons button)
        {
            // For left clicks, Ctrl toggles the clicked item and moves the anchor, Shift selects
            // from the anchor to the clicked item without moving the anchor, and a plain click
            // selects only the clicked item and makes it the anchor. For right clicks, an existing
            // selection is kept when the clicked item is already part of it, so the context menu
            // acts on the whole selection. Other buttons change nothing. selectedItem must not be
            // null.
            switch (button)
            {
                case MouseButtons.Left:
                    if (ModifierKeyHelper.IsPressed(Keys.Control))
                    {
                        selectedItem.IsSelected = !selectedItem.IsSelected;
                        shiftSelectAnchor = selectedItem;
                        return;
                    }
                    if (ModifierKeyHelper.IsPressed(Keys.Shift))
                    {
                        // Worked example: with the anchor at index 1 and a click at index 4,
                        // SelectRange(1, 4) leaves items 1 to 4 selected and every other item
                        // cleared.
                        int index = itemCache.FindIndex(item => item == selectedItem);
                        LayerListItem anchorItem = ShiftSelectAnchor;
                        if (anchorItem != null)
                        {
                            int anchorIndex = itemCache.FindIndex(item => item == anchorItem);
                            SelectRange(anchorIndex, index);
                        }
                        else
                        {
                            selectedItem.IsSelected = true;
                        }

                    }
                    else
                    {
                        foreach (LayerListItem item in itemCache)
                        {
                            item.IsSelected = item == selectedItem;
                        }
                        shiftSelectAnchor = selectedItem;
                    }
                    break;
                case MouseButtons.Right:
                    if (!selectedItem.IsSelected)
                    {
                        foreach (LayerListItem item in itemCache)
                        {
                            item.IsSelected = item == selectedItem;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Records the new position so that later mouse and rename handlers can jump back to it.
        /// </summary>
        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            //Save the last scroll location
            this.lastScroll = se.NewValue;
        }

        protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Wheel scrolling does not arrive with ScrollEventArgs here, so the position is read
            // from VerticalScroll after the base class has applied it.
            this.lastScroll = this.VerticalScroll.Value;
        }
        /// <summary>
        /// Handles a mouse up event on the layer list.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The mouse event arguments.</param>
        private void layerList_MouseUp(object sender, MouseEventArgs e)
        {
            // Puts the list back at the saved position. The comparison with Maximum keeps the
            // assignment in range, since VerticalScroll.Value throws ArgumentOutOfRangeException
            // outside Minimum to Maximum.
            if (this.VerticalScroll.Maximum > this.lastScroll)
            {
                this.VerticalScroll.Value = this.lastScroll;
            }

            // Raising OnScroll stores lastScroll again and notifies Scroll subscribers of the
            // restored position.
            this.OnScroll(new ScrollEventArgs(ScrollEventType.ThumbPosition, this.lastScroll));
        }

        /// <summary>
        /// Handler for single clicks on an item's label. A plain click arms the rename timer, while
        /// a click with any modifier cancels a pending rename. In both cases the click is then
        /// treated as a left-click selection.
        /// </summary>
        private void layerItemLabel_Click(object sender, EventArgs e)
        {
            LayerListItem layerListItem = GetLayerListItem(sender as ButtonItem);
            if (!ModifierKeyHelper.AnyPressed())
            {
                renameOneShotTimer.Start(layerListItem);
            }
            else
            {
                possibleRenameItem = null;
            }
            HandleListSelection(layerListItem, MouseButtons.Left);
        }

        private void RenameHandler(object data)
        {
            // The timer callback is moved to the main thread before it reads possibleRenameItem or
            // touches layout. The first tick for an item only records it, and a later tick for the
            // same item starts the rename.
            InvokeHelper.ExecuteOnMainThread(new System.Threading.Tasks.Task(() =>
            {
                LayerListItem item = (LayerListItem)data;
                if (item == possibleRenameItem)
                {
                    this.SuspendLayout();
                    item.PrepareRename();
                    this.ResumeLayout();
                    // PrepareRename changes layout, so the saved scroll position is applied again
                    // and reported through OnScroll.
                    this.VerticalScroll.Value = this.lastScroll;
                    this.OnScroll(new ScrollEventArgs(ScrollEventType.ThumbPosition,
                       this.lastScroll));
                    possibleRenameItem = null;
                }
                else
                {
                    possibleRenameItem = item;
                }
            }));
        }

        private void layerItemLabel_DoubleClick(object sender, EventArgs e)
        {
            // A double-click makes the item's first layer the active layer, looked up by name. It
            // then clears possibleRenameItem so that the two clicks do not also start a rename.
            LayerListItem layerListItem = GetLayerListItem(sender as ButtonItem);
            makeActiveLayerAction.OnExecute(layerListItem.Layers[0].Name);
            possibleRenameItem = null;
        }

        /// <summary>
        /// Only reacts to sub-items whose direct parent is a LayerListItem.
        /// </summary>
        private void layerList_MouseDown(object sender, MouseEventArgs e)
        {
            if (sender == null)
                return;

            BaseItem item = sender as BaseItem;
            if (item == null)
                return;

            if (!(item.Parent is LayerListItem))
                return;

            LayerListItem layerListItem = GetLayerListItem(item);
            if (layerListItem == null)
                return;

            // Pressing on any part of an unselected item other than its label clears the
            // selection. Label presses leave selection to layerItemLabel_Click.
            if (item != layerListItem.Label && !layerListItem.IsSelected)
            {
                ClearListSelection();
            }

            // A right press selects the item before the context menu opens, so the menu's Count
            // checks see it.
            if (e.Button == MouseButtons.Right)
            {
                HandleListSelection(layerListItem, MouseButtons.Right);
            }

            // Restores the saved position, kept below Maximum as in layerList_MouseUp.
            if (this.lastScroll < this.VerticalScroll.Maximum)
            {
                this.VerticalScroll.Value = this.lastScroll;
            }

            this.OnScroll(new ScrollEventArgs(ScrollEventType.ThumbPosition, this.lastScroll));

        }

        private void layerItem_EditLostFocus(object sender, EventArgs e)
        {
            // When the rename editor loses focus, the list returns to the saved position. Unlike
            // the mouse handlers, this does not check against Maximum.
            this.VerticalScroll.Value = this.lastScroll;
            this.OnScroll(new ScrollEventArgs(ScrollEventType.ThumbPosition, this.lastScroll));
        }

        #endregion

        #region Command Event Handlers

        /// <summary>
        /// Enables or disables the command controls based on available
        /// active window and layer editor state.
        /// </summary>
        private void layerCommands_Update(object sender, EventArgs e)
        {
            (sender as UICommand).Enabled = InteractionWindow.ActiveWindow != null && !ApplicationHelper.Instance.IsDisco;
        }

        /// <summary>
        /// Adds a new layer.
        /// </summary>
        /// <param name="sender">The command sender.</param>
        /// <param name="e">The command arguments.</param>
        private void newLayerCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Without an active window there is no target for the new layer.
            if (InteractionWindow.ActiveWindow == null)
            {
                return;
            }

            NewLayerCommand.Execute(InteractionWindow.ActiveWindow);
            // The list is redrawn right after the layer is added.
            this.layerList.Refresh();
        }

        /// <summary>
        /// Deletes the selected layers.
        /// </summary>
        /// <param name="sender">The command sender.</param>
        /// <param name="e">The command arguments.</param>
        private void deleteLayerItemCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Nothing happens while a journal is running.
            if (JournalManager.Instance.IsJournalRunning)
                return;

            // No picked item is passed, so only selected items count, and an empty selection gives
            // an empty collection.
            System.Collections.Generic.ICollection<string> layerNames = this.GetSelectedLayers(null);

            deleteLayerAction.OnExecute(layerNames);
        }

        private void deleteEmptyLayerItemsCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (InteractionWindow.ActiveWindow == null)
            {
                return;
            }
            DeleteEmptyLayersCommand.Execute(InteractionWindow.ActiveWindow);
        }

        private void makeActiveItemCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (JournalManager.Instance.IsJournalRunning)
                return;

            System.Collections.Generic.ICollection<string> layerNames = this.GetSelectedLayers(null);

            // Needs exactly one selected layer. With none or several selected, nothing happens.
            if (layerNames.Count != 1)
                return;

            makeActiveLayerAction.OnExecute(layerNames.GetFirstMember());
        }

        /// <summary>
        /// Shows the selected layers.
        /// </summary>
        /// <param name="sender">The command sender.</param>
        /// <param name="e">The command arguments.</param>
        private void showLayerItemCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Sends the names of all selected layers with true, meaning show.
            System.Collections.Generic.ICollection<string> layerNames = this.GetSelectedLayers(null);
            showLayerAction.OnExecute(layerNames, true);
        }

        /// <summary>
        /// Hides the selected layers.
        /// </summary>
        /// <param name="sender">The command sender.</param>
        /// <param name="e">The command arguments.</param>
        private void hideLayerItemCommand_Execute(object sender, UICommandEventArgs e)
        {
            System.Collections.Generic.ICollection<string> layerNames = this.GetSelectedLayers(null);
            // Sends the same action with false, so hiding and showing share one journal action.
            showLayerAction.OnExecute(layerNames, false);
        }

        /// <summary>
        /// Hides layers that are not selected.
        /// </summary>
        /// <param name="sender">The command sender.</param>
        /// <param name="e">The command arguments.</param>
        private void hideOtherLayerItemsCommand_Execute(object sender, UICommandEventArgs e)
        {
            System.Collections.Generic.ICollection<string> layerNames = this.GetSelectedLayers(null);
            // The selected names are the layers kept visible.
            hideOtherLayersAction.OnExecute(layerNames);
        }


        private void lockLayerItemCommand_Execute(object sender, UICommandEventArgs e)
        {
        }

        private void unlockLayerItemCommand_Execute(object sender, UICommandEventArgs e)
        {
        }

        /// <summary>
        /// Renames the selected layer.
        /// </summary>
        /// <param name="sender">The command sender.</param>
        /// <param name="e">The command arguments.</param>
        private void renameLayerCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Rename needs exactly one selected item, which opens its in-place editor.
            ICollection<LayerListItem> items = this.GetSelectedItems();
            if (items.Count == 1)
            {
                items.GetFirstMember().PrepareRename();
            }
        }

        /// <summary>
        /// Selects all the objects on the selected layer or layers.
        /// </summary>
        /// <param name="sender">The command sender.</param>
        /// <param name="e">The command arguments.</param>
        private void selectObjectsOnLayerCommand_Execute(object sender, UICommandEventArgs e)
        {
            System.Collections.Generic.ICollection<string> layerNames = this.GetSelectedLayers(null);

            // Sends the names of all selected layers to the select-objects action.
            selectObjectsAction.OnExecute(layerNames);
        }

        /// <summary>
        /// Moves selected objects to the selected layer.
        /// </summary>
        private void moveToLayerCommand_Execute(object sender, UICommandEventArgs e)
        {
            System.Collections.Generic.ICollection<string> layerNames = this.GetSelectedLayers(null);

            // Objects can only be moved to one target layer, so the command needs exactly one
            // selected layer.
            if (layerNames.Count != 1)
                return;

            moveToLayerCommand.OnExecute(layerNames.GetFirstMember());
        }

        /// <summary>
        /// Update method for moving to a particular layer.
        /// </summary>
        private void moveToLayerCommand_Update(object sender, EventArgs e)
        {
            // Enabled only when the active window has a root context with a non-empty selection.
            // Unlike layerCommands_Update, it does not check IsDisco.
            UICommand cmd = (UICommand)sender;
            bool hasSelection = false;
            IInteractionWindow wnd = InteractionWindow.ActiveWindow;
            if (wnd != null && wnd.RootContext != null)
            {
                hasSelection = wnd.RootContext.Selection.Any();
            }
            cmd.Enabled = hasSelection;
        }

        private void layerItem_LockingChanged(object sender, LayerStateChangedEventArgs e)
        {
        }

        /// <summary>
        /// Returns the name of the first layer of each selected item, in itemCache order. Only when
        /// nothing is selected does it fall back to pickedItem. For example, with A and B selected,
        /// a property button pressed on an unselected C acts on A and B; with nothing selected, it
        /// acts on C alone.
        /// </summary>
        private System.Collections.Generic.ICollection<string> GetSelectedLayers(LayerListItem pickedItem)
        {
            System.Collections.Generic.List<string> layers = new List<string>();
            foreach (LayerListItem item in itemCache)
            {
                if (item.IsSelected)
                {
                    layers.Add(item.Layers[0].Name);
                }
            }

            if (!layers.Any() && pickedItem != null)
            {
                layers.Add(pickedItem.Layers[0].Name);
            }
            return layers;
        }

        private void layerItem_LineStylePickedEvent(object sender, ItemPickedEventArgs<ILineStyle> e)
        {
            System.Collections.Generic.ICollection<string> layerNames = this.GetSelectedLayers(sender as LayerListItem);

            ILineStyle lineStyle = e.ItemValue;
            // A pick without a line style is ignored.
            if (lineStyle == null)
                return;

            setLayerLineStyleAction.OnExecute(layerNames, lineStyle);
        }

        private void layerItem_LineWeightPickedEvent(object sender, ItemPickedEventArgs<LineWeight> e)
        {
            System.Collections.Generic.ICollection<string> layerNames = this.GetSelectedLayers(sender as LayerListItem);

            // The chosen weight goes to every selected layer, or only the sender's layer when
            // nothing is selected.
            setLayerLineWeightAction.OnExecute(layerNames, e.ItemValue);
        }

        void layerItem_VisibilityChanged(object sender, LayerStateChangedEventArgs e)
        {
            System.Collections.Generic.ICollection<string> layerNames = this.GetSelectedLayers(sender as LayerListItem);

            // A state of Yes shows the target layers and any other state hides them.
            showLayerAction.OnExecute(layerNames, e.State == LayerPropertyButton.PropertyState.Yes);
        }

        /// <summary>
        /// Handed to each item in AddListItem, so the item can ask the panel which layers a change
        /// applies to.
        /// </summary>
        private System.Collections.Generic.ICollection<string> layerItem_GetSelectedLayers(LayerListItem item)
        {
            return this.GetSelectedLayers(item);
        }

        private void layerItem_ColorPicked(object sender, ColorPickedEventArgs e)
        {
            System.Collections.Generic.ICollection<string> layerNames = this.GetSelectedLayers(sender as LayerListItem);

            // Null event args are sent as Color.Empty. The third argument is passed as true.
            setLayerColorAction.OnExecute(layerNames, e != null ? e.Color : Color.Empty, true);
        }

        private void layerItem_CustomColor(object sender, LayerColorEventsArgs e)
        {
            // Unlike the other property handlers, a custom colour applies only to the sender's own
            // layer and not to the selection.
            LayerListItem layerItem = sender as LayerListItem;
            if (layerItem == null)
                return;

            // The current channels seed the picker, so it opens on the layer's present colour.
            int origA = e.A;
            int origR = e.R;
            int origG = e.G;
            int origB = e.B;

            using (ColorPicker picker = new ColorPicker(origA, origR, origG, origB, (IColorMaterial)null, false, true))
            {
                // The dialog is modal over the application form. Cancelling leaves the layer
                // unchanged.
                if (picker.ShowDialog(Application.Instance.ApplicationForm) == DialogResult.OK)
                {

                    Color color = picker.Color;

                    // The action receives strings: the layer name, then A, R, G and B as decimal
                    // numbers, then "true".
                    setLayerColorAction.OnExecute(new string[] {
                        layerItem.Layers[0].Name,
                        color.A.ToString(), color.R.ToString(), color.G.ToString(), color.B.ToString(), "true"});
                }
            }
        }


        #endregion


        /// <summary>
        /// Releases what Initialize and the constructor path set up. It expects Initialize to have
        /// run, because watchPart and watchCurrentLayer are only created there.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.watchPart.Dispose();
                this.watchCurrentLayer.Dispose();
                // Passing false detaches every command handler that InitializeCommands binds.
                this.InitializeCommands(false);

                itemCache.Clear();
                ContextMenuStrip = null;

                renameOneShotTimer.Dispose();
                _ribbonPresentation.PresentationChanged -= OnRibbonPresentationChanged;
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Initialization and initialization helpers

        public void Initialize(ISession session)
        {
            // Rebuilds the list on session updates, except while NestingLevel is above zero.
            session.HandleUpdated(this, (object sender, UpdatedEventArgs e) =>
            {
                if (session.NestingLevel > 0)
                    return;

                this.UpdateLayerList();
            });

            this.watchPart = new WatchCurrentPart((object sender, ValueChangedEventArgs<IPart> e) =>
            {
                this.UpdateLayerList();
            });

            InteractionWindow.HandleActiveWindowChanged(this, ActiveWindowChanged);
            // Document completion can be reported off the main thread, so the rebuild goes through
            // UpdateLayerListOnMainThread.
            Document.HandleDocumentCompleted(this, UpdateLayerListOnMainThread);

            this.watchCurrentLayer = new WatchCurrentLayer((object sender, ValueChangedEventArgs<ILayer> e) =>
            {
                // Matches the new current layer against each item's first layer by reference and
                // marks the first match current. If nothing matches, the previously current item
                // keeps its mark.
                foreach (LayerListItem item in layerList.Items)
                {
                    if (this.watchCurrentLayer.CurrentLayer == item.Layers[0])
                    {
                        this.MakeItemCurrent(item);
                        break;
                    }
                }
            });

            _ribbonPresentation.PresentationChanged += OnRibbonPresentationChanged;

            // Replaces the context menu created in InitializeComponent with the shared Tree menu,
            // which Instance_ContextMenuOpening fills each time it opens.
            ContextMenuStrip = MenuManager.Instance.GetMenu(MenuId.Tree);
            MenuManager.Instance.HandleContextMenuOpening(this, Instance_ContextMenuOpening);
        }

        private void OnRibbonPresentationChanged(object sender, EventArgs e)
        {
            // Restyles every item, then lays the list out again, since label widths depend on the
            // widths of the other sub-items.
            foreach (BaseItem item in layerList.Items)
            {
                if (item is LayerListItem layerListItem)
                    layerListItem.UpdateRibbonStyle(_ribbonPresentation.Style);
            }

            LayoutLayerList();
        }

        /// <summary>
        /// Binds the handlers for each command id when enable is true and unbinds them when it is
        /// false. All ids except MoveToLayerItem share layerCommands_Update for their enabled
        /// state.
        /// </summary>
        private void InitializeCommands(bool enable)
        {
            UICommandHelper.SetCommandHandlers("MakeActiveItem", this.makeActiveItemCommand_Execute, this.layerCommands_Update, enable);
            UICommandHelper.SetCommandHandlers("NewLayerItem", this.newLayerCommand_Execute, this.layerCommands_Update, enable);
            UICommandHelper.SetCommandHandlers("ShowLayerItem", this.showLayerItemCommand_Execute, this.layerCommands_Update, enable);
            UICommandHelper.SetCommandHandlers("HideLayerItem", this.hideLayerItemCommand_Execute, this.layerCommands_Update, enable);
            UICommandHelper.SetCommandHandlers("HideOtherLayerItems", this.hideOtherLayerItemsCommand_Execute, this.layerCommands_Update, enable);
            UICommandHelper.SetCommandHandlers("LockLayerItem", this.lockLayerItemCommand_Execute, this.layerCommands_Update, enable);
            UICommandHelper.SetCommandHandlers("UnlockLayerItem", this.unlockLayerItemCommand_Execute, this.layerCommands_Update, enable);
            UICommandHelper.SetCommandHandlers("RenameLayerItem", this.renameLayerCommand_Execute, this.layerCommands_Update, enable);
            UICommandHelper.SetCommandHandlers("DeleteLayerItem", this.deleteLayerItemCommand_Execute, this.layerCommands_Update, enable);
            UICommandHelper.SetCommandHandlers("DeleteEmptyLayers", this.deleteEmptyLayerItemsCommand_Execute, this.layerCommands_Update, enable);
            UICommandHelper.SetCommandHandlers("SelectObjectsOnLayer", this.selectObjectsOnLayerCommand_Execute, this.layerCommands_Update, enable);
            UICommandHelper.SetCommandHandlers("MoveToLayerItem", this.moveToLayerCommand_Execute, this.moveToLayerCommand_Update, enable);
        }

        /// <summary>
        /// Journal actions fetched through Demand in InitializeJournalCommands and used by the
        /// command and item handlers.
        /// </summary>
        private DeleteLayerJournalExecutableAction deleteLayerAction;
        private MakeActiveLayerJournalExecutableAction makeActiveLayerAction;
        private ShowLayerJournalExecutableAction showLayerAction;
        private SelectObjectsOnLayerJournalExecutableAction selectObjectsAction;
        private HideOtherLayersJournalExecutableAction hideOtherLayersAction;
        private MoveToLayerJournalExecutableAction moveToLayerCommand;
        /// <summary>
        /// Built directly rather than through Demand. It is wired to
        /// SetLayerLockedCommand.JournalExecute and registered with the journal action manager.
        /// </summary>
        private JournalExecutableAction lockLayerAction;
        private SetLayerColorJournalExecutableAction setLayerColorAction;
        private SetLayerLineWeightJournalExecutableAction setLayerLineWeightAction;
        private SetLayerLineStyleJournalExecutableAction setLayerLineStyleAction;

        /// <summary>
        /// The item most recently marked IsCurrent by MakeItemCurrent. It is set to null when a
        /// rebuild yields no items.
        /// </summary>
        private LayerListItem currentItem;
        /// <summary>
        /// Every item created through AddListItem. Selection, range lookups and layer-name
        /// gathering walk this list rather than layerList.Items.
        /// </summary>
        private readonly System.Collections.Generic.List<LayerListItem> itemCache;
        private LayerItemPanel layerList;
        /// <summary>
        /// Update states from the last rebuild that went through. They are passed back to
        /// TryGetCompleteLayerListAndUpdateStates on the next call, and a forced update resets them
        /// to Empty.
        /// </summary>
        private LayerCollectionUpdateState formerLayerEditorUpdateStates;
        /// <summary>
        /// Passed to ExecuteOnMainThreadIfNotPending so that several document-completed events
        /// queue at most one pending rebuild.
        /// </summary>
        private InvokeHelper.PendingState documentCompletedPendingState;
        private OblaLio.Components.IRibbonPresentation _ribbonPresentation;

        private void InitializeJournalCommands()
        {
            // Each Demand result is stored so that the handlers reuse the same action objects.
            deleteLayerAction = DeleteLayerJournalExecutableAction.Demand();
            makeActiveLayerAction = MakeActiveLayerJournalExecutableAction.Demand();
            showLayerAction = ShowLayerJournalExecutableAction.Demand();
            selectObjectsAction = SelectObjectsOnLayerJournalExecutableAction.Demand();
            hideOtherLayersAction = HideOtherLayersJournalExecutableAction.Demand();
            moveToLayerCommand = MoveToLayerJournalExecutableAction.Demand();
            lockLayerAction = new JournalExecutableAction("LockLayerCommand", false);
            lockLayerAction.Execute += OblaLio.Commands.SetLayerLockedCommand.JournalExecute;

            JournalManager.Instance.JournalActionManager.Add(lockLayerAction);

            setLayerColorAction = SetLayerColorJournalExecutableAction.Demand();
            setLayerLineWeightAction = SetLayerLineWeightJournalExecutableAction.Demand();
            setLayerLineStyleAction = SetLayerLineStyleJournalExecutableAction.Demand();
        }

        /// <summary>
        /// Builds layerList as a vertically laid out, auto-scrolling panel that fills this control,
        /// and hooks its mouse down and up handlers. Its initial width of 210 matches the width
        /// that UpdateLayerList starts from.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layerList = new OblaLio.LayerItemPanel(this);
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(components);
            SuspendLayout();
            // 
            // layerList
            // 
            this.layerList.AutoScroll = true;
            this.layerList.ResizeItemsToFit = false;
            this.layerList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layerList.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.layerList.Location = new System.Drawing.Point(0, 0);
            this.layerList.Name = "layerList";
            this.layerList.TabIndex = 1;
            this.layerList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.layerList_MouseDown);
            this.layerList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.layerList_MouseUp);
            this.layerList.Size = new System.Drawing.Size(210, 40);
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ContextMenuStrip = contextMenu;
            this.Controls.Add(this.layerList);
            this.Name = "LayerEditorPanel";
            this.ResumeLayout(false);
        }
        #endregion
        private void GetVisibilities(ICollection<LayerListItem> items,
            out bool anyVisible, out bool anyHidden)
        {
            // Both flags start false, so an empty collection reports neither visible nor hidden
            // items.
            anyVisible = anyHidden = false;
            foreach (LayerListItem item in items)
            {
                if (item.IsHidden)
                {
                    anyHidden = true;
                }
                else
                {
                    anyVisible = true;
                }

                // Stops early once both kinds have been seen, since nothing else can change.
                if (anyVisible && anyHidden)
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the Tree menu each time it opens, inserting entries at a running index i.
        /// Worked example: a single selected, visible layer that is neither current nor default
        /// gives New, MakeActive, MoveTo, separator, Hide, HideOthers, SelectObjects, separator,
        /// Rename, Delete, DeleteEmpty.
        /// </summary>
        private void Instance_ContextMenuOpening(object sender, MenuEventArgs e)
        {
            if (e.MenuInfo.Id != MenuId.Tree)
                return;

            MenuManager.ResetMenu(e.MenuInfo.ContextMenu);
            ICollection<LayerListItem> items = GetSelectedItems();
            int i = 0;

            e.InsertMenuItem(i++, "NewLayerItem");

            if (items.Count > 0)
            {
                // item is set only when exactly one item is selected. With several selected it
                // stays null, which hides the single-item entries.
                LayerListItem item = items.Count == 1 ? items.GetFirstMember() : null;
                if (item != null && !item.IsCurrent)
                {
                    e.InsertMenuItem(i++, "MakeActiveItem");
                }
                if (item != null)
                {
                    e.InsertMenuItem(i++, "MoveToLayerItem");
                }

                bool hasCurrent = item != null && item.IsCurrent;
                bool anyVisible, anyHidden;
                GetVisibilities(items, out anyVisible, out anyHidden);

                e.InsertMenuSeparator(i++);
                if (anyHidden)
                {
                    e.InsertMenuItem(i++, "ShowLayerItem");
                }
                if (anyVisible)
                {
                    // Hide is not offered when the single selected item is the current layer.
                    if (!hasCurrent)
                    {
                        e.InsertMenuItem(i++, "HideLayerItem");
                    }
                    e.InsertMenuItem(i++, "HideOtherLayerItems");
                }
                e.InsertMenuItem(i++, "SelectObjectsOnLayer");

                e.InsertMenuSeparator(i++);
                if (item != null && !item.IsDefault)
                {
                    e.InsertMenuItem(i++, "RenameLayerItem");
                }
                // With several items selected, Delete is always offered. A single item gets it
                // only when it is not the default layer.
                if (item == null || (item != null && !item.IsDefault))
                {
                    e.InsertMenuItem(i++, "DeleteLayerItem");
                }
            }
            e.InsertMenuItem(i++, "DeleteEmptyLayers");
            // Lets the menu open with the entries inserted above.
            e.Cancel = false;
        }

        private void ActiveWindowChanged(object sender, OblaLio.UserInterface.ActiveWindowChangedEventArgs args)
        {
            // Notifications where the window did not actually change are ignored.
            if (!args.WindowChanged)
            {
                return;
            }

            this.UpdateLayerList();
        }

        /// <summary>
        /// Clears and refreshes the old current item before marking the new one, so at most one
        /// item shows as current. Passing the item that is already current just sets it again.
        /// </summary>
        private void MakeItemCurrent(LayerListItem item)
        {
            if (this.currentItem != null)
            {
                this.currentItem.IsCurrent = false;
                this.currentItem.Refresh();
            }

            item.IsCurrent = true;
            this.currentItem = item;
            this.currentItem.Refresh();
        }

        #region IHasLayerList Members

        /// <summary>
        /// Gives LayerListItem code the same list instance that this panel reads selection from.
        /// </summary>
        List<LayerListItem> IHasLayerList.ItemCache
        {
            get { return itemCache; }
        }
        /// <summary>
        /// Creates an item for the layer, wires all of its events to this panel and adds it to
        /// itemCache. The item is not added to layerList.Items here; UpdateLayerList does that.
        /// </summary>
        LayerListItem IHasLayerList.AddListItem(ILayer layer)
        {

            LayerListItem layerItem = new LayerListItem(layer);

            layerItem.GetSelectedLayers = new GetSelectedLayersMethod(layerItem_GetSelectedLayers);
            layerItem.ColorPickedEvent += new ColorPickedEventHandler(layerItem_ColorPicked);
            layerItem.CustomColorEvent += new LayerColorPickedEventHandler(layerItem_CustomColor);
            layerItem.LineWeightPickedEvent += new ItemPickedEventHandler<LineWeight>(layerItem_LineWeightPickedEvent);
            layerItem.LineStylePickedEvent += new ItemPickedEventHandler<ILineStyle>(layerItem_LineStylePickedEvent);
            layerItem.VisibilityChanged += new LayerStateChangedEventHandler(layerItem_VisibilityChanged);
            layerItem.LockingChanged += new LayerStateChangedEventHandler(layerItem_LockingChanged);
            layerItem.EditLostFocus += new EventHandler(layerItem_EditLostFocus);
            ((BaseItem)layerItem.Label).Click += new EventHandler(layerItemLabel_Click);
            ((BaseItem)layerItem.Label).DoubleClick += new EventHandler(layerItemLabel_DoubleClick);
            // When the item is disposed, the handlers attached above are removed again, except for
            // the GetSelectedLayers delegate.
            layerItem.Disposed += (a, b) =>
            {
                layerItem.ColorPickedEvent -= layerItem_ColorPicked;
                layerItem.CustomColorEvent -= layerItem_CustomColor;
                layerItem.LineWeightPickedEvent -= layerItem_LineWeightPickedEvent;
                layerItem.LineStylePickedEvent -= layerItem_LineStylePickedEvent;
                layerItem.VisibilityChanged -= layerItem_VisibilityChanged;
                layerItem.LockingChanged -= layerItem_LockingChanged;
                layerItem.EditLostFocus -= layerItem_EditLostFocus;

                ((BaseItem)layerItem.Label).Click -= layerItemLabel_Click;
                ((BaseItem)layerItem.Label).DoubleClick -= layerItemLabel_DoubleClick;
            };
            itemCache.Add(layerItem);

            return layerItem;
        }

        #endregion

        void UpdateLayerListOnMainThread(object sender, SubjectEventArgs<IDocument> e)
        {
            // Moves the rebuild to the main thread and skips scheduling it while an earlier
            // request is still pending.
            InvokeHelper.ExecuteOnMainThreadIfNotPending(documentCompletedPendingState, this, new System.Threading.Tasks.Task(UpdateLayerList));
        }

        /// <summary>
        /// Updates the layer list.
        /// </summary>
        public void UpdateLayerList()
        {
            this.UpdateLayerList(false);
        }
        /// <summary>
        /// With force set, the cache and the former states are dropped, so the next lookup treats
        /// every layer as new. The read traversal lock is held for the whole rebuild.
        /// </summary>
        public void UpdateLayerList(bool force)
        {
            if (force)
            {
                itemCache.Clear();
                formerLayerEditorUpdateStates = LayerCollectionUpdateState.Empty;
            }
            using (new Document.TraversalLock(LockType.Read))
            {

                IList<LayerListItem> listItems;
                LayerCollectionUpdateState listUpdateStates;
                // The panel is only rebuilt when the lookup succeeds and returns a list. Otherwise
                // the current items and states are kept.
                if (LayerListItem.TryGetCompleteLayerListAndUpdateStates(this,
                    formerLayerEditorUpdateStates, out listItems, out listUpdateStates)
                    && listItems != null)
                {
                    // With no layers there is no current item to keep.
                    if (listItems.Count == 0)
                    {
                        currentItem = null;
                    }
                    // Ends any in-place rename before the items are removed from the panel.
                    foreach (var item in layerList.Items)
                    {
                        var layerListItem = item as LayerListItem;
                        if (layerListItem != null)
                            layerListItem.CancelEdit();
                    }
                    this.SuspendLayout();
                    this.layerList.BeginUpdate();


                    // Labels may be held on to by the item cache
                    var containsSet = new HashSet<LayerListItem>(listItems);
                    // Items that are not in the new list have their layers cleared before they
                    // leave the panel.
                    foreach (var item in this.layerList.Items.OfType<LayerListItem>())
                    {
                        if (!containsSet.Contains(item))
                        {
                            item.ClearLayers();
                        }
                    }

                    this.layerList.Items.Clear();
                    int width = 210;
                    int height = 0;
                    // The current layer is matched by name, and a layer marked as deleted is never
                    // made current.
                    var current = LayerListItem.GetCurrentLayer(InteractionWindow.ActiveWindow);
                    foreach (LayerListItem item in listItems)
                    {
                        this.layerList.Items.Add(item);

                        if (current != null && !current.IsDeleted
                            && item.Layers[0].Name == current.Name)
                        {
                            this.MakeItemCurrent(item); // This should be the only place its current.
                        }
                        if (width < item.Size.Width)
                        {
                            width = item.Size.Width;
                        }
                        if (height < item.Size.Height)
                        {
                            height = item.Size.Height;
                        }
                    }

                    this.layerList.EndUpdate();
                    this.ResumeLayout(true);

                    // The states are stored only after a rebuild that went through, so a failed
                    // lookup compares against the last good state the next time.
                    this.formerLayerEditorUpdateStates = listUpdateStates;
                    // New items need their label widths fitted to the panel.
                    this.LayoutLayerList();
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Label widths depend on the panel width, so every resize lays them out again.
            this.LayoutLayerList();
        }

        /// <summary>
        /// Gives each label the panel width, in unscaled units, left over by the item's other
        /// sub-items, but never less than the first item's LabelMinWidth. Example: Width 300 at
        /// DpiScale 1.5 gives 200; three other sub-items 20 wide with spacing 4 take 72, leaving
        /// 128, and a minimum of 150 raises that to 150.
        /// </summary>
        private void LayoutLayerList()
        {
            // Force the label to lay itself out.
            // Otherwise it may appear that items are of size zero, and you won't be able to counteract this.
            int minLayerLabelWidth = -1;
            foreach (BaseItem item in layerList.Items)
            {
                if (item is LayerListItem layerItem)
                {
                    // The minimum is read from the first LayerListItem only and then used for
                    // every item.
                    if (minLayerLabelWidth < 0)
                    {
                        minLayerLabelWidth = layerItem.LabelMinWidth;
                    }
                    // The label takes the width left over by the other sub items.
                    int index = 0;
                    int accumulatedWidth = 0;
                    foreach (BaseItem child in item.SubItems)
                    {
                        if (index++ == 0)
                            continue;

                        // Spacing is added for each sub-item unless the containing item has
                        // BeginGroup set.
                        if (!layerItem.BeginGroup)
                            accumulatedWidth += layerItem.ItemSpacing;
                        accumulatedWidth += child.Size.Width;
                    }
                    accumulatedWidth = (int)(Width / ApplicationHelper.Instance.DpiScale) - accumulatedWidth;
                    if (accumulatedWidth < minLayerLabelWidth)
                        accumulatedWidth = minLayerLabelWidth;
                    // Above 100% scaling, a label that already has a fixed size keeps its earlier
                    // fixed height. Otherwise the height is taken from the label's current size.
                    var height = (ApplicationHelper.Instance.DpiScale > 1f && !layerItem.Label.FixedSize.IsEmpty)
                        ? layerItem.Label.FixedSize.Height
                        : layerItem.Label.Size.Height;
                    layerItem.Label.FixedSize = new Size(accumulatedWidth, height);
                }
            }
        }
        #region INotifyDisposed
        /// <summary>
        /// Reports the base control's disposed state through INotifyDisposed.
        /// </summary>
        bool INotifyDisposed.IsDisposed { get { return base.IsDisposed; } }
        #endregion
    }
}

/*
 * Base class for controls that show a track of script blocks, turning mouse and drag events on
 * their elements into selection, hover preview, context menus and drag-and-drop on the block view
 * models. A press records the pressed element and point, and a move beyond DragDelta starts a drag
 * of the current selection. DragOver chooses a drop zone and highlights it, and Drop asks the
 * target block to take the dragged blocks or inserts a dropped script string. The highlighted zone
 * is kept in _dropZone so later DragOver, Drop, mouse-up or focus-loss events can switch its
 * highlight off.
 */
using RalvoLio.Controls.Command;
using RalvoLio.ViewModels.Script;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace RalvoLio.Controls.Script
{
    public abstract class ReplayBlockControlBase : UserControl
    {
        /// <summary>
        /// Null when the DataContext isn't an IFeatureTrackViewModel; the handlers below use it
        /// directly, so they need that DataContext.
        /// </summary>
        public IFeatureTrackViewModel ViewModel => DataContext as IFeatureTrackViewModel;

        /// <summary>
        /// Subclasses assign it; Block_DragOver measures drag positions against it to tell up from
        /// down.
        /// </summary>
        protected Grid MainGrid { get; set; }

        private bool _previousUp;
        /// <summary>
        /// Last drag direction, reused when the pointer hasn't moved vertically so a resting
        /// pointer keeps its direction.
        /// </summary>
        public bool PreviousUp
        {
            get => _previousUp;
            set => _previousUp = value;
        }

        /// <summary>
        /// Zone highlighted by the current drag, or null; its highlight and its neighbour's are
        /// switched off through GetAllDrops.
        /// </summary>
        IFeatureTrackDropZoneBlockViewModel _dropZone;
        /// <summary>
        /// Previous drag position in MainGrid coordinates, compared with the next one to find the
        /// direction.
        /// </summary>
        Point _lastDragPos;
        /// <summary>
        /// Distance in device-independent pixels the pointer must travel from the press point
        /// before a drag starts.
        /// </summary>
        double DragDelta = 5;
        /// <summary>
        /// Press position relative to ClickedElement; null means no drag is armed, and DragOver,
        /// Drop and MouseUp reset it.
        /// </summary>
        Point? ClickedPoint = null;
        FrameworkElement ClickedElement;

        public ReplayBlockControlBase()
        {
        }

        /// <summary>
        /// The menu is rebuilt from the view model on every right press; an empty list removes it
        /// so nothing opens, and the handled flag stops the press routing further.
        /// </summary>
        protected virtual void Grid_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            var sel = ViewModel.BuildContextMenu();
            if (sel.Count > 0)
            {
                ContextMenu = new CommandContextMenu();
                ContextMenu.PlacementTarget = this;
                ContextMenu.ItemsSource = sel;
                ContextMenu.IsOpen = true;
            }
            else
            {
                ContextMenu = null;
            }
            e.Handled = true;
        }
        protected virtual void Grid_MouseButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Passes no block to the manager's Select, the background counterpart of the per-block
            // selection in Block_PreviewMouseDown.
            ViewModel.FeatureTrackManager.Select(null, false, false, true);
        }
        /// <summary>
        /// Hover preview is only turned on for focusable rows; a non-focusable row has it turned
        /// off and leaves the event unhandled so it keeps routing.
        /// </summary>
        protected void Row_MouseEnter(object sender, MouseEventArgs e)
        {
            var element = (FrameworkElement)sender;
            var vm = element.DataContext as IFeatureTrackBlockViewModel;
            if (vm == null)
            {
                return;
            }
            if (!element.Focusable)
            {
                vm.Previewing = false;
                return;
            }
            vm.Previewing = true;
            e.Handled = true;
        }

        protected void Row_MouseLeave(object sender, MouseEventArgs e)
        {
            var element = (FrameworkElement)sender;
            var vm = element.DataContext as IFeatureTrackBlockViewModel;
            if (vm == null)
            {
                return;
            }
            vm.Previewing = false;
        }

        /// <summary>
        /// Gathers the zones whose highlight belongs to drop: the zone itself and, unless fromDrop,
        /// the zone of the block before its main item. E.g. a zone whose main item follows block A
        /// yields {zone, A.DropZone}; null gives an empty set.
        /// </summary>
        HashSet<IFeatureTrackDropZoneBlockViewModel> GetAllDrops(IFeatureTrackDropZoneBlockViewModel drop, bool fromDrop = false)
        {
            HashSet<IFeatureTrackDropZoneBlockViewModel> ret = new HashSet<IFeatureTrackDropZoneBlockViewModel>();
            if (drop == null)
            {
                return ret;
            }
            ret.Add(drop);
            if (fromDrop)
            {
                return ret;
            }
            IFeatureTrackBlockViewModel previous = drop.MainItem.PreviousBlock;
            if (previous != null)
            {
                ret.Add(previous.DropZone);
            }
            return ret;
        }
        /// <summary>
        /// Hides the highlight of _dropZone and its neighbour but leaves _dropZone itself set.
        /// </summary>
        void ClearDropZones()
        {
            foreach (IFeatureTrackDropZoneBlockViewModel drop in GetAllDrops(_dropZone))
            {
                drop.ShowDrop = false;
            }
        }

        /// <summary>
        /// Runs for each drag movement: finds the direction, resolves the target block, checks the
        /// dragged data against it, moves the highlight from the old zone to the new one and then
        /// focuses a neighbouring block.
        /// </summary>
        public void Block_DragOver(object sender, DragEventArgs e)
        {
            // A drag is already running, so the press is disarmed and Block_MouseMove won't start
            // a second one.
            ClickedPoint = null;



            Point point = e.GetPosition(MainGrid);
            // Up means a smaller Y than last time; a Y within 0.1 of the last one keeps the
            // previous direction. E.g. last Y 40 and now 32 gives up, while 40.05 keeps
            // PreviousUp.
            bool up = point.Y < _lastDragPos.Y || (Math.Abs(point.Y - _lastDragPos.Y) < 0.1 && PreviousUp);
            PreviousUp = up;
            _lastDragPos = point;



            IFeatureTrackBlockViewModel vm;
            // The sender is either an element carrying the block as DataContext or the block view
            // model itself.
            var sen = sender as FrameworkElement;
            if (sen != null)
            { vm = sen.DataContext as IFeatureTrackBlockViewModel; }
            else { vm = sender as IFeatureTrackBlockViewModel; }

            // Over a TreeViewItem's template border, the item's header block replaces the sender's
            // block, so the row under the pointer is the target.
            if (e.OriginalSource is Border border)
            {
                if (border.TemplatedParent is TreeViewItem tvi)
                {
                    if (tvi.HasHeader)
                    {
                        vm = tvi.Header as IFeatureTrackBlockViewModel;
                    }
                }
            }

            if (vm == null)
            {
                return;
            }
            IFeatureTrackDropZoneBlockViewModel newDrop = null;
            var _isBlockFull = false;

            bool canDrop = false;




            IList<IFeatureTrackBlockViewModel> dragItems = null;
            // Two payloads are understood: the block list built by Block_MouseMove, or a string
            // the manager accepts as a script; any other data leaves canDrop false.
            if (e.Data.GetDataPresent(typeof(IList<IFeatureTrackBlockViewModel>)))
            {

                dragItems = (IList<IFeatureTrackBlockViewModel>)e.Data.GetData(typeof(IList<IFeatureTrackBlockViewModel>));
            }
            else if (e.Data.GetDataPresent(typeof(string)))
            {
                var data = (string)e.Data.GetData(typeof(string));
                if (vm.Manager.IsValidScript(data))
                {
                    // A script string is checked with a null item list.
                    canDrop = vm.CanDrop(null);
                }
            }

            if (vm != null)
            {
                if (dragItems != null)
                {
                    canDrop = vm.CanDrop(dragItems);
                    // Dragging upward over a normal block aims at the gap above it: the previous
                    // block, or the group's StartDrop when it is a first child. A first child
                    // whose parent has no StartDrop clears the highlight and returns unhandled; a
                    // block with neither predecessor nor parent stays the target.
                    if (!(vm is IFeatureTrackDropZoneBlockViewModel) & up)
                    {
                        if (vm.PreviousBlock == null && vm.Parent != null)
                        {
                            var vmp = vm.Parent as IFeatureTrackGroupBlockViewModel;
                            if (vmp != null && vmp.StartDrop != null)
                            {
                                vm = vmp.StartDrop;
                            }
                            else
                            {
                                vm = null;
                            }
                        }
                        else if (vm.PreviousBlock != null)
                        {
                            vm = vm.PreviousBlock;
                        }
                        if (vm == null)
                        {
                            ClearDropZones();
                            return;
                        }
                    }

                    // _isBlockFull is the zone's own CanDrop result and decides below whether the
                    // zone is shown and focused.
                    newDrop = vm.DropZone;
                    _isBlockFull = newDrop.CanDrop(dragItems);

                    if (vm == dragItems)
                    {
                        newDrop = null;
                        _isBlockFull = false;
                    }
                }

                // None makes the cursor show that no drop is possible; otherwise the target block
                // itself is highlighted.
                if (!canDrop)
                {
                    e.Effects = DragDropEffects.None;
                }
                else
                {
                    vm.ShowDrop = true;
                }
                e.Handled = true;


                // Zones lit by the previous event are collected, the new zone is taken out of that
                // set and set as _isBlockFull says, and the rest are switched off, so at most the
                // new zone stays lit from this path.
                var allDrops = GetAllDrops(_dropZone);

                var keep = new HashSet<IFeatureTrackDropZoneBlockViewModel>();
                if (newDrop != null)
                {
                    keep.Add(newDrop);
                }

                foreach (var item in keep)
                {
                    allDrops.Remove(item);
                    item.ShowDrop = _isBlockFull;
                    if (_isBlockFull)
                    {
                        item.DoFocus();
                    }
                }

                foreach (var item in allDrops)
                {
                    item.ShowDrop = false;
                }
                _dropZone = newDrop;
                // Over a normal block, after a 100 ms wait on a new thread, the block before it
                // (going up) or after it (going down) is focused; the lambda captures this event's
                // vm and up.
                if (_dropZone != null && vm != null && !(vm is IFeatureTrackDropZoneBlockViewModel))
                {
                    var thread = new System.Threading.Thread(() =>
                    {
                        System.Threading.Thread.Sleep(100);
                        if (up)
                        {
                            vm.GetPreviousBlockFlattened(false, true)?.DoFocus();
                        }
                        else
                        {
                            vm.GetNextBlockFlattened(false, true)?.DoFocus();
                        }
                    });
                    thread.Start();
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Losing focus hides the highlight and forgets the zone so the next drag starts without
        /// one.
        /// </summary>
        protected void Grid_LostFocus(object sender, EventArgs e)
        {
            if (_dropZone != null)
            {
                var allDrops = GetAllDrops(_dropZone);
                foreach (var item in allDrops)
                {
                    item.ShowDrop = false;
                }
            }
            _dropZone = null;
        }
        /// <summary>
        /// Resolves the target block the same way as Block_DragOver, without the upward shift, and
        /// lets it take the dragged blocks or a script string.
        /// </summary>
        public void Block_Drop(object sender, DragEventArgs e)
        {
            ClickedPoint = null;
            // Highlights go off before any early return, so a rejected drop leaves no zone lit.
            ClearDropZones();
            // True only when the effect is exactly Copy; a combined Copy|Move counts as a move.
            var isCopy = e.Effects == DragDropEffects.Copy;
            if (ViewModel.FeatureTrackManager == null)
            {
                return;
            }
            var sen = sender as FrameworkElement;
            IFeatureTrackBlockViewModel vm;
            if (sen != null)
            { vm = sen.DataContext as IFeatureTrackBlockViewModel; }
            else { vm = sender as IFeatureTrackBlockViewModel; }

            if (e.OriginalSource is Border border)
            {
                if (border.TemplatedParent is TreeViewItem tvi)
                {
                    if (tvi.HasHeader)
                    {
                        vm = tvi.Header as IFeatureTrackBlockViewModel;
                    }
                }
            }

            if (vm == null)
            {
                return;
            }

            IList<IFeatureTrackBlockViewModel> dragItems = null;
            if (e.Data.GetDataPresent(typeof(IList<IFeatureTrackBlockViewModel>)))
            {
                dragItems = (IList<IFeatureTrackBlockViewModel>)e.Data.GetData(typeof(IList<IFeatureTrackBlockViewModel>));
            }
            else if (e.Data.GetDataPresent(typeof(string)))
            {
                var data = (string)e.Data.GetData(typeof(string));
                // The string is handed to the manager for insertion at the target block.
                vm.Manager.InsertCustomExpression(vm, data, true);
            }



            // Blocks are dropped only if the target still accepts them at release.
            if (dragItems != null && vm != dragItems && vm.CanDrop(dragItems))
            {
                vm.Drop(dragItems, isCopy);
            }
            if (_dropZone != null)
            {
                var allDrops = GetAllDrops(_dropZone);
                foreach (var item in allDrops)
                {
                    item.ShowDrop = false;
                }
                _dropZone = null;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Starts a drag once an armed press moves more than DragDelta away: a press at (10,10) and
        /// a move to (13,14) is exactly 5 away and doesn't start one, while (14,14), about 5.66
        /// away, does. With no armed press every zone along the track is hidden.
        /// </summary>
        protected virtual void Block_MouseMove(object sender, MouseEventArgs e)
        {
            var element = (FrameworkElement)sender;
            var vm = element.DataContext as IFeatureTrackBlockViewModel;

            if (ViewModel.FeatureTrackManager == null)
            {
                return;
            }

            if (vm != null && ClickedElement != null && ClickedPoint.HasValue)
            {
                if ((e.GetPosition(ClickedElement) - ClickedPoint.Value).Length > DragDelta)
                {
                    try
                    {
                        var container = ClickedElement;
                        var vmClick = ClickedElement.DataContext as IFeatureTrackBlockViewModel;
                        if (vmClick == null)
                        {
                            return;
                        }
                        // The payload is the manager's selection for the pressed block, stored
                        // under the list type that Block_DragOver and Block_Drop look for.
                        var selectedItems = vmClick.Manager.GetSelected(vmClick);
                        if (!vmClick.CanDrag)
                        {
                            return;
                        }

                        var data = new DataObject(typeof(IList<IFeatureTrackBlockViewModel>), selectedItems);
                        data.SetData(typeof(int), -1);
                        // Disarming before DoDragDrop, which returns only when the drag ends,
                        // keeps the move handler from starting another drag.
                        ClickedElement = null;
                        // Ctrl held at drag start allows only Copy; otherwise the target may copy
                        // or move.
                        if (System.Windows.Input.Keyboard.IsKeyDown(Key.LeftCtrl) || System.Windows.Input.Keyboard.IsKeyDown(Key.RightCtrl))
                        {
                            DragDrop.DoDragDrop(container, data, DragDropEffects.Copy);
                        }
                        else
                        {
                            DragDrop.DoDragDrop(container, data, DragDropEffects.Copy | DragDropEffects.Move);
                        }
                        ClickedPoint = null;
                        ClickedElement = null;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            else
            {
                // Walks every block from the start block onward and hides its zone.
                var blocks = ViewModel.FeatureTrackManager.StartBlock.GetForwardFlattened(false, false, true);
                foreach (var block in blocks)
                {
                    if (block?.DropZone != null)
                    {
                        block.DropZone.ShowDrop = false;
                    }
                }
            }
        }

        /// <summary>
        /// Arms a possible drag for any button on a focusable element, but only a press without the
        /// right button changes the selection, with the Shift and Ctrl states passed on to the
        /// manager.
        /// </summary>
        protected void Block_PreviewMouseDown(object sender, MouseEventArgs e)
        {
            if (ViewModel.FeatureTrackManager == null)
            {
                return;
            }
            if (!((FrameworkElement)sender).Focusable)
            {
                return;
            }

            var container = (FrameworkElement)sender;
            var vm = container.DataContext as IFeatureTrackBlockViewModel;

            ClickedElement = container;
            ClickedPoint = e.GetPosition(ClickedElement);

            if (e.RightButton == MouseButtonState.Pressed)
            {
                return;
            }



            bool shiftKey = System.Windows.Input.Keyboard.IsKeyDown(Key.LeftShift) || System.Windows.Input.Keyboard.IsKeyDown(Key.RightShift);
            bool ctrlKey = System.Windows.Input.Keyboard.IsKeyDown(Key.LeftCtrl) || System.Windows.Input.Keyboard.IsKeyDown(Key.RightCtrl);

            if (vm != null)
            {
                vm.Manager?.Select(vm, shiftKey, ctrlKey, true);
            }
        }

        /// <summary>
        /// Disarms the drag, hides the current highlight while leaving _dropZone set, and reports
        /// the released block, which may be null, to the manager.
        /// </summary>
        protected void Block_MouseUp(object sender, MouseEventArgs e)
        {
            ClickedPoint = null;
            if (ViewModel.FeatureTrackManager == null)
            {
                return;
            }
            if (_dropZone != null)
            {
                var allDrops = GetAllDrops(_dropZone);
                foreach (var item in allDrops)
                {
                    item.ShowDrop = false;
                }
            }
            var element = (FrameworkElement)sender;
            var vm = element.DataContext as IFeatureTrackBlockViewModel;
            ViewModel.FeatureTrackManager.OnMouseUp(vm);
        }

        /// <summary>
        /// Opening the info drop-down deselects its block.
        /// </summary>
        protected void InfoDropDownOpen(object sender, RoutedEventArgs e)
        {
            var element = (FrameworkElement)sender;
            var vm = element.DataContext as IFeatureTrackBlockViewModel;
            if (vm != null)
            {
                vm.Selected = false;
            }
        }
    }
}

/*
 * Models a group block whose Children list holds a leading drop zone (StartDrop) followed by a
 * block and its drop zone for each child. The constructor creates StartDrop but leaves it out of
 * Children. CompleteInitialize adds it once base initialization succeeds, and OnDeserialize
 * rebuilds the whole list from the ChildrenIds monikers. AddChild inserts a block at either end
 * and links its PreviousBlock and NextBlock to the neighbouring block. Drop moves the dropped
 * blocks in through MoveBlockCommand and then expands a collapsed group shortly afterwards on the
 * main thread. A script of exactly "pass" takes the group's document state from earlier blocks
 * instead of running the base update.
 */
namespace OblaLio.ViewModels.Script
{
    using RalvoLio.ViewModels;
    using RalvoLio.ViewModels.Script;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using OblaLio.Commands.Scripting;
    using OblaLio.Scripting;
    using OblaLio.Scripting.Replay.Commands;
    using OblaLio.UserInterface;
    using OblaLio.ViewModels.Script.ReplayData.V2;
    using FeatureTrackDropBlockViewModel = Melmedex.HistoryTracking.ViewModels.FeatureTrackDropBlockViewModel;
    using IOblaLioGroupBlockViewModel = Melmedex.HistoryTracking.ViewModels.IOblaLioGroupBlockViewModel;

    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    #endregion
    internal class FeatureTrackGroupBlockViewModel : FeatureTrackRecordedBlockViewModel, IOblaLioGroupBlockViewModel
    {
        /// <summary>
        /// ChildrenIds starts empty, so OnDeserialize rebuilds from an empty list unless it is
        /// reassigned. StartDrop exists from here on, but it only enters Children in
        /// CompleteInitialize or OnDeserialize.
        /// </summary>
        public FeatureTrackGroupBlockViewModel(IFeatureTrackManager manager, IFeatureTrackBlockViewMoniker moniker, bool legacyCounter = false) : base(manager, moniker, legacyCounter)
        {
            this.ChildrenIds = new List<IFeatureTrackBlockViewMoniker>();
            this.StartDrop = new FeatureTrackDropBlockViewModel(manager, this);
        }

        /// <summary>
        /// The setter is private because OnDeserialize replaces this drop zone with a new instance
        /// when it rebuilds Children.
        /// </summary>
        public IFeatureTrackDropZoneBlockViewModel StartDrop { get; private set; }

        /// <summary>
        /// A locked group regenerates as a whole; the replay data saves and restores the flag.
        /// </summary>
        public bool IsLocked { get; set; }

        /// <summary>
        /// StartDrop is added only when the base returns true. On failure Children is left as the
        /// base left it, and the result is passed through unchanged.
        /// </summary>
        public override bool CompleteInitialize()
        {
            var result = base.CompleteInitialize();
            if (result)
            {
                this.Children.Add(this.StartDrop);
            }

            return result;
        }

        /// <summary>
        /// A block whose script is exactly "pass" does not run the base update. It returns without
        /// changes if the previous flattened block does not implement
        /// IOblaLioFeatureTrackBlockViewModel.
        /// </summary>
        public override void UpdateAfterRun()
        {
            if (this.Block.__Script == "pass")
            {
                IOblaLioFeatureTrackBlockViewModel previousBlock = this.GetPreviousBlockFlattened(true, false) as IOblaLioFeatureTrackBlockViewModel;
                if (previousBlock == null)
                    return;

                var state = this.GetUndoState();
                // UpdateModel is called with the undo state's own BlockState only when the
                // previous block's ScriptState equals its ModelState; otherwise the undo state is
                // left alone.
                if (previousBlock.ScriptState == previousBlock.ModelState)
                {
                    state.UpdateModel(state.BlockState, true);
                }
                // This runs whether or not the states matched. It copies the DocumentState of the
                // first IOblaLioFeatureTrackBlockViewModel found walking backward, or null if
                // there is none.
                this.DocumentState = this.GetBackwardFlattened(true, false, false).OfType<IOblaLioFeatureTrackBlockViewModel>().FirstOrDefault()?.DocumentState;
            }
            else
            {
                base.UpdateAfterRun();
            }
        }

        public override void Drop(IList<IFeatureTrackBlockViewModel> item, bool copy)
        {
            // The blocks are moved with this group as the target before any expansion happens, so
            // the expansion below always follows the move.
            MoveBlockCommand.UndoThenExecuteCommand(item, this, true, this.Manager);

            // An already expanded group needs nothing more, so no thread is started.
            if (this.Expanded)
            {
                return;
            }

            // The expansion is deferred. A new thread sleeps 100 ms, then passes a task that sets
            // Expanded to ScriptHelper.ExecuteAllOnMainThread, so the property changes on the main
            // thread rather than on the worker.
            var thread = new Thread(() =>
            {
                Thread.Sleep(100);
                ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
                {
                    this.Expanded = true;

                }));
            });
            thread.Start();
        }

        /// <summary>
        /// A null list and an empty list both return true. Each item must not be an
        /// IStartBlockViewModel, and its Parent must not be a sketch block. A null entry passes,
        /// because both tests are false for it.
        /// </summary>
        public override bool CanDrop(IList<IFeatureTrackBlockViewModel> items)
        {
            if (items == null)
                return true;

            return items.All(i => !(i is IStartBlockViewModel) && !(i?.Parent is IFeatureTrackSketchBlockViewModel));
        }

        public override IFeatureTrackPersistenceData CreatePersistenceDataData()
        {
            return new ReplayGroupData(this);
        }

        /// <summary>
        /// If ChildrenIds is null, the existing Children are kept as they are.
        /// </summary>
        public override void OnDeserialize(UndoState state)
        {
            base.OnDeserialize(state);

            if (this.ChildrenIds == null)
                return;

            this.StartDrop = new FeatureTrackDropBlockViewModel(this.Manager, this);

            // The rebuilt order is [StartDrop, b1, dz1, b2, dz2, ...]. For example, two resolvable
            // monikers give five entries. The previous and next links of the blocks are not
            // reassigned here.
            var children = new ObservableCollection<IFeatureTrackBlockViewModel>()
                {
                    this.StartDrop
                };

            foreach (var blockViewMoniker in this.ChildrenIds)
            {
                // A moniker that does not resolve to a block in the manager's context is skipped,
                // along with its drop zone.
                if (blockViewMoniker.Resolve(this.FeatureTrackManager.Context) is IFeatureTrackBlockViewModel block)
                {
                    children.Add(block);
                    children.Add(block.DropZone);
                }
            }

            // Children is replaced by a new collection rather than modified in place.
            this.Children = children;
        }

        /// <summary>
        /// The block and its drop zone both take this group as Parent. If Children has to be
        /// created here, it starts without StartDrop. Drop zones are ignored when looking for the
        /// first or last block.
        /// </summary>
        public virtual void AddChild(IFeatureTrackBlockViewModel block, bool prepend)
        {
            block.Parent = this;
            block.DropZone.Parent = this;

            if (this.Children == null)
                this.Children = new ObservableCollection<IFeatureTrackBlockViewModel>();

            if (prepend)
            {
                var first = this.Children.FirstOrDefault(b => !(b is IFeatureTrackDropZoneBlockViewModel));
                // With no block present, the pair is appended with both links cleared. For
                // example, [StartDrop] becomes [StartDrop, B, dzB].
                if (first == null)
                {
                    block.PreviousBlock = null;
                    block.NextBlock = null;
                    this.Children.Add(block);
                    this.Children.Add(block.DropZone);
                }
                else
                {
                    int index = this.Children.IndexOf(first);
                    // The drop zone is inserted right after the block. For example,
                    // [StartDrop, A, dzA] becomes [StartDrop, B, dzB, A, dzA].
                    this.Children.Insert(index, block);
                    this.Children.Insert(index + 1, block.DropZone);
                    // Only the old first block and the new block are relinked. No other
                    // neighbour's links change.
                    first.PreviousBlock = block;
                    block.NextBlock = first;
                    block.PreviousBlock = null;
                }
            }
            else
            {
                var last = this.Children.LastOrDefault(b => !(b is IFeatureTrackDropZoneBlockViewModel));
                // As with prepending, an empty group appends the pair and clears both links.
                if (last == null)
                {
                    block.PreviousBlock = null;
                    block.NextBlock = null;
                    this.Children.Add(block);
                    this.Children.Add(block.DropZone);
                }
                else
                {
                    // Inserting at Count appends. For example, [StartDrop, A, dzA] becomes
                    // [StartDrop, A, dzA, B, dzB], with A.NextBlock set to B and B.PreviousBlock
                    // set to A.
                    this.Children.Insert(this.Children.Count, block);
                    this.Children.Insert(this.Children.Count, block.DropZone);
                    last.NextBlock = block;
                    block.PreviousBlock = last;
                    block.NextBlock = null;
                }
            }
        }
    }
}

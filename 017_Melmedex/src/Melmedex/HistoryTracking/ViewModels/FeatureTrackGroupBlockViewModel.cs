/*
 * Keeps a group block in the feature-track tree. It is a container whose Children list starts with
 * its own drop zone, StartDrop, followed by each child block and then that child's drop zone.
 * CompleteInitialize and OnDeserialize build this list, and AddChild inserts into it while linking
 * PreviousBlock and NextBlock between child blocks. Drop and CanDrop move dragged blocks into the
 * group unless it is locked.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using Melmedex.HistoryTracking.Commands;
using Melmedex.HistoryTracking.Managers;
using Melmedex.Tracking.Managers;
using RalvoLio.ViewModels.Script;
using ScriptEditorContracts.ViewModels;
using OblaLio.Api.V18.Scripting;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script.ReplayData.V2;

namespace Melmedex.HistoryTracking.ViewModels
{
    internal class FeatureTrackGroupBlockViewModel : OblaLio.ViewModels.Script.FeatureTrackRecordedBlockViewModel, IOblaLioGroupBlockViewModel
    {
        public FeatureTrackGroupBlockViewModel(IFeatureTrackManager manager, IFeatureTrackBlockViewMoniker moniker, bool legacyCounter = false) : base(manager, moniker, legacyCounter)
        {
            // Starts empty; OnDeserialize resolves these monikers back into child blocks.
            this.ChildrenIds = new List<IFeatureTrackBlockViewMoniker>();
            this.StartDrop = new FeatureTrackDropBlockViewModel(manager, this);
        }

        public IFeatureTrackDropZoneBlockViewModel StartDrop { get; private set; }

        public override bool CompleteInitialize()
        {
            var success = base.CompleteInitialize();
            // StartDrop is added only when base initialization succeeds.
            if (success)
                this.Children.Add(this.StartDrop);
            return success;
        }

        /// <summary>
        /// A group whose script is the text "pass" skips the normal update. When the previous
        /// flattened block's script and model states match, this block's model is updated to its
        /// block state. The document state is then copied from the first
        /// IOblaLioFeatureTrackBlockViewModel that GetBackwardFlattened yields.
        /// </summary>
        public override void UpdateAfterRun()
        {
            if (Block.__Script != "pass")
            {
                base.UpdateAfterRun();
                return;
            }

            var previousBlock = this.GetPreviousBlockFlattened() as IOblaLioFeatureTrackBlockViewModel;
            // Without a previous block nothing is updated, not even the document state.
            if (previousBlock == null)
                return;
            var undo = this.GetUndoState();
            if (previousBlock.ScriptState == previousBlock.ModelState)
            {
                //update the model state as well
                undo.UpdateModel(undo.BlockState);
            }
            this.DocumentState = this.GetBackwardFlattened().OfType<IOblaLioFeatureTrackBlockViewModel>().FirstOrDefault()?.DocumentState;
        }

        public override void Drop(IList<IFeatureTrackBlockViewModel> item, bool copy)
        {
            if (this.IsLocked) return;

            // Dropped items are placed at the front of the group.
            MoveBlockCommand.UndoThenExecuteCommand(item, this, prepend: true, manager: Manager);

            if (Expanded)
                return;
            // A collapsed group is expanded about 100 ms later by a background thread that hands
            // the change to the main thread.
            var timer = new Thread(() =>
            {
                Thread.Sleep(100);
                ScriptHelper.ExecuteAllOnMainThread(new OblaLio.Task(() => Expanded = true));
            });

            timer.Start();
        }

        public override bool CanDrop(IList<IFeatureTrackBlockViewModel> items)
        {
            if (this.IsLocked)
                return false;

            // A null list is accepted. Any start block, or any item whose parent is a sketch
            // block, rejects the whole drop.
            return items?.All(i => !(i is IStartBlockViewModel) && !((i?.Parent) is IFeatureTrackSketchBlockViewModel)) ?? true;
        }

        public override IFeatureTrackPersistenceData CreatePersistenceDataData() => new ReplayGroupData(this);

        public override void OnDeserialize(UndoState state)
        {
            base.OnDeserialize(state);

            // With no ids, the existing Children list is kept as it is.
            if (this.ChildrenIds == null)
                return;

            // A fresh StartDrop leads the rebuilt list. Ids that fail to resolve are skipped, so
            // their blocks and drop zones are left out.
            this.StartDrop = new FeatureTrackDropBlockViewModel(this.Manager, this);
            var children = new ObservableCollection<IFeatureTrackBlockViewModel>() { this.StartDrop };
            foreach (var childId in this.ChildrenIds)
                if (childId.Resolve(FeatureTrackManager.Context) is IFeatureTrackBlockViewModel childbase)
                {
                    children.Add(childbase);
                    children.Add(childbase.DropZone);
                }

            this.Children = children;
        }

        /// <summary>
        /// Example: with Children [StartDrop, A, dropA], prepending B inserts at A's index 1 and
        /// gives [StartDrop, B, dropB, A, dropA] with B.NextBlock = A. Appending C instead gives
        /// [StartDrop, A, dropA, C, dropC] with A.NextBlock = C.
        /// </summary>
        public virtual void AddChild(IFeatureTrackBlockViewModel block, bool prepend)
        {
            block.Parent = this;
            block.DropZone.Parent = this;
            if (Children == null)
                Children = new ObservableCollection<IFeatureTrackBlockViewModel>();
            if (prepend)
            {
                var last = Children.FirstOrDefault(b => !(b is IFeatureTrackDropZoneBlockViewModel));
                // With no child blocks yet, the pair is appended after any existing drop zone such
                // as StartDrop, and the block gets no neighbours.
                if(last == null)
                {
                    block.PreviousBlock = null;
                    block.NextBlock = null;
                    this.Children.Add(block);
                    this.Children.Add(block.DropZone);
                }
                else
                {
                    var index = this.Children.IndexOf(last);
                    // The drop zone goes right after the new block, and the pair sits in front of
                    // the former first block.
                    this.Children.Insert(index, block);
                    this.Children.Insert(index + 1, block.DropZone);
                    last.PreviousBlock = block;
                    block.NextBlock = last;
                    block.PreviousBlock = null;
                }
            }
            else
            {
                var last = this.Children.LastOrDefault(b => !(b is IFeatureTrackDropZoneBlockViewModel));
                if(last == null)
                {
                    block.PreviousBlock = null;
                    block.NextBlock = null;
                    this.Children.Add(block);
                    this.Children.Add(block.DropZone);
                }
                else
                {
                    this.Children.Insert(this.Children.Count, block);
                    this.Children.Insert(this.Children.Count, block.DropZone);
                    last.NextBlock = block;
                    block.PreviousBlock = last;
                    block.NextBlock = null;
                }
                
            }
        }

        /// <summary>
        /// Checked only by Drop and CanDrop.
        /// </summary>
        public bool IsLocked { get; set; }
    }
}

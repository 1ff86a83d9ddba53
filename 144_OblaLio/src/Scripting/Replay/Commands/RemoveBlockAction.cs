/*
 * Undoable removal of a block view from the feature-track chain. Apply can first undo the block's
 * model step and clear stored model state from the block onward. It then unlinks the view from its
 * neighbours and parent, drops it from the block tracker and raises one state change.
 * GetRedoAction returns an InsertBlockAction that puts the block back at _toBlock, either at the
 * start of that block or after it depending on _prepend.
 */
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio.UserInterface;
using OblaLio.Commands.Scripting;

namespace OblaLio.Scripting.Replay.Commands
{
    public class RemoveBlockAction : IFeatureTrackUndoAction
    {
        private readonly IFeatureTrackBlockViewModel _view;
        private readonly IBlockBase _block;
        private bool _doUndo;
        private bool _clearState;
        private readonly IFeatureTrackManager _manager;
        private readonly IFeatureTrackBlockContext _context;
        private readonly bool _prepend;
        private readonly IFeatureTrackBlockViewModel _toBlock;
        private readonly IFeatureTrackUndoStep _prevModelStep;

        /// <summary>
        /// This constructor takes the undo target directly: toBlock and prepend are passed
        /// unchanged to InsertBlockAction for the way back.
        /// </summary>
        public RemoveBlockAction(IFeatureTrackBlockViewModel item,
                                 IBlockBase block,
                                 IFeatureTrackBlockViewModel toBlock,
                                 bool prepend,
                                 IFeatureTrackManager manager,
                                 IFeatureTrackBlockContext context,
                                 bool doUndo,
                                 bool clearState)
        {
            _view = item;
            _block = block;
            _toBlock = toBlock;
            _prepend = prepend;
            _manager = manager;
            _context = context;
            _doUndo = doUndo;
            _clearState = clearState;
            // The target's model step at creation, compared in Apply to see if the model moved on.
            _prevModelStep = (_toBlock as IFeatureTrackUpdateable)?.GetUndoState()?.ModelStep;
        }

        /// <summary>
        /// Removes item from where it stands: undo re-inserts it after its previous block, or at the
        /// start of its parent when it is the first child. Left out, doUndo and clearState are false
        /// (a plain removal, as a file load removes its hidden simulation block).
        /// </summary>
        public RemoveBlockAction(IFeatureTrackBlockViewModel item, IBlockBase block, IFeatureTrackManager manager, IFeatureTrackBlockContext context, bool doUndo = false, bool clearState = false)
        {
            _view = item;
            _block = block;
            if (item.PreviousBlock is null)
            {
                _toBlock = item.Parent;
                _prepend = true;
            }
            else
            {
                _toBlock = item.PreviousBlock;
                _prepend = false;
            }
            _manager = manager;
            _context = context;
            _doUndo = doUndo;
            _clearState = clearState;
            _prevModelStep = (_toBlock as IFeatureTrackUpdateable)?.GetUndoState()?.ModelStep;
        }

        public void Apply()
        {
            // A view that is not IFeatureTrackUpdateable is left completely untouched.
            if (!(_view is IFeatureTrackUpdateable updateableBlock)) return;
            
            var updateableToBlock = _toBlock as IFeatureTrackUpdateable;
            var prevState = updateableToBlock?.GetUndoState();

            // Both flags are forced when the target's model step can't be compared or needs
            // regenerating, unless the target is a start block. They are also forced when the step
            // differs from the one captured at creation. For example, created at step S1 with the
            // target later at S2, a plain removal still undoes and clears. Because the flags are
            // fields, the forced values also reach GetRedoAction.
            if (((_prevModelStep == null || prevState == null || prevState.RegenerateRequired) &&
                 !(_toBlock is IStartBlockViewModel)) || _prevModelStep != prevState?.ModelStep)
            {
                _doUndo = _clearState = true;
            }

            //Undo if not cosmetic block (paste, etc)
            if (_view.State != UndoState.Unused && _doUndo)
            {
                ((_manager.RunManager as IReplayBlockExecutor))?.Undo(_view as IFeatureTrackUpdateable);

                if (_clearState)
                {
                    IFeatureTrackUpdateable block = _view as IFeatureTrackUpdateable;
                    // Starting at the removed block, this walks forward through each undo state's
                    // NextBlock and clears model state until a block has no state or no next
                    // block.
                    while (block != null)
                    {
                        var prevBlockState = block.GetUndoState();
                        prevBlockState?.ClearModelState(false);
                        block = prevBlockState?.NextBlock;
                    }
                }
            }

            var previous = _view.PreviousBlock;
            var next = _view.NextBlock;
            var parentBlock = _view.Parent;
            // A neighbour's link is rewired only while it still points at this view, so links
            // already changed elsewhere stay as they are.
            if (previous != null && previous.NextBlock == _view)
                previous.NextBlock = next;

            if (next != null && next.PreviousBlock == _view)
                next.PreviousBlock = previous;

            if (parentBlock != null)
            {
                parentBlock.Children.Remove(_view);
                // The view's drop zone is taken out of the parent's children together with the
                // view.
                parentBlock.Children.Remove(_view.DropZone);
            }
            // The removed view keeps no links into the chain; the way back relies only on _toBlock
            // and _prepend.
            _view.PreviousBlock = _view.NextBlock = null;
            _context.BlockTracker.RemoveBlock(updateableBlock as IFeatureTrackBlockViewBase);
            (_view as IFeatureTrackParameterBlockViewModel)?.ImportedParameter?.UpdatedAdded(false);
            // Only one state change is raised: on the block that took this one's place, or on the
            // parent when the removed block was the last child.
            if (next != null)
            {
                next.OnStateChange(true);
            }
            else if (parentBlock != null)
            {
                parentBlock.OnStateChange(true);
            }
        }

        public IUndoAction GetRedoAction()
        {
            // The insert is built with doUndo true and the current _clearState. Calling this after
            // Apply therefore carries any flag that Apply forced.
            return new InsertBlockAction(_view, _block, _toBlock, _prepend,
                _manager, _context, true, _clearState);
        }
    }
}

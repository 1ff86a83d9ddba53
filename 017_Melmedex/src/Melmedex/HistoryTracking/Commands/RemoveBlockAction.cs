/*
 * Undo action that takes a block view out of the feature track. It may first undo the block's
 * replay and clear model state from that block onward. It then unlinks the view from its
 * neighbours and parent, drops it from the block tracker and notifies the next block or the
 * parent. The constructors fix an anchor and prepend flag, either given or taken from the view's
 * position, and record the anchor's model step at that time; Apply compares that step with the
 * current one to decide whether undoing is forced.
 */
using OblaLio;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using ICommand = OblaLio.Commands.ICommand;
using Melmedex.Tracking.Managers;
using Melmedex.HistoryTracking.ViewModels;
using RalvoLio.ViewModels.Script;

namespace Melmedex.HistoryTracking.Commands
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
        private readonly IFeatureTrackUndoStep? _prevModelStep;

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
            // The anchor's model step at construction time, so that Apply can detect a later
            // change.
            _prevModelStep = (_toBlock as IFeatureTrackUpdateable)?.GetUndoState()?.ModelStep;
        }

        public RemoveBlockAction(IFeatureTrackBlockViewModel item, IBlockBase block, IFeatureTrackManager manager, IFeatureTrackBlockContext context, bool doUndo, bool clearState)
        {
            _view = item;
            _block = block;
            // A first child is anchored to its parent with prepend true, and any other view to its
            // previous sibling with prepend false, so the redo can put it back in the same spot.
            // For example, removing the second of three children anchors it after the first.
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
            _doUndo = doUndo;
            _clearState = clearState;
            _context = context;
            _prevModelStep = (_toBlock as IFeatureTrackUpdateable)?.GetUndoState()?.ModelStep;
        }

        public void Apply()
        {
            // Views that are not IFeatureTrackUpdateable are left untouched.
            if (!(_view is IFeatureTrackUpdateable updatable))
            {
                return;
            }

            _view.ShowOptions = false;

            IFeatureTrackUndoState? state = (_toBlock as IFeatureTrackUpdateable)?.GetUndoState();
            // The grouping is (a null step, a null state or regeneration needed, with an anchor
            // that is not a start block) or a changed model step. In either case both undoing and
            // state clearing are forced, and the forced values carry over to the redo action.
            if ((_prevModelStep == null || state == null || state.RegenerateRequired) && !(_toBlock is IStartBlockViewModel) || _prevModelStep != state?.ModelStep)
            {
                _doUndo = _clearState = true;
            }

            // Only a block that is not Valid is undone, and only when undoing is requested or
            // forced.
            if (_view.State != UndoState.Valid && _doUndo)
            {
                (_manager.RunManager as IReplayBlockExecutor)?.Undo(_view as IFeatureTrackUpdateable, false);
                if (_clearState)
                {
                    // Walks from the removed block along each undo state's NextBlock and clears
                    // model state, stopping when a block has no state or no next block.
                    for (IFeatureTrackUpdateable? block = _view as IFeatureTrackUpdateable; block != null; block = state?.NextBlock)
                    {
                        state = block.GetUndoState();
                        state?.ClearModelState(false);
                    }
                }
            }

            IFeatureTrackBlockViewModel? prev = _view.PreviousBlock;
            IFeatureTrackBlockViewModel? next = _view.NextBlock;
            IFeatureTrackBlockViewModel? parent = _view.Parent;

            // Neighbour links are rewritten only where they still point to this view, so a chain
            // already changed elsewhere is left as it is.
            if (prev?.NextBlock == _view)
            {
                prev.NextBlock = next;
            }

            if (next?.PreviousBlock == _view)
            {
                next.PreviousBlock = prev;
            }

            if (!(parent is null))
            {
                parent.Children.Remove(_view);
                // The view's drop zone is removed from the parent's children along with the view.
                parent.Children.Remove(_view.DropZone as IFeatureTrackBlockViewModel);
            }

            _view.PreviousBlock = _view.NextBlock = null;
            _context.BlockTracker.RemoveBlock(updatable);

            if (_view is IFeatureTrackParameterBlockViewModel parameter && parameter.ImportedParameter is not null)
            {
                parameter.ImportedParameter.UpdatedAdded(false);
            }

            // The following block is notified when there is one; otherwise the parent is notified.
            if (!(next is null))
            {
                next.OnStateChange(true);
            }
            else if (!(parent is null))
            {
                parent?.OnStateChange(true);
            }
        }

        public IUndoAction GetRedoAction()
        {
            // The redo uses the anchor and prepend flag fixed at construction and the clear flag
            // as Apply left it.
            return new InsertBlockAction(_view, _block, _toBlock, _prepend, _manager, _context, true, _clearState);
        }
    }
}

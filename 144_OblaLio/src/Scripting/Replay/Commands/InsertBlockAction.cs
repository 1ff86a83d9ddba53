/*
 * Inserts a block view into the block tree and can roll replay execution back before it. Apply
 * registers the block with the tracker and decides whether execution must be undone. That decision
 * compares the model step of the block it follows, captured in the constructor, with the step it
 * has now. Apply then links the view either after _prevBlock and its subtree (Insert) or as the
 * first child of _prevBlock (Prepend). GetRedoAction returns the matching RemoveBlockAction, so
 * undoing this action removes the block again.
 */
using System;
using System.Linq;

using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;


using OblaLio.UserInterface;
using OblaLio.Commands.Scripting;

namespace OblaLio.Scripting.Replay.Commands
{
    public class InsertBlockAction : IFeatureTrackUndoAction
    {
        private readonly IFeatureTrackBlockViewModel _view;
        private readonly IBlockBase _block;
        /// <summary>
        /// _doUndo and _clearState are not readonly because Apply forces both to true when the
        /// target's model state has moved on or is missing.
        /// </summary>
        private bool _doUndo;
        private readonly IFeatureTrackManager _manager;
        private readonly IFeatureTrackBlockContext _context;
        private readonly bool _prepend;
        private readonly IFeatureTrackBlockViewModel _prevBlock;
        private readonly IFeatureTrackUndoStep _prevModelStep;
        private bool _clearState;

        public InsertBlockAction(IFeatureTrackBlockViewModel item,
                                 IBlockBase block,
                                 IFeatureTrackBlockViewModel prevBlock,
                                 bool prepend,
                                 IFeatureTrackManager manager,
                                 IFeatureTrackBlockContext context,
                                 bool doUndo,
                                 bool clearState)
        {
            _view = item;
            _block = block;
            _prevBlock = prevBlock;
            _prepend = prepend;
            _manager = manager;
            _context = context;
            _doUndo = doUndo;
            _clearState = clearState;
            // The target's model step at creation, compared in Apply to see if the model moved on.
            _prevModelStep = (_prevBlock as IFeatureTrackUpdateable)?.GetUndoState()?.ModelStep;
        }

        public void Apply()
        {
            // A view that is not IFeatureTrackUpdateable is not tracked, linked or changed: Apply
            // returns before doing anything.
            if (!(_view is IFeatureTrackUpdateable update))
            {
                return;
            }

            _context.BlockTracker.AddBlock(update, _block);
            var state = (_prevBlock as IFeatureTrackUpdateable)?.GetUndoState();
            // && binds tighter than ||, so undo is forced in two cases. One is a target that is
            // not a start block and has no captured step, no current state or a pending
            // regenerate. The other is any target whose current model step differs from the
            // captured one. A start block whose step was null at creation and is still null forces
            // nothing.
            if ((_prevModelStep == null || state == null || state.RegenerateRequired) && !(_prevBlock is IStartBlockViewModel) || _prevModelStep != state?.ModelStep)
            {
                _doUndo = _clearState = true;
            }

            if (_doUndo && _view.State != UndoState.Complete)
            {
                var lastDescend = _prevBlock;
                // When appending, the new block follows the whole subtree of _prevBlock, so
                // execution rolls back to its last descendant. When prepending, the block becomes
                // the first child, so rollback stops at _prevBlock itself.
                if (!_prepend)
                {
                    lastDescend = lastDescend.GetLastDescendant(true, false);
                }

                var descendUpdate = (lastDescend ?? _prevBlock) as IFeatureTrackUpdateable;
                if (descendUpdate != null)
                {
                    (_manager.RunManager as IReplayBlockExecutor)?.UndoNext(descendUpdate);
                }

                if (_clearState)
                {
                    // Walks the NextBlock chain after the rollback point and clears each block's
                    // model state. It stops at the end of the chain or at a block with no undo
                    // state.
                    for (var next = descendUpdate?.GetUndoState()?.NextBlock; next != null;)
                    {
                        var nextState = next.GetUndoState();
                        nextState?.ClearModelState(false);
                        next = nextState?.NextBlock;
                    }
                }
            }

            if (_prepend)
            {
                Prepend();
            }
            else
            {
                Insert();
            }

            // The inserted view starts collapsed, with its options and script pane closed.
            _view.Expanded = false;
            _view.ShowOptions = false;
            _view.ScriptOpen = false;
            (_view as IFeatureTrackParameterBlockViewModel)?.ImportedParameter?.UpdatedAdded(true);
        }

        public IUndoAction GetRedoAction()
        {
            // Undo of this insert is a removal with undo forced on and the same clear-state
            // choice.
            return new RemoveBlockAction(_view, _block, _prevBlock, _prepend, _manager, _context, true, _clearState);
        }

        private void Insert()
        {
            // A view whose NextBlock points to itself is left unlinked.
            if (_view.NextBlock == _view)
            {
                return;
            }

            var parent = _prevBlock.Parent;
            var next = _prevBlock.NextBlock;
            if (parent != null)
            {
                _view.Parent = parent;
                if (parent.Children != null && !parent.Children.Contains(_view))
                {
                    // Both inserts use the same index, so the view lands before its own drop zone.
                    // Example: children [A, A.dz, B, B.dz] and prev A give idx 2, and the list
                    // becomes [A, A.dz, V, V.dz, B, B.dz].
                    var idx = parent.Children.IndexOf(_prevBlock.DropZone) + 1;
                    parent.Children.Insert(idx, _view.DropZone);
                    parent.Children.Insert(idx, _view);
                }
            }
            else
            {
                _view.Parent = null;
            }

            // Splices the view into the doubly linked sibling chain between _prevBlock and its old
            // next block.
            _prevBlock.NextBlock = _view;
            if (next != null)
            {
                next.PreviousBlock = _view;
            }

            _view.PreviousBlock = _prevBlock;
            _view.NextBlock = next;
            _view.OnStateChange(true);
        }

        private void Prepend()
        {
            var children = _prevBlock.Children;
            _view.Parent = _prevBlock;
            _view.DropZone.Parent = _prevBlock;
            // Drop zones are skipped, so "first" is the first real child block, or null when there
            // is none.
            var first = children.FirstOrDefault(b => !(b is IFeatureTrackDropZoneBlockViewModel));
            if (first == null)
            {
                _view.PreviousBlock = null;
                _view.NextBlock = null;
                children.Add(_view);
                children.Add(_view.DropZone);
                return;
            }

            // The view goes where the old first child was, and its drop zone goes right after it.
            // The old first child becomes the view's next sibling.
            var idx = children.IndexOf(first);
            children.Insert(idx, _view);
            children.Insert(idx + 1, _view.DropZone);
            first.PreviousBlock = _view;
            _view.NextBlock = first;
            _view.PreviousBlock = null;
            _view.OnStateChange(true);
        }
    }
}

/*
 * Undoable suppress or unsuppress of a feature-track block. Apply rolls the model back to just
 * after the previous flattened block, toggles suppression and signals the next flattened block. It
 * then clears stored model state from the block onward. GetRedoAction returns the opposite toggle,
 * and ApplyAndAdd applies at once and records that opposite under the given undo type.
 */
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio.UserInterface;

namespace OblaLio.Scripting.Replay.Commands
{
    public class SuppressBlockAction : IFeatureTrackUndoAction
    {
        private readonly IFeatureTrackBlockViewModel _block;
        private readonly IFeatureTrackManager _manager;
        private readonly bool _suppress;

        public SuppressBlockAction(IFeatureTrackBlockViewModel item, bool suppress, IFeatureTrackManager manager)
        {
            _block = item;
            _manager = manager;
            _suppress = suppress;
        }

        public static void ApplyAndAdd(IFeatureTrackBlockViewModel item, bool suppress,
            IFeatureTrackManager manager, UndoActionType type)
        {
            SuppressBlockAction action = new SuppressBlockAction(item, suppress, manager);
            action.Apply();
            UndoManager.Instance.AddUndoAction(action.GetRedoAction(), type);
        }

        public void Apply()
        {
            // The two flags passed here are the same ones used for the next block further down.
            IFeatureTrackUpdateable previousBlock = _block.GetPreviousBlockFlattened(true, false) as IFeatureTrackUpdateable;
            if (previousBlock != null)
            {
                ((_manager.RunManager as IReplayBlockExecutor))?.UndoNext(previousBlock);
            }
            else
            {
                // Without an updateable previous block, Apply returns before suppression changes
                // at all, so such a block cannot be toggled through this action.
                return;
            }
            if (_suppress)
            {
                _block.Suppress();
            }
            else
            {
                _block.UnSuppress();
            }

            // Only the next flattened block is notified; the model state of the blocks after this
            // one is cleared below instead.
            _block.GetNextBlockFlattened(true, false)?.OnStateChange(true);

            var block = _block as IFeatureTrackUpdateable;
            // Walking forward through each undo state's NextBlock, starting at this block, clears
            // model state until a block has no state or no next block.
            while (block != null)
            {
                var blockState = block.GetUndoState();
                blockState?.ClearModelState(false);
                block = blockState?.NextBlock;
            }
        }

        public IUndoAction GetRedoAction()
        {
            return new SuppressBlockAction(_block, !_suppress, _manager);
        }
    }
}

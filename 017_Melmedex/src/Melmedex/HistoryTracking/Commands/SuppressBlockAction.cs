/*
 * Makes suppressing or unsuppressing a feature track block undoable. Apply rewinds replay to the
 * preceding block, flips the suppression, notifies the next block and clears model state from this
 * block onward. The redo action is the same action with the flag inverted.
 */
using RalvoLio.ViewModels.Script;

using OblaLio;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Commands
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

        public static void ApplyAndAdd(IFeatureTrackBlockViewModel item, bool suppress, IFeatureTrackManager manager, UndoActionType type)
        {
            var action = new SuppressBlockAction(item, suppress, manager);
            action.Apply();
            UndoManager.Instance.AddUndoAction(action.GetRedoAction(), type);
        }

        public void Apply()
        {
            // Without an updateable block before this one, nothing happens, not even the
            // suppression change.
            if (_block.GetPreviousBlockFlattened(true) is IFeatureTrackUpdateable previous)
            {
                // Only a run manager that is an IReplayBlockExecutor is told to undo to the
                // previous block.
                if (_manager.RunManager is IReplayBlockExecutor executor)
                    executor.UndoNext(previous);
            }
            else
            {
                return;
            }
            if (_suppress)
                _block.Suppress();
            else
                _block.UnSuppress();
            var next = _block.GetNextBlockFlattened(true);
            next?.OnStateChange(true);
            if (_block is IFeatureTrackUpdateable fU)
            {
                // Follows NextBlock through the undo states, clearing each model state, until a
                // block has no undo state or no next block.
                while (fU != null)
                {
                    var undo = fU.GetUndoState();
                    undo?.ClearModelState(false);
                    fU = undo?.NextBlock;
                }
            }
        }

        public IUndoAction GetRedoAction()
        {
            return new SuppressBlockAction(_block, !_suppress, _manager);
        }
    }
}

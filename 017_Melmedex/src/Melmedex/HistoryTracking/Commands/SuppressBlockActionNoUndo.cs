/*
 * Suppresses or unsuppresses a block without the replay rewind, next-block notification or model
 * state clearing that SuppressBlockAction does.
 */
using RalvoLio.ViewModels.Script;

using OblaLio;
using OblaLio.Commands;

namespace Melmedex.HistoryTracking.Commands
{
    public class SuppressBlockActionNoUndo : IFeatureTrackUndoAction
    {
        private readonly IFeatureTrackBlockViewModel _block;
        private readonly IFeatureTrackManager _manager;
        private readonly bool _suppress;

        public SuppressBlockActionNoUndo(IFeatureTrackBlockViewModel item, bool suppress, IFeatureTrackManager manager)
        {
            _block = item;
            _manager = manager;
            _suppress = suppress;
        }

        public static void ApplyAndAdd(IFeatureTrackBlockViewModel item, bool suppress, IFeatureTrackManager manager, UndoActionType type)
        {
            var action = new SuppressBlockActionNoUndo(item, suppress, manager);
            action.Apply();
            UndoManager.Instance.AddUndoAction(action.GetRedoAction(), type);
        }

        public void Apply()
        {
            if (_suppress)
                _block.Suppress();
            else
                _block.UnSuppress();
        }

        /// <summary>
        /// The inverse is a full SuppressBlockAction with the flag flipped, so undoing this change
        /// does run the rewind and clearing path.
        /// </summary>
        public IUndoAction GetRedoAction()
        {
            return new SuppressBlockAction(_block, !_suppress, _manager);
        }
    }
}

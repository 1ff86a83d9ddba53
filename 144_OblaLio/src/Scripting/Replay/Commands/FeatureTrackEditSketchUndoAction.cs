/*
 * Undoable toggle of sketch edit mode for a sketch block. With _inEdit true, Apply replays and
 * then rolls back the model at the dimension block, makes the sketch the manager's active sketch
 * and sets InSketch. With _inEdit false it undoes the sketch block and clears both. GetRedoAction
 * returns the opposite toggle, so undo and redo flip between entering and leaving the sketch until
 * FinalizeSketch disables the action.
 */
using RalvoLio.ViewModels;
using OblaLio.UserInterface;
using OblaLio.ViewModels;
using OblaLio.ViewModels.Script;

namespace OblaLio.Scripting.Replay.Commands
{
    public class FeatureTrackEditSketchUndoAction : IFeatureTrackSketchUndoAction
    {
        private readonly IFeatureTrackSketchBlockViewModel _model;
        private readonly bool _inEdit;
        private readonly IOblaLioFeatureTrackManger _manager;
        public bool Disabled { get; set; }

        public FeatureTrackEditSketchUndoAction
            (IFeatureTrackSketchBlockViewModel model, bool inEdit, IOblaLioFeatureTrackManger manager)
        {
            _model = model;
            _inEdit = inEdit;
            _manager = manager;
        }

        public IUndoAction GetRedoAction()
        {
            // Once disabled, the action returns itself as its own reverse. Every later undo and
            // redo through it then does nothing.
            return Disabled ? this : new FeatureTrackEditSketchUndoAction(_model, !_inEdit, _manager);
        }

        public void Apply()
        {
            if (Disabled) return;

            if (_inEdit)
            {
                var dimensionViewModel = _model.DimensionBlock as IOblaLioFeatureTrackBlockViewModel;
                // Without a dimension block view model nothing changes, not even the active sketch
                // or InSketch.
                if (dimensionViewModel == null) return;

                (_manager.RunManager as IReplayBlockExecutor)?.Redo(dimensionViewModel);

                (_manager.RunManager as IReplayBlockExecutor)?.UndoNext(dimensionViewModel);

                // These two assignments run even when RunManager is not an IReplayBlockExecutor
                // and the model calls above were skipped.
                _manager.ActiveSketchBlock = _model;
                _model.InSketch = true;
            }
            else
            {
                (_manager.RunManager as IReplayBlockExecutor)?.Undo(_model);
                _manager.ActiveSketchBlock = null;
                _model.InSketch = false;
            }
        }

        public void FinalizeSketch()
        {
            // Disabling affects Apply and GetRedoAction from now on, including copies already
            // handed out, because they return this same object.
            Disabled = true;
        }
    }
}

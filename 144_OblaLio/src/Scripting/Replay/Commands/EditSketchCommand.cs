/*
 * Replays an edit-sketch step. Apply first switches the feature track into sketch mode through an
 * undo action and turns on two license flags. It then applies the edit to the sketch block and
 * adds each action's redo counterpart to the current session as a backward undo entry. Prepare,
 * Complete and Finally do nothing.
 */
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script;

namespace OblaLio.Scripting.Replay.Commands
{
    public class EditSketchCommand : ICommand
    {
        private readonly IFeatureTrackBlockManager _manager;
        
        private readonly IFeatureTrackSketchBlockViewModel _sketchBlock;

        public EditSketchCommand(IFeatureTrackBlockManager manager, IFeatureTrackSketchBlockViewModel sketchBlock)
        {
            _manager = manager;
            _sketchBlock = sketchBlock;
        }

        public string Name => "Edit Sketch";

        public void Prepare()
        {
        }

        public void Apply()
        {
            FeatureTrackChangeSketchModeUndoAction changeSketch = new FeatureTrackChangeSketchModeUndoAction(_manager, true);
            changeSketch.Apply();
            License.Instance.IsSuperSketcherEnabled = true;
            License.Instance.IsFeatureTrackSketching = true;
            // The mode change is recorded before the edit action exists, so the session gets two
            // separate backward entries: the mode change first, then the edit.
            Session.Current.AddUndoAction(changeSketch.GetRedoAction(), UndoActionType.Backward);

            // If the manager is not an IOblaLioFeatureTrackManger, the cast passes null to the
            // edit action.
            FeatureTrackEditSketchUndoAction editSketch = new FeatureTrackEditSketchUndoAction(_sketchBlock, true, _manager as IOblaLioFeatureTrackManger);
            editSketch.Apply();
            Session.Current.AddUndoAction(editSketch.GetRedoAction(), UndoActionType.Backward);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// Never assigned, so it always reads false.
        /// </summary>
        public bool IsAborted { get; }
    }
}

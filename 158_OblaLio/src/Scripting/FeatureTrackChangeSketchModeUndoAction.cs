/*
 * Undo record for a sketch-mode switch whose Apply does nothing. Its redo is a new record for the
 * same manager with IsSketching inverted, so redoing the redo restores the original flag.
 */
namespace OblaLio.Scripting
{
    public class FeatureTrackChangeSketchModeUndoAction : IFeatureTrackChangeSketchModeUndoAction
    {
        public FeatureTrackChangeSketchModeUndoAction(IFeatureTrackBlockManager manager, bool isSketching)
        {
            Manager = manager;
            IsSketching = isSketching;
        }

        public IUndoAction GetRedoAction()
        {
            return new FeatureTrackChangeSketchModeUndoAction(Manager, !IsSketching);
        }

        public void Apply()
        { }

        public bool IsSketching { get; }
        public IFeatureTrackBlockManager Manager { get; }
    }
}

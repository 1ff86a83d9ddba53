
/*
 * Declares how replay blocks are undone, redone and regenerated against a settable debugger state,
 * plus a running flag and a script-style run.
 */
namespace OblaLio.UserInterface
{
    public interface IReplayBlockExecutor
    {
        FeatureTrackDebuggerState State
        {
            get;
            set;
        }
        void Undo(IFeatureTrackUpdateable block, bool includingPreviousTemp = false);
        void UndoNext(IFeatureTrackUpdateable block);
        void Redo(IFeatureTrackUpdateable block);
        /// <summary>
        /// undoSketch and checkExpanded default to true, so a call giving only block and replay
        /// turns both on.
        /// </summary>
        void Regenerate(IFeatureTrackUpdateable block, bool replay, bool undoSketch = true, bool checkExpanded = true);
        bool IsRunning { get; }
        bool RunLikeScript();
    }
}

/*
 * Undo entry marking that a block was run. It keeps the block and its title, changes nothing when
 * applied, and lets OnError flag the block as failed.
 */
using OblaLio.Commands.Scripting;
using OblaLio.Geometry;
using OblaLio.Scripting.Replay.Commands;
using OblaLio.UserInterface;
using RalvoLio.ViewModels.Script;

namespace OblaLio.ViewModels.Script
{
    public class RunBlockUndoAction : IReplayBlockUndoAction
    {
        private readonly IFeatureTrackBlockViewModel _block;

        public RunBlockUndoAction(IFeatureTrackBlockViewModel block)
        {
            _block = block;
            // The title is captured once, so later renames do not change BlockTitle.
            BlockTitle = block.Title;
        }

        /// <summary>
        /// Null when the block does not implement IFeatureTrackBlockViewBase.
        /// </summary>
        public OblaLio.Scripting.IFeatureTrackBlockViewBase Block => _block as OblaLio.Scripting.IFeatureTrackBlockViewBase;

        public string BlockTitle { get; }

        public void Apply()
        {
        }

        /// <summary>
        /// Returns itself, so undo and redo are the same step that changes nothing.
        /// </summary>
        public IUndoAction GetRedoAction()
        {
            return this;
        }

        public void OnError()
        {
            _block.HasError = true;
        }
    }
}

/*
 * Adds a sketch block to the feature track, then replays its recorded sketch content. Apply
 * inserts the block through InsertBlockCommand.UndoThenExecuteCommand and marks it as run complete
 * with empty undo steps. It then finishes sketch initialization. Last, it runs an
 * UpdateSketchBlockCommand built from the same recorded data through the current session. The
 * recorded fields are held only to be passed on to that update command.
 */
using System;
using System.Collections.Generic;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script;

namespace OblaLio.Scripting.Replay.Commands
{
    internal class InsertSketchBlockCommand : ICommand, IReplayCommand
    {
        private readonly IFeatureTrackSketchBlockViewModel _sketchBlock;
        private readonly IBlockBase _block;
        private readonly IFeatureTrackBlockViewModel _activeBlock;
        private readonly IList<IFeatureTrackSketchUndoStep> _preScript;
        private readonly FeatureTrackManager.SketchRecordData _sketchDataTemp;
        private readonly IScripter _postScripter;
        private readonly IFeatureTrackUndoStep _sketchStep;
        private readonly IFeatureTrackUndoStep _postTemp;
        private readonly IFeatureTrackUndoStep _postStep;
        private readonly IFeatureTrackManager _manager;
        private readonly IScriptObjectTracker<IEvaluation> _preSketchState;

        internal InsertSketchBlockCommand(IFeatureTrackSketchBlockViewModel sketchBlock, IBlockBase block,
            IFeatureTrackBlockViewModel activeBlock, IList<IFeatureTrackSketchUndoStep> preScript,
            FeatureTrackManager.SketchRecordData sketchDataTemp, IScripter postScripter,
            IFeatureTrackUndoStep sketchStep, IFeatureTrackUndoStep postTemp, IFeatureTrackUndoStep postStep,
            IFeatureTrackManager manager, IScriptObjectTracker<IEvaluation> preSketchState)
        {
            _sketchBlock = sketchBlock;
            _block = block;
            _activeBlock = activeBlock;
            _preScript = preScript;
            _sketchDataTemp = sketchDataTemp;
            _postScripter = postScripter;
            _sketchStep = sketchStep;
            _postTemp = postTemp;
            _postStep = postStep;
            _manager = manager;
            _preSketchState = preSketchState;
            // The constructor reads BlockIdText, so the sketch block passed in must be non-null.
            Name = "Add Block " + _sketchBlock.BlockIdText;
        }

        public string Name { get; }

        #region ICommand Members

        public void Prepare()
        {
        }

        public void Apply()
        {
            // The insertion runs first so the block exists in the track before it is marked
            // complete and its sketch content is applied.
            InsertBlockCommand.UndoThenExecuteCommand(_sketchBlock, _block, _activeBlock, false, _manager, false);
            (_sketchBlock as IFeatureTrackUpdateable)?.OnRunComplete(new EmptyFeatureTrackUndoStep(true),
                new EmptyFeatureTrackUndoStep(true), true);
            // A failed initialization throws, which stops Apply before the sketch update runs.
            if (_sketchBlock != null && !_sketchBlock.CompleteSketchInitialize())
            {
                throw new Exception("Unable to add block");
            }
            // The update is executed as its own command through the session rather than called
            // directly on the block.
            var updateCmd = new UpdateSketchBlockCommand(_sketchBlock, _preScript, _sketchDataTemp, _postScripter,
                _sketchStep, _postTemp, _postStep, _manager, _preSketchState);
            UserInterface.Session.Current.ExecuteCommand(updateCmd);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted => false;


        #endregion
    }
}

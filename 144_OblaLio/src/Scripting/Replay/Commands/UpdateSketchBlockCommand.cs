/*
 * Replays an edit of a sketch block by passing the recorded pre-script steps, sketch and dimension
 * records, post script, undo steps and pre-sketch state to the block's UpdateSketch. Every input
 * is captured at construction and used unchanged by Apply. Prepare, Complete and Finally do
 * nothing.
 */
using System.Collections.Generic;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script;

namespace OblaLio.Scripting.Replay.Commands
{
    internal class UpdateSketchBlockCommand : ICommand, IReplayCommand
    {
        private readonly IFeatureTrackSketchBlockViewModel _sketchBlock;
        private readonly IList<IFeatureTrackSketchUndoStep> _preScript;
        private readonly FeatureTrackManager.SketchRecordData _sketchDataTemp;
        private readonly IScripter _postScripter;
        private readonly IFeatureTrackUndoStep _sketchStep;
        private readonly IFeatureTrackUndoStep _postTemp;
        private readonly IFeatureTrackUndoStep _postStep;
        private readonly IFeatureTrackManager _manager;
        private readonly IScriptObjectTracker<IEvaluation> _preSketchState;

        internal UpdateSketchBlockCommand(IFeatureTrackSketchBlockViewModel sketchBlock,
            IList<IFeatureTrackSketchUndoStep> preScript, FeatureTrackManager.SketchRecordData sketchDataTemp,
            IScripter postScripter, IFeatureTrackUndoStep sketchStep, IFeatureTrackUndoStep postTemp,
            IFeatureTrackUndoStep postStep, IFeatureTrackManager manager,
            IScriptObjectTracker<IEvaluation> preSketchState)
        {
            _sketchBlock = sketchBlock;
            _preScript = preScript;
            _sketchDataTemp = sketchDataTemp;
            _postScripter = postScripter;
            _sketchStep = sketchStep;
            _postTemp = postTemp;
            _postStep = postStep;
            _manager = manager;
            _preSketchState = preSketchState;
            // The name is read from BlockIdText, so the sketch block must be non-null.
            Name = "Edit Block " + _sketchBlock.BlockIdText;
        }

        public string Name { get; }

        #region ICommand Members

        public void Prepare()
        {
            
        }

        public void Apply()
        {
            // The sketch and dimension records are passed as strings, and a missing post scripter
            // gives an empty post script.
            _sketchBlock.UpdateSketch(_preScript, _sketchDataTemp.SketchRecord.ToString(),
                _sketchDataTemp.DimensionRecord.ToString(), _postScripter?.Script ?? string.Empty,
                _sketchStep, _postTemp, _postStep, _preSketchState);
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

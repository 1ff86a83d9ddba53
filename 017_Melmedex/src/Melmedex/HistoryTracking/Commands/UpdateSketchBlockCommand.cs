/*
 * Applies a prepared sketch edit to a feature track sketch block as a command. The constructor
 * only stores the pre-script steps, the recorded sketch data, the post scripter and the undo
 * steps, and sets Name from the block id. Apply builds the post script from the recorded post
 * script followed by the post scripter's script, if there is one. It hands that script to
 * UpdateSketch on the block, together with the sketch and dimension records as strings and the
 * stored steps.
 */
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.Tracking.Managers;
using RalvoLio.ViewModels.Script;
using OblaLio.Commands;
using OblaLio.Scripting;
using System.Collections.Generic;
using System.Text;

namespace Melmedex.HistoryTracking.Commands
{
    internal class UpdateSketchBlockCommand : ICommand, OblaLio.IReplayCommand, OblaLio.ISkipDCMSolveCommand
    {
        private readonly IFeatureTrackSketchBlockViewModel _sketchBlock;
        private readonly IList<IFeatureTrackSketchUndoStep> _preScript;
        private readonly SketchRecordData _sketchDataTemp;
        private readonly OblaLio.IScripter _postScripter;
        private readonly IFeatureTrackUndoStep _sketchStep;
        private readonly IFeatureTrackUndoStep _postTemp;
        private readonly IFeatureTrackUndoStep _postStep;
        private readonly IFeatureTrackManager _manager;

        internal UpdateSketchBlockCommand(IFeatureTrackSketchBlockViewModel sketchBlock, IList<IFeatureTrackSketchUndoStep> preScript,
            SketchRecordData sketchDataTemp, OblaLio.IScripter postScripter, IFeatureTrackUndoStep sketchStep,
            IFeatureTrackUndoStep postTemp, IFeatureTrackUndoStep postStep, IFeatureTrackManager manager)
        {
            _sketchBlock = sketchBlock;
            _preScript = preScript;
            _sketchDataTemp = sketchDataTemp;
            _postScripter = postScripter;
            _sketchStep = sketchStep;
            _postTemp = postTemp;
            _postStep = postStep;
            _manager = manager;
            //FT-2359, JIRA 128833 - Fix message for suppressed or used in toggling state
            Name = string.Format(Properties.Resources.BlockEditSketch1, _sketchBlock.BlockIdText);
        }

        public string Name { get; }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var postCode = new StringBuilder();
            postCode.Append(_sketchDataTemp.PostScript);
            // The two scripts are joined without a separator, so "A" and "B" become "AB". With no
            // post scripter, only the recorded post script is used.
            if (_postScripter != null)
            {
                postCode.Append(_postScripter.Script);
            }
            // The pre-script steps and the three undo steps pass through unchanged, in the order
            // the constructor received them.
            _sketchBlock.UpdateSketch(_preScript, _sketchDataTemp.SketchRecord.ToString(), _sketchDataTemp.DimensionRecord.ToString(), postCode.ToString(), _sketchStep, _postTemp, _postStep);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted => false;
    }
}

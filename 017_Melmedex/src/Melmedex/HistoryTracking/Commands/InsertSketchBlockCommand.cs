/*
 * Inserts a sketch block and then applies its recorded sketch content by running two commands in a
 * row. Apply appends the block after _activeBlock through
 * InsertBlockCommand.UndoThenExecuteCommand, keeping model state on undo. It then gives the sketch
 * an empty run result and completes its initialization. Finally it runs UpdateSketchBlockCommand
 * with the pre-script steps, recorded sketch data, post scripter and undo steps passed to the
 * constructor.
 */
using Melmedex.HistoryTracking.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Scripting;
using System;
using System.Collections.Generic;
using OblaLio.UserInterface;
using OblaLio.Geometry;
using Melmedex.Tracking.Managers;

namespace Melmedex.HistoryTracking.Commands
{
    internal class InsertSketchBlockCommand : ICommand, OblaLio.IReplayCommand, ISkipDCMSolveCommand
    {
        private readonly IFeatureTrackSketchBlockViewModel _sketchBlock;
        private readonly IBlockBase _block;
        private readonly IFeatureTrackBlockViewModel _activeBlock;
        /// <summary>
        /// These fields, from _preScript through _postStep, are only held to be passed on to
        /// UpdateSketchBlockCommand.
        /// </summary>
        private readonly IList<IFeatureTrackSketchUndoStep> _preScript;
        private readonly SketchRecordData _sketchDataTemp;
        private readonly IScripter _postScripter;
        private readonly IFeatureTrackUndoStep _sketchStep;
        private readonly IFeatureTrackUndoStep _postTemp;
        private readonly IFeatureTrackUndoStep _postStep;
        private readonly IFeatureTrackManager _manager;

        internal InsertSketchBlockCommand(IFeatureTrackSketchBlockViewModel sketchBlock, IBlockBase block, IFeatureTrackBlockViewModel activeBlock, IList<IFeatureTrackSketchUndoStep> preScript, SketchRecordData sketchDataTemp, IScripter postScripter, IFeatureTrackUndoStep sketchStep, IFeatureTrackUndoStep postTemp, IFeatureTrackUndoStep postStep, IFeatureTrackManager manager)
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
            Name = string.Format(Properties.Resources.BlockAddBlock, _sketchBlock.BlockIdText);
        }

        public string Name { get; }

        public void Prepare()
        {
        }
        
        public void Apply()
        {
            InsertBlockCommand.UndoThenExecuteCommand( _sketchBlock, _block, _activeBlock, false, _manager, false);
            // Empty undo steps are given as the run result, so the sketch block counts as run
            // before its initialization is completed.
            _sketchBlock?.OnRunComplete( new EmptyFeatureTrackUndoStep(true),  new EmptyFeatureTrackUndoStep(true), true);

            // A failed initialization throws here, so UpdateSketchBlockCommand is not run.
            if (_sketchBlock != null && !_sketchBlock.CompleteSketchInitialize())
            {
                throw new Exception("Unable to add block");
            }
            // The update runs as a separate command after the insert command has finished.
            var updateCommand = new UpdateSketchBlockCommand(_sketchBlock, _preScript, _sketchDataTemp, _postScripter , _sketchStep, _postTemp, _postStep, _manager);
            Session.Current.ExecuteCommand(updateCommand);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get
            {
                return false;
            }
        }
    }
}

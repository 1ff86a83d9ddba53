using System;
using System.Collections.Generic;
using OblaLio.Scripting;

namespace OblaLio
{
	/// <summary>
	/// An inner undo stack that also handles sketches and feature track replay.
	/// </summary>
	internal interface IInnerUndoStack : IUndoStack
	{
		List<UndoStep> GetAllUndoSteps();

		/// <summary>
		/// Adds a step after the last one (the oldest step is dropped when the stack is full).
		/// </summary>
		void AddUndoStep(UndoStep step);

        IFeatureTrackBlockManager FeatureTrackManager { get; set; }

        void PurgeSketch();

        /// <summary>
        /// Returns an integer result from finalizing the sketch.
        /// </summary>
        Int32 FinalizeSketch();

		/// <summary>
		/// Splits a replayed step into a pre step and a temp step for feature tracking.
		/// </summary>
		void ParseReplayStep(UndoStep preStep, UndoStep temp, Boolean aborted, String commandName, out UndoStep featurePre, out UndoStep featureTemp, Boolean addToLastCommand);
    }
}

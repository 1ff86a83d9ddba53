using System.Collections.Generic;
using OblaLio.UserInterface;


namespace OblaLio.ViewModels.Script
{
    /// <summary>
    /// A block for the tree that contains the sketch, dimensions, and what comes after
    /// </summary>
    public interface IFeatureTrackSketchBlockViewModel : RalvoLio.ViewModels.Script.IFeatureTrackGroupBlockViewModel, IOblaLioFeatureTrackBlockViewModel
    {
        /// <summary>
        /// The block representing the sketching
        /// </summary>
        IOblaLioFeatureTrackBlockViewModel SketchBlock { get; }
        /// <summary>
        /// The block representing the sketch's dimensions
        /// </summary>
        IOblaLioFeatureTrackBlockViewModel DimensionBlock { get; }
        /// <summary>
        /// The block representing what comes after the sketch
        /// </summary>
        IOblaLioFeatureTrackBlockViewModel PostSketchBlock { get; }

        /// <summary>
        /// Rebuilds the sketch from the undo steps run before it, the sketch, dimension and
        /// follow-up script texts, their undo steps and the document state from before the sketch.
        /// </summary>
        void UpdateSketch(IList<OblaLio.Scripting.IFeatureTrackSketchUndoStep> preScript, string sketchString, string dimensionString, string postString, OblaLio.Scripting.IFeatureTrackUndoStep sketchStep, OblaLio.Scripting.IFeatureTrackUndoStep postTemp, OblaLio.Scripting.IFeatureTrackUndoStep postStep, IScriptObjectTracker<IEvaluation> preSketchState);
        void UpdateOptions();
        /// <summary>
        /// Finishes setting up the sketch and reports whether it succeeded.
        /// </summary>
        bool CompleteSketchInitialize();
        /// <summary>
        /// Opens the sketch for editing and reports whether that succeeded.
        /// </summary>
        bool EditSketch();
    }
}

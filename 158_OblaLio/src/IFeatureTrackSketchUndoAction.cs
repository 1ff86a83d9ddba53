/*
 * A feature-track undo action that can finalize its sketch.
 */
namespace OblaLio {
	public interface IFeatureTrackSketchUndoAction : IFeatureTrackUndoAction, IUndoAction{
		void FinalizeSketch();
	}
}

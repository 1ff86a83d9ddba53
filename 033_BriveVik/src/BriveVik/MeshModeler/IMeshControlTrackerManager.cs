/*
 * Declares a manager that tracks a part with a mesh modeler, reports and exposes updates and the
 * topology to highlight, and can ignore updates for undo and redo.
 */
namespace BriveVik.MeshModeler
{
	using OblaLio.ElroNia.ComponentReferences;
	using OblaLio;
	using System.Collections.Generic;

	public interface IMeshControlTrackerManager
	{
		void     Track                  (IEvaluation part, ILorlaLin meshModeler);
		bool     HasUpdates             ();
		void     IgnoreUpdatesForUndoRedo();

		IMelmedexMeshUpdatedTopologyCollection Updates  
		{   
			get;
		}

		ICollection<IMelmedexTopologyReference> HighlightTopology
		{   
			get;
		}
	}
}

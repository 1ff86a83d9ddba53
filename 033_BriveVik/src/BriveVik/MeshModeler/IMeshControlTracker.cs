/*
 * Declares a tracker that returns topology updates from GetUpdates and exposes a collection of
 * topology to highlight.
 */
namespace BriveVik.MeshModeler
{
	using OblaLio.ElroNia.ComponentReferences;
	using OblaLio;
	using System.Collections.Generic;

	public interface IMeshControlTracker
	{
		IMelmedexMeshUpdatedTopologyCollection GetUpdates();

		ICollection<IMelmedexTopologyReference> HighlightTopology
		{   
			get;
		}
	}
}

/*
 * Declares a collection of updated topology that holds body, face, edge, vertex and beam
 * references, plus an IsValid flag.
 */
namespace BriveVik.MeshModeler
{
	using System.Collections;
	using OblaLio.ElroNia.ComponentReferences;
	using System.Collections.Generic;

	public interface IMelmedexMeshUpdatedTopologyCollection
	{
		ICollection<IMelmedexTopologyReference> Bodies   
		{   
			get;
		}

		ICollection<IMelmedexTopologyReference> Faces    
		{   
			get;
		}

		ICollection<IMelmedexTopologyReference> Edges    
		{   
			get;
		}

		ICollection<IMelmedexTopologyReference> Vertices 
		{   
			get;
		}

		ICollection<IMelmedexTopologyReference> Beams
		{   
			get;
		}

		/// <summary>
		/// This is the type that IMeshControlTracker.GetUpdates and
		/// IMeshControlTrackerManager.Updates hand back.
		/// </summary>
		bool IsValid
		{   
			get;
		}
	}
}

namespace BriveVik.MeshModeler
{
	using LorlaLin;
	using Melmedex.Common.Interop.AnsMeshingDriver;
	using OblaLio.ElroNia;
	using OblaLio.ElroNia.BRep;
	using OblaLio.ElroNia.ComponentReferences;
	using System.Collections.Generic;
	using System;

	/// <summary>
	/// Collects what a meshing run changed, created, removed or reported, together with its
	/// messages.
	/// </summary>
	public interface IMeshingResults
	{
		int Count   
		{   
			get;
		}

		bool Success
		{   
			get;
			set;
		}

		ICollection<IMelmedexTopologyReference> NewBodiesToMesh      
		{   
			get;
		}

		ICollection<IMelmedexTopologyReference> NewFacesToMesh     
		{   
			get;
		}

		ICollection<IMelmedexTopologyReference> ModifiedBodies       
		{   
			get;
		}

		ICollection<IMelmedexTopologyReference> ModifiedFaces        
		{   
			get;
		}

		ICollection<IMelmedexTopologyReference> ModifiedEdges        
		{   
			get;
		}

		ICollection<IMelmedexTopologyReference> RemovedMeshOnBodies  
		{   
			get;
		}

		ICollection<IMelmedexTopologyReference> RemovedMeshOnFaces   
		{   
			get;
		}

		// collection of faces that we need to take special action on when the mesh is updated,
		// usually this is faces that belong to bodies which do not get modified during a mesh update,
		// but need to have their mesh state updated
		ICollection<IMelmedexTopologyReference> AdditionalFacesToHighlight 
		{   
			get;
		}

		// collection of faces for which we will need to reevaluate their mesh state due to meshing
		// operations like wrap and auto repair
		ICollection<IMelmedexTopologyReference> FaceListForMeshState 
		{   
			get;
		}

		// Map of faces that belong to a given body that previously were meshed individually by face
		// and after these faces are meshed as part of meshing a body
		IDictionary<IMelmedexTopologyReference, List<IMelmedexTopologyReference>> ModifiedBodiesToChildFacesMap  
		{   
			get;
		}

		// Map of edges that belong to a given body that previously were meshed individually by edge
		// and after these faces are meshed as part of meshing a body
		IDictionary<IMelmedexTopologyReference, List<IMelmedexTopologyReference>> ModifiedBodiesToChildEdgesMap  
		{   
			get;
		}

		/// <summary>
		/// Returns a message by index; Count gives the number of messages.
		/// </summary>
		IMeshingMessage this[int index] 
		{   
			get;
		}

		/// <summary>
		/// Records newly created bodies along with the time the update took.
		/// </summary>
		void AddNewBodiesToBrep   (ICollection<IMelmedexTopologyReference> createdBodies, TimeSpan time);
		void AddMeshUpdateInfo(TimeSpan time);
		/// <summary>
		/// Records edge and face counts along with the time of the B-rep update.
		/// </summary>
		void AddBrepUpdateInfo(int eCount, int fCount, TimeSpan time);
		void AddSCTrackerInfo(int eCount, int fCount);

		void AddMessagesGroupedByPartId(IMelmedexTopologyUpdateCollection topologyUpdates);

		void AddModifiedBodies    (ICollection<IMelmedexTopologyReference> modifiedBodies);
		void AddModifiedFaces     (ICollection<IMelmedexTopologyReference> modifiedFaces);
		void AddModifiedEdges     (ICollection<IMelmedexTopologyReference> modifiedEdges);
		void AddMessage           (IMeshingMessage msg);
		void AddMessage           (string msg);
		void AddMessage           (string messageId, MeshMessageType level, ICollection<IMelmedexTopologyReference> objects);
		void Clear                ();

		void AddDeletedBodies     (ICollection<IMelmedexTopologyReference> deletedBodies);
		void AddDeletedFaces      (ICollection<IMelmedexTopologyReference> deletedFaces);
		void AddDeletedEdges      (ICollection<IMelmedexTopologyReference> deletedEdges);

		void AddNewBodiesToMesh   (ICollection<IMelmedexTopologyReference> newBodiesToMesh);
		void RemoveBodiesFromMesh (ICollection<IMelmedexTopologyReference> bodiesToRemove);

		void AddCompletedMeshBodies(ICollection<IMelmedexTopologyReference> bodyId);
		void AddBodiesNotStarted   (ICollection<IMelmedexTopologyReference> bodyId);
		void AddBodiesNotCompleted (ICollection<IMelmedexTopologyReference> bodyId);

		void AddToposInterupted    (ICollection<IMelmedexTopologyReference> topoIds); 

		/// <summary>
		/// Single-reference forms of the body progress lists above.
		/// </summary>
		void AddCompletedMeshBodies(IMelmedexTopologyReference bodyId);
		void AddBodiesNotStarted   (IMelmedexTopologyReference bodyId);
		void AddBodiesNotCompleted (IMelmedexTopologyReference bodyId);

		void AddAdditionalFacesToBeHighlighted(ICollection<IMelmedexTopologyReference> facesToHighlight);

		void AddBodiesForSettingsChange(ICollection<IMelmedexTopologyReference> modifiedBodies);
		void AddFacesForSettingsChange(ICollection<IMelmedexTopologyReference> modifiedFaces);

		ICollection<IMelmedexTopologyReference> GetBodiesForSettingsChange();
		ICollection<IMelmedexTopologyReference> GetFacesForSettingsChange();
		void   ClearBodiesForSettingsChange();
		void   ClearFacesForSettingsChange();

		void AddFacesToMeshStateTrackingList(ICollection<IMelmedexTopologyReference> modifiedFaces);
		void RemoveFacesFromMeshStateTrackingList(ICollection<IMelmedexTopologyReference> updatedFaces);

		/// <summary>
		/// Stores a face mesh state under its parent body so it can be restored on undo.
		/// </summary>
		void AddMeshStateToUndoMap(IMelmedexTopologyReference parentBodyId, IMelmedexTopologyReference faceId, uint state);
		IDictionary<IMelmedexTopologyReference, IList<KeyValuePair<IMelmedexTopologyReference, uint>>> GetMeshStateUndoMap();

		void AddFacesToMesh   (ICollection<IMelmedexTopologyReference> facesAdded);
		void RemoveFacesFromMesh(ICollection<IMelmedexTopologyReference> facesToRemove);

		/// <summary>
		/// Messages are grouped by object id and only added to the results when
		/// AddAllGroupedMessages is called.
		/// </summary>
		void AddGroupedMessage(uint objectId, string msg, MeshMessageType level, ICollection<IMelmedexTopologyReference> objects);
		void AddAllGroupedMessages();

		void AddMeshingStateMessages(IMeshingState meshingState, ICyroTra modelManager);
	}
}

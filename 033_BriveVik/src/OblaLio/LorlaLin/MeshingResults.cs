using System;
using System.Collections.Generic;
using System.Linq;
using BriveVik.MeshModeler;
using Melmedex.Common.Interop.AnsMeshingDriver;
using OblaLio.ElroNia;
using OblaLio.ElroNia.BRep;
using OblaLio.ElroNia.ComponentReferences;

namespace OblaLio.LorlaLin
{
    /// <summary>
    /// What one mesh update did: the topology it meshed, changed or removed mesh from, the faces whose
    /// mesh state must be looked at again, and the messages of the run.
    /// </summary>
    public class MeshingResults : IMeshingResults
    {
        readonly List<IMeshingMessage> messages = new List<IMeshingMessage>();
        readonly List<IMelmedexTopologyReference> newBodiesToMesh = new List<IMelmedexTopologyReference>();
        readonly List<IMelmedexTopologyReference> newFacesToMesh = new List<IMelmedexTopologyReference>();
        readonly List<IMelmedexTopologyReference> modifiedBodies = new List<IMelmedexTopologyReference>();
        readonly List<IMelmedexTopologyReference> modifiedFaces = new List<IMelmedexTopologyReference>();
        readonly List<IMelmedexTopologyReference> modifiedEdges = new List<IMelmedexTopologyReference>();
        readonly List<IMelmedexTopologyReference> removedMeshOnBodies = new List<IMelmedexTopologyReference>();
        readonly List<IMelmedexTopologyReference> removedMeshOnFaces = new List<IMelmedexTopologyReference>();
        readonly List<IMelmedexTopologyReference> additionalFacesToHighlight = new List<IMelmedexTopologyReference>();
        readonly List<IMelmedexTopologyReference> faceListForMeshState = new List<IMelmedexTopologyReference>();
        readonly List<IMelmedexTopologyReference> bodiesForSettingsChange = new List<IMelmedexTopologyReference>();
        readonly List<IMelmedexTopologyReference> facesForSettingsChange = new List<IMelmedexTopologyReference>();
        readonly Dictionary<IMelmedexTopologyReference, List<IMelmedexTopologyReference>> modifiedBodiesToChildFacesMap = new Dictionary<IMelmedexTopologyReference, List<IMelmedexTopologyReference>>();
        readonly Dictionary<IMelmedexTopologyReference, List<IMelmedexTopologyReference>> modifiedBodiesToChildEdgesMap = new Dictionary<IMelmedexTopologyReference, List<IMelmedexTopologyReference>>();
        readonly Dictionary<IMelmedexTopologyReference, IList<KeyValuePair<IMelmedexTopologyReference, uint>>> meshStateUndoMap = new Dictionary<IMelmedexTopologyReference, IList<KeyValuePair<IMelmedexTopologyReference, uint>>>();
        // Messages kept back per object id until AddAllGroupedMessages or AddMessagesGroupedByPartId sends them.
        readonly Dictionary<uint, List<IMeshingMessage>> groupedMessages = new Dictionary<uint, List<IMeshingMessage>>();

        public int Count { get { return messages.Count; } }

        public bool Success { get; set; }

        public ICollection<IMelmedexTopologyReference> NewBodiesToMesh { get { return newBodiesToMesh; } }

        public ICollection<IMelmedexTopologyReference> NewFacesToMesh { get { return newFacesToMesh; } }

        public ICollection<IMelmedexTopologyReference> ModifiedBodies { get { return modifiedBodies; } }

        public ICollection<IMelmedexTopologyReference> ModifiedFaces { get { return modifiedFaces; } }

        public ICollection<IMelmedexTopologyReference> ModifiedEdges { get { return modifiedEdges; } }

        public ICollection<IMelmedexTopologyReference> RemovedMeshOnBodies { get { return removedMeshOnBodies; } }

        public ICollection<IMelmedexTopologyReference> RemovedMeshOnFaces { get { return removedMeshOnFaces; } }

        public ICollection<IMelmedexTopologyReference> AdditionalFacesToHighlight { get { return additionalFacesToHighlight; } }

        public ICollection<IMelmedexTopologyReference> FaceListForMeshState { get { return faceListForMeshState; } }

        public IDictionary<IMelmedexTopologyReference, List<IMelmedexTopologyReference>> ModifiedBodiesToChildFacesMap { get { return modifiedBodiesToChildFacesMap; } }

        public IDictionary<IMelmedexTopologyReference, List<IMelmedexTopologyReference>> ModifiedBodiesToChildEdgesMap { get { return modifiedBodiesToChildEdgesMap; } }

        public IMeshingMessage this[int index] { get { return messages[index]; } }

        static void AddUnique(List<IMelmedexTopologyReference> list, IEnumerable<IMelmedexTopologyReference> items)
        {
            if (items == null)
                return;
            foreach (IMelmedexTopologyReference item in items)
            {
                if (item != null && !list.Contains(item))
                    list.Add(item);
            }
        }

        static void Remove(List<IMelmedexTopologyReference> list, IEnumerable<IMelmedexTopologyReference> items)
        {
            if (items == null)
                return;
            foreach (IMelmedexTopologyReference item in items.ToList())
                list.Remove(item);
        }

        void AddTimeInformation(string text)
        {
            messages.Add(new MeshingMessage(text, MeshMessageType.TimeInformation, null));
        }

        public void AddNewBodiesToBrep(ICollection<IMelmedexTopologyReference> createdBodies, TimeSpan time)
        {
            AddUnique(modifiedBodies, createdBodies);
            AddTimeInformation(string.Format("{0} bodies added to the model in {1:0.###} s", createdBodies == null ? 0 : createdBodies.Count, time.TotalSeconds));
        }

        public void AddMeshUpdateInfo(TimeSpan time)
        {
            AddTimeInformation(string.Format("Mesh updated in {0:0.###} s", time.TotalSeconds));
        }

        public void AddBrepUpdateInfo(int eCount, int fCount, TimeSpan time)
        {
            AddTimeInformation(string.Format("Model updated ({0} edges, {1} faces) in {2:0.###} s", eCount, fCount, time.TotalSeconds));
        }

        public void AddSCTrackerInfo(int eCount, int fCount)
        {
            AddTimeInformation(string.Format("Size controls tracked on {0} edges and {1} faces", eCount, fCount));
        }

        /// <summary>
        /// Sends the grouped messages that name topology of a part the update touched.
        /// </summary>
        public void AddMessagesGroupedByPartId(IMelmedexTopologyUpdateCollection topologyUpdates)
        {
            if (topologyUpdates == null)
                return;
            HashSet<uint> partIds = new HashSet<uint>();
            foreach (IMelmedexTopologyCollection collection in new[] { topologyUpdates.Created, topologyUpdates.Modified, topologyUpdates.Deleted })
            {
                if (collection == null)
                    continue;
                foreach (ICollection<IMelmedexTopologyReference> refs in new[] { collection.Bodies, collection.Faces, collection.Edges, collection.Vertices })
                {
                    if (refs != null)
                        partIds.UnionWith(refs.Where(r => r != null).Select(r => r.PartId));
                }
            }
            foreach (uint objectId in groupedMessages.Keys.ToList())
            {
                List<IMeshingMessage> group = groupedMessages[objectId];
                if (group.Any(m => m.Objects.Any(o => o != null && partIds.Contains(o.PartId))))
                {
                    messages.AddRange(group);
                    groupedMessages.Remove(objectId);
                }
            }
        }

        public void AddModifiedBodies(ICollection<IMelmedexTopologyReference> modifiedBodies)
        {
            AddUnique(this.modifiedBodies, modifiedBodies);
        }

        public void AddModifiedFaces(ICollection<IMelmedexTopologyReference> modifiedFaces)
        {
            AddUnique(this.modifiedFaces, modifiedFaces);
        }

        public void AddModifiedEdges(ICollection<IMelmedexTopologyReference> modifiedEdges)
        {
            AddUnique(this.modifiedEdges, modifiedEdges);
        }

        public void AddMessage(IMeshingMessage msg)
        {
            if (msg != null)
                messages.Add(msg);
        }

        public void AddMessage(string msg)
        {
            messages.Add(new MeshingMessage(msg, MeshMessageType.Information, null));
        }

        public void AddMessage(string messageId, MeshMessageType level, ICollection<IMelmedexTopologyReference> objects)
        {
            messages.Add(new MeshingMessage(messageId, level, objects));
        }

        public void Clear()
        {
            Success = false;
            messages.Clear();
            newBodiesToMesh.Clear();
            newFacesToMesh.Clear();
            modifiedBodies.Clear();
            modifiedFaces.Clear();
            modifiedEdges.Clear();
            removedMeshOnBodies.Clear();
            removedMeshOnFaces.Clear();
            additionalFacesToHighlight.Clear();
            faceListForMeshState.Clear();
            bodiesForSettingsChange.Clear();
            facesForSettingsChange.Clear();
            modifiedBodiesToChildFacesMap.Clear();
            modifiedBodiesToChildEdgesMap.Clear();
            meshStateUndoMap.Clear();
            groupedMessages.Clear();
        }

        public void AddDeletedBodies(ICollection<IMelmedexTopologyReference> deletedBodies)
        {
            Remove(modifiedBodies, deletedBodies);
            Remove(newBodiesToMesh, deletedBodies);
            AddUnique(removedMeshOnBodies, deletedBodies);
        }

        public void AddDeletedFaces(ICollection<IMelmedexTopologyReference> deletedFaces)
        {
            Remove(modifiedFaces, deletedFaces);
            Remove(newFacesToMesh, deletedFaces);
            AddUnique(removedMeshOnFaces, deletedFaces);
        }

        public void AddDeletedEdges(ICollection<IMelmedexTopologyReference> deletedEdges)
        {
            Remove(modifiedEdges, deletedEdges);
        }

        public void AddNewBodiesToMesh(ICollection<IMelmedexTopologyReference> newBodiesToMesh)
        {
            AddUnique(this.newBodiesToMesh, newBodiesToMesh);
        }

        public void RemoveBodiesFromMesh(ICollection<IMelmedexTopologyReference> bodiesToRemove)
        {
            Remove(newBodiesToMesh, bodiesToRemove);
        }

        // A body the run finished, did not start or did not finish has a new mesh state: it is a modified body.
        public void AddCompletedMeshBodies(ICollection<IMelmedexTopologyReference> bodyId)
        {
            AddUnique(modifiedBodies, bodyId);
        }

        public void AddBodiesNotStarted(ICollection<IMelmedexTopologyReference> bodyId)
        {
            AddUnique(modifiedBodies, bodyId);
        }

        public void AddBodiesNotCompleted(ICollection<IMelmedexTopologyReference> bodyId)
        {
            AddUnique(modifiedBodies, bodyId);
        }

        public void AddToposInterupted(ICollection<IMelmedexTopologyReference> topoIds)
        {
            if (topoIds == null)
                return;
            AddUnique(modifiedBodies, topoIds.Where(t => t != null && t.TopologyType == eTopologyType.TopoBody));
            AddUnique(modifiedFaces, topoIds.Where(t => t != null && t.TopologyType == eTopologyType.TopoFace));
            AddUnique(modifiedEdges, topoIds.Where(t => t != null && t.TopologyType == eTopologyType.TopoEdge));
        }

        public void AddCompletedMeshBodies(IMelmedexTopologyReference bodyId)
        {
            AddCompletedMeshBodies(new[] { bodyId });
        }

        public void AddBodiesNotStarted(IMelmedexTopologyReference bodyId)
        {
            AddBodiesNotStarted(new[] { bodyId });
        }

        public void AddBodiesNotCompleted(IMelmedexTopologyReference bodyId)
        {
            AddBodiesNotCompleted(new[] { bodyId });
        }

        public void AddAdditionalFacesToBeHighlighted(ICollection<IMelmedexTopologyReference> facesToHighlight)
        {
            AddUnique(additionalFacesToHighlight, facesToHighlight);
        }

        public void AddBodiesForSettingsChange(ICollection<IMelmedexTopologyReference> modifiedBodies)
        {
            AddUnique(bodiesForSettingsChange, modifiedBodies);
        }

        public void AddFacesForSettingsChange(ICollection<IMelmedexTopologyReference> modifiedFaces)
        {
            AddUnique(facesForSettingsChange, modifiedFaces);
        }

        public ICollection<IMelmedexTopologyReference> GetBodiesForSettingsChange()
        {
            return bodiesForSettingsChange;
        }

        public ICollection<IMelmedexTopologyReference> GetFacesForSettingsChange()
        {
            return facesForSettingsChange;
        }

        public void ClearBodiesForSettingsChange()
        {
            bodiesForSettingsChange.Clear();
        }

        public void ClearFacesForSettingsChange()
        {
            facesForSettingsChange.Clear();
        }

        public void AddFacesToMeshStateTrackingList(ICollection<IMelmedexTopologyReference> modifiedFaces)
        {
            AddUnique(faceListForMeshState, modifiedFaces);
        }

        public void RemoveFacesFromMeshStateTrackingList(ICollection<IMelmedexTopologyReference> updatedFaces)
        {
            Remove(faceListForMeshState, updatedFaces);
        }

        public void AddMeshStateToUndoMap(IMelmedexTopologyReference parentBodyId, IMelmedexTopologyReference faceId, uint state)
        {
            IList<KeyValuePair<IMelmedexTopologyReference, uint>> states;
            if (!meshStateUndoMap.TryGetValue(parentBodyId, out states))
            {
                states = new List<KeyValuePair<IMelmedexTopologyReference, uint>>();
                meshStateUndoMap[parentBodyId] = states;
            }
            states.Add(new KeyValuePair<IMelmedexTopologyReference, uint>(faceId, state));
        }

        public IDictionary<IMelmedexTopologyReference, IList<KeyValuePair<IMelmedexTopologyReference, uint>>> GetMeshStateUndoMap()
        {
            return meshStateUndoMap;
        }

        public void AddFacesToMesh(ICollection<IMelmedexTopologyReference> facesAdded)
        {
            AddUnique(newFacesToMesh, facesAdded);
        }

        public void RemoveFacesFromMesh(ICollection<IMelmedexTopologyReference> facesToRemove)
        {
            Remove(newFacesToMesh, facesToRemove);
        }

        public void AddGroupedMessage(uint objectId, string msg, MeshMessageType level, ICollection<IMelmedexTopologyReference> objects)
        {
            List<IMeshingMessage> group;
            if (!groupedMessages.TryGetValue(objectId, out group))
            {
                group = new List<IMeshingMessage>();
                groupedMessages[objectId] = group;
            }
            group.Add(new MeshingMessage(msg, level, objects));
        }

        public void AddAllGroupedMessages()
        {
            foreach (List<IMeshingMessage> group in groupedMessages.Values)
                messages.AddRange(group);
            groupedMessages.Clear();
        }

        /// <summary>
        /// Takes over the messages the meshing state holds, each with the topology it names.
        /// </summary>
        public void AddMeshingStateMessages(IMeshingState meshingState, ICyroTra modelManager)
        {
            if (meshingState == null)
                return;
            uint count = meshingState.GetNumberofMessageInfo();
            for (uint i = 0; i < count; i++)
            {
                MeshingMessageInfo info = meshingState.GetMessageInfoByIndex(i);
                List<IMelmedexTopologyReference> objects = new List<IMelmedexTopologyReference>();
                IMelmedexTopologyReference topology = modelManager == null || modelManager.QueryHelper == null ? null : modelManager.QueryHelper.GetTopologyReferenceById(info._ObjRefId);
                if (topology != null)
                    objects.Add(topology);
                messages.Add(new MeshingMessage(info._MessageId, ToMessageType(info._MessageSeverity), objects));
            }
        }

        static MeshMessageType ToMessageType(MessageSeverity severity)
        {
            switch (severity)
            {
                case MessageSeverity.MeshingError:
                    return MeshMessageType.Error;
                case MessageSeverity.MeshingWarning:
                    return MeshMessageType.Warning;
                case MessageSeverity.MeshingIgnored:
                    return MeshMessageType.Ignored;
                case MessageSeverity.MeshingTimeInfo:
                    return MeshMessageType.TimeInformation;
                default:
                    return MeshMessageType.Information;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.ComponentReferences.TopologyLabels;
using OblaLio.CyroTra.Utilities;
using OblaLio.Collections;
using OblaLio.Sketch;
using CyroTra.Properties;

namespace OblaLio.CyroTra.SupplementalDataProcessing
{
    /// <summary>
    /// Processes named selections and passes them on to the Cyrotra
    /// </summary>
    public class MelmedexNamedSelectionData
    {
        private ICyroTra _modelManager;

        // Named selections are now updated after the mesh exists, because in the scenario of edge NS,
        // we need a node to select. Remember the updated named selections
        private List<INamedSelection> _cachedNamedSelections;

        /// <summary>Initializes a new instance of the <see cref="MelmedexNamedSelectionData"/> class.</summary>
        /// <param name="modelManager">This is used to communicate back to the Melmedex Server the named selections</param>
        public MelmedexNamedSelectionData(ICyroTra modelManager)
        {
            _cachedNamedSelections = new List<INamedSelection>();

            _modelManager = modelManager;
        }

        /// <summary>
        /// This function caches the named selections provided by the group information provider.
        /// </summary>
        /// <param name="rootAssemblyReference"></param>
        /// <param name="groupInformationProvider"></param>
        public void CacheNamedSelections(IMelmedexAssemblyReference rootAssemblyReference, IMelmedexGroupInformationProvider groupInformationProvider)
        {
            foreach (IEvaluation item in groupInformationProvider.GetNamedSelections())
            {
                INamedSelection namedSelection = item as INamedSelection;
                if (namedSelection != null)
                {
                    _cachedNamedSelections.AddUnique(namedSelection);
                }
            }
        }

        /// <summary>
        /// Called at the end of the build process, creates the cached named selections
        /// </summary>
        public void ImportNamedSelections(IMelmedexAssemblyReference rootAssemblyReference, IMelmedexGroupInformationProvider groupInformationProvider)
        {
            foreach (INamedSelection item in _cachedNamedSelections)
            {
                CreateNamedSelection(item);
            }
        }

        /// <summary>
        /// Caches a new Named Selection in the group information provider
        /// </summary>
        /// <param name="namedSelection"></param>
        public void CacheNamedSelection(INamedSelection namedSelection)
        {
            _cachedNamedSelections.AddUnique(namedSelection);
        }

        /// <summary>
        /// Caches the named selection and creates it for every part and topology it selects
        /// </summary>
        public void CreateNamedSelection(INamedSelection namedSelection)
        {
            // Fillet selections are never cached or sent to the engine; the caller gets a warning
            // instead of a partial selection.
            if (IsFilteredNamedSelection(namedSelection))
            {
                _modelManager.StatusMessageManager.PostWarningMessage(Resources.InvalidRoundGroups, true);
                return;
            }

            // The selection is cached before any engine call, so it stays cached even if none of
            // its objects resolve to a part.
            CacheNamedSelection(namedSelection);
            string namedSelectionName = namedSelection.Name;
            foreach (IEvaluation primarySelectedObject in namedSelection.PrimarySelection)
            {
                // A pattern expands into the faces of all its members, so one primary object can
                // yield many evaluations.
                List<IEvaluation> toProcess = GetEvaluationsForGroupPrimarySelectedObject(primarySelectedObject);
                foreach (IEvaluation toProcessEval in toProcess)
                {
                    // this could be a point or mesh topology for scoped mesh
                    // this could be a face selection, edge selection, or body selection

                    IMelmedexPartReference partReference;

                    partReference = GetParentPartReference(toProcessEval);
                    // Objects with no owning body, mesh or beam are skipped. Only parts and
                    // components get a warning, and one is posted for each such object.
                    if (partReference == null)
                    {
                        var part = toProcessEval as Part;
                        var component = toProcessEval as Component;

                        if (part != null || component != null)
                        {
                            _modelManager.StatusMessageManager.PostWarningMessage(
                                string.Format(Resources.NamedSelectionIncludesPartOrComponentWarning, namedSelection.Name),
                                true);
                        }
                        continue;
                    }

                    IMelmedexTopologyReference topologyRef = GetTopologyReferenceForSelectedObject(toProcessEval);
                    // A reference id of 0 is treated as unresolved, so neither the engine nor the
                    // references dictionary hears about it.
                    if (topologyRef != null && topologyRef.ReferenceId != 0)
                    {
                        _modelManager.ModelManagerEngine.CreateNamedSelection(partReference, namedSelectionName, topologyRef);

                        // Record the topology reference against the named selection
                        if (topologyRef != null)
                        {
                            IMelmedexNamedSelectionReference namedSelectionRef = _modelManager.ConnectivityManager.NamedSelectionReferencesDictionary.Add(namedSelection.Moniker, namedSelectionName, topologyRef);

                            //only add the mesh bodies at this point (one level up in this case)
                            var meshPointEval = toProcessEval as IMeshPoint;
                            // Mesh points record their parent mesh's moniker so the owning mesh
                            // body can be found later.
                            if (meshPointEval != null)
                            {
                                namedSelectionRef.MeshBodyMonikers.Add(meshPointEval.Parent.Moniker);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Renames the argument named selection
        /// This can be called on the post process of a rename command
        /// </summary>
        /// <param name="namedSelection"></param>
        public void UpdateNamedSelectionName(INamedSelection namedSelection)
        {
            HashSet<uint> partIds;
            // The dictionary renames the entry and hands back the old name, which the engine needs
            // to find the selection on each part that holds it.
            string oldName = _modelManager.ConnectivityManager.NamedSelectionReferencesDictionary.ChangeNamedSelectionName(namedSelection.Moniker, namedSelection.Name, out partIds);

            foreach (uint partId in partIds)
            {
                IMelmedexPartReference currentPartReference = _modelManager.ReferenceManager.GetPartReference(partId);
                _modelManager.ModelManagerEngine.ChangeNamedSelectionName(currentPartReference, oldName, namedSelection.Name);
            }
        }

        /// <summary>
        /// Updates the Named Selection topology after the workflow is done building
        /// </summary>
        /// <param name="namedSelection"></param>
        public void UpdateNamedSelectionSelections(INamedSelection namedSelection)
        {
            // Fillet selections are skipped silently here, while creation posts a warning.
            if (IsFilteredNamedSelection(namedSelection))
            {
                return;
            }

            Dictionary<IEvaluation, IMelmedexPartReference> beamToMelmedexPartReferenceMapping = new Dictionary<IEvaluation, IMelmedexPartReference>();

            // This maps each beam's sketch curve to the beam's part reference. The map is filled
            // but not read again in this method.
            foreach (var beam in StaticUtilities.GetRootPartFromDocument(_modelManager.Document).WalkChildren<IBeam>())
            {
                ISketchCurve sketch;
                CurveFolder.TryGetSketchCurveFromBeam(beam, out sketch);
                if (sketch != null)
                {
                    IMelmedexPartReference partRef = _modelManager.ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(beam.Moniker);
                    beamToMelmedexPartReferenceMapping[sketch] = partRef;
                }
            }

            HashSet<IMelmedexTopologyReference> updatedTopologyReferences = new HashSet<IMelmedexTopologyReference>();

            IMelmedexNamedSelectionReference namedSelectionRef = _modelManager.ConnectivityManager.NamedSelectionReferencesDictionary.GetNamedSelectionReference(namedSelection.Moniker);
            // A selection that was never recorded, such as one filtered out or with no resolved
            // topology, has nothing to update.
            if (namedSelectionRef == null)
            {
                return;
            }
            // Mesh body monikers are rebuilt from the current selection, so stale mesh bodies drop
            // out.
            namedSelectionRef.MeshBodyMonikers.Clear();

            foreach (IEvaluation primarySelectedObject in namedSelection.PrimarySelection)
            {
                if (primarySelectedObject == null)
                {
                    continue;
                }
                List<IEvaluation> toProcess = GetEvaluationsForGroupPrimarySelectedObject(primarySelectedObject);
                foreach (IEvaluation toProcessEval in toProcess)
                {
                    // this could be a point or mesh topology for scoped mesh
                    // this could be a face selection, edge selection, or body selection
                    IMelmedexTopologyReference toputil = GetTopologyReferenceForSelectedObject(toProcessEval);

                    var mesh = toProcessEval as IMeshPoint;
                    if (mesh != null)
                    {
                        namedSelectionRef.MeshBodyMonikers.Add(mesh.Parent.Moniker);
                    }

                    // Null or zero-id references are treated as unresolved and left out of the
                    // updated set.
                    if (toputil != null && toputil.ReferenceId != 0)
                    {
                        updatedTopologyReferences.AddUnique(toputil);
                    }

                }
            }

            HashSet<IMelmedexTopologyReference> topologyReferencesToAdd, topologyReferencesToRemove;

            // The dictionary compares the new set with the stored one and returns only the
            // differences, so unchanged topology causes no engine calls.
            _modelManager.ConnectivityManager.NamedSelectionReferencesDictionary.UpdateTopologyReference(namedSelection.Moniker, updatedTopologyReferences, out topologyReferencesToAdd, out topologyReferencesToRemove);

            foreach (IMelmedexTopologyReference topologyRefToAdd in topologyReferencesToAdd)
            {
                IMelmedexPartReference partRefToAdd = _modelManager.ReferenceManager.GetPartReference(_modelManager.ModelManagerQuery.TopologyQuery.GetPartId(topologyRefToAdd));
                _modelManager.ModelManagerEngine.CreateNamedSelection(partRefToAdd, namedSelection.Name, topologyRefToAdd);
            }

            foreach (IMelmedexTopologyReference topologyRefToRemove in topologyReferencesToRemove)
            {
                IMelmedexPartReference partRefToRemove = _modelManager.ReferenceManager.GetPartReference(_modelManager.ModelManagerQuery.TopologyQuery.GetPartId(topologyRefToRemove));
                // ensure this part still exists before issuing NS remove command
                if (_modelManager.ConnectivityManager.PartReferenceDictionary.GetAllPartReferences().Contains(partRefToRemove))
                {
                    _modelManager.ModelManagerEngine.RemoveTopologyFromNamedSelection(partRefToRemove, namedSelection.Name, topologyRefToRemove);
                }

            }

        }

        /// <summary>
        /// Rebuilds all Named Selections for the given body
        /// </summary>
        /// <param name="nominalBody"></param>
        public void ProcessNamedSelectionsForNominalBody(INominalBody nominalBody)
        {
            IMelmedexPartReference partRef = _modelManager.ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(nominalBody.Moniker);

            // Only bodies that already have a part reference can carry selections.
            if (partRef == null)
            {
                return;
            }

            // Recreate every single named selection that happens to exist on this body;
            // Other ones we don't care about
            var namedSelections = _modelManager.GroupInformationProvider.GetNamedSelections();
            foreach (var eval in namedSelections)
            {
                INamedSelection namedSelection = eval as INamedSelection;
                if (namedSelection == null || IsFilteredNamedSelection(namedSelection))
                {
                    continue;
                }

                string namedSelectionName = namedSelection.Name;

                foreach (IEvaluation primarySelectedObject in namedSelection.PrimarySelection)
                {
                    if (primarySelectedObject == null)
                    {
                        continue;
                    }
                    List<IEvaluation> toProcess = GetEvaluationsForGroupPrimarySelectedObject(primarySelectedObject);
                    foreach (IEvaluation toProcessEval in toProcess)
                    {

                        // this could be a point or mesh topology for scoped mesh
                        // this could be a face selection, edge selection, or body selection

                        IMelmedexPartReference selectedNamedSelectionPartRef = GetParentPartReference(toProcessEval);

                        // Only topology on this body's part is recreated; the rest of each
                        // selection is left as it is.
                        if (!partRef.Equals(selectedNamedSelectionPartRef))
                        {
                            continue;
                        }

                        IMelmedexTopologyReference topologyRef = GetTopologyReferenceForSelectedObject(toProcessEval);
                        if (topologyRef != null && topologyRef.ReferenceId != 0)
                        {
                            _modelManager.ModelManagerEngine.CreateNamedSelection(selectedNamedSelectionPartRef, namedSelectionName, topologyRef);

                            // Record the topology reference against the named selection
                            _modelManager.ConnectivityManager.NamedSelectionReferencesDictionary.Add(namedSelection.Moniker, namedSelectionName, topologyRef);
                        }
                    }
                }
            }
        }


        public List<INamedSelection> CachedNamedSelections()
        {
            // Callers always get a list, never null.
            if (_cachedNamedSelections == null)
            {
                return new List<INamedSelection>();
            }
            return _cachedNamedSelections;
        }

        public void CleanupDeletedNS(List<INamedSelection> deletedNS)
        {
            // Only selections that are still cached get removed, so names absent from the cache
            // are ignored.
            foreach (INamedSelection namedSelection in deletedNS.Where(namedSelection =>
                    _cachedNamedSelections.Contains(namedSelection)))
            {
                _cachedNamedSelections.Remove(namedSelection);
            }
        }

        /// <summary>
        /// Iterates through the source topology references.
        /// Reads the named selection name from source topology references
        /// Adds this topology reference with its corresponding named selection to NSRef dict.
        /// Sends the named selection add request to the solver.
        /// </summary>
        /// <param name="partReference"></param>
        /// <param name="topologyReference"></param>
        /// <param name="srcTopologyReferences"></param>
        public void PropogateNSAttributes(IMelmedexPartReference partReference,
            IMelmedexTopologyReference topologyReference,
            ICollection<IMelmedexTopologyReference> srcTopologyReferences)
        {
            // A selection shared by several source topologies is added to the new topology only
            // once.
            HashSet<IMoniker> addedMonikers = new HashSet<IMoniker>();
            foreach (IMelmedexTopologyReference srcTopologyReference in srcTopologyReferences)
            {
                foreach (string nsName in _modelManager.ModelManagerQuery.TopologyQuery.GetNamedSelectionNames(srcTopologyReference))
                {
                    IMoniker nSMoniker = _modelManager.ConnectivityManager.NamedSelectionReferencesDictionary.GetMonikerFromName(nsName);

                    // The new topology is created and recorded only on the first sighting of each
                    // selection moniker.
                    if (addedMonikers.Add(nSMoniker))
                    {
                        //while iterating thru srcTopologies for every Named selection name, add the current topology reference and send 
                        //named selection add call to the solver.
                        _modelManager.ConnectivityManager.NamedSelectionReferencesDictionary.Add(nSMoniker, nsName, topologyReference);
                        _modelManager.ModelManagerEngine.CreateNamedSelection(partReference, nsName, topologyReference);
                    }
                    //remove the named selection from old (topology being unshared) topology 
                    _modelManager.ConnectivityManager.NamedSelectionReferencesDictionary.Remove(nSMoniker, srcTopologyReference);
                }
            }
        }

        /// <summary>
        /// After an unshare, each selection on the shared topology moves to those unshared pieces
        /// that its primary selection names directly.
        /// </summary>
        public void PropogateNSAttributesAfterUnShare(IMelmedexTopologyReference sharedTopologyReference,
            ICollection<IMelmedexTopologyLabel> unsharedTopoLabels)
        {
            foreach (string nsName in _modelManager.ModelManagerQuery.TopologyQuery.GetNamedSelectionNames(sharedTopologyReference))
            {
                IMoniker nsMoniker = _modelManager.ConnectivityManager.NamedSelectionReferencesDictionary.GetMonikerFromName(nsName);

                INamedSelection storedSel = MonikerUtilities.MonikerResolve(nsMoniker, _modelManager.Document) as INamedSelection;
                // Names whose moniker no longer resolves to a named selection are left untouched,
                // including their record on the shared topology.
                if (storedSel != null)
                {
                    HashSet<MelmedexTopologyLabel> primarySelLabels = new HashSet<MelmedexTopologyLabel>(new MelmedexTopologyLabelEqualityComparer());


                    //get all the primary selection topology labels for this named selection
                    foreach (IEvaluation primarySelEvals in storedSel.PrimarySelection)
                    {
                        foreach (IEvaluation eval in GetEvaluationsForGroupPrimarySelectedObject(primarySelEvals))
                        {
                            primarySelLabels.Add(new MelmedexMonikerLabel(eval.Moniker));
                        }
                    }

                    foreach (IMelmedexTopologyLabel unSharedTopo in unsharedTopoLabels)
                    {
                        //only unshared topology that is part of the primary selection is added to this NS
                        if (primarySelLabels.Contains(unSharedTopo as MelmedexTopologyLabel))
                        {
                            IMelmedexTopologyReference topologyReference = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(unSharedTopo);
                            IMelmedexPartReference partreference = _modelManager.ReferenceManager.GetPartReference(topologyReference.PartId);

                            _modelManager.ModelManagerEngine.CreateNamedSelection(partreference, nsName, topologyReference);
                            _modelManager.ConnectivityManager.NamedSelectionReferencesDictionary.Add(nsMoniker, nsName, topologyReference);
                        }
                    }
                    // This runs after the add, so the selection keeps a reference in the
                    // dictionary through the whole move.
                    _modelManager.ConnectivityManager.NamedSelectionReferencesDictionary.Remove(nsMoniker, sharedTopologyReference);
                }
            }
        }

        /// <summary>
        /// Cleans up the named selection topology correctly when we delete a workflow group
        /// </summary>
        /// <param name="storedSelection"></param>
        public void DeleteGroup(IStoredSelection storedSelection)
        {
            var owningMoniker = storedSelection.Moniker;

            var namedSelection = storedSelection as INamedSelection;
            if (namedSelection != null)
            {
                // The cache is cleared for named selections only; other stored selections are
                // never cached.
                _cachedNamedSelections.Remove(namedSelection);
            }

            // Get the Named Selection from the Named Selection ID
            IMelmedexNamedSelectionReference namedSelectionReference = _modelManager.ConnectivityManager.NamedSelectionReferencesDictionary.GetNamedSelectionReference(owningMoniker);

            if (namedSelectionReference != null)
            {
                // Because this will be modified in the loop
                var tempRefs = new HashSet<IMelmedexTopologyReference>(namedSelectionReference.TopologyReferences);

                var hashSet = new HashSet<IMelmedexPartReference>();

                // For each Topology Reference in the Named Selection Reference
                foreach (IMelmedexTopologyReference topoRef in tempRefs)
                {
                    var partRef = _modelManager.ReferenceManager.GetPartReference(topoRef.PartId);
                    // The engine removal runs once per part, even when several topology references
                    // share that part.
                    if (hashSet.Add(partRef))
                    {
                        // Parts that have already been deleted are skipped for the engine call,
                        // but their references are still removed from the dictionary.
                        if (_modelManager.ConnectivityManager.PartReferenceDictionary.GetAllPartReferences().Contains(partRef))
                        {
                            // Remove the named selection from the solver
                            _modelManager.ModelManagerEngine.RemoveNamedSelection(partRef, namedSelectionReference.Name);
                        }
                    }
                    // Remove it from the NSD refs
                    _modelManager.ConnectivityManager.NamedSelectionReferencesDictionary.Remove(owningMoniker, topoRef);
                }
            }

            var assemblyRef = _modelManager.RootAssembly;

            var parameterRefs = _modelManager.ConnectivityManager.AssemblyParameterReferencesDictionary.GetParametersByAssemblyReference(assemblyRef);
            foreach (var parameterRef in parameterRefs)
            {
                // Any root assembly parameter tied to this selection's moniker is deleted from
                // both the engine and the dictionary.
                if (parameterRef.Moniker.Equals(owningMoniker))
                {
                    _modelManager.ModelManagerEngine.DeleteParameter(assemblyRef, parameterRef);
                    _modelManager.ConnectivityManager.AssemblyParameterReferencesDictionary.Remove(assemblyRef, parameterRef);
                }
            }
        }

        /// <summary>
        /// A pattern becomes the faces of its members; any other object becomes a list holding just
        /// itself.
        /// </summary>
        private List<IEvaluation> GetEvaluationsForGroupPrimarySelectedObject(IEvaluation selectedObject)
        {
            // Patterns are expanded into the faces of their members
            List<IEvaluation> allEvalObjects = new List<IEvaluation>();
            IPattern pattern = selectedObject as IPattern;
            if (pattern != null)
            {
                foreach (IPatternMember member in pattern.Members)
                {
                    allEvalObjects.AddRange(member.Faces);
                }
            }
            else
            {
                allEvalObjects.Add(selectedObject);
            }
            return allEvalObjects;
        }

        private IMelmedexTopologyReference GetTopologyReferenceForSelectedObject(IEvaluation selectedObject)
        {
            // The following cases are combined within this method:
            // Edge point on a body (vertex)
            // Beam segment
            // Mesh point
            // Anything else by its moniker

            // Check if this is a vertex selection
            IEdgePoint edgePoint = selectedObject as IEdgePoint;
            ISegment segment;
            IMeshPoint mesh;
            if (edgePoint != null)
            {
                // Check if the edge point is on a body
                INominalBody body = selectedObject.Parent.Parent as INominalBody;
                if (body != null)
                {
                    IEdgePointOcc occEdgePoint = selectedObject as IEdgePointOcc;
                    if (occEdgePoint != null)
                    {
                        // Occurrence edge points are swapped for their master, since the vertex
                        // label is built from the master edge point.
                        edgePoint = occEdgePoint.Master;
                    }

                    EdgePoint sourceEdgePoint = edgePoint as EdgePoint;
                    if (sourceEdgePoint == null)
                    {
                        return null;
                    }
                    MelmedexVertexConnectionSetLabel vertexLabel = null;
                    // With no vertex, the label comes from the edge point itself; otherwise it
                    // comes from the vertex within this body.
                    if (sourceEdgePoint.Vertex == null)
                    {
                        vertexLabel = StaticUtilities.GetVertexConnectionSetLabel(edgePoint);
                    }
                    else
                    {
                        vertexLabel = StaticUtilities.GetVertexConnectionSetLabel(sourceEdgePoint.Vertex, body);
                    }
                    if (vertexLabel == null)
                    {
                        return null;
                    }
                    return _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(vertexLabel);
                }
            }

            // Check if this is a beam segment selection
            segment = selectedObject as ISegment;
            // A segment counts as beam topology only when it belongs to a beam; otherwise it falls
            // through.
            if (segment != null && BeamReferenceHelper.GetBeamForSegment(segment) != null)
            {
                return _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexBeamSegmentLabel(segment));
            }

            // Check if this is a mesh node selection
            mesh = selectedObject as IMeshPoint;
            if (mesh != null)
            {
                IMesh parentMesh = mesh.Parent;
                string facetIndex = mesh.FacetIndex.ToString();
                if (parentMesh != null)
                {
                    // Mesh points map to a mesh face label keyed by the parent mesh and the facet
                    // index as a string. With no parent mesh, the lookup falls through to the
                    // moniker.
                    return _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMeshFaceLabel(parentMesh, facetIndex));
                }
            }

            // For anything else, look the topology reference up by the moniker of the evaluation
            return _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(selectedObject.Moniker));

        }

        /// <summary>
        /// Detects if the named selection is a fillet selection, which is not processed
        /// </summary>
        /// <param name="namedSelection"></param>
        /// <returns></returns>
        private bool IsFilteredNamedSelection(INamedSelection namedSelection)
        {
            return namedSelection is INamedFilletSelection;
        }

        /// <summary>
        /// Returns the owning part reference from an evaluation
        /// </summary>
        /// <param name="eval"></param>
        /// <returns></returns>
        private IMelmedexPartReference GetParentPartReference(IEvaluation eval)
        {
            // First check the eval itself for a body moniker, then walk up its parents
            IMoniker bodyMoniker = GetBodyMonikerFromEvaluation(eval);

            // The walk stops at the nearest ancestor that is a body, mesh, beam or beam segment;
            // returns null if none is found.
            if (bodyMoniker == null)
            {

                IEvaluation parent = eval.Parent;

                while (parent != null)
                {
                    bodyMoniker = GetBodyMonikerFromEvaluation(parent);
                    if (bodyMoniker != null)
                    {
                        break;
                    }
                    parent = parent.Parent;
                }
            }

            if (bodyMoniker == null)
            {
                return null;
            }

            return _modelManager.ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(bodyMoniker);
        }

        private IMoniker GetBodyMonikerFromEvaluation(IEvaluation eval)
        {
            INominalBody nb = eval as INominalBody;
            if (nb != null)
            {
                return nb.Moniker;
            }

            IMesh m = eval as IMesh;
            if (m != null)
            {
                return m.Moniker;
            }

            IBeam b = eval as IBeam;
            if (b != null)
            {
                return b.Moniker;
            }

            // Segments use the moniker of their parent beam
            ISegment seg = eval as ISegment;
            if (seg != null)
            {
                // A segment that does not belong to a beam gives no moniker here, so the walk goes
                // on to its parent.
                IBeam parentBeam = BeamReferenceHelper.GetBeamForSegment(seg);
                if (parentBeam != null)
                {
                    return parentBeam.Moniker;
                }
            }

            return null;
        }

    }
}

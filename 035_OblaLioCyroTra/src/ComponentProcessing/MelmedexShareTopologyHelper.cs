using Melmedex.Common.Interop.DSPartMgrTypes;
using OblaLio.ElroNia;
using OblaLio.ElroNia.BRep;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.BRep;
using OblaLio.CyroTra.ComponentReferences;
using OblaLio.CyroTra.ComponentReferences.TopologyLabels;
using OblaLio.CyroTra.SupplementalDataProcessing;
using OblaLio.CyroTra.Utilities;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.CyroTra.ComponentProcessing
{
    /// <summary>
    /// The MelmedexShareTopologyHelper class provides functionality for sharing and managing topology in Melmedex.
    /// </summary>
    internal class MelmedexShareTopologyHelper
    {
        /// <summary>
        /// Model manager that supplies the reference manager, connectivity manager, supplemental
        /// data managers, document and the part and topology events raised throughout this class.
        /// </summary>
        private readonly CyroTra _modelManager;
        /// <summary>
        /// Engine captured once at construction; the instance methods use it for calls that change
        /// the model, such as creating parts, copying, deleting and suppressing, and sharing or
        /// unsharing topology.
        /// </summary>
        private readonly ICyroTraEngine _modelManagerEngine;
        /// <summary>
        /// Query object captured once at construction; used to list the bodies of a part and, in
        /// the unshare path, to walk owner bodies, edge vertices and vertex edges of references.
        /// </summary>
        private readonly ICyroTraQuery _modelManagerQuery;

        /// <summary>
        /// Gets the connectivity manager.
        /// </summary>
        private IMelmedexConnectivityManager ConnectivityManager
        {
            get
            {
                // Read through on every access instead of being cached, so the helper always works
                // on the connectivity manager the model manager holds at the moment of the call.
                return _modelManager.ConnectivityManager;
            }
        }

        /// <summary>
        /// Initializes a new instance of the MelmedexShareTopologyHelper class.
        /// </summary>
        /// <param name="modelManager">The CyroTra instance.</param>
        public MelmedexShareTopologyHelper(CyroTra modelManager)
        {
            // modelManager must not be null, because the next two lines dereference it. Engine and
            // query are fixed here for the lifetime of the helper, while ConnectivityManager is
            // looked up each time it is used.
            _modelManager = modelManager;
            _modelManagerEngine = modelManager.ModelManagerEngine;
            _modelManagerQuery = modelManager.ModelManagerQuery;
        }

        /// <summary>
        /// Shares topology among components in the root assembly.
        /// </summary>
        /// <param name="rootAssemblyReference">The root assembly reference.</param>
        /// <param name="createFaceGroups">The collection of face groups to create.</param>
        /// <param name="createdEdgeGroups">The collection of edge groups to create.</param>
        /// <param name="createdBeamVertexConnections">The collection of beam vertex connections to create.</param>
        public void ShareTopology(IMelmedexAssemblyReference rootAssemblyReference, ICollection<ISharedTopologyFaceGroup> createFaceGroups, ICollection<ISharedTopologyEdgeGroup> createdEdgeGroups, ICollection<ISharedBeamVertexConnection> createdBeamVertexConnections)
        {
            // Writes one body-to-entity table per group into SharedTopologyGroupDictionary. The
            // next line reads those tables back by group moniker, so this call has to come first;
            // later, UnShareTopology reads the same tables as well.
            StoreSharedTopologyInfo(_modelManager, createFaceGroups, createdEdgeGroups, createdBeamVertexConnections);
            // After this call every body label that appears in any group is a key, and bodies
            // linked through chains of groups map to the same SharingTopologyInfo object. For
            // example, groups {A,B} and {B,C} leave A, B and C all pointing at one info.
            Dictionary<MelmedexTopologyLabel, SharingTopologyInfo> dictBodyToSharedBodies = PopulateNomBodyToShareTopoInfoDict(ConnectivityManager.SharedTopologyGroupDictionary, createFaceGroups, createdEdgeGroups, createdBeamVertexConnections);
            // Worklist of body labels to visit. It uses the label comparer, so distinct label
            // objects that compare equal count once.
            HashSet<MelmedexTopologyLabel> bodiesToBeProcessed = new HashSet<MelmedexTopologyLabel>(dictBodyToSharedBodies.Keys, new MelmedexTopologyLabelEqualityComparer());
            while (!bodiesToBeProcessed.IsEmpty())
            {
                // HashSet order is not defined, so which remaining body starts each pass is
                // arbitrary.
                MelmedexTopologyLabel firstBody = bodiesToBeProcessed.First();
                bodiesToBeProcessed.Remove(firstBody);
                // The cluster the chosen body currently belongs to; merges below can redirect
                // other keys to this same object.
                SharingTopologyInfo sharedTopoInfo = dictBodyToSharedBodies[firstBody];
                // The loop walks a copy of the owner set, so merging other clusters into
                // sharedTopoInfo inside the loop does not change the set being enumerated.
                HashSet<MelmedexTopologyLabel> ownerBodyTopologyLabels = new HashSet<MelmedexTopologyLabel>(sharedTopoInfo.OwnerBodyTopologyLabels, new MelmedexTopologyLabelEqualityComparer());
                foreach (MelmedexTopologyLabel bodyLabel in ownerBodyTopologyLabels)
                {
                    // Every owner is handled by this pass, so it is taken off the worklist and not
                    // started again as a separate pass.
                    bodiesToBeProcessed.Remove(bodyLabel);
                    IMelmedexTopologyReference topologyReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(bodyLabel);
                    // The owner body's reference carries its PartId, which the reference manager
                    // turns into the part reference whose bodies are listed next.
                    IMelmedexPartReference partReference = _modelManager.ReferenceManager.GetPartReference(topologyReference.PartId);
                    ICollection<IMelmedexTopologyReference> bodyTopoReferences = _modelManagerQuery.PartQuery.GetBodiesInPart(partReference);
                    // Only a part with two or more bodies pulls in extra bodies. If part P holds
                    // shared body A and unshared body B, B is bound to A's cluster so that both
                    // end up in the same target part; a one-body part contributes nothing here.
                    if (bodyTopoReferences.Count >= 2)
                    {
                        foreach (IMelmedexTopologyReference bodyTopoRef in bodyTopoReferences)
                        {
                            // The first label registered for the sibling body's reference serves
                            // as its key. First() throws if the reference has no label, and the
                            // cast yields null for labels of another type.
                            MelmedexTopologyLabel bodyLabelInTopoRef = ConnectivityManager.TopologyReferenceDictionary.GetEntitiesByTopologyReference(bodyTopoRef).First() as MelmedexTopologyLabel;
                            bodiesToBeProcessed.Remove(bodyLabelInTopoRef);
                            SharingTopologyInfo prevSharedTopoInfo;
                            // A sibling already keyed in the dictionary either belongs to this
                            // cluster, in which case nothing happens, or to another cluster that
                            // must be folded into this one.
                            if (dictBodyToSharedBodies.TryGetValue(bodyLabelInTopoRef, out prevSharedTopoInfo))
                            {
                                if (prevSharedTopoInfo != sharedTopoInfo)
                                {
                                    // Merge step: the sibling is repointed, the other cluster is
                                    // appended into this one, and that cluster's remaining owners
                                    // that are not already covered are repointed too. For example,
                                    // if sibling C was in cluster {C,D}, both C and D now map to
                                    // the current cluster.
                                    dictBodyToSharedBodies[bodyLabelInTopoRef] = sharedTopoInfo;
                                    sharedTopoInfo.Append(prevSharedTopoInfo);
                                    // Removing this cluster's owners from the absorbed cluster
                                    // leaves only the bodies that still need repointing in the
                                    // loop below.
                                    prevSharedTopoInfo.OwnerBodyTopologyLabels.ExceptWith(ownerBodyTopologyLabels);
                                    foreach (MelmedexTopologyLabel ownerBodyTopologyLabel in prevSharedTopoInfo.OwnerBodyTopologyLabels)
                                    {
                                        dictBodyToSharedBodies[ownerBodyTopologyLabel] = sharedTopoInfo;
                                    }
                                }
                            }
                            else
                            {
                                // A sibling without a cluster is only keyed in the dictionary and
                                // is not added to the owner set. It still moves with the cluster,
                                // because the second pass adds every body of each owner's part.
                                dictBodyToSharedBodies.Add(bodyLabelInTopoRef, sharedTopoInfo);
                            }
                        }
                    }
                }
            }
            // Many keys point to the same info, so this set makes sure each cluster gets its
            // target part and its body move only once.
            HashSet<SharingTopologyInfo> processedSharedInfos = new HashSet<SharingTopologyInfo>();
            foreach (KeyValuePair<MelmedexTopologyLabel, SharingTopologyInfo> pair in dictBodyToSharedBodies)
            {
                SharingTopologyInfo sharedTopoInfo = pair.Value;
                if (!processedSharedInfos.Contains(sharedTopoInfo))
                {
                    // Starts from any part reference already stored on the cluster; otherwise one
                    // is chosen or created below.
                    IMelmedexPartReference targetPartReference = sharedTopoInfo.PartReference;
                    HashSet<IMelmedexTopologyReference> topologyReferencesForNewPart = new HashSet<IMelmedexTopologyReference>();
                    foreach (MelmedexTopologyLabel ownerBodyTopologyLabel in sharedTopoInfo.OwnerBodyTopologyLabels)
                    {
                        IMelmedexPartReference bodyPartReference = _modelManager.ReferenceManager.GetPartReference(ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(ownerBodyTopologyLabel).PartId);
                        ICollection<IMelmedexTopologyReference> bodyTopologyReferences = _modelManagerQuery.PartQuery.GetBodiesInPart(bodyPartReference);
                        // The first owner part found that holds more than one body becomes the
                        // target, so bodies gather into an existing multi-body part rather than a
                        // new one. Example: owner A in P1 with one body and owner B in P2 with
                        // bodies B and C give target P2.
                        if (bodyTopologyReferences.Count > 1)
                        {
                            if (targetPartReference == null)
                            {
                                targetPartReference = bodyPartReference;
                                sharedTopoInfo.PartReference = targetPartReference;
                            }
                        }
                        // All bodies of each owner's part are collected, siblings included. In the
                        // example above the set becomes {A, B, C}.
                        topologyReferencesForNewPart.AddRange(bodyTopologyReferences);
                    }
                    // No owner lives in a multi-body part and no part was stored, so a new part
                    // named "ShareTopology" is created under the root assembly with the
                    // ePartUnitType.UnitNMM unit type and recorded on the cluster.
                    if (targetPartReference == null)
                    {
                        targetPartReference = _modelManagerEngine.CreatePart(rootAssemblyReference, ePartUnitType.UnitNMM, "ShareTopology", "ShareTopology");
                        sharedTopoInfo.PartReference = targetPartReference;
                    }
                    else
                    {
                        // Bodies that already sit in the chosen part stay where they are. In the
                        // example, {A, B, C} minus P2's bodies {B, C} leaves only A to move.
                        ICollection<IMelmedexTopologyReference> bodiesInPart = _modelManagerQuery.PartQuery.GetBodiesInPart(targetPartReference);
                        topologyReferencesForNewPart.ExceptWith(bodiesInPart);
                    }
                    // MoveBodiesToPart copies and deletes bodies and raises events, so it is
                    // skipped when every body is already in the target part.
                    if (topologyReferencesForNewPart.Count > 0)
                    {
                        MoveBodiesToPart(targetPartReference, topologyReferencesForNewPart);
                    }
                    processedSharedInfos.Add(sharedTopoInfo);
                }
            }
            // Sharing runs only after every cluster's bodies have been gathered into its single
            // part, and it receives exactly the clusters handled above.
            SharedBRepTopology(_modelManager, processedSharedInfos);
        }

        /// <summary>
        ///  Add the sharedFaces and sharedEdges topologies in the same Part
        /// </summary>
        public static void SharedBRepTopology(CyroTra modelManager, HashSet<SharingTopologyInfo> shareTopoInfos)
        {
            // Each cluster is shared on its own: one engine call, one label rewiring, one
            // attribute pass and one topology event per cluster.
            foreach (SharingTopologyInfo sharedTopoInfo in shareTopoInfos)
            {
                // the mapping indicates which slave refers to which master
                IDictionary<IMelmedexTopologyReference, ICollection<IMelmedexTopologyReference>> masterToSlaveTopoRefs = GetMasterToSlavesMapping(modelManager, sharedTopoInfo.SharedFaceGroups, sharedTopoInfo.SharedEdgeGroups, sharedTopoInfo.SharedBeamVertexConnections);
                IMelmedexTopologyUpdateCollection updateCollection;
                // The engine performs the merge and reports the resulting topology changes, which
                // are published once labels and attributes have been updated.
                modelManager.ModelManagerEngine.ShareTopology(masterToSlaveTopoRefs, out updateCollection);
                foreach (KeyValuePair<IMelmedexTopologyReference, ICollection<IMelmedexTopologyReference>> pair in masterToSlaveTopoRefs)
                {
                    foreach (IMelmedexTopologyReference topoRef in pair.Value)
                    {
                        // The labels are read before RemoveByTopologyReference below, because they
                        // are needed to rebind them to the master.
                        ICollection<IMelmedexTopologyLabel> entities = modelManager.ConnectivityManager.TopologyReferenceDictionary.GetEntitiesByTopologyReference(topoRef);
                        if (!entities.IsEmpty())
                        {
                            // Every label of a slave reference is rebound to the master. For
                            // example, face labels fA on slave S and fM on master M both resolve
                            // to M afterwards, which the unshare path relies on when it looks up
                            // the master through any shared label.
                            modelManager.ConnectivityManager.TopologyReferenceDictionary.RemoveByTopologyReference(topoRef);
                            foreach (IMelmedexTopologyLabel entity in entities)
                            {
                                modelManager.ConnectivityManager.TopologyReferenceDictionary.Add(entity, pair.Key);
                            }
                        }
                    }
                }
                // Runs after the labels have been rebound; attributes are read from the slave
                // references and carried to the master inside the cluster's part.
                PropogateAttribute(modelManager, sharedTopoInfo.PartReference, masterToSlaveTopoRefs);
                // The engine's update collection from the sharing call is published only after the
                // dictionaries and attributes reflect the merge.
                modelManager.OnTopologyUpdated(modelManager, updateCollection);
            }
        }

        /// <summary>
        /// Carries the attributes of each slave reference onto its master in the given part.
        /// Named-selection data is always propagated, while alignment and face-thickness data are
        /// propagated only when at least one slave carries an attribute of that type.
        /// </summary>
        private static void PropogateAttribute(CyroTra modelManager, IMelmedexPartReference partReference, IDictionary<IMelmedexTopologyReference, ICollection<IMelmedexTopologyReference>> masterToSlaveTopoRefs)
        {
            foreach (KeyValuePair<IMelmedexTopologyReference, ICollection<IMelmedexTopologyReference>> pair in masterToSlaveTopoRefs)
            {
                // Groups the slaves' attributes by type and returns the entries held in the part
                // attribute dictionary, which are then handed to the type-specific propagators.
                IDictionary<ePMAttributeType, ICollection<IMelmedexAttributeReference>> allAttributesByType = GetAllAttributesByType(modelManager, pair.Value);
                // Named selections receive the slave references themselves rather than the grouped
                // attributes, so they are handled whether or not the slaves have attributes.
                modelManager.SupplementalDataManager.MelmedexNamedSelectionData.PropogateNSAttributes(partReference, pair.Key, pair.Value);
                // ContainsKey guards the indexer, because the grouped dictionary only holds the
                // types that actually occurred.
                if (allAttributesByType.ContainsKey(ePMAttributeType.kpmAttriType_ALIGNMENT))
                {
                    modelManager.SupplementalDataManager.MelmedexCrossSectionData.PropogateAllignmentAttributes(partReference, pair.Key, allAttributesByType[ePMAttributeType.kpmAttriType_ALIGNMENT]);
                }

                // Face thickness uses the same rule: no thickness attribute on any slave means no
                // thickness propagation for this master.
                if (allAttributesByType.ContainsKey(ePMAttributeType.kpmAttriType_FACE_THICKNESS))
                {
                    modelManager.SupplementalDataManager.MelmedexThicknessData.PropogateAttributes(partReference, pair.Key, allAttributesByType[ePMAttributeType.kpmAttriType_FACE_THICKNESS]);
                }
            }
        }

        /// <summary>
        /// Groups the attributes of the given references by attribute type. Each attribute is
        /// replaced by the matching entry in the per-part attribute dictionary, looked up by owner
        /// part and attribute id. Attributes that are not MelmedexAttributeReference are skipped.
        /// </summary>
        private static IDictionary<ePMAttributeType, ICollection<IMelmedexAttributeReference>> GetAllAttributesByType(CyroTra modelManager, ICollection<IMelmedexTopologyReference> topologyReferences)
        {
            Dictionary<ePMAttributeType, ICollection<IMelmedexAttributeReference>> resultantDictionary = new Dictionary<ePMAttributeType, ICollection<IMelmedexAttributeReference>>();
            foreach (IMelmedexTopologyReference topologyReference in topologyReferences)
            {
                // Attributes of every reference are combined, so a type that appears on several
                // slaves produces a single list with one entry for each occurrence.
                foreach (IMelmedexAttributeReference attributeReference in modelManager.ModelManagerQuery.TopologyQuery.GetAttributes(topologyReference))
                {
                    MelmedexAttributeReference melmedexAttributeReference = attributeReference as MelmedexAttributeReference;
                    if (melmedexAttributeReference != null)
                    {
                        // The type is asked from the query using the original attribute, while the
                        // stored value is the dictionary entry found on the next line.
                        ePMAttributeType attributeType = modelManager.ModelManagerQuery.AttributeQuery.GetAttributeType(attributeReference);
                        // The lookup key is the attribute's owner part plus its attribute id, so
                        // two references that carry the same attribute id in the same part resolve
                        // to the same entry.
                        IMelmedexAttributeReference groupAttributeReference = modelManager.ConnectivityManager.PartAttributeReferencesDictionary.GetAttributeReference(melmedexAttributeReference.OwnerComponentReference as IMelmedexPartReference, attributeReference.AttributeId);
                        ICollection<IMelmedexAttributeReference> references;
                        // A list is created lazily the first time a type is seen. Example:
                        // thickness on two slaves and alignment on one give two keys, holding two
                        // entries and one entry.
                        if (!resultantDictionary.TryGetValue(attributeType, out references))
                        {
                            references = new List<IMelmedexAttributeReference>();
                            resultantDictionary.Add(attributeType, references);
                        }
                        references.Add(groupAttributeReference);
                    }
                }
            }
            return resultantDictionary;
        }

        /// <summary>
        /// Moves a collection of topology bodies to a specified destination's part.
        /// </summary>
        /// <param name="destPartReference">The destination part reference.</param>
        /// <param name="bodyTopoReferences">The collection of topology references representing the bodies to be moved.</param>
        public void MoveBodiesToPart(IMelmedexPartReference destPartReference, ICollection<IMelmedexTopologyReference> bodyTopoReferences)
        {
            // Raised unconditionally before any move, including when the destination is an
            // existing multi-body part chosen by ShareTopology rather than a newly created one.
            _modelManager.OnPartCreated(_modelManager, destPartReference);
            IMelmedexTopologyReferenceDictionary topologyReferenceDictionary = ConnectivityManager.TopologyReferenceDictionary;
            ICollection<IMelmedexTopologyReference> bodyTopoReferencesToMove = new List<IMelmedexTopologyReference>();
            Dictionary<IMelmedexTopologyLabel, IMelmedexTopologyReference> bodyLabelsInTopoRefsToBeMoved = new Dictionary<IMelmedexTopologyLabel, IMelmedexTopologyReference>();
            foreach (IMelmedexTopologyReference topoReference in bodyTopoReferences)
            {
                // Only the first label of each body is kept, to rebind the body's part entry at
                // the end. First() throws for a body reference without labels.
                IMelmedexTopologyLabel label = topologyReferenceDictionary.GetEntitiesByTopologyReference(topoReference).First();
                bodyTopoReferencesToMove.Add(topoReference);
                // Dictionary.Add throws if two moved bodies report the same first label, so each
                // moved body must have its own label.
                bodyLabelsInTopoRefsToBeMoved.Add(label, topoReference);
            }

            // The copy has to happen while the source bodies still exist; the returned mapping
            // links each source reference, and each source attribute, to its copy.
            CopyBodiesMappingData copyBodiesMappingData = _modelManagerEngine.CopyBodiesToPart(destPartReference, bodyTopoReferencesToMove);
            // The sources are deleted right after copying; the references the engine reports as
            // deleted are published below.
            var deletedTopologyReferences = _modelManagerEngine.DeleteBodies(bodyTopoReferencesToMove);
            ICollection<IMelmedexTopologyReference> mappingTopologyReferences = new List<IMelmedexTopologyReference>();
            foreach (KeyValuePair<IMelmedexTopologyReference, IMelmedexTopologyReference> topologyReferencesPair in copyBodiesMappingData.SrcToDestTopoReferences)
            {
                // Labels are moved from each source reference to its copy. Source references
                // without labels are still copied but are not reported as created.
                ICollection<IMelmedexTopologyLabel> melmedexTopologyLabels = topologyReferenceDictionary.RemoveByTopologyReference(topologyReferencesPair.Key);
                if (!melmedexTopologyLabels.IsEmpty())
                {
                    foreach (IMelmedexTopologyLabel anasysTopologyLabel in melmedexTopologyLabels)
                    {
                        topologyReferenceDictionary.Add(anasysTopologyLabel, topologyReferencesPair.Value);
                    }
                    // Only copies that received labels are reported as created in the update
                    // published below.
                    mappingTopologyReferences.Add(topologyReferencesPair.Value);
                }
            }

            IMelmedexPartAttributeReferenceDictionary referenceDictionary = ConnectivityManager.PartAttributeReferencesDictionary;
            // Each part attribute that was copied is taken out of the source part's dictionary and
            // registered on the destination part, bound to the copied topology. Pairs with a null
            // source, or whose copy is not an MelmedexAttributeReference, are skipped.
            foreach (KeyValuePair<IMelmedexAttributeReference, IMelmedexAttributeReference> keyValuePair in copyBodiesMappingData.SrcToDestAttributeReferences)
            {
                IMelmedexAttributeReference deleteAttributeReference = keyValuePair.Key;
                if (deleteAttributeReference != null)
                {
                    MelmedexAttributeReference melmedexAttributeReference = keyValuePair.Value as MelmedexAttributeReference;
                    if (melmedexAttributeReference != null)
                    {
                        //remove from previous part reference dictionary
                        deleteAttributeReference = referenceDictionary.RemoveAttributeById(deleteAttributeReference.OwnerComponentReference as MelmedexPartReference, deleteAttributeReference.AttributeId);
                        if (deleteAttributeReference != null)
                        {
                            IMelmedexTopologyReference oldTopology = deleteAttributeReference.TopologyReference;
                            // The indexer throws KeyNotFoundException if the attribute's topology
                            // is missing from the copy's topology mapping, so every copied
                            // attribute must sit on copied topology.
                            IMelmedexTopologyReference newTopology = copyBodiesMappingData.SrcToDestTopoReferences[oldTopology];
                            // The new attribute combines the old entry, the copy's attribute COM
                            // object and the copied topology, and is registered under the
                            // destination part.
                            MelmedexAttributeReference newAttributeReference = new MelmedexAttributeReference(_modelManager.ModelManagerQuery, deleteAttributeReference, melmedexAttributeReference.AttributeReferenceCOM, newTopology);
                            referenceDictionary.Add(destPartReference, newAttributeReference);
                        }
                    }
                }
            }
            // Copied references are reported as created, nothing as modified, and the deleted
            // sources as deleted, each sorted by topology type.
            MelmedexTopologyUpdateCollection updateCollection = new MelmedexTopologyUpdateCollection(SortTopologyReferencesByType(mappingTopologyReferences), SortTopologyReferencesByType(new List<IMelmedexTopologyReference>()), SortTopologyReferencesByType(deletedTopologyReferences));
            _modelManager.OnTopologyUpdated(_modelManager, updateCollection);
            // Several moved bodies can come from the same source part; this set makes sure that
            // part is torn down only once.
            HashSet<IMelmedexPartReference> deletedParts = new HashSet<IMelmedexPartReference>();
            foreach (KeyValuePair<IMelmedexTopologyLabel, IMelmedexTopologyReference> bodyLabelPairToBeMoved in bodyLabelsInTopoRefsToBeMoved)
            {
                // The old reference still carries the PartId of the source part after deletion,
                // which is how the source part is found again.
                IMelmedexPartReference oldPartReference = _modelManager.ReferenceManager.GetPartReference((ulong)bodyLabelPairToBeMoved.Value.PartId); // old parent component reference
                ICollection<IMelmedexTopologyReference> bodiesInPart = _modelManagerQuery.PartQuery.GetBodiesInPart(oldPartReference);
                // A source part left without bodies is retired in the order: about-to-be-deleted
                // event, suppression, removal of its part and attribute dictionary entries, then
                // the deleted event.
                if (bodiesInPart.IsEmpty())
                {
                    if (deletedParts.Contains(oldPartReference) == false)
                    {
                        deletedParts.Add(oldPartReference);
                        _modelManager.OnPartAboutToBeDeleted(_modelManager, oldPartReference);
                        _modelManagerEngine.SuppressPart(oldPartReference, true);
                        ConnectivityManager.PartReferenceDictionary.RemoveByPartReference(oldPartReference);
                        ConnectivityManager.PartAttributeReferencesDictionary.RemoveAttributesByPartReference(oldPartReference);
                        _modelManager.OnPartDeleted(_modelManager, oldPartReference);
                    }
                }
                else
                {
                    // The source part still holds other bodies, so only this body's part entry is
                    // removed before it is rebound.
                    ConnectivityManager.PartReferenceDictionary.RemoveEntity(bodyLabelPairToBeMoved.Key.GetMoniker(_modelManager));
                }

                // Every moved body, whichever branch ran, ends up keyed under the destination part
                // by the moniker of its first label.
                ConnectivityManager.PartReferenceDictionary.Add(bodyLabelPairToBeMoved.Key.GetMoniker(_modelManager), destPartReference);
            }
        }

        /// <summary>
        /// Removes shared topology from the specified collection of face groups and edge groups.
        /// </summary>
        /// <param name="deletedFaceGroups">The collection of face groups to be removed.</param>
        /// <param name="deletedEdgeGroups">The collection of edge groups to be removed.</param>
        /// <param name="deletedBeamVertexConnections">The collection of beam vertex connections to be removed.</param>
        public HashSet<IMelmedexTopologyReference> UnShareTopology(ICollection<ISharedTopologyFaceGroup> deletedFaceGroups, ICollection<ISharedTopologyEdgeGroup> deletedEdgeGroups, ICollection<ISharedBeamVertexConnection> deletedBeamVertexConnections)
        {
            // Clusters are built from the groups being removed. Their tables are read from
            // SharedTopologyGroupDictionary, so those tables must still be stored when this method
            // runs.
            Dictionary<MelmedexTopologyLabel, SharingTopologyInfo> dictBodyToSharedBodies = PopulateNomBodyToShareTopoInfoDict(ConnectivityManager.SharedTopologyGroupDictionary, deletedFaceGroups, deletedEdgeGroups, deletedBeamVertexConnections);
            Dictionary<IMelmedexTopologyReference, IDictionary<IMelmedexTopologyReference, HashSet<IMelmedexTopologyLabel>>> dictBodyTopoRefToEntityLabelsByUpstreamBody;
            // Two outputs keyed by shared reference: the body-side references to detach from it,
            // and, per body-side reference, the labels that must follow the new reference the
            // engine creates.
            Dictionary<IMelmedexTopologyReference, ICollection<IMelmedexTopologyReference>> dictUpstreamBodyToBodyTopoRefsNotInSession = GetSharedTopoToBodyToUnShareTopoRefs(dictBodyToSharedBodies, out dictBodyTopoRefToEntityLabelsByUpstreamBody);
            IMelmedexTopologyUpdateCollection updateCollection;
            // For each shared reference, the engine returns a map from each detached old reference
            // to the new reference that replaces it, together with the topology changes.
            IDictionary<IMelmedexTopologyReference, IDictionary<IMelmedexTopologyReference, IMelmedexTopologyReference>> unshareData = _modelManagerEngine.UnShareTopology(dictUpstreamBodyToBodyTopoRefsNotInSession, out updateCollection);
            HashSet<IMelmedexTopologyReference> processedBodyToUnShare = new HashSet<IMelmedexTopologyReference>();
            Dictionary<IMelmedexPartReference, HashSet<IMelmedexTopologyReference>> topoRefsModifiedByEachPart = new Dictionary<IMelmedexPartReference, HashSet<IMelmedexTopologyReference>>();
            foreach (KeyValuePair<IMelmedexTopologyReference, IDictionary<IMelmedexTopologyReference, IMelmedexTopologyReference>> pair in unshareData)
            {
                IMelmedexTopologyReference upstreamBody = pair.Key;
                IDictionary<IMelmedexTopologyReference, HashSet<IMelmedexTopologyLabel>> topoRefsToEntityLabels;
                // Only shared references prepared above are processed; any other entry the engine
                // returns is ignored.
                if (dictBodyTopoRefToEntityLabelsByUpstreamBody.TryGetValue(upstreamBody, out topoRefsToEntityLabels))
                {
                    foreach (KeyValuePair<IMelmedexTopologyReference, HashSet<IMelmedexTopologyLabel>> keyValuePair in topoRefsToEntityLabels)
                    {
                        IMelmedexTopologyReference oldTopologyReference = keyValuePair.Key;
                        // The indexer throws if the engine omitted an old reference, so the engine
                        // result must cover every reference that was handed in.
                        IMelmedexTopologyReference newTopologyReference = pair.Value[oldTopologyReference];
                        foreach (IMelmedexTopologyLabel topologyLabel in keyValuePair.Value)
                        {
                            if (topologyLabel != null)
                            {
                                // Each label is unbound from whatever reference it pointed at,
                                // usually the shared master, and bound to the new reference. Null
                                // labels are skipped.
                                ConnectivityManager.TopologyReferenceDictionary.RemoveByEntityLable(topologyLabel);
                                ConnectivityManager.TopologyReferenceDictionary.Add(topologyLabel, newTopologyReference);
                            }
                        }
                        // All labels now on the new reference are checked. If any of them resolves
                        // to something other than a sketch curve, the new reference is queued for
                        // a geometry refresh under the part of the old reference.
                        ICollection<IMelmedexTopologyLabel> topoLabels = ConnectivityManager.TopologyReferenceDictionary.GetEntitiesByTopologyReference(newTopologyReference);
                        foreach (IMelmedexTopologyLabel melmedexLabel in topoLabels)
                        {
                            IEvaluation eval = MonikerUtilities.MonikerResolve(melmedexLabel.GetMoniker(_modelManager), _modelManager.Document);
                            if (eval != null && !(eval is ISketchCurve))
                            {
                                IMelmedexPartReference partReference = _modelManager.ReferenceManager.GetPartReference(oldTopologyReference.PartId);
                                HashSet<IMelmedexTopologyReference> processedBodies;
                                if (!topoRefsModifiedByEachPart.TryGetValue(partReference, out processedBodies))
                                {
                                    processedBodies = new HashSet<IMelmedexTopologyReference>();
                                    topoRefsModifiedByEachPart.Add(partReference, processedBodies);
                                }
                                processedBodies.Add(newTopologyReference);
                            }
                        }
                        // The returned set holds the old body-side references that were replaced,
                        // including those whose labels did not trigger a refresh.
                        processedBodyToUnShare.Add(oldTopologyReference);
                    }
                }
            }
            // Attribute propagation runs after the labels have moved, because the propagators
            // receive the labels that now live on the new references.
            PropogateAttributesUnShares(dictBodyTopoRefToEntityLabelsByUpstreamBody);
            // The engine's own change report is published before the per-part geometry refresh
            // below.
            _modelManager.OnTopologyUpdated(_modelManager, updateCollection);
            foreach (KeyValuePair<IMelmedexPartReference, HashSet<IMelmedexTopologyReference>> pair in topoRefsModifiedByEachPart)
            {
                MelmedexTopologyReferenceChangeCollection changeCollection = new MelmedexTopologyReferenceChangeCollection(_modelManager.ModelManagerQuery);
                foreach (IMelmedexTopologyReference bodyTopoRef in pair.Value)
                {
                    changeCollection.ModifiedReferences.Add(bodyTopoRef);
                }
                // The component transform is read as a flat array of at least sixteen values, and
                // the values are passed to Matrix in the same order.
                double[] transformation = _modelManager.QueryHelper.GetComponentTransform(pair.Key);
                Matrix transform = new Matrix(transformation[0], transformation[1], transformation[2], transformation[3], transformation[4], transformation[5], transformation[6], transformation[7], transformation[8], transformation[9], transformation[10], transformation[11], transformation[12], transformation[13], transformation[14], transformation[15]);
                // One updater per part, built with that part's transform, so geometry details are
                // computed for that part.
                MelmedexBRepUpdater brepUpdater = new MelmedexBRepUpdater(_modelManager, _modelManager.Document, transform);
                foreach (IMelmedexTopologyReference modifiedTopoRef in pair.Value)
                {
                    MelmedexTopologyReference topologyReference = modifiedTopoRef as MelmedexTopologyReference;
                    if (topologyReference != null)
                    {
                        Melmedex.Common.Interop.MelmedexBRepTypes.eABrTopoType topoType;
                        // These initial values are overwritten by the out parameters of
                        // GetGeomDetails on the next call.
                        uint topoId = 0, numVertices = 0;
                        Melmedex.Common.Interop.MelmedexBRep.IABrEvaluator evaluator = null;
                        int[] vertexIndices = null;
                        double[] parameters = null;
                        brepUpdater.GetGeomDetails(topologyReference.TopologyReferenceCOM, out topoType, out topoId, out vertexIndices, out numVertices, out parameters, out evaluator);
                        // The engine's cell record for each modified reference is refreshed from
                        // the type, id, vertex indices, parameters and evaluator computed by the
                        // updater.
                        _modelManager.ModelManagerEngine.UpdateTopoCellInfo(pair.Key, topologyReference, topoType, topoId, vertexIndices, numVertices, parameters, evaluator);
                    }
                }
                // The refreshed references are published as modified only, once per part, after
                // their cell info has been updated.
                PublishTopologyChangedNotifications(changeCollection);
            }
            return processedBodyToUnShare;
        }

        /// <summary>
        /// Splits references into faces, edges, vertices and bodies for a
        /// MelmedexTopologyCollection, in that argument order. Repeats are dropped, and references
        /// of any other type are left out. For example, [faceA, edgeB, faceA] gives faces {faceA}
        /// and edges {edgeB}.
        /// </summary>
        private void SortTopologyReferencesByType(ICollection<IMelmedexTopologyReference> topologyReferences, out IMelmedexTopologyCollection topologyChanges)
        {
            List<IMelmedexTopologyReference> confacecollection = new List<IMelmedexTopologyReference>();
            List<IMelmedexTopologyReference> coneincollection = new List<IMelmedexTopologyReference>();
            List<IMelmedexTopologyReference> conpointcollection = new List<IMelmedexTopologyReference>();
            List<IMelmedexTopologyReference> nondesigncollection = new List<IMelmedexTopologyReference>();
            HashSet<IMelmedexTopologyReference> addedTopologyReferences = new HashSet<IMelmedexTopologyReference>();
            foreach (IMelmedexTopologyReference topoRef in topologyReferences)
            {
                // HashSet.Add returns false for a reference already seen, which keeps each
                // reference in only one list, once.
                if (addedTopologyReferences.Add(topoRef))
                {
                    switch (topoRef.TopologyType)
                    {
                        case eTopologyType.TopoVertex:
                            conpointcollection.Add(topoRef);
                            break;
                        case eTopologyType.TopoEdge:
                            coneincollection.Add(topoRef);
                            break;
                        case eTopologyType.TopoFace:
                            confacecollection.Add(topoRef);
                            break;
                        case eTopologyType.TopoBody:
                            nondesigncollection.Add(topoRef);
                            break;
                    }
                }
            }
            topologyChanges = new MelmedexTopologyCollection(confacecollection, coneincollection, conpointcollection, nondesigncollection);
        }

        /// <summary>
        /// Sorts the created, modified and deleted references of a change collection by type and
        /// raises a single topology-updated event with the result.
        /// </summary>
        private void PublishTopologyChangedNotifications(IMelmedexTopologyReferenceChangeCollection resultantChangeTopology)
        {
            IMelmedexTopologyCollection createdTopo;
            SortTopologyReferencesByType(resultantChangeTopology.CreatedReferences, out createdTopo);
            IMelmedexTopologyCollection modifiedTopo;
            SortTopologyReferencesByType(resultantChangeTopology.ModifiedReferences, out modifiedTopo);
            IMelmedexTopologyCollection deletedTopo;
            SortTopologyReferencesByType(resultantChangeTopology.DeletedReferences, out deletedTopo);
            MelmedexTopologyUpdateCollection updateCollection = new MelmedexTopologyUpdateCollection(createdTopo, modifiedTopo, deletedTopo);
            _modelManager.OnTopologyUpdated(_modelManager, updateCollection);
        }

        /// <summary>
        /// Same type split as the out-parameter overload, but returns the collection;
        /// MoveBodiesToPart uses this form.
        /// </summary>
        private IMelmedexTopologyCollection SortTopologyReferencesByType(ICollection<IMelmedexTopologyReference> topologyReferences)
        {
            List<IMelmedexTopologyReference> confacecollection = new List<IMelmedexTopologyReference>();
            List<IMelmedexTopologyReference> coneincollection = new List<IMelmedexTopologyReference>();
            List<IMelmedexTopologyReference> conpointcollection = new List<IMelmedexTopologyReference>();
            List<IMelmedexTopologyReference> nondesigncollection = new List<IMelmedexTopologyReference>();
            HashSet<IMelmedexTopologyReference> addedTopologyReferences = new HashSet<IMelmedexTopologyReference>();
            foreach (IMelmedexTopologyReference topoRef in topologyReferences)
            {
                if (addedTopologyReferences.Add(topoRef))
                {
                    switch (topoRef.TopologyType)
                    {
                        case eTopologyType.TopoVertex:
                            conpointcollection.Add(topoRef);
                            break;

                        case eTopologyType.TopoEdge:
                            coneincollection.Add(topoRef);
                            break;

                        case eTopologyType.TopoFace:
                            confacecollection.Add(topoRef);
                            break;

                        case eTopologyType.TopoBody:
                            nondesigncollection.Add(topoRef);
                            break;
                    }
                }
            }
            return new MelmedexTopologyCollection(confacecollection, coneincollection, conpointcollection, nondesigncollection);
        }

        /// <summary>
        /// For each shared reference, the labels of all its detached bodies are pooled into one
        /// set, and named-selection, alignment and thickness data are all told about that set.
        /// </summary>
        private void PropogateAttributesUnShares(Dictionary<IMelmedexTopologyReference, IDictionary<IMelmedexTopologyReference, HashSet<IMelmedexTopologyLabel>>> sharedTopoRefToBodyTopRefToEntityLabel)
        {
            foreach (KeyValuePair<IMelmedexTopologyReference, IDictionary<IMelmedexTopologyReference, HashSet<IMelmedexTopologyLabel>>> sharedTopoToBodyPair in sharedTopoRefToBodyTopRefToEntityLabel)
            {
                IMelmedexTopologyReference sharedTopoReference = sharedTopoToBodyPair.Key;
                HashSet<IMelmedexTopologyLabel> melmedexTopologyLabels = new HashSet<IMelmedexTopologyLabel>();
                foreach (var bodyPair in sharedTopoToBodyPair.Value)
                {
                    melmedexTopologyLabels.AddRange(bodyPair.Value);
                }
                _modelManager.SupplementalDataManager.MelmedexNamedSelectionData.PropogateNSAttributesAfterUnShare(sharedTopoReference, melmedexTopologyLabels);
                _modelManager.SupplementalDataManager.MelmedexCrossSectionData.PropogateAllignmentAttributesAfterUnShare(sharedTopoReference, melmedexTopologyLabels);
                _modelManager.SupplementalDataManager.MelmedexThicknessData.PropogateThicknessAttributesAfterUnShare(sharedTopoReference, melmedexTopologyLabels);
            }
        }

        /// <summary>
        /// Builds the unshare input for each cluster once. Face and edge groups map their master
        /// reference to the bodies that own it; vertices at the ends of shared edges and beam
        /// vertex connections are added afterwards, and entries for the same vertex are merged. The
        /// out dictionary records which labels belong to each body under each shared reference.
        /// </summary>
        private Dictionary<IMelmedexTopologyReference, ICollection<IMelmedexTopologyReference>> GetSharedTopoToBodyToUnShareTopoRefs(Dictionary<MelmedexTopologyLabel, SharingTopologyInfo> dictBodyToSharedBodies, out Dictionary<IMelmedexTopologyReference, IDictionary<IMelmedexTopologyReference, HashSet<IMelmedexTopologyLabel>>> sharedTopoRefToBodyTopoRefToTopoLabel)
        {
            IMelmedexTopologyReferenceDictionary topologyReferenceDictionary = _modelManager.ConnectivityManager.TopologyReferenceDictionary;
            Dictionary<IMelmedexTopologyReference, ICollection<IMelmedexTopologyReference>> sharedTopoRefToBodyTopoRef = new Dictionary<IMelmedexTopologyReference, ICollection<IMelmedexTopologyReference>>();
            sharedTopoRefToBodyTopoRefToTopoLabel = new Dictionary<IMelmedexTopologyReference, IDictionary<IMelmedexTopologyReference, HashSet<IMelmedexTopologyLabel>>>();
            foreach (KeyValuePair<MelmedexTopologyLabel, SharingTopologyInfo> pair in dictBodyToSharedBodies)
            {
                SharingTopologyInfo sharedInfo = pair.Value;
                // Many keys point to one cluster; the flag set on the info object keeps its groups
                // from being added twice, which Dictionary.Add below would reject.
                if (sharedInfo.IsProcessed == false)
                {
                    sharedInfo.IsProcessed = true;
                    // setting up the mapping from original bodyTopoList to master body
                    foreach (ISharedTopologyFaceGroup faceGroupInOriginalBody in sharedInfo.SharedFaceGroups)
                    {
                        // The group's table maps body labels to shared entity labels. Sharing
                        // rebound every shared label to the master reference, so the first value
                        // is enough to find it.
                        IDictionary<IMelmedexTopologyLabel, IMelmedexTopologyLabel> sharedEntityLabels = ConnectivityManager.SharedTopologyGroupDictionary.GetSharedEntityLabels(new MelmedexMonikerLabel(faceGroupInOriginalBody.Moniker));
                        IMelmedexTopologyReference referenceInMasterBody = topologyReferenceDictionary.GetTopologyReferenceByEntity(sharedEntityLabels.First().Value);
                        // Only bodies that still own the master face are candidates for detaching;
                        // if there are none, the group adds nothing.
                        ICollection<IMelmedexTopologyReference> bodyTopoRefs = _modelManagerQuery.TopologyQuery.GetOwnerBodies(referenceInMasterBody);
                        if (bodyTopoRefs.IsEmpty() == false)
                        {
                            ICollection<IMelmedexTopologyReference> collectionToBeShared = new List<IMelmedexTopologyReference>();
                            IDictionary<IMelmedexTopologyReference, HashSet<IMelmedexTopologyLabel>> entityLabelsByTopoRef = new Dictionary<IMelmedexTopologyReference, HashSet<IMelmedexTopologyLabel>>();
                            foreach (KeyValuePair<IMelmedexTopologyLabel, IMelmedexTopologyLabel> keyValue in sharedEntityLabels)
                            {
                                // Each table key is a body label. Example: table {A→fA, B→fB} with
                                // owners {refA, refB} yields refs [refA, refB] and labels
                                // {refA:{fA}, refB:{fB}}, so fA and fB follow their body's new
                                // face.
                                IMelmedexTopologyReference faceTopoRef = topologyReferenceDictionary.GetTopologyReferenceByEntity(keyValue.Key);
                                if (faceTopoRef != null && bodyTopoRefs.Contains(faceTopoRef))
                                {
                                    collectionToBeShared.Add(faceTopoRef);
                                    HashSet<IMelmedexTopologyLabel> entityLabels;
                                    if (!entityLabelsByTopoRef.TryGetValue(faceTopoRef, out entityLabels))
                                    {
                                        entityLabels = new HashSet<IMelmedexTopologyLabel>();
                                        entityLabelsByTopoRef.Add(faceTopoRef, entityLabels);
                                    }
                                    entityLabels.Add(keyValue.Value);
                                }
                            }
                            // Add throws on a repeated key, so within one pass each master
                            // reference must come from only one face or edge group.
                            sharedTopoRefToBodyTopoRef.Add(referenceInMasterBody, collectionToBeShared);
                            sharedTopoRefToBodyTopoRefToTopoLabel.Add(referenceInMasterBody, entityLabelsByTopoRef);
                        }
                    }

                    // setting up the mapping from original bodyTopoList to master body
                    foreach (ISharedTopologyEdgeGroup edgeGroupInOriginalBody in sharedInfo.SharedEdgeGroups)
                    {
                        // Same construction as the face groups, keyed by the master edge
                        // reference, with the edge's owner bodies as candidates.
                        IDictionary<IMelmedexTopologyLabel, IMelmedexTopologyLabel> sharedEntityLabels = ConnectivityManager.SharedTopologyGroupDictionary.GetSharedEntityLabels(new MelmedexMonikerLabel(edgeGroupInOriginalBody.Moniker));
                        IMelmedexTopologyReference referenceInMasterBody = topologyReferenceDictionary.GetTopologyReferenceByEntity(sharedEntityLabels.First().Value);
                        ICollection<IMelmedexTopologyReference> bodyTopoRefs = _modelManagerQuery.TopologyQuery.GetOwnerBodies(referenceInMasterBody);
                        if (bodyTopoRefs.IsEmpty() == false)
                        {
                            ICollection<IMelmedexTopologyReference> collectionToBeShared = new List<IMelmedexTopologyReference>();
                            IDictionary<IMelmedexTopologyReference, HashSet<IMelmedexTopologyLabel>> entityLabelsByTopoRef = new Dictionary<IMelmedexTopologyReference, HashSet<IMelmedexTopologyLabel>>();
                            foreach (KeyValuePair<IMelmedexTopologyLabel, IMelmedexTopologyLabel> keyValue in sharedEntityLabels)
                            {
                                IMelmedexTopologyReference edgeTopoRef = topologyReferenceDictionary.GetTopologyReferenceByEntity(keyValue.Key);
                                if (edgeTopoRef != null && bodyTopoRefs.Contains(edgeTopoRef))
                                {
                                    collectionToBeShared.Add(edgeTopoRef);
                                    HashSet<IMelmedexTopologyLabel> entityLabels;
                                    if (!entityLabelsByTopoRef.TryGetValue(edgeTopoRef, out entityLabels))
                                    {
                                        entityLabels = new HashSet<IMelmedexTopologyLabel>();
                                        entityLabelsByTopoRef.Add(edgeTopoRef, entityLabels);
                                    }
                                    entityLabels.Add(keyValue.Value);
                                }
                            }
                            sharedTopoRefToBodyTopoRef.Add(referenceInMasterBody, collectionToBeShared);
                            sharedTopoRefToBodyTopoRefToTopoLabel.Add(referenceInMasterBody, entityLabelsByTopoRef);
                        }
                    }

                    // setting up the mapping from original bodyTopoList to master body
                    IMelmedexTopologyLabelEqualityComparer itemComparer = new IMelmedexTopologyLabelEqualityComparer();
                    // Second walk over the same edge groups, now for the two vertices of each
                    // master edge. This runs after all edges of the cluster are keyed, so the test
                    // below can see them.
                    foreach (ISharedTopologyEdgeGroup edgeGroupInOriginalBody in sharedInfo.SharedEdgeGroups)
                    {
                        IDictionary<IMelmedexTopologyLabel, IMelmedexTopologyLabel> sharedEntityLabels = ConnectivityManager.SharedTopologyGroupDictionary.GetSharedEntityLabels(new MelmedexMonikerLabel(edgeGroupInOriginalBody.Moniker));
                        IMelmedexTopologyReference referenceInMasterBody = topologyReferenceDictionary.GetTopologyReferenceByEntity(sharedEntityLabels.First().Value);
                        foreach (IMelmedexTopologyReference vertexTopoRef in _modelManagerQuery.TopologyQuery.GetEdgeVertices(referenceInMasterBody))
                        {
                            // All edges that meet at this vertex are checked to decide whether the
                            // vertex can be split fully.
                            ICollection<IMelmedexTopologyReference> vertexEdges = _modelManagerQuery.TopologyQuery.GetVertexEdges(vertexTopoRef);
                            HashSet<IMelmedexTopologyReference> collectionToBeShared = new HashSet<IMelmedexTopologyReference>();
                            bool shouldPropagate = true;
                            // only need to propagate the atts when all the vertices' edges are shared
                            foreach (IMelmedexTopologyReference edgeReference in vertexEdges)
                            {
                                // An edge owned by more than one body that is not being unshared
                                // keeps the vertex shared. Its owner bodies are collected so that
                                // they are not detached in the else branch.
                                if (_modelManagerQuery.TopologyQuery.GetOwnerBodies(edgeReference).Count > 1 && sharedTopoRefToBodyTopoRef.ContainsKey(edgeReference) == false)
                                {
                                    shouldPropagate = false;
                                    collectionToBeShared.AddRange(_modelManagerQuery.TopologyQuery.GetOwnerBodies(edgeReference));
                                }
                            }
                            if (shouldPropagate)
                            {
                                // Full treatment: every body that owns the vertex is a candidate
                                // for detaching.
                                ICollection<IMelmedexTopologyReference> originalBodyCollection = _modelManagerQuery.TopologyQuery.GetOwnerBodies(vertexTopoRef);
                                if (!originalBodyCollection.IsEmpty())
                                {
                                    ICollection<IMelmedexTopologyReference> topoRefsByTopoRef = new List<IMelmedexTopologyReference>();
                                    IDictionary<IMelmedexTopologyReference, HashSet<IMelmedexTopologyLabel>> entityLabelsByTopoRef = new Dictionary<IMelmedexTopologyReference, HashSet<IMelmedexTopologyLabel>>();
                                    ICollection<IMelmedexTopologyLabel> vertexLabels = topologyReferenceDictionary.GetEntitiesByTopologyReference(vertexTopoRef);
                                    // A vertex carrying any beam point label is skipped entirely
                                    // in this edge-vertex pass.
                                    bool isBeamTopology = false;
                                    foreach (IMelmedexTopologyLabel vertexLabel in vertexLabels)
                                    {
                                        if (vertexLabel is MelmedexBeamDerivedPointLabel || vertexLabel is MelmedexBeamSegmentPointLabel)
                                        {
                                            isBeamTopology = true;
                                            break;
                                        }
                                    }

                                    if (!isBeamTopology)
                                    {
                                        foreach (IMelmedexTopologyLabel vertexLabel in vertexLabels)
                                        {
                                            // find out the bodies that the vertex belongs to
                                            IMelmedexTopologyReference topoRef = null;
                                            // A vertex connection set label is attached to the
                                            // body of the first of its edges that resolves in the
                                            // document.
                                            if (vertexLabel is MelmedexVertexConnectionSetLabel)
                                            {
                                                foreach (MelmedexVertexConnection vertexConnection in (vertexLabel as MelmedexVertexConnectionSetLabel).VertexConnections)
                                                {
                                                    INominalEdge nominalEdge = MonikerUtilities.MonikerResolve(vertexConnection.EdgeMoniker, _modelManager.Document) as INominalEdge;
                                                    if (nominalEdge != null)
                                                    {
                                                        topoRef = topologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(nominalEdge.Parent.Moniker));
                                                        break;
                                                    }
                                                }
                                            }
                                            else if (vertexLabel is MelmedexBeamDerivedPointLabel || vertexLabel is MelmedexBeamSegmentPointLabel)
                                            {
                                                // find the beam body that contains the vertex, only beam solid bodies can contain the vertex
                                                bool find = false;
                                                foreach (IMelmedexTopologyReference topoReference in originalBodyCollection)
                                                {
                                                    IBeam beam = MonikerUtilities.MonikerResolve((topologyReferenceDictionary.GetEntitiesByTopologyReference(topoReference).FirstOrDefault() as MelmedexMonikerLabel).GetMoniker(_modelManager), _modelManager.Document) as IBeam;
                                                    if (beam != null)
                                                    {
                                                        MelmedexBeamTopologyLabels beamTopologyLables = MelmedexBeamUtilities.GetBeamTopologyLabels(_modelManager, beam);
                                                        if (itemComparer.Equals(beamTopologyLables.StartPointLabel, vertexLabel) == true)
                                                        {
                                                            find = true;
                                                        }
                                                        else
                                                        {
                                                            if (itemComparer.Equals(beamTopologyLables.EndPointLabel, vertexLabel) == true)
                                                            {
                                                                find = true;
                                                            }
                                                        }
                                                        if (find)
                                                        {
                                                            topoRef = topoReference;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            else if (vertexLabel is MelmedexDegenerativeVertexLabel)
                                            {
                                                // A degenerate vertex label is attached to the body
                                                // of the face it lies on, found through the face's
                                                // parent moniker.
                                                INominalFace nominalFace = MonikerUtilities.MonikerResolve((vertexLabel as MelmedexDegenerativeVertexLabel).NominalFaceMoniker, _modelManager.Document) as INominalFace;
                                                if (nominalFace != null)
                                                {
                                                    topoRef = topologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(nominalFace.Parent.Moniker));
                                                }
                                            }

                                            if (topoRef != null)
                                            {
                                                HashSet<IMelmedexTopologyLabel> entityLabels;
                                                if (!entityLabelsByTopoRef.TryGetValue(topoRef, out entityLabels))
                                                {
                                                    entityLabels = new HashSet<IMelmedexTopologyLabel>();
                                                    entityLabelsByTopoRef.Add(topoRef, entityLabels);
                                                }
                                                entityLabels.Add(vertexLabel);
                                                topoRefsByTopoRef.Add(topoRef);
                                            }
                                        }

                                        // After label matching, every owner body of the vertex is
                                        // also added through AddUnique, so bodies without a
                                        // matched label are detached too.
                                        topoRefsByTopoRef.AddUnique(originalBodyCollection);
                                        ICollection<IMelmedexTopologyReference> insertedCollection;

                                        // A vertex shared by two unshared edges is reached twice;
                                        // the second visit merges its bodies and labels into the
                                        // existing entry instead of adding a duplicate key.
                                        if (sharedTopoRefToBodyTopoRef.TryGetValue(vertexTopoRef, out insertedCollection))
                                        {
                                            insertedCollection.AddUnique(topoRefsByTopoRef);
                                            foreach (var labelPair in entityLabelsByTopoRef)
                                            {
                                                HashSet<IMelmedexTopologyLabel> entityLabels;
                                                if (!sharedTopoRefToBodyTopoRefToTopoLabel[vertexTopoRef].TryGetValue(labelPair.Key, out entityLabels))
                                                {
                                                    entityLabels = new HashSet<IMelmedexTopologyLabel>();
                                                    sharedTopoRefToBodyTopoRefToTopoLabel[vertexTopoRef].Add(labelPair.Key, entityLabels);
                                                }
                                                entityLabels.AddRange(labelPair.Value);
                                            }
                                        }
                                        else
                                        {
                                            sharedTopoRefToBodyTopoRef.Add(vertexTopoRef, topoRefsByTopoRef);
                                            sharedTopoRefToBodyTopoRefToTopoLabel.Add(vertexTopoRef, entityLabelsByTopoRef);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Partial treatment: only bodies reached through vertex connection
                                // labels are detached, and bodies still joined by a shared edge
                                // are kept out. Unlike the full branch, the remaining owner bodies
                                // are not added.
                                ICollection<IMelmedexTopologyReference> ownerBodies = _modelManagerQuery.TopologyQuery.GetOwnerBodies(vertexTopoRef);
                                ICollection<IMelmedexTopologyReference> unsharedBodyTopoRefs = new List<IMelmedexTopologyReference>();
                                IDictionary<IMelmedexTopologyReference, HashSet<IMelmedexTopologyLabel>> entityLabelsByTopoRef = new Dictionary<IMelmedexTopologyReference, HashSet<IMelmedexTopologyLabel>>();
                                if (!ownerBodies.IsEmpty())
                                {
                                    ICollection<IMelmedexTopologyLabel> vertexLabels = topologyReferenceDictionary.GetEntitiesByTopologyReference(vertexTopoRef);
                                    IMelmedexTopologyReference topoRef = null;
                                    foreach (IMelmedexTopologyLabel vertexLabel in vertexLabels)
                                    {
                                        topoRef = null;
                                        if (vertexLabel is MelmedexVertexConnectionSetLabel)
                                        {
                                            foreach (MelmedexVertexConnection vertexConnection in (vertexLabel as MelmedexVertexConnectionSetLabel).VertexConnections)
                                            {
                                                INominalEdge nominalEdge = MonikerUtilities.MonikerResolve(vertexConnection.EdgeMoniker, _modelManager.Document) as INominalEdge;
                                                if (nominalEdge != null)
                                                {
                                                    topoRef = topologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(nominalEdge.Parent.Moniker));
                                                    break;
                                                }
                                            }
                                        }

                                        // topoRef is reset for each label, so a label that is not
                                        // a vertex connection is not attached to any body here.
                                        if (topoRef != null && !collectionToBeShared.Contains(topoRef))
                                        {
                                            HashSet<IMelmedexTopologyLabel> entityLabels;
                                            if (!entityLabelsByTopoRef.TryGetValue(topoRef, out entityLabels))
                                            {
                                                entityLabels = new HashSet<IMelmedexTopologyLabel>();
                                                entityLabelsByTopoRef.Add(topoRef, entityLabels);
                                            }
                                            entityLabels.Add(vertexLabel);
                                            unsharedBodyTopoRefs.Add(topoRef);
                                        }
                                    }

                                    ICollection<IMelmedexTopologyReference> insertedCollection;
                                    // Merges into an entry for the same vertex created earlier, in
                                    // the same way as the full branch.
                                    if (sharedTopoRefToBodyTopoRef.TryGetValue(vertexTopoRef, out insertedCollection))
                                    {
                                        insertedCollection.AddUnique(unsharedBodyTopoRefs);
                                        foreach (var labelPair in entityLabelsByTopoRef)
                                        {
                                            HashSet<IMelmedexTopologyLabel> entityLabels;
                                            if (!sharedTopoRefToBodyTopoRefToTopoLabel[vertexTopoRef].TryGetValue(labelPair.Key, out entityLabels))
                                            {
                                                entityLabels = new HashSet<IMelmedexTopologyLabel>();
                                                sharedTopoRefToBodyTopoRefToTopoLabel[vertexTopoRef].Add(labelPair.Key, entityLabels);
                                            }
                                            entityLabels.AddRange(labelPair.Value);
                                        }
                                    }
                                    else
                                    {
                                        sharedTopoRefToBodyTopoRef.Add(vertexTopoRef, unsharedBodyTopoRefs);
                                        sharedTopoRefToBodyTopoRefToTopoLabel.Add(vertexTopoRef, entityLabelsByTopoRef);
                                    }
                                }
                            }
                        }
                    }
                    // setting up the mapping from original bodyTopoList to master body
                    foreach (ISharedBeamVertexConnection beamVertexConnectionInOriginalBody in sharedInfo.SharedBeamVertexConnections)
                    {
                        // Each beam vertex connection's master is the shared vertex reference,
                        // found through any shared label as with the groups above.
                        IDictionary<IMelmedexTopologyLabel, IMelmedexTopologyLabel> sharedEntityLabels = ConnectivityManager.SharedTopologyGroupDictionary.GetSharedEntityLabels(new MelmedexMonikerLabel(beamVertexConnectionInOriginalBody.Moniker));
                        IMelmedexTopologyReference referenceInMasterBody = topologyReferenceDictionary.GetTopologyReferenceByEntity(sharedEntityLabels.First().Value);
                        ICollection<IMelmedexTopologyReference> bodyTopoRefs = new List<IMelmedexTopologyReference>();
                        IDictionary<IMelmedexTopologyReference, HashSet<IMelmedexTopologyLabel>> entityLabelsByTopoRef = new Dictionary<IMelmedexTopologyReference, HashSet<IMelmedexTopologyLabel>>();
                        ICollection<IMelmedexTopologyLabel> vertexLabels = topologyReferenceDictionary.GetEntitiesByTopologyReference(referenceInMasterBody);
                        // The candidates are every body that owns the shared vertex.
                        ICollection<IMelmedexTopologyReference> originalBodyCollection = _modelManagerQuery.TopologyQuery.GetOwnerBodies(referenceInMasterBody);
                        foreach (IMelmedexTopologyLabel vertexLabel in vertexLabels)
                        {
                            // find out the bodies that the vertex belongs to
                            IMelmedexTopologyReference topoRef = null;
                            if (vertexLabel is MelmedexVertexConnectionSetLabel)
                            {
                                foreach (MelmedexVertexConnection vertexConnection in (vertexLabel as MelmedexVertexConnectionSetLabel).VertexConnections)
                                {
                                    INominalEdge nominalEdge = MonikerUtilities.MonikerResolve(vertexConnection.EdgeMoniker, _modelManager.Document) as INominalEdge;
                                    if (nominalEdge != null)
                                    {
                                        topoRef = topologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(nominalEdge.Parent.Moniker));
                                        break;
                                    }
                                }
                            }
                            else if (vertexLabel is MelmedexBeamDerivedPointLabel || vertexLabel is MelmedexBeamSegmentPointLabel)
                            {
                                // find the beam body that contains the vertex, only beam solid bodies can contain the vertex
                                bool find = false;
                                // Beam point labels are matched by resolving each owner body's
                                // first label to a beam and comparing the vertex label with that
                                // beam's start and end point labels using the label comparer. The
                                // first beam that matches owns the label.
                                foreach (IMelmedexTopologyReference topoReference in originalBodyCollection)
                                {
                                    IBeam tempObject = MonikerUtilities.MonikerResolve((topologyReferenceDictionary.GetEntitiesByTopologyReference(topoReference).FirstOrDefault() as MelmedexMonikerLabel).GetMoniker(_modelManager), _modelManager.Document) as IBeam;
                                    if (tempObject != null)
                                    {
                                        MelmedexBeamTopologyLabels beamTopoLbl = MelmedexBeamUtilities.GetBeamTopologyLabels(_modelManager, tempObject);
                                        if (itemComparer.Equals(beamTopoLbl.StartPointLabel, vertexLabel) == true)
                                        {
                                            find = true;
                                        }
                                        else
                                        {
                                            if (itemComparer.Equals(beamTopoLbl.EndPointLabel, vertexLabel) == true)
                                            {
                                                find = true;
                                            }
                                        }
                                        if (find)
                                        {
                                            topoRef = topoReference;
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (vertexLabel is MelmedexDegenerativeVertexLabel)
                            {
                                INominalFace nominalFace = MonikerUtilities.MonikerResolve((vertexLabel as MelmedexDegenerativeVertexLabel).NominalFaceMoniker, _modelManager.Document) as INominalFace;
                                if (nominalFace != null)
                                {
                                    topoRef = topologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(nominalFace.Parent.Moniker));
                                }
                            }
                            if (topoRef != null)
                            {
                                HashSet<IMelmedexTopologyLabel> entityLabels;
                                if (!entityLabelsByTopoRef.TryGetValue(topoRef, out entityLabels))
                                {
                                    entityLabels = new HashSet<IMelmedexTopologyLabel>();
                                    entityLabelsByTopoRef.Add(topoRef, entityLabels);
                                }
                                entityLabels.Add(vertexLabel);
                                bodyTopoRefs.Add(topoRef);
                            }
                        }
                        // Every owner body is added after matching, so owners without a matched
                        // label are detached as well.
                        bodyTopoRefs.AddUnique(originalBodyCollection);
                        ICollection<IMelmedexTopologyReference> insertedCollection;

                        // A connection whose vertex already appeared, from an edge end or another
                        // connection, adds its bodies and labels to that entry.
                        if (sharedTopoRefToBodyTopoRef.TryGetValue(referenceInMasterBody, out insertedCollection))
                        {
                            insertedCollection.AddUnique(bodyTopoRefs);
                            foreach (var labelPair in entityLabelsByTopoRef)
                            {
                                HashSet<IMelmedexTopologyLabel> entityLabels;
                                if (!sharedTopoRefToBodyTopoRefToTopoLabel[referenceInMasterBody].TryGetValue(labelPair.Key, out entityLabels))
                                {
                                    entityLabels = new HashSet<IMelmedexTopologyLabel>();
                                    sharedTopoRefToBodyTopoRefToTopoLabel[referenceInMasterBody].Add(labelPair.Key, entityLabels);
                                }
                                entityLabels.AddRange(labelPair.Value);
                            }
                        }
                        else
                        {
                            sharedTopoRefToBodyTopoRef.Add(referenceInMasterBody, bodyTopoRefs);
                            sharedTopoRefToBodyTopoRefToTopoLabel.Add(referenceInMasterBody, entityLabelsByTopoRef);
                        }
                    }
                }
            }
            return sharedTopoRefToBodyTopoRef;
        }

        /// <summary>
        /// Keeps only the first shared entity per body. For example, two faces of body A in one
        /// face group leave just the first face's label under A.
        /// </summary>
        private static void AddBodyToSharedEntityTable(IDictionary<IMelmedexTopologyLabel, IMelmedexTopologyLabel> bodyToSharedEntityLabels, IMelmedexTopologyLabel bodyLabel, IMelmedexTopologyLabel sharedEntityLabel)
        {
            if (!bodyToSharedEntityLabels.ContainsKey(bodyLabel))
            {
                bodyToSharedEntityLabels.Add(bodyLabel, sharedEntityLabel);
            }
        }

        /// <summary>
        /// Store Shared Topology Info
        /// </summary>
        public static void StoreSharedTopologyInfo(CyroTra modelManager, ICollection<ISharedTopologyFaceGroup> createFaceGroups, ICollection<ISharedTopologyEdgeGroup> createdEdgeGroups, ICollection<ISharedBeamVertexConnection> createdBeamVertexConnections)
        {
            foreach (ISharedTopologyFaceGroup group in createFaceGroups)
            {
                // The face table uses the default comparer, while the edge and connection tables
                // use IMelmedexTopologyLabelEqualityComparer, so duplicate detection between body
                // labels can differ between them.
                IDictionary<IMelmedexTopologyLabel, IMelmedexTopologyLabel> bodyToSharedEntityLabels = new Dictionary<IMelmedexTopologyLabel, IMelmedexTopologyLabel>();
                // Each face is keyed by its parent body's moniker and stores the face's own
                // moniker as the shared entity label.
                foreach (INominalFace nomFace in group.Faces)
                {
                    AddBodyToSharedEntityTable(bodyToSharedEntityLabels, new MelmedexMonikerLabel(nomFace.Parent.Moniker), new MelmedexMonikerLabel(nomFace.Moniker));
                }
                // The table is stored under the group's moniker, which is how the populate,
                // mapping and unshare steps find it again.
                modelManager.ConnectivityManager.SharedTopologyGroupDictionary.Add(new MelmedexMonikerLabel(group.Moniker), bodyToSharedEntityLabels);
            }
            foreach (ISharedTopologyEdgeGroup group in createdEdgeGroups)
            {
                IDictionary<IMelmedexTopologyLabel, IMelmedexTopologyLabel> bodyToSharedEntityLabels = new Dictionary<IMelmedexTopologyLabel, IMelmedexTopologyLabel>(new IMelmedexTopologyLabelEqualityComparer());
                foreach (INominalEdge nomEdge in group.Edges)
                {
                    AddBodyToSharedEntityTable(bodyToSharedEntityLabels, new MelmedexMonikerLabel(nomEdge.Parent.Moniker), new MelmedexMonikerLabel(nomEdge.Moniker));
                }
                // A beam is its own body key, and its edge label is the shared entity.
                foreach (IBeam beam in group.Beams)
                {
                    MelmedexBeamTopologyLabels topologyLabels = MelmedexBeamUtilities.GetBeamTopologyLabels(modelManager, beam);
                    AddBodyToSharedEntityTable(bodyToSharedEntityLabels, new MelmedexMonikerLabel(beam.Moniker), topologyLabels.EdgeLabel);
                }
                modelManager.ConnectivityManager.SharedTopologyGroupDictionary.Add(new MelmedexMonikerLabel(group.Moniker), bodyToSharedEntityLabels);
            }
            foreach (ISharedBeamVertexConnection connection in createdBeamVertexConnections)
            {
                IDictionary<IMelmedexTopologyLabel, IMelmedexTopologyLabel> bodyToSharedEntityLabels = new Dictionary<IMelmedexTopologyLabel, IMelmedexTopologyLabel>(new IMelmedexTopologyLabelEqualityComparer());
                foreach (IEvaluation evalEntity in connection.GetSharedEntities())
                {
                    if (evalEntity is IBeamPoint)
                    {
                        IBeamPoint entity = evalEntity as IBeamPoint;
                        MelmedexBeamTopologyLabels topologyLabels = MelmedexBeamUtilities.GetBeamTopologyLabels(modelManager, entity.Parent);
                        // The beam's first end point is treated as the start, matching
                        // StartPointLabel; any other point of the beam is given the end point
                        // label.
                        if (CollectionHelper.ToList(entity.Parent.GetEndPoints())[0] == entity)
                        {
                            AddBodyToSharedEntityTable(bodyToSharedEntityLabels, new MelmedexMonikerLabel(entity.Parent.Moniker), topologyLabels.StartPointLabel);
                        }
                        else
                        {
                            AddBodyToSharedEntityTable(bodyToSharedEntityLabels, new MelmedexMonikerLabel(entity.Parent.Moniker), topologyLabels.EndPointLabel);
                        }
                    }
                    else if (evalEntity is IEdgePoint)
                    {
                        IEdgePoint entity = evalEntity as IEdgePoint;
                        MelmedexMonikerLabel bodyLabel = new MelmedexMonikerLabel(entity.Parent.Parent.Moniker);
                        IMelmedexTopologyLabel vertexConnectionSetLabel;
                        // The edge point's body is two parents up. A body that already has a label
                        // keeps it, so GetVertexConnectionSetLabel is only called for the first
                        // point of each body.
                        if (!bodyToSharedEntityLabels.TryGetValue(bodyLabel, out vertexConnectionSetLabel))
                        {
                            AddBodyToSharedEntityTable(bodyToSharedEntityLabels, new MelmedexMonikerLabel(entity.Parent.Parent.Moniker), StaticUtilities.GetVertexConnectionSetLabel(entity));
                        }
                    }
                    else if (evalEntity is INominalFace)
                    {
                        INominalFace nominalFace = evalEntity as INominalFace;
                        MelmedexMonikerLabel bodyLabel = new MelmedexMonikerLabel(nominalFace.Parent.Moniker);
                        foreach (ILoop loop in ((IDesignFace)Occurrence.GetMaster<INominalFace>(nominalFace)).ModelerFace.Loops)
                        {
                            // Only loops without fins, which are degenerate face loops, are
                            // searched for a vertex.
                            if (loop.Fins.Count == 0)
                            {
                                // only need the vertex on a degenerated face
                                foreach (IVertex vertex in loop.Vertices)
                                {
                                    // The vertex is matched with == against the connection
                                    // location, and only the first matching vertex per loop is
                                    // stored.
                                    if (vertex.Position == connection.Location)
                                    {
                                        AddBodyToSharedEntityTable(bodyToSharedEntityLabels, bodyLabel, StaticUtilities.GetVertexLabel(vertex, nominalFace.Parent) as MelmedexTopologyLabel);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                modelManager.ConnectivityManager.SharedTopologyGroupDictionary.Add(new MelmedexMonikerLabel(connection.Moniker), bodyToSharedEntityLabels);
            }
        }

        private static IDictionary<IMelmedexTopologyReference, ICollection<IMelmedexTopologyReference>> GetMasterToSlavesMapping(CyroTra modelManager, ICollection<ISharedTopologyFaceGroup> sharedFaceGroups, ICollection<ISharedTopologyEdgeGroup> sharedEdgeGroups, ICollection<ISharedBeamVertexConnection> beamVertexConnections)
        {
            IDictionary<IMelmedexTopologyReference, ICollection<IMelmedexTopologyReference>> resultantMapping = new Dictionary<IMelmedexTopologyReference, ICollection<IMelmedexTopologyReference>>();
            // The first face of the group that resolves to a reference becomes the master, and the
            // others become slaves. At least one face must resolve, because the master is used as
            // the dictionary key.
            foreach (ISharedTopologyFaceGroup faceGroup in sharedFaceGroups)
            {
                bool foundMaster = true;
                IMelmedexTopologyReference master = null;
                ICollection<IMelmedexTopologyReference> slaves = new List<IMelmedexTopologyReference>();
                foreach (INominalFace face in faceGroup.Faces)
                {
                    IMelmedexTopologyReference npReference = modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(face.Moniker));
                    if (npReference != null)
                    {
                        if (foundMaster)
                        {
                            master = npReference;
                            foundMaster = false;
                        }
                        else
                        {
                            slaves.Add(npReference);
                        }
                    }
                }
                resultantMapping.Add(master, slaves);
            }

            // Sets of vertex references that must become one shared vertex; sets that overlap are
            // combined before they are emitted.
            ICollection<HashSet<IMelmedexTopologyReference>> sharedEntityCollections = new List<HashSet<IMelmedexTopologyReference>>();
            foreach (ISharedBeamVertexConnection beamConnection in beamVertexConnections)
            {
                IMelmedexTopologyReference master = null;
                ICollection<IMelmedexTopologyReference> slaves = new List<IMelmedexTopologyReference>();
                IDictionary<IMelmedexTopologyLabel, IMelmedexTopologyLabel> originalToSharedEntityLabels = modelManager.ConnectivityManager.SharedTopologyGroupDictionary.GetSharedEntityLabels(new MelmedexMonikerLabel(beamConnection.Moniker));
                bool foundMaster = true;
                foreach (KeyValuePair<IMelmedexTopologyLabel, IMelmedexTopologyLabel> pair in originalToSharedEntityLabels)
                {
                    IMelmedexTopologyReference tReference = modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(pair.Value);
                    if (tReference != null)
                    {
                        if (foundMaster)
                        {
                            master = tReference;
                            foundMaster = false;
                        }
                        else
                        {
                            slaves.Add(tReference);
                        }
                    }
                }
                // A connection with only one resolved vertex has nothing to merge and is not
                // added; otherwise the master joins its slaves in one set.
                if (!slaves.IsEmpty())
                {
                    slaves.Add(master);
                    sharedEntityCollections.Add(new HashSet<IMelmedexTopologyReference>(slaves));
                }
            }

            foreach (ISharedTopologyEdgeGroup edgeGroup in sharedEdgeGroups)
            {
                // One flag for beams and edges together, so the first beam or edge that resolves
                // becomes the master of the whole group.
                bool foundBeamMaster = true;

                IMelmedexTopologyReference master = null;
                ICollection<IMelmedexTopologyReference> slaves = new List<IMelmedexTopologyReference>();
                // The master's start vertex, start position and end vertex anchor the vertex
                // pairing. slaveVertices collects vertices to be joined with the master start, and
                // edgeBodies collects vertices to be joined with the master end.
                IMelmedexTopologyReference masterVertexRefenrece = null;
                Point3D masterPoint = Point3D.Origin;
                ICollection<IMelmedexTopologyReference> slaveVertices = new List<IMelmedexTopologyReference>();
                IMelmedexTopologyReference slaveVertexReference = null;
                ICollection<IMelmedexTopologyReference> edgeBodies = new List<IMelmedexTopologyReference>();
                foreach (IBeam beamInGroup in edgeGroup.Beams)
                {
                    MelmedexBeamTopologyLabels entityLabelInGroup = MelmedexBeamUtilities.GetBeamTopologyLabels(modelManager, beamInGroup);
                    IMelmedexTopologyReference npReference = modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(entityLabelInGroup.EdgeLabel);
                    if (npReference != null)
                    {
                        if (foundBeamMaster)
                        {
                            master = npReference;
                            masterVertexRefenrece = modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(entityLabelInGroup.StartPointLabel);
                            masterPoint = (CollectionHelper.ToList(beamInGroup.GetEndPoints())[0]).Point;
                            slaveVertexReference = modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(entityLabelInGroup.EndPointLabel);
                            foundBeamMaster = false;
                        }
                        else
                        {
                            slaves.Add(npReference);
                        }
                    }
                }

                bool hasLoneEdge = false;
                foreach (INominalEdge edgeInGroup in edgeGroup.Edges)
                {
                    IDesignEdge tempEdge = (IDesignEdge)Occurrence.GetMaster<INominalEdge>(edgeInGroup);
                    IMelmedexTopologyReference npReference = modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(edgeInGroup.Moniker));
                    if (DefaultModeler.IsParasolid)
                    {
                        // A closed edge has no distinct ends to pair, so it only takes part as
                        // master or slave and skips vertex matching.
                        if ((tempEdge.ModelerEdge.Start == null && tempEdge.ModelerEdge.End == null) || tempEdge.ModelerEdge.Start == tempEdge.ModelerEdge.End)//close curve or whole circle
                        {
                            if (foundBeamMaster)
                            {
                                master = npReference;
                                foundBeamMaster = false;
                            }
                            else
                            {
                                slaves.Add(npReference);
                            }
                            continue;
                        }
                    }

                    IMelmedexTopologyReference npStartVertexReference = modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(StaticUtilities.GetVertexLabel(tempEdge.ModelerEdge.Start, edgeInGroup.Parent));

                    IMelmedexTopologyReference npEndVertexReference = modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(StaticUtilities.GetVertexLabel(tempEdge.ModelerEdge.End, edgeInGroup.Parent));
                    // A single such edge drops the whole group: no edge mapping and no vertex sets
                    // are added for it, including for beams handled earlier.
                    if (npEndVertexReference == null || npStartVertexReference == null)
                    {
                        hasLoneEdge = true;
                        // the edge may be  a lone edge(not connected tot eh body)
                        break;
                    }
                    if (foundBeamMaster)
                    {
                        master = npReference;
                        masterVertexRefenrece = npStartVertexReference;
                        masterPoint = ((IDesignEdge)edgeInGroup).ModelerEdge.Start.Position;
                        slaveVertexReference = npEndVertexReference;
                        foundBeamMaster = false;
                    }
                    else
                    {
                        // Orientation matching. Example: master start at (0,0,0); slave start at
                        // (10,0,0) and end at (0,0,0) give distanceStart 10 > distanceEnd 0, so
                        // the slave's end vertex joins the master start and its start vertex joins
                        // the master end.
                        IMelmedexTopologyReference npSlaveVertex = npStartVertexReference;
                        IMelmedexTopologyReference npMasterVertext = npEndVertexReference;
                        Point3D pointStart = ((IDesignEdge)edgeInGroup).ModelerEdge.Start.Position;
                        Point3D pointEnd = ((IDesignEdge)edgeInGroup).ModelerEdge.End.Position;
                        double distanceStart = Point3D.GetDistanceOfTwoPoints(masterPoint, pointStart);
                        double distanceEnd = Point3D.GetDistanceOfTwoPoints(masterPoint, pointEnd);
                        if (distanceStart > distanceEnd)
                        {
                            npSlaveVertex = npEndVertexReference;
                            npMasterVertext = npStartVertexReference;
                        }
                        slaves.Add(npReference);
                        slaveVertices.Add(npSlaveVertex);
                        edgeBodies.Add(npMasterVertext);
                    }
                }

                if (!hasLoneEdge)
                {
                    resultantMapping.Add(master, slaves);

                    // Each vertex set is emitted only when there is at least one slave vertex, and
                    // it also includes the master's vertex for that end.
                    if (!slaveVertices.IsEmpty())
                    {
                        slaveVertices.Add(masterVertexRefenrece);
                        sharedEntityCollections.Add(new HashSet<IMelmedexTopologyReference>(slaveVertices));
                    }

                    if (!edgeBodies.IsEmpty())
                    {
                        edgeBodies.Add(slaveVertexReference);
                        sharedEntityCollections.Add(new HashSet<IMelmedexTopologyReference>(edgeBodies));
                    }
                }
            }

            Dictionary<IMelmedexTopologyReference, HashSet<IMelmedexTopologyReference>> newResultantMapping = new Dictionary<IMelmedexTopologyReference, HashSet<IMelmedexTopologyReference>>();

            // Overlapping sets are combined. Example: {v1,v2} then {v2,v3}. When v2 is found under
            // the first set, it is remapped to the second, that set takes in v1, and v1 is queued
            // so that it is remapped too. All three then map to one set {v1,v2,v3}.
            foreach (HashSet<IMelmedexTopologyReference> collection in sharedEntityCollections)
            {
                HashSet<IMelmedexTopologyReference> collectionNeedToBeProcessed = new HashSet<IMelmedexTopologyReference>(collection);
                HashSet<IMelmedexTopologyReference> masterCollection = new HashSet<IMelmedexTopologyReference>(collection);
                HashSet<IMelmedexTopologyReference> processedSlaves = new HashSet<IMelmedexTopologyReference>();
                while (!collectionNeedToBeProcessed.IsEmpty())
                {
                    IMelmedexTopologyReference body = collectionNeedToBeProcessed.GetFirstMember();
                    collectionNeedToBeProcessed.Remove(body);
                    processedSlaves.Add(body);
                    HashSet<IMelmedexTopologyReference> slaveCollection;
                    if (newResultantMapping.TryGetValue(body, out slaveCollection))
                    {
                        newResultantMapping[body] = masterCollection;
                        CollectionHelper.AddUnique(masterCollection, slaveCollection);
                        collectionNeedToBeProcessed.UnionWith(slaveCollection);
                        // Already visited references are removed again, so the loop ends once
                        // every member of the merged set points to masterCollection.
                        collectionNeedToBeProcessed.ExceptWith(processedSlaves);
                    }
                    else
                    {
                        newResultantMapping.Add(body, masterCollection);
                    }
                }
            }
            foreach (KeyValuePair<IMelmedexTopologyReference, HashSet<IMelmedexTopologyReference>> slaveRefToMasterRef in newResultantMapping)
            {
                // Many keys share one set object. It is emitted under the first key that reaches
                // it and then cleared, so the other keys that point to it find it empty and are
                // skipped.
                if (!slaveRefToMasterRef.Value.IsEmpty())
                {
                    IList<IMelmedexTopologyReference> melmedexTopologyReferences = new List<IMelmedexTopologyReference>(slaveRefToMasterRef.Value);
                    slaveRefToMasterRef.Value.Clear();
                    // The first element of the list copy is the master; HashSet order decides
                    // which reference that is.
                    IMelmedexTopologyReference masterRef = melmedexTopologyReferences[0];
                    melmedexTopologyReferences.RemoveAt(0);
                    resultantMapping.Add(masterRef, melmedexTopologyReferences);
                }
            }
            return resultantMapping;
        }

        /// <summary>
        /// Populate NomBodyToShareTopoInfo
        /// </summary>
        public static Dictionary<MelmedexTopologyLabel, SharingTopologyInfo> PopulateNomBodyToShareTopoInfoDict(IMelmedexSharedTopologyGroupDictionary sharedTopologyDict, ICollection<ISharedTopologyFaceGroup> sharedTopologyFaceGroups, ICollection<ISharedTopologyEdgeGroup> sharedTopologyEdgeGroups, ICollection<ISharedBeamVertexConnection> beamVertexConnections)
        {
            // Groups body labels into sharing clusters, using one pass each for face groups, edge
            // groups and beam vertex connections; the body labels come from the keys of each
            // group's stored table.
            Dictionary<MelmedexTopologyLabel, SharingTopologyInfo> dictBodyToSharedBodies = new Dictionary<MelmedexTopologyLabel, SharingTopologyInfo>(new MelmedexTopologyLabelEqualityComparer());
            foreach (ISharedTopologyFaceGroup group in sharedTopologyFaceGroups)
            {
                HashSet<MelmedexTopologyLabel> bodyLabels = new HashSet<MelmedexTopologyLabel>(new MelmedexTopologyLabelEqualityComparer());
                foreach (KeyValuePair<IMelmedexTopologyLabel, IMelmedexTopologyLabel> nomBodyToNomShareFaceIterator in sharedTopologyDict.GetSharedEntityLabels(new MelmedexMonikerLabel(group.Moniker)))
                {
                    bodyLabels.AddUnique(nomBodyToNomShareFaceIterator.Key as MelmedexTopologyLabel);
                }
                SharingTopologyInfo sharedInfo = new SharingTopologyInfo
                {
                    OwnerBodyTopologyLabels = new HashSet<MelmedexTopologyLabel>(bodyLabels, new MelmedexTopologyLabelEqualityComparer()),
                    SharedFaceGroups = new HashSet<ISharedTopologyFaceGroup> { group }
                };
                // Example: group G1 gives info I1 for {A,B}. G2 gives I2 for {B,C}; B is found in
                // I1, so B is repointed to I2, I1 is appended to I2, I1's owners minus {B,C} leave
                // {A}, and A is repointed to I2.
                foreach (MelmedexTopologyLabel bodyLabel in bodyLabels)
                {
                    SharingTopologyInfo prevSharedInfo;
                    if (dictBodyToSharedBodies.TryGetValue(bodyLabel, out prevSharedInfo))
                    {
                        dictBodyToSharedBodies[bodyLabel] = sharedInfo;
                        sharedInfo.Append(prevSharedInfo);
                        prevSharedInfo.OwnerBodyTopologyLabels.ExceptWith(bodyLabels);
                        foreach (MelmedexTopologyLabel ownerBodyTopologyLabel in prevSharedInfo.OwnerBodyTopologyLabels)
                        {
                            dictBodyToSharedBodies[ownerBodyTopologyLabel] = sharedInfo;
                        }
                    }
                    else
                    {
                        dictBodyToSharedBodies.Add(bodyLabel, sharedInfo);
                    }
                }
            }
            foreach (ISharedTopologyEdgeGroup group in sharedTopologyEdgeGroups)
            {
                HashSet<MelmedexTopologyLabel> bodyLabels = new HashSet<MelmedexTopologyLabel>(new MelmedexTopologyLabelEqualityComparer());
                foreach (KeyValuePair<IMelmedexTopologyLabel, IMelmedexTopologyLabel> keyValueIterator in sharedTopologyDict.GetSharedEntityLabels(new MelmedexMonikerLabel(group.Moniker)))
                {
                    bodyLabels.AddUnique(keyValueIterator.Key as MelmedexTopologyLabel);
                }
                {
                    SharingTopologyInfo sharedInfo = new SharingTopologyInfo
                    {
                        OwnerBodyTopologyLabels = new HashSet<MelmedexTopologyLabel>(bodyLabels, new MelmedexTopologyLabelEqualityComparer()),
                        SharedEdgeGroups = new HashSet<ISharedTopologyEdgeGroup> { group }
                    };
                    foreach (MelmedexTopologyLabel bodyLabel in bodyLabels)
                    {
                        SharingTopologyInfo prevSharedInfo;
                        if (dictBodyToSharedBodies.TryGetValue(bodyLabel, out prevSharedInfo))
                        {
                            // Same merge rule as for face groups: a body found in an earlier
                            // cluster pulls that cluster into this one, and the earlier cluster's
                            // other owners are repointed.
                            dictBodyToSharedBodies[bodyLabel] = sharedInfo;
                            sharedInfo.Append(prevSharedInfo);
                            prevSharedInfo.OwnerBodyTopologyLabels.ExceptWith(bodyLabels);
                            foreach (MelmedexTopologyLabel ownerBodyTopologyLabel in prevSharedInfo.OwnerBodyTopologyLabels)
                            {
                                dictBodyToSharedBodies[ownerBodyTopologyLabel] = sharedInfo;
                            }
                        }
                        else
                        {
                            dictBodyToSharedBodies.Add(bodyLabel, sharedInfo);
                        }
                    }
                }
            }
            foreach (ISharedBeamVertexConnection group in beamVertexConnections)
            {

                HashSet<MelmedexTopologyLabel> bodyLabels = new HashSet<MelmedexTopologyLabel>(new MelmedexTopologyLabelEqualityComparer());
                foreach (KeyValuePair<IMelmedexTopologyLabel, IMelmedexTopologyLabel> keyValueIterator in sharedTopologyDict.GetSharedEntityLabels(new MelmedexMonikerLabel(group.Moniker)))
                {
                    bodyLabels.AddUnique(keyValueIterator.Key as MelmedexTopologyLabel);
                }
                {
                    SharingTopologyInfo sharedInfo = new SharingTopologyInfo
                    {
                        OwnerBodyTopologyLabels = new HashSet<MelmedexTopologyLabel>(bodyLabels, new MelmedexTopologyLabelEqualityComparer()),
                        SharedBeamVertexConnections = new HashSet<ISharedBeamVertexConnection> { group }
                    };
                    foreach (MelmedexTopologyLabel bodyLabel in bodyLabels)
                    {
                        SharingTopologyInfo prevSharedInfo;
                        if (dictBodyToSharedBodies.TryGetValue(bodyLabel, out prevSharedInfo))
                        {
                            // Same merge rule again, so connections can join clusters built from
                            // face and edge groups as well.
                            dictBodyToSharedBodies[bodyLabel] = sharedInfo;
                            sharedInfo.Append(prevSharedInfo);
                            prevSharedInfo.OwnerBodyTopologyLabels.ExceptWith(bodyLabels);
                            foreach (MelmedexTopologyLabel ownerBodyTopologyLabel in prevSharedInfo.OwnerBodyTopologyLabels)
                            {
                                dictBodyToSharedBodies[ownerBodyTopologyLabel] = sharedInfo;
                            }
                        }
                        else
                        {
                            dictBodyToSharedBodies.Add(bodyLabel, sharedInfo);
                        }
                    }
                }
            }
            return dictBodyToSharedBodies;
        }
    }
}

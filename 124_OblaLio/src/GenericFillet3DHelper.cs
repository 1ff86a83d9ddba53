using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

// preliminary work to combine fillet and chamfers
namespace OblaLio
{
    public static class GenericFillet3DHelper
    {
        /// <summary>
        /// Reapplies removed blends in the reverse of their removal order, so the last chain
        /// removed is applied first. Returns false for a null or empty list, otherwise whether at
        /// least one blend applied. Items that are not NominalBlends are skipped.
        /// </summary>
        public static bool ReapplyFillets<T>(ICollection<T> removeOrder, INominalBody nomBody, IReusableLabelTracker tracker) where T: INominalBlends
        {
            if (removeOrder == null || removeOrder.Count == 0)
            {
                return false;
            }

            INominalForm nomForm = nomBody.Form;
            // try to reapply the fillets in reverse order
            bool applied = false;
            foreach (T blendsBase in Walk.InReverse(new List<T>(removeOrder)))
            {
                NominalBlends blends = blendsBase as NominalBlends;
                if (blends != null && blends.Apply(nomForm, tracker))
                {
                    applied = true;
                }
            }
            // The clean-up below needs the created edges and faces that only a BodyTracker
            // records; other trackers get the reapplied blends without any tidying.
            if (applied && tracker is BodyTracker)
            {
                // make sure we don't clumsily delete my nominal faces
                Set<INominalFace> nomFacesToProtect = new Set<INominalFace>();
                // Collects the live nominal faces after reapplying, so the culling step can tell
                // which faces existed at this point.
                foreach (T blendsBase in removeOrder)
                {
                    NominalBlends blends = blendsBase as NominalBlends;
                    if (blends != null)
                    {
                        foreach (INominalFace nomFace in blends.NominalFaces)
                        {
                            if (nomFace != null && !nomFace.IsDeleted)
                            {
                                nomFacesToProtect.Add(nomFace);
                            }
                        }
                    }
                }

                // delete any newly created edges that were not in the working set -- only
                // edges whose faces are the same as other edges (on a cylinder)
                List<IEdge> createdEdges = new List<IEdge>();
                foreach (IEdge edge in ((BodyTracker)tracker).CreatedEdges)
                {
                    if (!edge.IsDeleted)
                    {
                        createdEdges.Add(edge);
                    }
                }
                List<IEdge> edgesToDelete = new List<IEdge>();
                List<IFace> orgCreatedFaces = new List<IFace>(((BodyTracker)tracker).CreatedFaces);
                // Planar created faces are left out, so an edge that touches a created plane is
                // kept by the all-created test below.
                List<IFace> createdFaces = new List<IFace>();
                foreach (IFace face in orgCreatedFaces)
                {
                    if (face.SurfaceType != SurfaceType.Plane)
                    {
                        createdFaces.Add(face);
                    }
                }
                // Every created edge that is not a ring is marked for deletion. A ring edge is
                // marked only if, under the legacy behaviour, one of its end vertices has exactly
                // two edges, or if all of its faces are created non-planar faces.
                foreach (IEdge edge in createdEdges)
                {
                    switch (edge.Type)
                    {
                        case EdgeType.Ring:
                            break;

                        default:
                            edgesToDelete.Add(edge);
                            continue;
                    }

                    if (LegacyBehavior.IsLegacy(1.346) && edge.Start != null && edge.End != null)
                    {
                        if (edge.Start.Edges.Count == 2 || edge.End.Edges.Count == 2)
                        {
                            edgesToDelete.Add(edge);
                            continue;
                        }
                    }
                    bool allCreated = true;
                    foreach (IFace face in edge.Faces)
                    {
                        if (!createdFaces.Contains(face))
                        {
                            allCreated = false;
                            break;
                        }
                    }
                    if (allCreated)
                    {
                        edgesToDelete.Add(edge);
                    }
                }
                // Deletion goes through the body's mergeable-edge routine with the same tracker,
                // so the removals are recorded like the other changes.
                if (edgesToDelete.Count > 0)
                {
                    ((IBodyWithFacesInternal)nomForm.Body).DeleteMergeableEdges(edgesToDelete, tracker);
                }

                // now cull nominal faces added to the initial working set that previously didn't have any nominal faces
                foreach (T blends in removeOrder)
                {
                    // Starts from all of the chain's faces. Live and null faces are taken out, and
                    // so is any face in the protected set, so only deleted, unprotected faces are
                    // left to be removed from the chain.
                    NominalBlends blendsBase = blends as NominalBlends;
                    if (blendsBase != null)
                    {
                        Set<INominalFace> nomFaces = new Set<INominalFace>(blendsBase.NominalFaces);
                        foreach (INominalFace nomFace in blendsBase.NominalFaces)
                        {
                            if (nomFace == null || !nomFace.IsDeleted)
                            {
                                nomFaces.Remove(nomFace);
                            }
                            if (nomFacesToProtect.Contains(nomFace))
                            {
                                nomFaces.Remove(nomFace);
                            }
                        }

                        foreach (INominalFace nomFace in nomFaces)
                        {
                            blendsBase.RemoveFace(nomFace);
                        }
                    }
                }
            }

            return applied;
        }

        /// <summary>
        /// Removes all edges that are adjacent to the faces passed in.  The filter determines if chamfers, rounds
        /// or both should be removed.  If Rounds are included, all rounds to be changed should be initialized, so the 
        /// corners appear better.
        /// </summary>
        /// <param name="nomFaces">The Nominal faces whose adjacent chamfers/fillets need to be removed</param>
        /// <param name="filter">Filter object that distinguish type and desired characteristics</param>
        /// <param name="roundsToBeChanged">Needed for smooth corners - can be null if filter does not find any fillets</param>
        /// <param name="tracker">tracker to handle history mode deletion</param>
        public static IList<INominalBlends> RemoveAdjacentFillets(ICollection<INominalFace> nomFaces, FilletSearchHelper filter, 
            IReusableLabelTracker tracker, IDictionary<INominalFace, BlendType> roundsToBeChanged = null, 
            ICollection<INominalFace> quarantineFaces = null)
        {
            // search for faces
            IList<INominalBlends> chains = NominalBlendsTracer.SortOutAdjacentFillets(new Set<INominalFace>(nomFaces), filter, roundsToBeChanged);
            // remove long fillets and adjacent chamfers
            Set<INominalFace> quarantineChainFaces = quarantineFaces == null ? null : new Set<INominalFace>(quarantineFaces);
            return RemoveChains(chains, quarantineChainFaces, tracker);
        }

        /// <summary>
        /// Removes chains in the given order. A chain that fails to delete is held back if it is a
        /// chamfer or fillet chain, and each later successful delete retries the held-back chains.
        /// A chain of any other type is listed even though its delete failed. Chains still held
        /// back at the end are not returned. Returns the order in which to reapply, in reverse.
        /// </summary>
        public static IList<INominalBlends> RemoveChains(IList<INominalBlends> orderedChains, Set<INominalFace> quarantineChainFaces, IReusableLabelTracker tracker)
        {
            IList<INominalBlends> removeOrder = new List<INominalBlends>();

            // process the fillets in order until a fillet fails, then remove the other chains it is attached to as in the order
            // at this point do not try to reapply patterns interleaved with fillets 
            List<INominalBlends> linkedChains = new List<INominalBlends>();
            foreach (INominalBlends chain in orderedChains)
            {
                // The ^ operator on the sets is taken as their symmetric difference, so a chain is
                // handled only when its faces match the quarantine set exactly; any other chain is
                // skipped when a quarantine set is given.
                if (quarantineChainFaces != null && (chain.AllFaces ^ quarantineChainFaces).Count > 0)
                {
                    continue;
                }

                if (chain.Delete(tracker, null))
                {
                    removeOrder.Add(chain);
                    // see if there are any other chains that passed and are above this chain
                    using (var modifier = CollectionHelper.GetModifier(linkedChains))
                    {
                        foreach (INominalBlends processed in linkedChains)
                        {
                            // the order will be the linked chains was discovered in, so we are re-applying the blends
                            // from youngest to oldest to ensure the freshness of all the old faces.
                            if (processed.Delete(tracker, null))
                            {
                                removeOrder.Add(processed);
                                modifier.Remove(processed);
                            }
                        }
                    }
                }
                else if (chain is NominalChamferChain || chain is NominalFilletChain)
                {
                    linkedChains.Add(chain);
                }
                else
                {
                    removeOrder.Add(chain);
                }

            }
            return removeOrder;
        }

        /// <summary>
        /// determines if any of the chains contain bad connectors, defined as a connector on dying chain or connected to a dead chain,
        /// blendsToNominalFaces indicates faces whose connections have been severelys impacted (i.e. degenerate endpoints)  that chain should not 
        /// be removed or modified in a way that would lose accurate connectivity of the faces to the final part or faces that might indicate 
        /// other faces that are connected through sharp edge relationship.
        /// </summary>
        public static IDictionary<INominalBlends, Set<INominalFace>> FindBadConnectors(ICollection<INominalBlends> orderedChains)
        {
            // Only fillet chains get an entry. The value is the set of the chain's faces whose
            // connector type is Dying or Dead, and it can be empty. A null input gives an empty
            // dictionary.
            IDictionary<INominalBlends, Set<INominalFace>> blendsToNominalFaces = new Dictionary<INominalBlends, Set<INominalFace>>();
            if (orderedChains == null)
            {
                return blendsToNominalFaces;
            }
            foreach (INominalBlends chain in orderedChains)
            {
                // don't waste time checking chamfer chains, as there should be no corruption for this, it it will cause no failure in being removed
                NominalFilletChain filletChain = chain as NominalFilletChain;
                if (filletChain == null)
                {
                    continue;
                }

                Set<INominalFace> facesModified = new Set<INominalFace>();
                IDictionary<IEdge, IFace> faceSplits = null;
                IDictionary<IEdge, IFace> faceMerges = null;
                foreach (INominalFace nomFace in filletChain.AllFaces)
                {
                    if (facesModified.Contains(nomFace))
                    {
                        // no need, already have problems
                        continue;
                    }

                    // The face splits and merges are written on each call and not used afterwards.
                    FilletConnectorType type = Fillet3DHelper.IsConnector(nomFace, filletChain.SignedRadius, out faceSplits, out faceMerges);
                    switch (type)
                    {
                        case FilletConnectorType.Dying:
                        case FilletConnectorType.Dead:
                            facesModified.Add(nomFace);
                            break;
                    }
                }

                blendsToNominalFaces[chain] = facesModified;
            }

            return blendsToNominalFaces;
        }

        /// <summary>
        /// Removes the faces pointed to in the Dictionary from the chains they are corrupting, should not be removed from all the chains because 
        /// they don't have much effect and the combined blend in 2021 with asymmetric chamfers will have a better result.
        /// </summary>
        /// <param name="removeOrder">Collection of Nominal Blends (chamfers and fillets) </param>
        /// <param name="chainToCorruptFaces">Dictionary of blends to list of all the faces it contains the corrupted faces</param>
        public static void RemoveCorruptFaces(ICollection<INominalBlends> removeOrder,
                IDictionary<INominalBlends, Set<INominalFace>> chainToCorruptFaces)
        {
            // For each chain that has an entry, drops its listed faces from that chain only.
            // Chains with no entry are left as they are, and null arguments do nothing.
            if (removeOrder == null || chainToCorruptFaces == null)
            {
                return;
            }
           
            foreach (INominalBlends chain in removeOrder)
            {
                Set<INominalFace> oldFaces = null;
                if (chainToCorruptFaces.TryGetValue(chain, out oldFaces))
                {
                    foreach (INominalFace oldFace in oldFaces)
                    {
                        chain.RemoveFace(oldFace);
                    }
                }
            }
        }
    }
}

/*
 * Keeps, for each master edge of a part, a map from master body to the composite-edge relationship
 * that groups that edge on that body. BuildCompositeEdges fills the table from a part's live
 * relationships, and the getters, setters and removers then read and change it.
 * AddEdgeGroupAsCompositeEdge and MergeCompEdgesByBody make several edges point at a single shared
 * inner map. Because of this, a change made through one edge's map is seen by every edge that
 * shares it. Lookups turn edges and bodies into their masters with Occurrence.GetMaster, so
 * occurrences and masters find the same entry.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.BlockModeler {
    public class CompositeEdgeTable
    {
        /// <summary>
        /// Outer keys are master edges and inner keys are master bodies. Inner dictionaries are
        /// often shared between edges, so the same instance can sit under several outer keys.
        /// </summary>
        private readonly IDictionary<INominalEdge, IDictionary<INominalBody, ICompositeEdgeRelationship>> edge2CompEdgesByBody;

        private CompositeEdgeTable()
        {
            edge2CompEdgesByBody = new Dictionary<INominalEdge, IDictionary<INominalBody, ICompositeEdgeRelationship>>();
        }

        public static CompositeEdgeTable Create()
        {
            return new CompositeEdgeTable();
        }

        //Method to clear the table
        public void Reset()
        {
            foreach (IDictionary<INominalBody, ICompositeEdgeRelationship> compEdgesPerBodyMaps in edge2CompEdgesByBody.Values)
            {
                compEdgesPerBodyMaps.Clear();
            }
            edge2CompEdgesByBody.Clear();
        }

        //Method to populate the table with the NCES from the part passed in
        public void BuildCompositeEdges(IPart part)
        {
            this.Reset();
            foreach (ICompositeEdgeRelationship csBefore in part.GetChildren<ICompositeEdgeRelationship>())
            {
                if (!csBefore.IsDeleted)
                {
                    ICollection<INominalEdge> cse = csBefore.Edges;
                    if (cse.Count > 1)
                    {
                        INominalBody parentBody = Occurrence.GetMaster<INominalBody>(csBefore.ParentBody);
                        // A single dictionary instance is shared by every edge of this
                        // relationship. If an edge belongs to two relationships, the one handled
                        // later replaces the earlier map, because SetCompositeEdgesByBody
                        // overwrites.
                        IDictionary<INominalBody, ICompositeEdgeRelationship> body2CsBefores = new Dictionary<INominalBody, ICompositeEdgeRelationship>();
                        body2CsBefores.Add(parentBody, csBefore);
                        foreach (INominalEdge edge in cse)
                        {
                            SetCompositeEdgesByBody(edge, body2CsBefores);
                        }
                    }
                }
            }
        }

        //Basic Getter function: Returns a map with all the nes for a passed edge by edge
        public bool GetCompositeEdgesByBody(INominalEdge nomEdge, out IDictionary<INominalBody, ICompositeEdgeRelationship> compEdgesByBody)
        {
            INominalEdge nomEdgeMaster = Occurrence.GetMaster<INominalEdge>(nomEdge);

            compEdgesByBody = null;
            try
            {
                return edge2CompEdgesByBody.TryGetValue(nomEdgeMaster, out compEdgesByBody);
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        //Returns a collection for a passed edge of all NCES made out of it
        public ICollection<ICompositeEdgeRelationship> GetCompositeEdges(INominalEdge nomEdge)
        {
            INominalEdge nomEdgeMaster = Occurrence.GetMaster<INominalEdge>(nomEdge);

            IDictionary<INominalBody, ICompositeEdgeRelationship> compEdgesByBody = null;

            try
            {
                edge2CompEdgesByBody.TryGetValue(nomEdgeMaster, out compEdgesByBody);
            }
            catch (ArgumentException)
            {
                compEdgesByBody = null;
            }
            if (compEdgesByBody != null)
            {
                ICollection<ICompositeEdgeRelationship> retVal = new List<ICompositeEdgeRelationship>(8);

                foreach (ICompositeEdgeRelationship csEach in compEdgesByBody.Values)
                {
                    if (csEach != null && !csEach.IsDeleted)
                    {
                        retVal.Add(csEach);
                    }
                }
                if (retVal.Count > 0)
                {
                    return retVal;
                }
            }

            return null;
        }

        //Basic Setter function: Adds compEdgesByBody as the value mapping for the NomEdge, overwriting if there was a mapping there before.
        public bool SetCompositeEdgesByBody(INominalEdge nomEdge, IDictionary<INominalBody, ICompositeEdgeRelationship> compEdgesByBody)
        {
            IDictionary<INominalBody, ICompositeEdgeRelationship> preExCsMap = null;
            INominalEdge nomEdgeMaster = Occurrence.GetMaster<INominalEdge>(nomEdge);
            if (GetCompositeEdgesByBody(nomEdge, out preExCsMap))
            {
                if (preExCsMap != null)
                {
                    edge2CompEdgesByBody.Remove(nomEdgeMaster);
                }
            }
            edge2CompEdgesByBody.Add(nomEdgeMaster, compEdgesByBody);
            return true;

        }

        //Method to return the NCE made from an edge given a body as key.
        public bool GetCompositeEdge(INominalEdge nomEdge, INominalBody parentBody, out ICompositeEdgeRelationship compEdge)
        {
            INominalEdge mastNomEdge = Occurrence.GetMaster<INominalEdge>(nomEdge);
            compEdge = null;
            IDictionary<INominalBody, ICompositeEdgeRelationship> body2CsMap = null;
            try
            {
                edge2CompEdgesByBody.TryGetValue(mastNomEdge, out body2CsMap);
                if (body2CsMap != null)
                {
                    INominalBody mastBody = Occurrence.GetMaster<INominalBody>(parentBody);
                    try
                    {
                        body2CsMap.TryGetValue(mastBody, out compEdge);
                        if (compEdge != null && compEdge.IsDeleted)
                        {
                            body2CsMap.Remove(mastBody);
                            compEdge = null;
                        }
                    }
                    catch (ArgumentException)
                    {
                        return false;
                    }
                }
                return compEdge != null;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
        
        //Method to Add an NCE as the result of an edge for a particular body
        public bool AddCompositeEdge(INominalEdge nomEdge, ICompositeEdgeRelationship compEdge)
        {
            if (compEdge == null || compEdge.IsDeleted || compEdge.ParentBody == null) {
                return false;
            }

            IDictionary<INominalBody, ICompositeEdgeRelationship> body2CompEdgeMap = null;
            INominalEdge mastNomEdge = Occurrence.GetMaster<INominalEdge>(nomEdge);
            INominalBody mastBody = Occurrence.GetMaster<INominalBody>(compEdge.ParentBody);
            if (GetCompositeEdgesByBody(nomEdge, out body2CompEdgeMap))
            {
                if (body2CompEdgeMap != null)
                {
                    ICompositeEdgeRelationship prExNce = null;
                    try
                    {
                        body2CompEdgeMap.TryGetValue(mastBody, out prExNce);
                    }
                    catch (ArgumentException)
                    {
                        prExNce = null;
                    }
                    // An existing entry for this body is replaced in place, so every edge sharing
                    // this inner map now sees the new relationship.
                    if (prExNce != null)
                        body2CompEdgeMap.Remove(mastBody);
                    body2CompEdgeMap.Add(mastBody, compEdge);
                    return true;
                }

            }
            // The edge has no map yet, so it gets a fresh one of its own that is not shared with
            // other edges.
            body2CompEdgeMap = new Dictionary<INominalBody, ICompositeEdgeRelationship>();
            body2CompEdgeMap.Add(mastBody, compEdge);
            edge2CompEdgesByBody.Add(mastNomEdge, body2CompEdgeMap);
            return true;

        }
        
        // Method to make entries uniform useful to resolve changed topology.
        private bool MergeCompEdgesByBody(IDictionary<INominalBody, ICompositeEdgeRelationship> targetCompEdgesByBody, IDictionary<INominalBody, ICompositeEdgeRelationship> sourceCompEdgesByBody, out ICollection<INominalEdge> sourceEdgesWithChangedCompEdges)
        {
            bool retVal = false;
            ICollection<INominalEdge> processedEdges = new List<INominalEdge>();
            ICollection<ICompositeEdgeRelationship> compEdgesToRemove = new List<ICompositeEdgeRelationship>();
            foreach (KeyValuePair<INominalBody, ICompositeEdgeRelationship> nceEntry in sourceCompEdgesByBody)
            {
                INominalBody nceBody = nceEntry.Key;
                ICompositeEdgeRelationship bodyCompEdge = nceEntry.Value;
                if (!bodyCompEdge.IsDeleted)
                {
                    ICompositeEdgeRelationship bodyCompEdgeFromTarget = null;
                    try { targetCompEdgesByBody.TryGetValue(nceBody, out bodyCompEdgeFromTarget); }
                    catch (ArgumentException) { bodyCompEdgeFromTarget = null; }
                    if (bodyCompEdgeFromTarget == null)
                    {
                        // The source relationship is reused as it is, so all of its edges are
                        // reported as changed, not only the new ones.
                        targetCompEdgesByBody.Add(nceBody, bodyCompEdge);
                        foreach (INominalEdge nominalEdge in bodyCompEdge.Edges)
                        {
                            CollectionHelper.AddUnique<INominalEdge>(processedEdges, nominalEdge);
                        }
                        retVal = true;
                    }
                    else if (!bodyCompEdgeFromTarget.IsDeleted)
                    {
                        if (!object.ReferenceEquals(bodyCompEdge, bodyCompEdgeFromTarget))
                        {

                            foreach (INominalEdge groupableEdge in bodyCompEdge.Edges)
                            {
                                if (!bodyCompEdgeFromTarget.Edges.Contains(groupableEdge))
                                {
                                    bodyCompEdgeFromTarget.AddEdge(groupableEdge);
                                    CollectionHelper.AddUnique<INominalEdge>(processedEdges, groupableEdge);
                                }
                            }
                            CollectionHelper.AddUnique<ICompositeEdgeRelationship>(compEdgesToRemove, bodyCompEdge);
                            retVal = true;
                        }
                    }
                }
            }
            // Deletion waits until every entry has been compared, so a relationship is only
            // deleted after all of its edges have been copied into the target.
            foreach (ICompositeEdgeRelationship nce in compEdgesToRemove)
            {
                nce.Delete();
            }
            sourceEdgesWithChangedCompEdges = processedEdges;
            return retVal;



        }

        #region EdgeGroupingHelperStuff
        //Method to groupup some edges
        public bool AddEdgeGroupAsCompositeEdge(INominalBody parentBody, ICollection<INominalEdge> groupedEdges, ICollection<INominalEdge> scopedEdges, out ICompositeEdgeRelationship compEdge)
        {
            compEdge = null;
            if (groupedEdges == null || groupedEdges.Count == 0 || scopedEdges == null || scopedEdges.Count == 0)
            {
                return false;
            }
            INominalBody mastParentBody = Occurrence.GetMaster<INominalBody>(parentBody);
            IPart part = Occurrence.GetMaster<IPart>(mastParentBody.Parent);
            ICompositeEdgeRelationship prExNce = null;
            // Looks for a single live relationship in the part that already holds every grouped
            // edge. Example: e1 and e2 both in R1 give R1. If e2 has no relationship, or a
            // different one, the result is null.
            foreach (INominalEdge edge in groupedEdges)
            {
                INominalEdge nomEdgeMaster = Occurrence.GetMaster<INominalEdge>(edge);
                ICompositeEdgeRelationship relatedNce = part.GetCompositeEdgeRelationship<ICompositeEdgeRelationship>(nomEdgeMaster);
                if (relatedNce != null && !relatedNce.IsDeleted)
                {
                    if (prExNce == null)
                    {
                        prExNce = relatedNce;
                        continue;
                    }
                    if (object.ReferenceEquals(prExNce, relatedNce))
                    {
                        continue;
                    }
                    else
                    {
                        prExNce = null;
                        break;
                    }

                }
                // Reached when an edge has no live relationship, so no single existing
                // relationship can be reused.
                prExNce = null;
                break;
            }
            IDictionary<INominalBody, ICompositeEdgeRelationship> preExCsMap = null;
            ICollection<INominalEdge> changedEvaluatedEdges = new List<INominalEdge>();
            bool isEvalSaveable = false;
            foreach (INominalEdge edge2 in scopedEdges)
            {
                INominalEdge nomEdgeMaster = Occurrence.GetMaster<INominalEdge>(edge2);
                // Only the first scoped edge takes this branch, because it sets compEdge. Later
                // edges are joined to the map that this first edge settles on.
                if (compEdge == null)
                {
                    GetCompositeEdge(nomEdgeMaster, mastParentBody, out compEdge);
                    if (compEdge == null || compEdge.IsDeleted)
                    {
                        if (prExNce != null)
                        {
                            compEdge = prExNce;
                        }
                        else
                        {
                            // A new relationship over the grouped edges is created only when the
                            // table has nothing for this body and no existing part relationship
                            // covers the whole group.
                            compEdge = CompositeEdgeRelationship.Create(part, groupedEdges, Point3D.Origin);
                            if (compEdge != null)
                            {
                                compEdge.Update();
                            }
                            if (compEdge == null || compEdge.IsDeleted)
                            {
                                compEdge = null;
                                return false;
                            }
                        }
                        AddCompositeEdge(edge2, compEdge);
                        isEvalSaveable = true;
                    }

                    else
                    {
                        // An existing relationship for this body is extended with the grouped
                        // edges it lacks. If it then holds more edges than the group, edges
                        // outside the scope are recorded so they can be re-pointed at the shared
                        // map at the end.
                        bool proceedToSave = false;
                        foreach (INominalEdge edgeAfter in groupedEdges)
                        {
                            if (!compEdge.Edges.Contains(edgeAfter))
                            {
                                compEdge.AddEdge(edgeAfter);
                                proceedToSave = true;
                            }
                        }

                        isEvalSaveable = proceedToSave;
                        if (proceedToSave && groupedEdges.Count < compEdge.Edges.Count)
                        {
                            foreach (INominalEdge edgeAfter in compEdge.Edges)
                            {
                                if (!scopedEdges.Contains(edgeAfter))
                                {
                                    CollectionHelper.AddUnique<INominalEdge>(changedEvaluatedEdges, edgeAfter);
                                }
                            }
                            isEvalSaveable = true;
                        }
                    }
                    // If the existing relationship already held every grouped edge, nothing
                    // changed, and the method stops with false.
                    if (!isEvalSaveable)
                    {
                        return false;
                    }
                    // preExCsMap becomes the shared map that later scoped edges and the changed
                    // edges are pointed at.
                    GetCompositeEdgesByBody(nomEdgeMaster, out preExCsMap);
                    if (preExCsMap == null)
                    {
                        return false;
                    }
                }
                else
                {
                    IDictionary<INominalBody, ICompositeEdgeRelationship> preExCsMapOthr = null;
                    GetCompositeEdgesByBody(nomEdgeMaster, out preExCsMapOthr);
                    // A scoped edge with no map simply starts sharing the first edge's map
                    // instance.
                    if (preExCsMapOthr == null)
                    {
                        SetCompositeEdgesByBody(nomEdgeMaster, preExCsMap);
                        continue;
                    }
                    ICollection<INominalEdge> mergeResult = null;
                    // A scoped edge that already has its own map has that map merged into the
                    // shared one. The edges that change are collected so they can be re-pointed
                    // below.
                    bool shouldSave = MergeCompEdgesByBody(preExCsMap, preExCsMapOthr, out mergeResult);
                    if (shouldSave && mergeResult != null)
                    {
                        foreach (INominalEdge resultEdge in mergeResult)
                        {
                            CollectionHelper.AddUnique<INominalEdge>(changedEvaluatedEdges, resultEdge);
                        }
                    }
                }
            }
            // Each changed edge, including edges outside the scope, is pointed at the same shared
            // map, so later changes reach all of them.
            foreach (INominalEdge evalEdge in changedEvaluatedEdges)
            {
                INominalEdge nomEdgeMaster = Occurrence.GetMaster<INominalEdge>(evalEdge);
                SetCompositeEdgesByBody(nomEdgeMaster, preExCsMap);
            }
            return isEvalSaveable;
        }
        #endregion
        //Method to remove the association done of an nce upon an edge for a particular body
        public void RemoveCompositeEdge(INominalEdge nomEdge, INominalBody parentBody)
        {
            IDictionary<INominalBody, ICompositeEdgeRelationship> body2CompEdgeMap = null;
            INominalEdge mastNomEdge = Occurrence.GetMaster<INominalEdge>(nomEdge);
            INominalBody mastBody = Occurrence.GetMaster<INominalBody>(parentBody);
            if (GetCompositeEdgesByBody(nomEdge, out body2CompEdgeMap))
            {
                if (body2CompEdgeMap != null)
                {
                    ICompositeEdgeRelationship prExNce = null;
                    try
                    {
                        body2CompEdgeMap.TryGetValue(mastBody, out prExNce);
                    }
                    catch (ArgumentException)
                    {
                        prExNce = null;
                    }
                    if (prExNce != null)
                        body2CompEdgeMap.Remove(mastBody);
                }
            }
        }

        //Method to remove all NCEs' associations done of an edge
        public void RemoveCompositeEdgesByBody(INominalEdge nomEdge)
        {

            IDictionary<INominalBody, ICompositeEdgeRelationship> body2CompEdgeMap = null;
            INominalEdge nomEdgeMaster = Occurrence.GetMaster<INominalEdge>(nomEdge);
            if (GetCompositeEdgesByBody(nomEdge, out body2CompEdgeMap))
            {
                if (body2CompEdgeMap != null)
                {
                    edge2CompEdgesByBody.Remove(nomEdgeMaster);
                }
            }
        }

        //Method to remove the entries of the edges that have a map of NCEs
        public void Prune()
        {
            ICollection<INominalEdge> edgesToBeRemoved = new List<INominalEdge>(2*(edge2CompEdgesByBody.Count));
            foreach (INominalEdge nomEdge in edge2CompEdgesByBody.Keys)
            {
                IDictionary<INominalBody, ICompositeEdgeRelationship> temp;
                GetCompositeEdgesByBody(nomEdge, out temp);
                if (temp != null)
                    edgesToBeRemoved.Add(nomEdge);
            }
            foreach (INominalEdge remedge in edgesToBeRemoved)
            {
                edge2CompEdgesByBody.Remove(remedge);
            }

        }

        /// <summary>
        /// Returns the dictionary's live Values view, not a copy. A shared inner map appears once
        /// for each edge that maps to it.
        /// </summary>
        public ICollection<IDictionary<INominalBody, ICompositeEdgeRelationship>> AllCompositeEdgesPerPart
        {
            get { return edge2CompEdgesByBody.Values; }
        }

    }
}

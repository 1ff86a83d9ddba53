/*
 * Finds smooth edges between moving faces' neighbours that lie on a shared surface, merges those
 * edges away, and later imprints their extended geometry back onto the faces that survive.
 * SmoothEdgeHelper sorts adjacent faces into SmoothEdgeGroup instances, one per coincident
 * surface, and each group collects candidate edges through AddEdges and drops the moving faces'
 * own edges through ExcludeEdges. Remove deletes each candidate edge with label and merge trackers
 * attached, and records which nominal edges the modeler merged into one. smoothEdges is filled
 * only by Remove, so Reapply and Complete act only on what it produced. Reapply imprints curves,
 * applies the trackers with the merge groups and logs replacement ids, and Complete then finishes
 * the trackers.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio;
using OblaLio.Modeler;
using OblaLio.Collections;
using IEdge = OblaLio.Modeler.IEdge;
using IFace = OblaLio.Modeler.IFace;
using System.Collections;


namespace OblaLio.Commands
{
    public partial class SmoothEdgeGroup
    {
        /// <summary>
        /// Body whose form resolves design faces and whose edges are merged in Remove.
        /// </summary>
        OblaLio.INominalBody nomBody;    
        /// <summary>
        /// Surface of the face the group was created from; every face joining the group is compared
        /// against it.
        /// </summary>
        OblaLio.Geometry.ISurface refSurface;
        
        /// <summary>
        /// Nominal faces that gave at least one edge; Reapply follows their survivors, and
        /// GetDeletedFaces and GetMergedFace inspect them.
        /// </summary>
        Set<INominalFace> nomFaces = new Set<INominalFace>();  
        /// <summary>
        /// Filled only by Remove, with one entry per candidate edge for which SmoothEdge.Create
        /// returned a value.
        /// </summary>
        Set<SmoothEdge> smoothEdges = new Set<SmoothEdge>();
        /// <summary>
        /// Candidate modeler edges that still need removing; ExcludeEdges takes edges out of it.
        /// </summary>
        Set<Modeler.IEdge> originalEdges = new Set<Modeler.IEdge>();
        /// <summary>
        /// Every edge ever passed to ExcludeEdges, whether or not it was a candidate; handed to
        /// SmoothEdge.Create and GetExtendedGeometry.
        /// </summary>
        Set<Modeler.IEdge> movingEdges = new Set<Modeler.IEdge>();   

        /// <summary>
        /// Sets of nominal edges the modeler merged into one edge during Remove; after Remove,
        /// overlapping sets are joined, and Reapply gives the list to each label tracker.
        /// </summary>
        List<Set<INominalEdge>> mergedEdgeGroups = new List<Set<INominalEdge>>(); 

        /// <summary>
        /// Keeps only the reference face's surface; the face's edges join the group only when
        /// AddEdges is called with it.
        /// </summary>
        public SmoothEdgeGroup(INominalBody nominalBody, Modeler.IFace referenceFace)
        {
            nomBody = nominalBody;
            refSurface = referenceFace.Surface; 
        }

        public ISurface Surface
        {
            get { return refSurface; }
        }
               
        /// <summary>
        /// Unlike OriginalSmoothEdges, this hands out the set itself rather than a wrapped
        /// read-only view.
        /// </summary>
        public ICollection<SmoothEdge> SmoothEdges
        {
            get {return smoothEdges; }
        }

        public ICollection<IEdge> OriginalSmoothEdges
        {
            get { return originalEdges.AsReadOnly(); }
        }

        /// <summary>
        /// True at the first named selection whose filtered primary evaluations contain eval; false
        /// for an empty collection.
        /// </summary>
        private static bool NamedSelectionContainsEval(ICollection<INamedSelection> namedSelections, IEvaluation eval)
        {
            foreach (INamedSelection namedSelection in namedSelections)
            {
                if (GetPrimaryNamedSelection(namedSelection).Contains(eval))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns an empty set when the selection or its primary selection is null, so callers can
        /// test membership without null checks.
        /// </summary>
        private static Set<IEvaluation> GetPrimaryNamedSelection(INamedSelection namedSelection)
        {
            Set<IEvaluation> eval = new Set<IEvaluation>();
            if (namedSelection == null || namedSelection.PrimarySelection == null)
                return eval;

            foreach (IEvaluation ev in namedSelection.PrimarySelection)
            {
                // Block entities of any of these five kinds are left out; everything else non-null
                // is kept.
                if (ev != null && !(ev is IBlockEdge) && !(ev is IBlockFace) && !(ev is IBlockVolume) && !(ev is IBlockVertex) && !(ev is IBlockMaterial))
                {
                    eval.AddUnique(ev);
                    Occurrence occ = ev as Occurrence;
                    if (occ != null)
                    {
                        // An occurrence also contributes its master, so an evaluation of the
                        // master matches a selection that names the occurrence.
                        eval.AddUnique(occ.Master);
                    }
                }
            }

            return eval;
        }

        /// <summary>
        /// Takes the face into the group: its edges to a neighbouring face on the group's surface
        /// are the smooth edges that Remove merges away. False, with nothing added, when the face
        /// has no nominal face in the body or no such edge.
        /// </summary>
        public bool AddEdges(IFace face)
        {
            INominalFace nomFace = nomBody.Form.GetDesignFace(face);
            if (nomFace == null)
                return false;

            bool added = false;
            foreach (IEdge edge in face.Edges)
            {
                foreach (IFace otherFace in edge.Faces)
                {
                    // The reference face itself usually lies on refSurface, so without the
                    // inequality check every edge of that face would qualify through the face
                    // itself; break keeps one add per edge.
                    if (otherFace != face && GeometryComparisonHelper.CoincidentForms(refSurface, otherFace))
                    {
                        originalEdges.Add(edge);
                        added = true;
                        break;
                    }
                }
            }
            // The nominal face is recorded only when at least one of its edges qualified.
            if (added)
                nomFaces.Add(nomFace);
            return added;
        }

        /// <summary>
        /// AddEdges does not consult movingEdges, so an excluded edge can become a candidate again
        /// if a later AddEdges finds it; SmoothEdgeHelper therefore calls this after each AddEdges.
        /// </summary>
        public void ExcludeEdges(ICollection<IEdge> edgesToExclude)
        {
            foreach (IEdge edge in edgesToExclude)
            {
                if (originalEdges.Contains(edge))
                    originalEdges.Remove(edge);
                movingEdges.Add(edge);
            }
        }
 
        /// <summary>
        /// Always returns true; with no candidates it returns at once and leaves smoothEdges empty.
        /// </summary>
        public bool Remove()
        {
            if (originalEdges.Count == 0)
                return true;

            // Built before any merge, so it maps the pre-merge modeler edges that the merge
            // tracker later reports; if two nominal edges share a modeler edge, the last one wins.
            Dictionary<IEdge, INominalEdge> modelerEdgeToNomEdge = new Dictionary<IEdge, INominalEdge>(); 
            foreach (INominalEdge nomEdge in nomBody.Edges)
            {
                modelerEdgeToNomEdge[nomEdge.ModelerEdge] = nomEdge;
            }

            Set<IEdge> processedEdges = new Set<IEdge>();

            foreach (IEdge edge in originalEdges)
            {
                // A candidate already consumed by an earlier merge in this loop is skipped.
                if (edge.IsDeleted)
                    continue;

                SmoothEdge smoothEdge = SmoothEdge.Create(nomBody, edge, movingEdges); // creates the list of smooth edges
                if (smoothEdge != null)
                {
                    smoothEdges.Add(smoothEdge);

                    // Prepare trackers
                    if (!processedEdges.Contains(edge))
                    {
                        smoothEdge.LabelReusableTracker.Prepare(edge);
                        processedEdges.Add(edge);
                    }

                    // The set holds every edge at either end vertex, the candidate itself
                    // included; for a closed edge whose end is its start, the vertex's edges are
                    // added once.
                    Set<IEdge> boundaryEdges = new Set<IEdge>();

                    if (edge.Start != null)
                        boundaryEdges.AddRange(edge.Start.Edges);

                    if (edge.End != null && edge.End != edge.Start)
                        boundaryEdges.AddRange(edge.End.Edges);
                        
                    foreach (IEdge boundaryEdge in boundaryEdges)
                    {
                        if (!processedEdges.Contains(boundaryEdge))
                        {
                            smoothEdge.LabelReusableTracker.Prepare(boundaryEdge);
                            processedEdges.Add(boundaryEdge);
                        }
                    }

                    // Perform a merge operation
                    MergeTracker mergeTracker = new MergeTracker(TrackerOptions.OriginSelected);
                    // Both trackers observe the same delete, so labels are kept and merge results
                    // are recorded in one pass.
                    ITracker tracker = new CompoundTracker(smoothEdge.LabelReusableTracker, mergeTracker);
                    (nomBody.Form.Body as IBodyWithFacesInternal).DeleteMergeableEdges(CollectionHelper.Create<IEdge>(smoothEdge.OriginalEdge), tracker);

                    // Find out if old edges were merged together and still present
                    foreach (KeyValuePair<IEdge, IEdge> pair in mergeTracker.OriginalEdgeToMergedEdge)
                    {
                        // Pairs involving an edge the body had no nominal edge for are ignored.
                        if (modelerEdgeToNomEdge.ContainsKey(pair.Value) && modelerEdgeToNomEdge.ContainsKey(pair.Key))
                        {
                            INominalEdge nomEdge1 = modelerEdgeToNomEdge[pair.Value];
                            INominalEdge nomEdge2 = modelerEdgeToNomEdge[pair.Key];

                            Set<INominalEdge> edgeGroup = null;
                            // The group is found through nomEdge1 only, so nomEdge2 may already
                            // sit in another group; the closure pass below joins such overlapping
                            // groups.
                            foreach (Set<INominalEdge> otherGroup in mergedEdgeGroups)
                            {
                                if (otherGroup.Contains(nomEdge1))
                                {
                                    edgeGroup = otherGroup;
                                    break;
                                }
                            }
                            if (edgeGroup == null)
                            {
                                edgeGroup = new Set<INominalEdge>();
                                mergedEdgeGroups.Add(edgeGroup);
                            }
                            edgeGroup.Add(nomEdge1);
                            edgeGroup.Add(nomEdge2);
                        }
                    }
                }
            }

            // Merge intersecting groups together in merge list
            if (mergedEdgeGroups.Count > 1)
            {
                // Transitive closure over the merge groups: when two groups share an edge, the
                // later group is folded into the earlier one and removed, and the scan of later
                // groups restarts so none skipped earlier is missed. Group i only grows, so it
                // keeps being compared with every later group. Example: {a,b}, {c,d}, {b,c} ends
                // as the single group {a,b,c,d}.
                for (int i = 0; i < mergedEdgeGroups.Count; i++)
                {
                    Set<INominalEdge> group1 = mergedEdgeGroups[i];
                    for (int j = i + 1; j < mergedEdgeGroups.Count; j++)
                    {
                        Set<INominalEdge> group2 = mergedEdgeGroups[j];
                        if (group1.ContainsAny(group2))
                        {
                            group1.AddRange(group2);
                            mergedEdgeGroups.RemoveAt(j);
                            // Setting j to i makes the loop's increment resume at i + 1,
                            // rescanning every later group after a fold.
                            j = i;
                        }
                    }
                }
            }
    

            return true;
        }

        /// <summary>
        /// Returns true when there is nothing to do (no smooth edges or a deleted body) and false
        /// only when no surviving face still has a modeler face.
        /// </summary>
        public bool Reapply(ICollection<INominalBody> additionalBodies)
        {
            if (smoothEdges.Count == 0)
                return true;

            if (nomBody.IsDeleted)
                return true;

            // Find affected faces

            MultiValueDictionary<Modeler.IBody, IFace> bodyToFaces = new MultiValueDictionary<Modeler.IBody, IFace>();
            foreach (INominalFace nomFace in nomFaces)
            {
                // Faces split or merged since Remove are followed through their survivors, so
                // imprints land on the current faces.
                foreach (INominalFace survivor in EvaluationHelper.WalkSelfOrSurvivors(nomFace))
                {
                    Modeler.IFace modelerFace = survivor.ModelerFace; 
                    if (modelerFace != null)
                        bodyToFaces.Add(modelerFace.Body, modelerFace);
                }
            }
            if (bodyToFaces.KeyCount == 0)
                return false;

            // Find affected bodies
            Dictionary<Modeler.IBody, INominalBody> modBodyToNomBody = new Dictionary<Modeler.IBody, INominalBody>(); 
            // Bodies that are neither this group's body nor one of additionalBodies are left out,
            // and their faces are not imprinted.
            foreach (Modeler.IBody modBody in bodyToFaces.Keys)
            {
                if (modBody == this.nomBody.Form.Body)
                    modBodyToNomBody.Add(modBody, nomBody);
                else
                {
                    foreach (INominalBody body in additionalBodies)
                    {
                        if (modBody == body.Form.Body)
                            modBodyToNomBody.Add(modBody, body);
                    } 
                }
            }
  
            MultiValueDictionary<INominalBody, MultiValueDictionary<SmoothEdge, Modeler.IEdge>> bodyToSubEdges = new MultiValueDictionary<INominalBody, MultiValueDictionary<SmoothEdge, Modeler.IEdge>>();
            // For this group's own body the tracker becomes each smooth edge's label tracker
            // inside the loop; other bodies share one fresh BodyTracker.
            bool initBodyTracker = false;
            foreach (KeyValuePair<Modeler.IBody, INominalBody> modBodyToNomBodyPair in modBodyToNomBody)
            {
                Modeler.IBody modBody = modBodyToNomBodyPair.Key;
                INominalBody nomBody = modBodyToNomBodyPair.Value;
                BodyTracker bodyTracker = null;
                if (nomBody != this.nomBody)
                {
                    bodyTracker = new BodyTracker(nomBody);
                    initBodyTracker = false;
                }
                else
                {
                    initBodyTracker = true; 
                }
                // Copy of this body's surviving faces; it grows as imprints split faces, so later
                // curves are also tried on the new pieces.
                Set<IFace> newBoundaryFaces = new Set<IFace>(bodyToFaces.GetValues(modBody));
                MultiValueDictionary<SmoothEdge, OblaLio.Geometry.ITrimmedCurve> smoothEdgeToCurves = new MultiValueDictionary<SmoothEdge, OblaLio.Geometry.ITrimmedCurve>();
                foreach (SmoothEdge smoothEdge in smoothEdges)
                {
                    foreach (Modeler.IFace boundaryFace in newBoundaryFaces)
                    {
                        // One extended curve per pair of smooth edge and face, and only where
                        // GetExtendedGeometry yields one.
                        OblaLio.Geometry.ITrimmedCurve curve = smoothEdge.GetExtendedGeometry(boundaryFace, movingEdges);
                        if (curve != null)
                            smoothEdgeToCurves.Add(smoothEdge, curve);
                    }
                }
                MultiValueDictionary<SmoothEdge, Modeler.IEdge> curveSubEdges = new MultiValueDictionary<SmoothEdge, Modeler.IEdge>();
                foreach (SmoothEdge smoothEdge in smoothEdgeToCurves.Keys)
                {
                    foreach (OblaLio.Geometry.ITrimmedCurve curve in smoothEdgeToCurves.GetValues(smoothEdge))
                    {
                        // The bounding-box overlap test is a cheap filter: faces whose box misses
                        // the curve's box are not imprinted.
                        OblaLio.Geometry.Box curveBox = curve.GetBoundingBox(OblaLio.Geometry.Matrix.Identity);

                        // Faces created by imprinting are added through the modifier rather than
                        // to newBoundaryFaces directly while that set is being enumerated.
                        using (CollectionModifier<Modeler.IFace> newFacesModifier = newBoundaryFaces.GetModifier())
                        {
                            foreach (Modeler.IFace boundaryFace in newBoundaryFaces)
                            {
                                OblaLio.Geometry.Box intersection = OblaLio.Geometry.Box.Intersect(boundaryFace.GetBoundingBox(OblaLio.Geometry.Matrix.Identity), curveBox);

                                if (intersection.IsEmpty)
                                    continue;

                                if (initBodyTracker)
                                    bodyTracker = smoothEdge.LabelReusableTracker;

                                SubdivideTracker subdivideTracker = new SubdivideTracker();
                                CompoundTracker tracker = new CompoundTracker(bodyTracker, subdivideTracker); 
                                
                                // Only successful imprints contribute new edges and new faces; a
                                // failed imprint leaves both untouched.
                                if (boundaryFace.ImprintCurve(curve, tracker))
                                {
                                    foreach (Modeler.IEdge newEdge in subdivideTracker.NewEdges)
                                        curveSubEdges.Add(smoothEdge, newEdge);
                                    if (subdivideTracker.NewFaces.Count > 0)
                                        newFacesModifier.AddRange(subdivideTracker.NewFaces);
                                }
                            }
                        }
                    }
                    // Runs once per smooth edge that got curves on this body, after all its curves
                    // are imprinted, and again for each further body it has curves on.
                    smoothEdge.LabelReusableTracker.Apply(mergedEdgeGroups);
                }
                // Bodies where no imprint produced an edge are skipped by the logging pass.
                if (curveSubEdges.ValueCount > 0)
                    bodyToSubEdges.Add(nomBody, curveSubEdges);
            }

            // Add logging
            foreach (INominalBody boundaryBody in bodyToSubEdges.Keys)
            {
                INominalForm boundaryForm = boundaryBody.Form;
                IDocument document = boundaryBody.Context.Document;

                foreach (MultiValueDictionary<SmoothEdge, Modeler.IEdge> boundaryEdges in bodyToSubEdges.GetValues(boundaryBody))
                {
                    foreach (SmoothEdge smoothEdge in boundaryEdges.Keys)
                    {
                        INominalEdge origNomEdge = smoothEdge.OriginalNomEdge;
						
                        // Replacement is logged only when the original edge is gone and left no
                        // survivor, so edges still tracked normally are not logged twice.
                        if (origNomEdge.IsDeleted && origNomEdge.Survivors.IsEmpty())
                        {
                            List<ObjectId> newIds = new List<ObjectId>();

                            INominalEdge newNomEdge = null;
                            // Each new modeler edge is mapped to its design edge, and only live
                            // ones become replacement ids.
                            foreach (Modeler.IEdge newModEdge in boundaryEdges.GetValues(smoothEdge))
                            {
                                newNomEdge = boundaryForm.GetDesignEdge(newModEdge);
                                if (newNomEdge.IsAlive())
                                    newIds.Add(newNomEdge.Id);
                            }

                            // If none of the new edges is live, nothing is logged for that
                            // original edge.
                            if (!newIds.IsEmpty())
                            {
                                document.LogReplacement(origNomEdge.Id, newIds);
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Finishes every smooth edge's label tracker; with an empty smoothEdges it does nothing.
        /// </summary>
        public void Complete()
        {
            foreach (var edge in smoothEdges)
            {
                edge.LabelReusableTracker.Complete();

            }
        }
 
        /// <summary>
        /// Returns a new list in the order of nomFaces; empty when none was deleted.
        /// </summary>
        public ICollection<INominalFace> GetDeletedFaces()
        {
            List<INominalFace> deletedFaces = new List<INominalFace>();
            foreach (INominalFace face in nomFaces)
            {
                if (face.IsDeleted) 
                    deletedFaces.Add(face);
            }
            return deletedFaces;
        }

        /// <summary>
        /// Returns the first surviving nominal face, or null when every one is deleted or none was
        /// added.
        /// </summary>
        public INominalFace GetMergedFace()
        {
            foreach (INominalFace nomFace in nomFaces)
            {
                if (!nomFace.IsDeleted)
                    return nomFace;
            }
            return null;
        }
    }

    public class SmoothEdgeHelper
    {
        /// <summary>
        /// The first existing group whose surface coincides with the face takes its edges, whatever
        /// AddEdges returns; otherwise a new group is kept only if AddEdges found an edge. Example:
        /// two faces on one cylinder end in one group.
        /// </summary>
        public static void AddGroup(ICollection<SmoothEdgeGroup> edgeGroups, INominalBody nomBody, Modeler.IFace faceToAdd, ICollection<IEdge> edgesToExclude)
        {
            foreach (SmoothEdgeGroup group in edgeGroups)
            {
                if (GeometryComparisonHelper.CoincidentForms(group.Surface, faceToAdd))
                {
                    group.AddEdges(faceToAdd);
                    group.ExcludeEdges(edgesToExclude);
                    return;
                }
            }

            SmoothEdgeGroup newGroup = new SmoothEdgeGroup(nomBody, faceToAdd);
            if (newGroup.AddEdges(faceToAdd))
            {
                edgeGroups.Add(newGroup);
                newGroup.ExcludeEdges(edgesToExclude);
            }
        }

        /// <summary>
        /// Every face adjacent to the moving face is offered to a group, with the moving face's own
        /// edges excluded; a deleted body or face adds nothing.
        /// </summary>
        public static void AddGroup(ICollection<SmoothEdgeGroup> groups, INominalBody nomBody, INominalFace movingNomFace)
        {
            if (nomBody.IsDeleted || movingNomFace.IsDeleted)
                return;
            Modeler.IFace moving = movingNomFace.ModelerFace;
            ICollection<IEdge> edgesToExclude = moving.Edges;

            foreach (Modeler.IFace face in moving.AdjacentFaces)
            {
                AddGroup(groups, nomBody, face, edgesToExclude);
            }
        }

        /// <summary>
        /// Builds groups from every moving face, removes their smooth edges, and stores the groups
        /// under the body for a later Reapply; Remove's result is not checked.
        /// </summary>
        public static void RemoveSmoothEdges(INominalBody nomBody, ICollection<INominalFace> movingFaces, MultiValueDictionary<INominalBody, SmoothEdgeGroup> bodyToSmoothEdges)
        {
            List<SmoothEdgeGroup> edgeGroups = new List<SmoothEdgeGroup>();
            foreach (INominalFace face in movingFaces)
            {
                AddGroup(edgeGroups, nomBody, face);
            }

            foreach (SmoothEdgeGroup group in edgeGroups)
            {
                group.Remove();
            }
   
            if (edgeGroups.Count > 0)
            {
                bodyToSmoothEdges.AddRange(nomBody, edgeGroups);
            }
        }

        /// <summary>
        /// Uses two passes: the first collects edges and end vertices of every live moving face,
        /// and the second examines each face adjacent to one of them.
        /// </summary>
        public static ICollection<SmoothEdgeGroup> IdentifySmoothEdgeGroups(INominalBody nomBody, ICollection<INominalFace> movingNomFaces)
        {
            List<SmoothEdgeGroup> edgeGroups = new List<SmoothEdgeGroup>();

            Set<INominalFace> adjacentNomFaces = new Set<INominalFace>();
            Set<IEdge> edgesToExclude = new Set<IEdge>();
            Set<IVertex> sharedVertices = new Set<IVertex>();

            // Build up edges and vertices so can test connected sets efficiently below
            foreach (INominalFace nomFace in movingNomFaces)
            {
                if (nomFace.IsDeleted)
                    continue;

                IFace moving = nomFace.ModelerFace;
                if (moving == null || moving.IsDeleted)
                    continue;

                // Every edge of every moving face ends up excluded from every group built below.
                edgesToExclude.AddRange(moving.Edges);
                foreach (IEdge edge in moving.Edges)
                {
                    if (edge.Start != null)
                        sharedVertices.Add(edge.Start);
                    if (edge.End != null)
                        sharedVertices.Add(edge.End);
                }
            }

            // Iterate moving faces and find candidate adjacent faces
            foreach (INominalFace nomFace in movingNomFaces)
            {
                if (nomFace.IsDeleted)
                    continue;

                IFace moving = nomFace.ModelerFace;
                if (moving == null || moving.IsDeleted)
                    continue;

                foreach (INominalFace adjacentNomFace in nomFace.AdjacentFaces)
                {
                    // A face adjacent to several moving faces is examined only once, against the
                    // first moving face that reaches it.
                    if (adjacentNomFace == null || movingNomFaces.Contains(adjacentNomFace) || adjacentNomFaces.Contains(adjacentNomFace))
                        continue;

                    // The face is marked seen before the checks below, so a face skipped here is
                    // never examined again.
                    adjacentNomFaces.Add(adjacentNomFace);

                    IFace adjacent = adjacentNomFace.ModelerFace;
                    // An adjacent face lying on the moving face's surface gets no group of its
                    // own.
                    if (adjacent == null || adjacent.IsDeleted || GeometryComparisonHelper.CoincidentForms(adjacent, moving))
                        continue;

                    // Starts from all moving-face edges, so these are excluded from the group in
                    // addition to any edge added below.
                    Set<IEdge> sharedEdges = new Set<IEdge>(edgesToExclude);
                    // Stays true while every shared edge is smooth; a single sharp shared edge
                    // clears it and lets the face form a group.
                    bool moved = true;

                    foreach (IEdge edge in adjacent.Edges)
                    {
                        if (moving.Edges.Contains(edge))
                        {
                            if (edge.IsSmooth)
                            {
                                // Under ACIS no shared smooth edge is added to the exclusions;
                                // otherwise one is added only if neither end vertex belongs to a
                                // moving face.
                                if (!DefaultModeler.IsAcis)
                                {
                                    bool add = false;

                                    foreach (IVertex vertex in Walk.Over(edge.Start, edge.End))
                                    {
                                        if (vertex != null && sharedVertices.Contains(vertex))
                                        {
                                            add = true;
                                            break;
                                        }
                                    }
                                    if (!add)
                                    {
                                        sharedEdges.Add(edge);
                                    }
                                }
                            }
                            else
                            {
                                moved = false;
                            }
                        }
                    }
                    // Example: an adjacent face meeting the moving face only along smooth edges
                    // gets no group, while one meeting it along a sharp edge gets one.
                    if (!moved)
                    {
                        AddGroup(edgeGroups, nomBody, adjacent, sharedEdges);
                    }
                }
            }
            
            return edgeGroups;
        }
    }
      
}

/*
 * Evaluates a generated body from a nominal body: it builds a generated form by blending every
 * convex or concave edge that has a positive radius in the owning part's edge-treatment table, and
 * later patches that form when only some source faces have changed. Reading Form runs the update
 * check, creates the form on first use and otherwise calls UpdateGeneratedForm. That method
 * compares the per-face update states recorded in nomFaceToUpdateState against each face's current
 * definition state, regenerates each connected group of changed faces from a copy of the raw form
 * template, trims or reduces the patch and sews it into the existing form, falling back to a full
 * rebuild. The remaining members forward design-body properties to the source body, build monikers
 * and expose simple faces, simple edges and blend faces as one combined child list.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Point = OblaLio.Geometry.Point3D;

namespace OblaLio
{
    /// <summary>
    /// The evaluation of a GeneratedPart and a NominalBody
    /// </summary>
    public class GeneratedBody : ImplicitEvaluation<IGeneratedBody>, IGeneratedBody, IHasLinkedVisibility
    {
        /// <summary>
        /// Used by CheckUpdate, which Form calls before it reads, builds or patches the form.
        /// </summary>
        private CachedDataState cachedDataState;
        /// <summary>
        /// Maps each nominal face to the definition update state it had when a form was last built
        /// from it; GetChangedFaces compares against these entries, GetDeletedFaces prunes them and
        /// CreateGeneratedForm writes them.
        /// </summary>
        private readonly Dictionary<INominalFace, ObjectId> nomFaceToUpdateState = new Dictionary<INominalFace, ObjectId>();
        /// <summary>
        /// The nominal body being evaluated; the layer, lock, style and type properties read from
        /// and write to it.
        /// </summary>
        private readonly INominalBody sourceBody;
        /// <summary>
        /// Built lazily on the first read of Form, and set back to null by Update so the next read
        /// builds it again.
        /// </summary>
        private GeneratedForm form;

        /// <summary>
        /// Only stores the source body; no form is built until Form is first read.
        /// </summary>
        public GeneratedBody(GeneratedPart parent, INominalBody sourceBody)
            : base(parent)
        {
            this.sourceBody = sourceBody;
        }
        internal IInternalGeneratedForm InternalForm
        {
            get
            {
                // Reading Form is what runs the pending update or the lazy creation; the field is
                // then returned as the internal form type.
                var form = this.Form;
                return this.form;
            }
        }
        public INominalBody NominalSource
        {
            get { return sourceBody; }
        }

        public IGeneratedForm Form
        {
            get
            {
                CheckUpdate();
                using (new DisablePinger())
                {
                    if (this.form == null)
                    {
                        this.form = this.CreateGeneratedForm(sourceBody);
                    }
                    else
                    {
                        // On later reads only the faces whose update state changed are
                        // regenerated, not the whole body.
                        this.UpdateGeneratedForm();
                    }
                }
                return this.form;
            }
        }

        // update the generated form collecting diagnostic into the list
        private void UpdateGeneratedForm()
        {
            // Changed faces are gathered first; GetDeletedFaces then also removes stale faces from
            // nomFaceToUpdateState.
            ICollection<INominalFace> changedFaces = GetChangedFaces();
            // The shortcuts apply only when no face was deleted; with deletions the code falls
            // through to the partial path even when nothing changed, so RemoveDeletedTopies still
            // runs.
            if (GetDeletedFaces().Count == 0)
            {
                if (changedFaces.Count == 0)
                {
                    return;
                }
                // Example: a body with 6 faces where all 6 report new update states is rebuilt
                // outright instead of being patched group by group.
                if (changedFaces.Count == sourceBody.Faces.Count)
                {
                    // every face changed, so rebuild the whole form
                    form.Dispose();
                    form = CreateGeneratedForm(sourceBody);
                    return;
                }
            }

            // update may trim faces. create a partition for that operation
            using (new SetPartition(Modeler.Partition.FormCreation))
            {
                // update topologies of faces if the topology of the source is different
                form.RemoveDeletedTopies();

                // Changed faces are handled per connected group, so two separate changed regions
                // are regenerated, trimmed and sewn independently.
                foreach (ICollection<INominalFace> changedFace in ConnectivityHelper.GetConnectedFaceGroups(changedFaces))
                {
                    ICollection<INominalFace> extendedFaces;
                    // When a boundary blend of the group is capped by an adjacent face, the
                    // neighbours are regenerated with the group; otherwise the group is
                    // regenerated alone and trimmed back to the edges of the existing form.
                    bool hasTrimmingEdges = !(BoundaryBlendIsCappedByExtendingAdjacentFace(changedFace));
                    if (hasTrimmingEdges)
                    {
                        // no adjacent faces should be added because they did not change
                        // there would just get replaced by identical 'blends' in the CreateGeneratedForm
                        // which strangely enough fails because they are re-connected to the cap faces
                        extendedFaces = changedFace;
                    }
                    else
                    {
                        extendedFaces = AddAdjacentFaces(changedFace);
                        // If the group plus its neighbours covers every face of the body, patching
                        // gains nothing and the whole form is rebuilt from the source body's
                        // nominal form.
                        if (extendedFaces.Count == sourceBody.Faces.Count)
                        {
                            form.Dispose();
                            form = CreateGeneratedForm(sourceBody.Form);
                            return;
                        }
                    }
                    // These existing generated faces are deleted and replaced below; the flag is
                    // set only on the path where neighbours are regenerated too.
                    ICollection<IFace> modelerFaces = form.GetGeneratedModelerFaces(changedFace, !hasTrimmingEdges);

                    List<KeyValuePair<FaceFragment, ICollection<TrimmingEdge>>> faceTrimmingEdges = null;
                    List<KeyValuePair<EdgeFragment, ICollection<TrimmingEdge>>> edgeTrimmingEdges = null;
                    if (hasTrimmingEdges)
                    {
                        faceTrimmingEdges = new List<KeyValuePair<FaceFragment, ICollection<TrimmingEdge>>>();
                        edgeTrimmingEdges = new List<KeyValuePair<EdgeFragment, ICollection<TrimmingEdge>>>();
                        // Trimming edges are gathered before DeleteFaces while the faces being
                        // replaced still exist, so the new patch can be cut back to the same
                        // boundaries.
                        form.GatherTrimmingEdges(modelerFaces, faceTrimmingEdges, edgeTrimmingEdges);
                    }

                    form.DeleteFaces(modelerFaces);
                    // The patch is built from a fresh template copy of just these faces; building
                    // it also refreshes the recorded update states of the faces it contains.
                    GeneratedForm newForm = CreateGeneratedForm(extendedFaces);

                    if (hasTrimmingEdges)
                    {
                        // Trimming is attempted only when at least one face or edge trimming edge
                        // was found.
                        if ((faceTrimmingEdges.Count > 0 || edgeTrimmingEdges.Count > 0))
                        {
                            if (!newForm.TrimFaces(faceTrimmingEdges, edgeTrimmingEdges))
                            {
                            }
                        }
                    }
                    else
                    {
                        // On this path the patch also holds the regenerated neighbours; every
                        // patch face except those generated for the changed group is deleted, so
                        // only the changed region is sewn in.
                        ICollection<IFace> generatedModelerFaces = newForm.GetGeneratedModelerFaces(changedFace, true);
                        newForm.DeleteFaces(GetOtherFaces(newForm.Body, generatedModelerFaces));
                    }

                    // A failed sew abandons the patch and replaces the form with a full rebuild
                    // from the source body.
                    if (!form.Sew(newForm))
                    {
                        //give up...
                        form.Dispose();
                        form = CreateGeneratedForm(sourceBody);
                    }
                }
            }
        }

        // Returns true when a boundary blend would be capped by extending adjacent faces.
        // It's important that we don't delete anything in this method because we
        // may be breaking up topologies for faces and the delete actually updates
        // the move helpers which we don't want.
        private bool BoundaryBlendIsCappedByExtendingAdjacentFace(ICollection<INominalFace> nomFaces)
        {
            // Radii come from the owning part's table keyed by nominal edge; edges without an
            // entry have radius zero.
            IDictionary<INominalEdge, IEdgeTreatment> edgeTreatments = GetParent<IPart>().EdgeTreatmentTable;
            // With no edge treatments every radius is zero, so no blend can be capped.
            if (edgeTreatments.Count == 0)
            {
                return false;
            }

            INominalForm nomForm = sourceBody.Form;
            // Each boundary edge of the group whose convexity is convex or concave is examined at
            // each of its vertices.
            foreach (BoundaryEdge boundaryEdge in NominalFaceHelper.WalkBoundaryEdges(nomFaces))
            {
                INominalEdge nomEdge = boundaryEdge.Edge;
                IEdge modelerEdge = nomEdge.ModelerEdge;
                EdgeConvexity convexity = modelerEdge.Convexity;
                if (IsBlendable(convexity))
                {
                    double radiusA = GetBlendRadius(nomEdge, edgeTreatments);
                    foreach (IVertex vertex in EdgeHelper.GetVertices(modelerEdge))
                    {
                        IEdge adjacentEdgeA, adjacentEdgeB;
                        // When the vertex supplies three edges, the decision uses the two other
                        // edges; other vertices fall through to the general scan below.
                        if (TryGetOtherTwoEdges(vertex.Edges, modelerEdge, out adjacentEdgeA, out adjacentEdgeB))
                        {
                            IFace boundaryModelerFace = boundaryEdge.Face.ModelerFace;
                            if (adjacentEdgeB.Faces.Contains(boundaryModelerFace))
                            {
                                // After the swap, adjacentEdgeB is the edge that leaves the
                                // boundary face.
                                Variables.Swap(ref adjacentEdgeA, ref adjacentEdgeB); // make sure that adjacentEdgeA is an edge along the boundary face
                            }

                            EdgeConvexity convexityA = adjacentEdgeA.Convexity;
                            // Only an edge along the boundary face of opposite convexity, such as
                            // a convex edge meeting a concave one, can form a cap.
                            if (!IsOppositeConvexity(convexity, convexityA))
                            {
                                // Edge has same type as one of the adjacent edges
                                continue;
                            }

                            EdgeConvexity convexityB = adjacentEdgeB.Convexity;
                            // If the off-face edge has the same convexity, equal radii let the two
                            // blends run into each other and the vertex is skipped. Example: radii
                            // 2 and 2 continue, radii 2 and 3 return true.
                            if (convexity == convexityB)
                            {
                                double radiusB = GetBlendRadius(adjacentEdgeB, nomForm, edgeTreatments);
                                if (Accuracy.EqualLengths(radiusA, radiusB))
                                {
                                    continue;
                                }
                                return true;
                            }
                            // Otherwise the result depends on whether the opposite-convexity edge
                            // along the boundary face carries a positive radius, and the method
                            // returns at this first vertex without looking at others.
                            return Accuracy.LengthIsPositive(GetBlendRadius(adjacentEdgeA, nomForm, edgeTreatments));
                        }

                        // General case: the method returns true once some other edge has opposite
                        // convexity and either this edge or another edge has a positive radius.
                        // Two flags make the order of the edges irrelevant. Example: radiusA is 0,
                        // a concave neighbour sets the convexity flag, and a later neighbour with
                        // radius 1 returns true.
                        bool hasNonZeroRadius = Accuracy.LengthIsPositive(radiusA);
                        bool hasOppositeConvexity = false;
                        foreach (IEdge adjacentEdge in vertex.Edges)
                        {
                            if (adjacentEdge != modelerEdge)
                            {
                                if (!hasOppositeConvexity && IsOppositeConvexity(convexity, adjacentEdge.Convexity))
                                {
                                    if (hasNonZeroRadius)
                                    {
                                        return true;
                                    }
                                    hasOppositeConvexity = true;
                                }
                                if (!hasNonZeroRadius && Accuracy.LengthIsPositive(GetBlendRadius(adjacentEdge, nomForm, edgeTreatments)))
                                {
                                    if (hasOppositeConvexity)
                                    {
                                        return true;
                                    }
                                    hasNonZeroRadius = true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the two edges other than edge at a three-edge vertex, in enumeration order; when
        /// edge is neither the first nor the second it is taken to be the third. Fails through
        /// TryGetHelper.Failed when TryGetMembers cannot supply three edges.
        /// </summary>
        private static bool TryGetOtherTwoEdges(IEnumerable<IEdge> edges, IEdge edge, out IEdge otherA, out IEdge otherB)
        {
            IEdge firstEdge, secondEdge, thirdEdge;
            if (!CollectionHelper.TryGetMembers(edges, out firstEdge, out secondEdge, out thirdEdge))
            {
                return TryGetHelper.Failed(out otherA, out otherB);
            }

            if (edge == firstEdge)
            {
                otherA = secondEdge;
                otherB = thirdEdge;
            }
            else if (edge == secondEdge)
            {
                otherA = firstEdge;
                otherB = thirdEdge;
            }
            else
            {
                otherA = firstEdge;
                otherB = secondEdge;
            }
            return true;
        }
        /// <summary>
        /// Any convexity other than Convex or Concave is never opposite to anything.
        /// </summary>
        private static bool IsOppositeConvexity(EdgeConvexity convexityA, EdgeConvexity convexityB)
        {
            return convexityA == EdgeConvexity.Convex && convexityB == EdgeConvexity.Concave
                || convexityA == EdgeConvexity.Concave && convexityB == EdgeConvexity.Convex;
        }

        // Gathers a list of faces that changed since the last time we updated the body
        private ICollection<INominalFace> GetChangedFaces()
        {
            LazyList<INominalFace> changedFaces = new LazyList<INominalFace>();
            foreach (INominalFace nomFace in sourceBody.Faces)
            {
                ObjectId previousUpdateState;
                if (!nomFaceToUpdateState.TryGetValue(nomFace, out previousUpdateState))
                {
                    previousUpdateState = ObjectId.Empty;
                }
                // A face counts as changed when its definition's current update state differs from
                // the state recorded when a form was last built from it.
                ObjectId definitionUpdateState = nomFace.Definition.UpdateState;
                if (previousUpdateState != definitionUpdateState)
                {
                    changedFaces.Add(nomFace);
                }
            }

            return changedFaces.List;
        }

        // Returns deleted nominal faces and removed them from the dictionary of nominal faces
        private ICollection<INominalFace> GetDeletedFaces()
        {
            // Deleted faces are collected first and removed in a second loop, because removing
            // from the dictionary while enumerating its Keys would invalidate the enumerator.
            LazyList<INominalFace> deletedFaces = new LazyList<INominalFace>();
            foreach (INominalFace nomFace in nomFaceToUpdateState.Keys)
            {
                // A face that now belongs to another body is treated as deleted too.
                if (nomFace.IsDeleted || nomFace.Parent != sourceBody)
                {
                    deletedFaces.Add(nomFace);
                }
            }
            foreach (INominalFace deletedFace in deletedFaces)
            {
                nomFaceToUpdateState.Remove(deletedFace);
            }
            return deletedFaces.List;
        }

        /// <summary>
        /// Returns the faces of body that are not in faces. The equal-count shortcut is correct
        /// only when every given face belongs to the body. Example: a body with 8 faces and 3 known
        /// faces gives a list sized for 5.
        /// </summary>
        private static ICollection<IFace> GetOtherFaces(IBodyWithFaces body, ICollection<IFace> faces)
        {
            ICollection<IFace> bodyFaces = body.Faces;
            int knownCount = faces.Count;
            if (knownCount == 0)
            {
                return bodyFaces;
            }
            int bodyCount = bodyFaces.Count;
            if (knownCount == bodyCount)
            {
                return EmptyCollection<IFace>.Default;
            }
            List<IFace> otherFaces = new List<IFace>(bodyCount - knownCount);
            foreach (IFace bodyFace in bodyFaces)
            {
                if (!faces.Contains(bodyFace))
                {
                    otherFaces.Add(bodyFace);
                }
            }
            return otherFaces;
        }

        // Adds any nominal faces adjacent to or within the specified faces.
        // The returned collection contains all the specified faces,
        // and all of the adjacent faces.
        // The returned collection has no duplicates.
        private static ICollection<INominalFace> AddAdjacentFaces(ICollection<INominalFace> nomFaces)
        {
            // The Set drops duplicates when faces in the group share neighbours, and it also holds
            // the original faces because they are added first.
            if (nomFaces.Count == 0)
            {
                return EmptyCollection<INominalFace>.Default;
            }
            Set<INominalFace> set = new Set<INominalFace>();
            set.AddRange(nomFaces);
            foreach (INominalFace nomFace in nomFaces)
            {
                set.AddRange(nomFace.AdjacentFaces);
            }
            return set;
        }
        /// <summary>
        /// Full-rebuild path: it uses the source body's whole nominal form.
        /// </summary>
        private GeneratedForm CreateGeneratedForm(INominalBody nomBody)
        {
            return CreateGeneratedForm(nomBody.Form);
        }
        /// <summary>
        /// Patch path: it copies only the connected template faces with the given ids into a new
        /// nominal form in this context, so regenerated faces start from the source design.
        /// </summary>
        private GeneratedForm CreateGeneratedForm(ICollection<INominalFace> patchFaces)
        {
            var objectIds = CollectionHelper.ConvertAll(patchFaces, nomFace => nomFace.Id);
            var template = (RawFormTemplate)sourceBody.Definition.RawFormTemplate;
            var nominal = new TemplateToNominal(Context, template.CopyConnectedFaces(objectIds));
            return CreateGeneratedForm(nominal);
        }
        /// <summary>
        /// Blends each edge with a blendable convexity and positive radius, records the update
        /// state of every face, then converts the temporary form into a GeneratedForm owned by this
        /// body.
        /// </summary>
        private GeneratedForm CreateGeneratedForm(INominalForm nomForm)
        {
            using (new DebugIndent("Creating generated form:"))
            {
                using (new SetPartition(Modeler.Partition.FormCreation))
                {
                    var temporaryForm = new TemporaryForm(nomForm);

                    IDictionary<INominalEdge, IEdgeTreatment> edgeTreatments = GetParent<IPart>().EdgeTreatmentTable;

                    // Shared with BlendEdges and its nested calls, so an edge already blended as
                    // part of another region is not used as a seed again.
                    Set<IEdge> edgesDone = new Set<IEdge>();
                    foreach (IEdge edge in nomForm.Body.Edges)
                    {
                        if (edgesDone.Contains(edge))
                        {
                            continue; // This edge was already blended.
                        }

                        if (EdgeHasRadius(edge.Convexity, GetBlendRadius(edge, nomForm, edgeTreatments)))
                        {
                            //blend this edge
                            BlendEdges(edge, nomForm, temporaryForm, edgeTreatments, edgesDone);
                        }
                    }

                    //
                    // Save off a list of the update states of
                    // the faces in this nominal body.
                    // We can then compare the update states later
                    // to see if the face has changed.
                    //
                    foreach (IFace face in nomForm.Body.Faces)
                    {
                        INominalFace nomFace = nomForm.GetDesignFace(face);
                        // The indexer overwrites entries already present, so a patch build
                        // refreshes only the faces it built and leaves the others as they were.
                        nomFaceToUpdateState[nomFace] = nomFace.Definition.UpdateState;
                    }

                    return temporaryForm.ConvertToGeneratedForm(this);
                }
            }
        }

        /// <summary>
        /// Blends a seed edge and all the other edges within the blend region.
        /// </summary>
        /// <param name="seedEdge">Edge to start the blend with.</param>
        /// <param name="nomForm">Nominal form we're blending.</param>
        /// <param name="tempForm">The form being built.</param>
        /// <param name="edgeTreatments">Edge treatment dictionary.</param>
        /// <param name="edgesDone">Returns the edges we've blended minus their blend faces.</param>
        private static void BlendEdges(IEdge seedEdge, INominalForm nomForm, TemporaryForm tempForm,
            IDictionary<INominalEdge, IEdgeTreatment> edgeTreatments, Set<IEdge> edgesDone)
        {
            // Gathering can itself blend neighbouring regions through nested BlendEdges calls
            // before this region is blended.
            IDictionary<IEdge, double> edgesToBlend = GatherEdgesToBlend(seedEdge, nomForm, tempForm, edgeTreatments, edgesDone);
            // Marking these edges stops later seeds in CreateGeneratedForm, and nested calls, from
            // blending the region a second time.
            edgesDone.AddRange(edgesToBlend.Keys);
            using (new DebugIndent(string.Format("Blending {0} edges:", edgesToBlend.Count)))
            {
                List<IBlendDetails> detailsList = new List<IBlendDetails>(edgesToBlend.Count);
                // Maps each temporary edge back to its nominal edge, so blend faces produced for
                // these edges can be tagged; edges added by tangent walking are not in this map.
                var tempToNominalEdge = new Dictionary<IEdge, INominalEdge>();
                foreach (KeyValuePair<IEdge, double> kvp in edgesToBlend)
                {
                    Set<IEdge> modelerEdges = new Set<IEdge>();
                    INominalEdge nomEdge = nomForm.GetDesignEdge(kvp.Key);
                    // One nominal edge can correspond to several temporary edges, and each of them
                    // joins the blend.
                    ICollection<IEdge> tempEdges = tempForm.GetModelerEdges(nomEdge);
                    foreach (IEdge edge in tempEdges)
                    {
                        modelerEdges.Add(edge);
                        tempToNominalEdge[edge] = nomEdge;
                    }

                    EdgeConvexity convexity = kvp.Key.Convexity;
                    foreach (EdgeVertex endPoint in Walk.Over(EdgeVertex.Start, EdgeVertex.End))
                    {
                        IEdge vertexEdgeA, vertexEdgeB;
                        // At an end where the edge does not continue into two other edges of the
                        // same convexity that are not both done, the blend is extended along
                        // tangent-continuous edges of the temporary form.
                        if (!CollectionHelper.TryGetMembers(kvp.Key.GetEdgesAtVertex(endPoint), out vertexEdgeA, out vertexEdgeB)
                            || convexity != vertexEdgeA.Convexity
                            || convexity != vertexEdgeB.Convexity
                            || (edgesDone.Contains(vertexEdgeA) && edgesDone.Contains(vertexEdgeB)))
                        {
                            foreach (IEdge vertexEdge in tempEdges)
                            {
                                modelerEdges.AddRange(WalkTangentBlendEdges(vertexEdge, endPoint, tempForm));
                            }
                        }
                    }
                    // Each nominal edge yields one blend detail with its own gathered radius.
                    detailsList.Add(new BlendDetails(modelerEdges, kvp.Value));
                }

                // Call the modeler blend code
                foreach (IBlendedEdge blendedEdge in tempForm.Body.BlendEdges(detailsList, tempForm))
                {
                    // For each blended edge, check if it's the first blended edge or one of the
                    // blended edges that was added by walking. If first, set the nominal blend face
                    // on corresponding temporary blend face.
                    INominalEdge nomEdge;
                    // Edges reached only by the tangent walk are absent from the map, so no
                    // nominal blend face is recorded for them.
                    if (blendedEdge.Edge != null && tempToNominalEdge.TryGetValue(blendedEdge.Edge, out nomEdge))
                    {
                        tempForm.AddBlendFace(blendedEdge.Face, nomEdge);
                    }
                }
            }
        }

        // Returns the tangent edges which have not been blended yet.
        private static IEnumerable<IEdge> WalkTangentBlendEdges(IEdge edge, EdgeVertex vertex, TemporaryForm tempForm)
        {
            // Follows the tangent chain from the given end, moving edge and vertex on to the next
            // edge and its far end. It stops when the chain ends or at an edge that maps to a
            // nominal edge, since those are blended on their own. Being an iterator, it finds each
            // edge only as the caller enumerates.
            while (edge != null)
            {
                if (!ConnectivityHelper.GetTangentEdge(edge, vertex, out edge, out vertex))
                    yield break;
                if (tempForm.GetNominalEdge(edge) != null)
                    yield break;
                yield return edge;
            }
        }

        // Gathers a dictionary containing all the edges to blend with their blend radii
        private static IDictionary<IEdge, double> GatherEdgesToBlend(IEdge seedEdge, INominalForm nomForm,
            TemporaryForm tempForm, IDictionary<INominalEdge, IEdgeTreatment> edgeTreatments, Set<IEdge> edgesDone)
        {
            // Walk away from the seed edge to find the other edges that get blended.
            LittleDictionary<IEdge, double> edgesToBlend = new LittleDictionary<IEdge, double>();
            // Breadth-first walk over edge ends: each queued EdgeEnd pairs an edge with the vertex
            // to examine next.
            ICollection<IVertex> startingVertices = EdgeHelper.GetVertices(seedEdge);
            // An edge with no vertices has nothing to walk from and is blended alone.
            if (startingVertices.Count == 0)
            {
                edgesToBlend.Add(seedEdge, GetBlendRadius(seedEdge, nomForm, edgeTreatments));
            }
            else
            {
                Queue<EdgeEnd> todo = new Queue<EdgeEnd>();
                foreach (IVertex vertex in startingVertices)
                {
                    // A seed edge with two vertices is queued twice, once for each end.
                    todo.Enqueue(new EdgeEnd(seedEdge, vertex));
                }

                while (todo.Count > 0)
                {
                    EdgeEnd edgeEnd = todo.Dequeue();
                    IEdge edge = edgeEnd.Edge;
                    // The seed edge comes through here once for each end, and this check adds it
                    // only the first time.
                    if (edge != seedEdge || !edgesToBlend.ContainsKey(edge))
                    {
                        edgesToBlend.Add(edge, GetBlendRadius(edge, nomForm, edgeTreatments));
                    }

                    ICollection<IEdge> vertexEdges = edgeEnd.Vertex.Edges;
                    // Vertices with three edges follow the detailed rules below; at any other
                    // vertex, every adjacent edge that has a radius is walked.
                    if (vertexEdges.Count == 3)
                    {
                        // edges[0] is the current edge and edges[1] and edges[2] are the other
                        // two, so the index-based rules below read relative to the current edge.
                        IEdge[] edges = GetEdgeArray(vertexEdges, edge);
                        EdgeConvexity[] convexities = Array.ConvertAll(edges, e => e.Convexity);
                        double[] radii = Array.ConvertAll(edges, vertexEdge => GetBlendRadius(vertexEdge, nomForm, edgeTreatments));

                        // Find edges to blend with
                        if (EdgeHasRadius(convexities[0], radii[0])
                            && EdgeHasRadius(convexities[1], radii[1])
                            && EdgeHasRadius(convexities[2], radii[2]))
                        {
                            // If all three edges have radii, and the radii all differ or two edges
                            // of the same convexity differ in radius, both other edges join this
                            // region. Example: three convex edges with radii 1, 2 and 3 all
                            // differ, so the walk continues along edges 1 and 2.
                            if (AllRadiiAreDifferent(radii)
                                || TwoEdgesHaveSameConvexityButDifferentRadii(convexities, radii))
                            {
                                // Blend with all edges
                                for (int i = 1; i < 3; i++)
                                {
                                    // GetOtherVertex returns null for an edge whose start and end
                                    // are the same vertex.
                                    IVertex otherVertex = GetOtherVertex(edges[i], edgeEnd.Vertex);
                                    if (otherVertex != null) // Don't start at other end
                                    {
                                        todo.Enqueue(new EdgeEnd(edges[i], otherVertex));
                                    }
                                    else
                                    {
                                        // Add infinite edges which don't get a Evaluate call
                                        edgesToBlend.Add(edges[i], GetBlendRadius(edges[i], nomForm, edgeTreatments));
                                    }
                                }
                                // Skips the separate-region rules below for this vertex.
                                continue;
                            }
                        }

                        int index;
                        // When another edge has a different blendable convexity from the current
                        // edge, the neighbouring region is blended as its own region by a nested
                        // BlendEdges call, seeded at an edge that has a radius and is not done.
                        if ((convexities[1] != convexities[0] && IsBlendable(convexities[1]))
                            || (convexities[2] != convexities[0] && IsBlendable(convexities[2])))
                        {
                            // The current edge and edges[1] match in convexity and radius, so
                            // edges[2] seeds the neighbouring region.
                            if (convexities[0] == convexities[1]
                                && Accuracy.EqualLengths(radii[0], radii[1])
                                && EdgeHasRadius(convexities[2], radii[2])
                                && !edgesDone.Contains(edges[2]))
                            {
                                BlendEdges(edges[2], nomForm, tempForm, edgeTreatments, edgesDone);
                            }
                            else if (convexities[0] == convexities[2]
                                && Accuracy.EqualLengths(radii[0], radii[2])
                                && EdgeHasRadius(convexities[1], radii[1])
                                && !edgesDone.Contains(edges[1]))
                            {
                                // The current edge and edges[2] match in convexity and radius, so
                                // edges[1] seeds the neighbouring region.
                                BlendEdges(edges[1], nomForm, tempForm, edgeTreatments, edgesDone);
                            }
                            else if (IsBlendable(convexities[1]) && convexities[1] == convexities[2]
                                && Accuracy.LengthIsPositive(radii[1]) != Accuracy.LengthIsPositive(radii[2])
                                && !edgesDone.Contains(edges[index = (Accuracy.LengthIsPositive(radii[1]) ? 1 : 2)]))
                            {
                                // The two other edges share a blendable convexity and exactly one
                                // has a positive radius; index, assigned in the last condition
                                // term, picks that one. Example: radii[1] is 0 and radii[2] is
                                // 1.5, which gives index 2.
                                BlendEdges(edges[index], nomForm, tempForm, edgeTreatments, edgesDone);
                            }
                        }
                    }
                    else
                    {
                        foreach (IEdge adjacentEdge in vertexEdges)
                        {
                            if (adjacentEdge != edge
                                && EdgeHasRadius(adjacentEdge.Convexity, GetBlendRadius(adjacentEdge, nomForm, edgeTreatments)))
                            {
                                // The walk continues from the far end of each adjacent edge that
                                // has a radius.
                                IVertex otherVertex = GetOtherVertex(adjacentEdge, edgeEnd.Vertex);
                                if (otherVertex != null) // Don't start at other end
                                {
                                    todo.Enqueue(new EdgeEnd(adjacentEdge, otherVertex));
                                }
                                else
                                {
                                    // Add infinite edges which don't get a Evaluate call
                                    edgesToBlend.Add(adjacentEdge, GetBlendRadius(adjacentEdge, nomForm, edgeTreatments));
                                }
                            }
                        }
                    }
                }
            }
            return edgesToBlend;
        }

        /// <summary>
        /// Only convex and concave edges take a blend.
        /// </summary>
        private static bool IsBlendable(EdgeConvexity convexity)
        {
            return convexity == EdgeConvexity.Concave || convexity == EdgeConvexity.Convex;
        }

        /// <summary>
        /// A radius that is not positive within Accuracy's length tolerance means no blend, and
        /// this covers the zero returned for untreated edges.
        /// </summary>
        private static bool EdgeHasRadius(EdgeConvexity convexity, double radius)
        {
            return IsBlendable(convexity) && Accuracy.LengthIsPositive(radius);
        }

        /// <summary>
        /// All comparisons use Accuracy's length tolerance, so radii within tolerance count as
        /// equal.
        /// </summary>
        private static bool AllRadiiAreDifferent(double[] radius)
        {
            return !Accuracy.EqualLengths(radius[0], radius[1])
                && !Accuracy.EqualLengths(radius[0], radius[2])
                && !Accuracy.EqualLengths(radius[1], radius[2]);
        }

        /// <summary>
        /// True when two of the three edges share convexity, the third differs, and the matching
        /// pair have different radii. Example: convex 1, convex 2 and concave 1 match the first
        /// clause and return true.
        /// </summary>
        private static bool TwoEdgesHaveSameConvexityButDifferentRadii(EdgeConvexity[] convexity, double[] radius)
        {
            if (convexity[0] == convexity[1] && convexity[0] != convexity[2] && !Accuracy.EqualLengths(radius[0], radius[1])
                || convexity[1] == convexity[2] && convexity[1] != convexity[0] && !Accuracy.EqualLengths(radius[1], radius[2])
                || convexity[2] == convexity[0] && convexity[2] != convexity[1] && !Accuracy.EqualLengths(radius[2], radius[0]))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Puts firstEdge at index 0 and the others after it in enumeration order; firstEdge must
        /// be one of edges, or the writes would run past the end of the array.
        /// </summary>
        private static IEdge[] GetEdgeArray(ICollection<IEdge> edges, IEdge firstEdge)
        {
            IEdge[] edgeArray = new IEdge[edges.Count];
            int j = 0;
            edgeArray[j++] = firstEdge;
            foreach (IEdge edge in edges)
            {
                if (edge != firstEdge)
                {
                    edgeArray[j++] = edge;
                }
            }
            return edgeArray;
        }

        /// <summary>
        /// Returns the end of edge that is not vertex, or null when both ends are the same vertex;
        /// if vertex is neither end, start is returned.
        /// </summary>
        private static IVertex GetOtherVertex(IEdge edge, IVertex vertex)
        {
            IVertex start = edge.Start;
            IVertex end = edge.End;
            if (start == end)
            {
                return null;
            }
            return vertex != start ? start : end;
        }

        /// <summary>
        /// Maps the modeler edge to its design edge in nomForm before looking it up in the table.
        /// </summary>
        private static double GetBlendRadius(IEdge edge, INominalForm nomForm, IDictionary<INominalEdge, IEdgeTreatment> edgeTreatments)
        {
            return GetBlendRadius(nomForm.GetDesignEdge(edge), edgeTreatments);
        }

        /// <summary>
        /// Edges without a treatment entry get radius zero, which EdgeHasRadius treats as no blend.
        /// </summary>
        private static double GetBlendRadius(INominalEdge nomEdge, IDictionary<INominalEdge, IEdgeTreatment> edgeTreatments)
        {
            IEdgeTreatment edgeTreatment;
            if (edgeTreatments.TryGetValue(nomEdge, out edgeTreatment))
            {
                return edgeTreatment.BlendRadius;
            }
            return 0d; // Zero radius blend
        }

        #region IGeneratedBody Members

        IEvaluation IGeneratedObject.NominalSource
        {
            get { return NominalSource; }
        }

        /// <summary>
        /// Type is read from and written to the source body through its IDesignBody interface.
        /// </summary>
        public DesignBodyType Type
        {
            get { return ((IDesignBody)sourceBody).Type; }
            set { ((IDesignBody)sourceBody).Type = value; }
        }

        /// <summary>
        /// Design faces and edges come from the combined child list, filtered by the requested
        /// type.
        /// </summary>
        ICollection<IDesignFace> IDesignBody.Faces
        {
            get { return GetChildren<IDesignFace>(); }
        }

        ICollection<IDesignEdge> IDesignBody.Edges
        {
            get { return GetChildren<IDesignEdge>(); }
        }

        IBodyForm IDesignBody.Form
        {
            get { return this.Form; }
        }

        /// <summary>
        /// Goes through Form, so the box reflects any pending update.
        /// </summary>
        public Box GetBoundingBox(Matrix trans)
        {
            return Form.Body.GetBoundingBox(trans);
        }

        public bool IsDirectGeometryModificationAllowed()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool IsDirectGeometryModificationAllowed(out string message)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool IsLayerReadOnly
        {
            get { return sourceBody.IsLayerReadOnly; }
        }

        /// <summary>
        /// Layer, lock, line style and line weight all forward to sourceBody, so setting them here
        /// changes the nominal body.
        /// </summary>
        public ILayer Layer
        {
            get { return sourceBody.Layer; }
            set { sourceBody.Layer = value; }
        }

        public bool IsLocked
        {
            get { return sourceBody.IsLocked; }
            set { sourceBody.IsLocked = value; }
        }

        public ILineStyle LineStyle
        {
            get { return sourceBody.LineStyle; }
            set { sourceBody.LineStyle = value; }
        }

        public LineWeight LineWeight
        {
            get { return sourceBody.LineWeight; }
            set { sourceBody.LineWeight = value; }
        }
        #endregion

        #region IHasLinkedVisibility Members

        VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType
        {
            get { return VisibilityLinkageType.MeshAndOtherStuff; }
        }

        /// <summary>
        /// Visibility is linked to the source body, which is reported as the special visibility
        /// parent.
        /// </summary>
        bool IHasLinkedVisibility.HasSpecialVisibilityParent
        {
            get { return true; }
        }

        IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent
        {
            get { return sourceBody; }
        }
        #endregion

        #region IBoundedGeometric Members

        /// <summary>
        /// Every moniker member goes through the GetMoniker override below, varying only the
        /// requested interface and the context.
        /// </summary>
        public IMoniker<IGeneratedBody> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeneratedBody>(sourceContext);
        }

        public IMoniker<IGeneratedBody> Moniker
        {
            get { return GetMoniker<IGeneratedBody>(Context); }
        }
        public IGeneratedPart Parent
        {
            get { return (IGeneratedPart)base.Parent; }
        }
        IMoniker<IDesignBody> IDesignBody.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDesignBody>(sourceContext);
        }

        IMoniker<IDesignBody> IDesignBody.Moniker
        {
            get { return GetMoniker<IDesignBody>(Context); }
        }

        IMoniker<IDesignBody> IHasMoniker<IDesignBody>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDesignBody>(sourceContext);
        }

        IMoniker<IDesignBody> IHasMoniker<IDesignBody>.Moniker
        {
            get { return GetMoniker<IDesignBody>(Context); }
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker
        {
            get { return GetMoniker<IBoundedGeometric>(Context); }
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBoundedGeometric>(sourceContext);
        }

        public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedGeometry)
        {
            // Reading Form runs the update or creation first; this succeeds when the form's body
            // is not null.
            boundedGeometry = Form.Body;
            return boundedGeometry != null;
        }

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point extremePoint)
        {
            // extremePoint is set to the origin first so it holds a value when there is no
            // geometry.
            extremePoint = Point.Origin;
            IBoundedSpatialWithExtremePointsAndSpan boundedGeometry;
            if (!this.TryGetBoundedGeometry(out boundedGeometry))
            {
                return false;
            }

            return BoundedSpatialHelper.TryGetExtremePoint(boundedGeometry, dir1, dir2, dir3, out extremePoint);
        }

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3,
            ModelerBehavior modelerBehavior, out Point extremePoint)
        {
            extremePoint = Point.Origin;
            IBoundedSpatialWithExtremePointsAndSpan boundedGeometry;
            if (!this.TryGetBoundedGeometry(out boundedGeometry))
            {
                return false;
            }

            return BoundedSpatialHelper.TryGetExtremePoint(boundedGeometry, dir1, dir2, dir3, modelerBehavior, out extremePoint);
        }

        /// <summary>
        /// Projection and containment go through BoundedGeometricHelper with this body, which in
        /// turn can reach the geometry through TryGetBoundedGeometry.
        /// </summary>
        public Point ProjectPoint(Point point)
        {
            return BoundedGeometricHelper.ProjectPoint(this, point);
        }

        public bool ContainsPoint(Point point)
        {
            return BoundedGeometricHelper.ContainsPoint(this, point);
        }
        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker
        {
            get { return GetMoniker<IBoundedGeometric>(Context); }
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBoundedGeometric>(sourceContext);
        }
        #endregion

        /// <summary>
        /// Occurrences of this body inside a component are GeneratedBodyOcc wrappers around it.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new GeneratedBodyOcc((IComponent)instance, this);
        }

        #region IGeneratedForm Members
        public ICollection<IGeneratedFace> Faces
        {
            get { return GetChildren<IGeneratedFace>(); }
        }

        public ICollection<IGeneratedEdge> Edges
        {
            get { return GetChildren<IGeneratedEdge>(); }
        }

        /// <summary>
        /// These go through InternalForm, so each read triggers the same update as Form.
        /// </summary>
        public ICollection<ISimpleFace> SimpleFaces
        {
            get { return this.InternalForm.SimpleFaces; }
        }

        public ICollection<ISimpleEdge> SimpleEdges
        {
            get { return this.InternalForm.SimpleEdges; }
        }

        public ICollection<IBlendFace> BlendFaces
        {
            get { return this.InternalForm.BlendFaces; }
        }
        #endregion // IGeneratedForm Members

        /// <summary>
        /// Concatenates three live views: simple faces, simple edges and blend faces. Each view
        /// counts and yields nothing unless TChild is assignable from its element interface.
        /// </summary>
        public override IList<TChild> GetChildren<TChild>()
        {
            return CompoundList<TChild>.Create(new SimpleFaceChildren<TChild>(this),
                new SimpleEdgeChildren<TChild>(this),
                new BlendFaceChildren<TChild>(this));
        }

        /// <summary>
        /// Reads genBody.SimpleFaces on every call instead of holding a snapshot, so it follows
        /// updates of the form.
        /// </summary>
        private class SimpleFaceChildren<TChild> : ReadOnlyList<TChild> where TChild : class, IEvaluation
        {
            private readonly GeneratedBody genBody;

            public SimpleFaceChildren(GeneratedBody genBody)
            {
                this.genBody = genBody;
            }

            public override bool Contains(TChild item)
            {
                bool contains = false;
                // Items of another type are reported as absent rather than causing a failed cast.
                ISimpleFace face = item as ISimpleFace;
                if (face != null)
                {
                    contains = this.genBody.SimpleFaces.Contains(face);
                }
                return contains;
            }

            public override int Count
            {
                get
                {
                    int count = 0;
                    // The view is empty unless an ISimpleFace can be treated as a TChild.
                    if (typeof(TChild).IsAssignableFrom(typeof(ISimpleFace)))
                    {
                        count = this.genBody.SimpleFaces.Count;
                    }
                    return count;
                }
            }

            public override IEnumerator<TChild> GetEnumerator()
            {
                if (typeof(TChild).IsAssignableFrom(typeof(ISimpleFace)))
                {
                    foreach (ISimpleFace item in this.genBody.SimpleFaces)
                    {
                        yield return (TChild)item;
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as SimpleFaceChildren, applied to the form's simple edges.
        /// </summary>
        private class SimpleEdgeChildren<TChild> : ReadOnlyList<TChild> where TChild : class, IEvaluation
        {
            private readonly GeneratedBody genBody;

            public SimpleEdgeChildren(GeneratedBody genBody)
            {
                this.genBody = genBody;
            }

            public override bool Contains(TChild item)
            {
                bool contains = false;
                SimpleEdge edge = item as SimpleEdge;
                if (edge != null)
                {
                    contains = this.genBody.SimpleEdges.Contains(edge);
                }
                return contains;
            }

            public override int Count
            {
                get
                {
                    int count = 0;
                    if (typeof(TChild).IsAssignableFrom(typeof(ISimpleEdge)))
                    {
                        count = this.genBody.SimpleEdges.Count;
                    }
                    return count;
                }
            }

            public override IEnumerator<TChild> GetEnumerator()
            {
                if (typeof(TChild).IsAssignableFrom(typeof(ISimpleEdge)))
                {
                    foreach (ISimpleEdge item in this.genBody.SimpleEdges)
                    {
                        yield return (TChild)(object)item;
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as SimpleFaceChildren, applied to the form's blend faces.
        /// </summary>
        private class BlendFaceChildren<TChild> : ReadOnlyList<TChild> where TChild : class, IEvaluation
        {
            private readonly GeneratedBody genBody;

            public BlendFaceChildren(GeneratedBody genBody)
            {
                this.genBody = genBody;
            }

            public override bool Contains(TChild item)
            {
                bool contains = false;
                BlendFace blend = item as BlendFace;
                if (blend != null)
                {
                    contains = this.genBody.BlendFaces.Contains(blend);
                }
                return contains;
            }

            public override int Count
            {
                get
                {
                    int count = 0;
                    if (typeof(TChild).IsAssignableFrom(typeof(IBlendFace)))
                    {
                        count = this.genBody.BlendFaces.Count;
                    }
                    return count;
                }
            }

            public override IEnumerator<TChild> GetEnumerator()
            {
                if (typeof(TChild).IsAssignableFrom(typeof(IBlendFace)))
                {
                    foreach (IBlendFace item in this.genBody.BlendFaces)
                    {
                        yield return (TChild)(object)item;
                    }
                }
            }
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // Combines the parent's moniker for the requested context with the source body's
            // moniker.
            return new GeneratedBodyMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), this.sourceBody.Moniker);
        }

        protected void CheckUpdate()
        {
            // Delegates to cachedDataState with this body as the evaluation to check.
            this.cachedDataState.CheckUpdate(this);
        }

        public void RecordUpdateState(IUpdateState state)
        {
            // Besides the base state, when the parent applies blends the update states of the
            // default edge treatment and of each treatment on this body's edges are added, so a
            // radius change counts as a change to this body.
            base.RecordUpdateState(state);
            if (this.Parent.ApplyBlends)
            {
                IPart owningPart = this.GetParent<IPart>();
                IDefaultEdgeTreatment defaultTreatment = owningPart.DefaultEdgeTreatment;
                if (defaultTreatment != null)
                {
                    state.AddState(((IEvaluation)defaultTreatment).UpdateState);
                }

                foreach (KeyValuePair<INominalEdge, IEdgeTreatment> kvp in owningPart.EdgeTreatmentTable)
                {
                    // Only treatments whose nominal edge belongs to the source body are included.
                    if (kvp.Key.Parent == this.sourceBody)
                    {
                        state.AddState(((IEvaluation)kvp.Value).UpdateState);
                    }
                }
            }
        }

        public void Update()
        {
            base.Update();
            // After the base update the form is disposed and cleared, so the next Form read builds
            // it from scratch instead of patching.
            Disposable.DisposeIfPossible(this.form);
            this.form = null;
        }
    }
}

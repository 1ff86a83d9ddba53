/*
 * Builds inferred relations between edges and faces of a model body: edges of matching length on
 * one face or along connected faces, hole loops of equal or smaller radius, edges with mesh edge
 * controls matching a size or division, thin faces linked by an offset, and faces of the same
 * pattern. Most Create methods copy or build a SearchInfo, wrap a producer lambda and a filter
 * lambda in a SearchCriteria, run ExecuteFind, and wrap any non-empty result in a relation object
 * that keeps the criteria for later re-evaluation. The Find methods are thin callers that add a
 * non-null result to the caller's relation collection. The Update methods recompute an existing
 * relation's friends and swap them in through ReplaceFriends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.Geometry;

namespace OblaLio.Inference
{
  public partial class RelationSearch
  {
        #region Face-based relationships

        #region Same Length, Same Face Edges

        /// <summary>
        /// Looks for an InferredRelation which consists of edges with the same length and on the same face.
        /// </summary>
        /// <param name="face">The face containing the edges we are looking for</param>
        /// <param name="seed">An optional seed edge to search by length vs.
        /// Otherwise the length is used.</param>
        /// <param name="length">An optional length to search by vs. a seed.  Length is used only if there seed == null.</param>
        /// <param name="comparison">Indicates how other edges compare to the seedlength.</param>
        /// <returns>Always filled relation or null</returns>
        public static IInferredRelation CreateSameLengthSameFaceRelation(INominalFace face,
            INominalEdge seed = null,
            double length = 0,
            SizeComparison comparison = SizeComparison.Equal)
        {
            // The search is scoped to the body that owns the face, so the producer below
            // enumerates every edge of that body and the filter narrows them to the face.
            SearchInfo info = new SearchInfo(Traversal.Body,
                new List<INominalBody>() { face.Parent });
            if (face == null || face.IsDeleted)
                throw new ArgumentException("Face must be active in order to create a SameLengthEdgeInSameLengthRelation");
            if (seed != null)
                info.Seed = new List<IEvaluation>() { seed };

            // The filter closes over face, seed, length and comparison; the last constructor
            // argument is false here as in the other criteria built in this file.
            SearchCriteria<INominalEdge> criteria = new SearchCriteria<INominalEdge>(info,
                body => body.Edges,
                delegate (INominalEdge otherEdge)
                {
                    // The producer returns all body edges, so this test is what restricts the
                    // result to edges bounding the given face.
                    if (!face.Edges.Contains(otherEdge))
                        return false;

                    bool equalLength;
                    bool smaller;
                    // A deleted seed falls back to the explicit length, so a relation built from a
                    // seed that later dies still compares against the length argument instead of
                    // failing.
                    if (seed == null || seed.IsDeleted)
                    {
                        // compare against the given length
                        equalLength = EqualLengthsWithinTolerance(otherEdge.ModelerEdge.Length, length);
                        smaller = otherEdge.ModelerEdge.Length < length;
                    }
                    else
                    {
                        // compare against the seed edge's length
                        if (seed == otherEdge)
                            return false;

                        equalLength = EqualLengthsWithinTolerance(otherEdge.ModelerEdge.Length, seed.ModelerEdge.Length);
                        smaller = otherEdge.ModelerEdge.Length < seed.ModelerEdge.Length;
                    }

                    // Tolerant equality always qualifies. Smaller adds strictly shorter edges and
                    // LargerOrEqual adds all edges not strictly shorter. For length 10 an edge of
                    // 8 passes Smaller but not LargerOrEqual, an edge of 12 passes only
                    // LargerOrEqual, and with Equal neither passes.
                    if (equalLength || (smaller && comparison == SizeComparison.Smaller) || (!smaller && comparison == SizeComparison.LargerOrEqual))
                        return true;

                    return false;
                },
                false);

            ICollection<INominalEdge> edges = criteria.ExecuteFind();
            // An empty find yields null rather than a relation with no friends, which is what lets
            // callers skip adding it.
            if (edges.Any())
                return new SameLengthEdgeInSameFaceRelation(seed, face, edges, criteria, info, 99);

            return null;
        }

        /// <summary>
        /// Builds one relation per face bordering the seed, so an edge shared by two faces can add
        /// two relations; the zero length is ignored because the seed supplies the reference
        /// length.
        /// </summary>
        public static void FindSameLengthEdgesInSameFace(INominalEdge seedNomEdge, ICollection<IInferredRelation> relations)
        {
            foreach (INominalFace nomFace in seedNomEdge.Faces)
            {
                IInferredRelation relation = CreateSameLengthSameFaceRelation(nomFace, seedNomEdge, 0, SizeComparison.Equal);
                if (relation != null)
                    relations.Add(relation);
            }
        }

        /// <summary>
        /// Searches by an explicit length with no seed, so every edge on the face whose length
        /// matches within tolerance is returned.
        /// </summary>
        public static IInferredRelation FindSameLengthEdgesInSameFace(double length, INominalFace nomFace)
        {
            SearchInfo info = new SearchInfo(Traversal.Body,
                new List<INominalBody>() { nomFace.Parent });

            return CreateSameLengthSameFaceRelation(nomFace, null, length, SizeComparison.Equal);
        }

        /// <summary>
        /// Recomputes the friends from the face's modeler edges directly rather than re-running a
        /// SearchCriteria, comparing each against the given length rather than against the seed's
        /// current length.
        /// </summary>
        private static void UpdateSameLengthEdgesInSameFaceRelation(SameLengthEdgeInSameFaceRelation relation, double length, SearchInfo searchInfo)
        {
            ICollection<IEvaluation> newFriends = new List<IEvaluation>();

            INominalEdge seedNomEdge = relation.Seed as INominalEdge;
            // A missing or no longer alive seed leaves the relation's current friends untouched.
            if (seedNomEdge == null || !seedNomEdge.IsAlive())
                return;

            INominalBody nomBody = seedNomEdge.Parent;

            // get the face, but we should have pretty much guaranteed that this relation is based on same-face edges.
            INominalFace nomFace = relation.getSameFace();
            if (nomFace == null)
                return;

            foreach (var otherModelerEdge in nomFace.ModelerFace.Edges)
            {
                // The seed is excluded by comparing modeler edges, and each remaining match is
                // mapped back to its design edge through the body's form before being stored.
                if (otherModelerEdge != seedNomEdge.ModelerEdge && EqualLengthsWithinTolerance(otherModelerEdge.Length, length))
                {
                    newFriends.Add(nomBody.Form.GetDesignEdge(otherModelerEdge));
                }
            }

            // The list replaces the old friends in full, so edges that no longer match are
            // dropped.
            relation.ReplaceFriends(newFriends);
        }

        #endregion

        #region Same Length, Same Body Edges

        /// <summary>
        /// Only collections connecting one set of faces are found.
        /// </summary>
        /// <param name="seedEdges">Seed edges must be connected and have the same reference faces.</param>
        /// <param name="relations">A set of relations to add to.</param>
        public static void FindSameLengthEdgesOnMatchingConnectedFaces(ICollection<INominalEdge> seedEdges, ICollection<IInferredRelation> relations)
        {
            // TryGetConnectedEdgeGroups output must succeed through TryGetSingleMember; otherwise
            // the method adds nothing, and on success nomSeedEdges holds that one group.
            IList<INominalEdge> nomSeedEdges;
            if (!ConnectivityHelper.GetConnectedEdgeGroups(seedEdges).TryGetSingleMember(out nomSeedEdges))
                return;

            // Without a face geometry shared by all seed edges there is no reference to match
            // candidate edges against, so nothing is added.
            IFace referenceFace = FindReferenceGeometry(nomSeedEdges);
            if (referenceFace == null)
                return;

            //Seed edges are assumed to contain all the edges on the connected faces of equal length

            INominalBody nomBody = nomSeedEdges[0].Parent;
            IList<INominalEdge> candidates = new List<INominalEdge>();
            foreach (var nomEdge in nomBody.Edges)
            {
                // Seed edges are skipped here and added back in full through specifiedEdges below.
                if (!nomSeedEdges.Contains(nomEdge))
                {
                    var edgeFaces = nomEdge.Faces;

                    //Make sure there is at least one face within the desired range
                    var matches = edgeFaces.Filter(nomFace =>
                    {
                        GeometryComparison comparison = referenceFace.CompareGeometry(nomFace.ModelerFace);
                        return comparison != GeometryComparison.Contained && comparison != GeometryComparison.Containing;
                    });

                    // An edge is kept only if some but not all of its faces match, so it lies
                    // where matching faces meet non-matching ones. With two faces, one match gives
                    // 1 versus 2 and qualifies; two matches or none are rejected.
                    if(matches.Count > 0 && matches.Count != edgeFaces.Count)
                    {
                        candidates.Add(nomEdge);
                    }
                }
            }

            if (candidates.Count == 0)
                return;
            // The seed group is compared as a whole by its total length, so chains are matched by
            // summed length, not edge by edge.
            double seedLength = 0;
            foreach(var edge in nomSeedEdges)
            {
                seedLength += edge.ModelerEdge.Length;
            }

            //Find all collections of identical length
            IList<IList<INominalEdge>> edgeChains = ConnectivityHelper.GetConnectedEdgeGroups(candidates);
            
            List<INominalEdge> specifiedEdges = new List<INominalEdge>(nomSeedEdges);
            foreach (var chain in edgeChains)
            {
                double chainLength = 0;
                foreach (var edge in chain)
                {
                    chainLength += edge.ModelerEdge.Length;
                }

                // For seeds of 3 and 4 (total 7), a chain of 2.5 and 4.5 or a single edge of 7
                // qualifies within tolerance, while a chain totalling 8 does not.
                if (EqualLengthsWithinTolerance(seedLength, chainLength))
                {
                    specifiedEdges.AddRange(chain);
                }
            }

            SearchInfo info = new SearchInfo(Traversal.Body, nomBody.List());

            //Only generate a rule if there is more than one edge
            if (specifiedEdges.Count > nomSeedEdges.Count)
            {
                INominalEdge seed = nomSeedEdges.GetFirstMember();
                // The first seed becomes the relation's seed and is removed from the friends,
                // while the other seed edges stay as friends and all seeds are recorded as the
                // search seed.
                specifiedEdges.Remove(seed);
                info.Seed = nomSeedEdges.Cast<IEvaluation>().ToList();
                relations.Add(new EdgeInferredRelation(EdgeInferredRelation.RelationType.SameLengthEdgesOnMatchingConnectedFaces,
                    seed, specifiedEdges, info, 99));
            }
        }

        #endregion

        #region Surface Hole Edges

        /// <summary>
        /// Finds hole loops whose radius equals or is below the seed hole's radius, first locating
        /// the loop that holds the seed edge, then walking every other candidate loop.
        /// </summary>
        void FindEqualOrSmallerRadiusSurfaceHoles(INominalEdge seedNomEdge, SearchInfo searchInfo, ICollection<IInferredRelation> relations)
        {
            if (seedNomEdge == null)
                return;
            if (seedNomEdge.IsDeleted)
                return;

            INominalBody seedNomBody = seedNomEdge.Parent;
            ISolidBody seedBody = seedNomBody.Form.Body;
            IEdge seedEdge = seedNomEdge.ModelerEdge;
            double radius = 0;
            IList<IEdge> seedEdges = null;

            ICollection<IList<IEdge>> edgeChains;
            // Open bodies take their hole loops from laminar edge chains; closed bodies go through
            // the solid-body chain lookup in the else branch.
            if (!seedBody.IsClosedBody)
            {
                edgeChains = seedBody.GetLaminarEdgeChains();
                if (edgeChains == null)
                    return;

                foreach (var chain in edgeChains)
                {
                    // Only the laminar chain containing the seed edge is considered as the seed
                    // loop.
                    if (chain.Contains(seedEdge))
                    {
                        bool boundaryHole = false;
                        foreach (var edge in chain)
                        {
                            foreach (var loop in edge.Loops)
                            {
                                // A chain with any edge on an outer loop is treated as a boundary
                                // rather than a hole and cannot serve as the seed loop.
                                if (loop.IsOuter)
                                {
                                    boundaryHole = true;
                                    break;
                                }
                            }

                            if (boundaryHole)
                                break;
                        }

                        // The first qualifying chain whose radius can be computed becomes the seed
                        // loop, and radius keeps that value for the comparisons below.
                        if (!boundaryHole && SurfaceHoleEdgeRelation.CalculateRadiusOfEdgeLoop(chain, out radius))
                        {
                            seedEdges = chain;
                            break;
                        }
                    }
                }

                if (seedEdges == null)
                    return;
            }
            else
            {
                // On a closed body the first chain returned is taken as the seed loop; failure to
                // find chains or a radius ends the search with nothing added.
                if (!SurfaceHoleEdgeRelation.TryGetEdgeChainsInSolidBody(seedNomEdge, out edgeChains))
                    return;

                seedEdges = edgeChains.GetFirstMember();
                if (!SurfaceHoleEdgeRelation.CalculateRadiusOfEdgeLoop(seedEdges, out radius))
                    return;
            }

            // A seed loop of several edges gets its own relation tying its edges together before
            // other loops are compared.
            if (seedEdges.Count > 1)
            {
                relations.Add(new SurfaceHoleEdgeRelation(seedNomEdge, NominalHelper.GetNominalEdges(seedNomBody, seedEdges), searchInfo, 99, radius));
            }

            foreach (var pair in WalkAllOtherHoleLoops(seedEdges, seedNomBody, edgeChains, searchInfo))
            {
                var loop = pair.First;
                // Loops are compared by reference, so the seed loop object itself is skipped.
                if (loop == seedEdges)
                    continue;

                double loopRadius;
                if (SurfaceHoleEdgeRelation.CalculateRadiusOfEdgeLoop(loop, out loopRadius))
                {
                    bool equalLengths = EqualLengthsWithinTolerance(radius, loopRadius);
                    // For a seed radius of 5, loops of 5 within tolerance and of 3 are added, and
                    // a loop of 6 is not.
                    bool conditionallySmaller = (radius > loopRadius);

                    if (equalLengths || conditionallySmaller)
                    {
                        // Each added relation records the seed radius rather than the matched
                        // loop's radius, and maps the loop's modeler edges to nominal edges of the
                        // body the loop came from.
                        relations.Add(new SurfaceHoleEdgeRelation(seedNomEdge, NominalHelper.GetNominalEdges(pair.Second, loop), searchInfo, 99, radius));
                    }
                }
            }
        }

        /// <summary>
        /// Executes a search across the body and any other walkable bodies for surface holes adjacent to the seed.
        /// </summary>
        /// <param name="seedLoop">The seed hole loop, which is not returned.</param>
        /// <param name="seedNomBody">The body the holes belong to.</param>
        /// <param name="otherLoopsOnSeedBody">The other possible loops on the seed body</param>
        /// <param name="searchInfo">The other bodies to search.</param>
        public static IEnumerable<Pair<IList<IEdge>, INominalBody>> WalkAllOtherHoleLoops(IList<IEdge> seedLoop, INominalBody seedNomBody, ICollection<IList<IEdge>> otherLoopsOnSeedBody, SearchInfo searchInfo)
        {
            // The method is an iterator, so bodies and chains are read only as the caller
            // enumerates; the seed body's loops come first, excluding seedLoop by reference.
            foreach  (var loop in otherLoopsOnSeedBody)
            {
                if(loop != seedLoop)
                    yield return new Pair<IList<IEdge>, INominalBody>(loop, seedNomBody);
            }

            // The seed body's openness decides the lookup for every other body, so with an open
            // seed body the other bodies are read through laminar chains whether they are open or
            // not.
            bool laminar = !seedNomBody.Form.Body.IsClosedBody;
            // A null searchInfo limits the walk to the seed body's loops.
            if (searchInfo != null)
            {
                foreach (var nomBody in searchInfo.OtherBodies)
                {
                    if (laminar)
                    {
                        // A body with no laminar chains contributes nothing instead of stopping
                        // the walk.
                        var laminarChains = nomBody.Form.Body.GetLaminarEdgeChains();
                        if (laminarChains != null)
                        foreach (var loop in laminarChains)
                        {
                            yield return new Pair<IList<IEdge>, INominalBody>(loop, nomBody);
                        }
                    }
                    else
                    {
                        ICollection<IList<IEdge>> edgeChains;
                        // Closed bodies yield all their edge chains when the lookup succeeds and
                        // nothing otherwise.
                        if (SurfaceHoleEdgeRelation.TryGetAllEdgeChainsInSolidBody(nomBody, out edgeChains))
                        {
                            foreach (var edgeChain in edgeChains)
                                yield return new Pair<IList<IEdge>, INominalBody>(edgeChain, nomBody);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns a modeler face of the first edge which matches a face of every other specified edge
        /// </summary>
        private static IFace FindReferenceGeometry(IList<INominalEdge> nomEdges)
        {
            // The list must hold at least one edge because the candidates come from the first
            // edge's faces; the first of its faces that matches every other edge wins.
            foreach (INominalFace nomFace in nomEdges[0].Faces)
            {
                IFace referenceFace = nomFace.ModelerFace;

                // Starting at index 1 means a single edge returns its first face unchanged.
                for (int ind = 1; ind < nomEdges.Count; ind++)
                {
                    bool match = false;
                    foreach (INominalFace otherNomFace in nomEdges[ind].Faces)
                    {
                        // A face counts as matching when its geometry is neither Contained in nor
                        // Containing the candidate reference face.
                        GeometryComparison comparison = referenceFace.CompareGeometry(otherNomFace.ModelerFace);
                        if (comparison != GeometryComparison.Contained && comparison != GeometryComparison.Containing)
                        {
                            match = true;
                            break;
                        }
                    }

                    if (!match)
                    {
                        // Clearing referenceFace marks this candidate as failed so the outer loop
                        // moves on to the first edge's next face.
                        referenceFace = null;
                        break;
                    }
                }

                if (referenceFace != null)
                    return referenceFace;
            }

            return null;
        }

        #endregion // face-based relationships

        #region Edge-Based relationships

        #region With Mesh Control

        /// <summary>
        /// SearchCriteria for edges with mesh controls within the specified SearchInfo.
        /// </summary>
        public static IInferredRelation CreateWithMeshControlRelation(SearchInfo info, INominalEdge seed = null)
        {
            // The caller's SearchInfo is copied so setting the seed does not alter the shared
            // instance.
            SearchInfo info2 = new SearchInfo(info);
            if (seed != null)
                info2.Seed = new List<IEvaluation>() { seed };

            if(seed != null)
            {
                // Without this check, for OnMatchingFaces relations for instance, relations would be created for edges that
                // don't have any mesh control at all!
                if (AnalysisMeshEdgeControl.GetControl(seed) == null)
                    return null;
            }


            SearchCriteria<INominalEdge> criteria = new SearchCriteria<INominalEdge>(info2,
                body => body.Edges,
                otherEdge =>
                {
                    // The filter accepts any edge carrying a mesh edge control, whatever its
                    // settings.
                    if (AnalysisMeshEdgeControl.GetControl(otherEdge) != null)
                        return true;

                    return false;
                }, false);

            ICollection<INominalEdge> edges = criteria.ExecuteFind();
            if (edges.Any())
                return new EdgeInferredRelation(EdgeInferredRelation.RelationType.EdgesWithMeshControl, 
                                                seed,
                                                edges,
                                                criteria, info2,
                                                99);
            return null;
        }

        /// <summary>
        /// Adds the mesh control relation for the seed to the list only when one was found.
        /// </summary>
        private static void FindAllEdgesWithMeshControl(INominalEdge seedNomEdge, SearchInfo searchInfo, ICollection<IInferredRelation> relations)
        {
            IInferredRelation relation = CreateWithMeshControlRelation(searchInfo, seedNomEdge);

            if (relation != null)
                relations.Add(relation);
        }

        #endregion

        #region With Mesh Control Size

        /// <summary>
        /// SearchCriteria for edges with mesh controls within the specified SearchInfo.
        /// </summary>
        /// <param name="comparison">Indicates how other edges compare to the seedlength.</param>
        public static IInferredRelation CreateWithMeshControlSizeRelation(SearchInfo info, INominalEdge seed = null,
            double size = 0,
            MeshEdgeControlElementSizeRelation.MeshEdgeControlElementSizeComparison comparison = MeshEdgeControlElementSizeRelation.MeshEdgeControlElementSizeComparison.Equal)
        {
            // The caller's SearchInfo is copied so the seed assignment stays local to this
            // relation.
            SearchInfo info2 = new SearchInfo(info);
            if (seed != null)
                info2.Seed = new List<IEvaluation>() { seed };

            SearchCriteria<INominalEdge> criteria = new SearchCriteria<INominalEdge>(info2,
                body => body.Edges,
                otherEdge =>
                {
                    // if seed is non-null, we are searching against the seed's element size and comparison
                    if (seed != null)
                    {
                        IAnalysisMeshEdgeControl seedControl = AnalysisMeshEdgeControl.GetControl(seed);
                        // If the seed has no control or no element size, every candidate is
                        // rejected, the find comes back empty and the method returns null.
                        if (seedControl == null)
                            return false;

                        double? seedSize = seedControl.ElementSize;
                        if (!seedSize.HasValue)
                            return false;

                        size = seedSize.Value;
                    }

                    IAnalysisMeshEdgeControl control = AnalysisMeshEdgeControl.GetControl(otherEdge);
                    if (control == null)
                        return false;

                    double? elementSize = control.ElementSize;
                    if (!elementSize.HasValue)
                        return false;

                    // For a reference size of 2.0 and SmallerOrEqual, controls of 1.5 and 2.0 pass
                    // and 2.5 fails.
                    return FitsMeshEdgeControlElementSizeRelation(elementSize.Value, size, comparison);
                }, false);

            ICollection<INominalEdge> edges = criteria.ExecuteFind();
            if (edges.Any())
                return new MeshEdgeControlElementSizeRelation(seed, edges, size, criteria, info2, comparison);

            return null;
        }

        /// <summary>
        /// Uses a zero size and Equal; the zero is replaced by the seed's own element size inside
        /// the criteria.
        /// </summary>
        private void FindMeshEdgeControlElementSize(INominalEdge seedNomEdge, SearchInfo searchInfo, ICollection<IInferredRelation> relations)
        {
            IInferredRelation relation = CreateWithMeshControlSizeRelation(searchInfo, seedNomEdge, 0, MeshEdgeControlElementSizeRelation.MeshEdgeControlElementSizeComparison.Equal);

            if (relation != null)
                relations.Add(relation);
        }

        /// <summary>
        /// Rebuilds friends by walking the seed's other edges through WalkAllOtherEdges and testing
        /// each control's element size against the given reference size and comparison.
        /// </summary>
        internal void UpdateMeshEdgeControlElementSizeRelation(MeshEdgeControlElementSizeRelation relation, double referenceSize,
                                                               MeshEdgeControlElementSizeRelation.MeshEdgeControlElementSizeComparison _elementSizeComparison)
        {
            ICollection<IEvaluation> newfriends = new List<IEvaluation>();

            foreach (INominalEdge edge in WalkAllOtherEdges(relation.SeedEdge, relation.SearchInfo, true))
            {
                IAnalysisMeshEdgeControl edgeControl = AnalysisMeshEdgeControl.GetControl(edge);
                if (edgeControl != null)
                {
                    double? size = edgeControl.ElementSize;
                    // Edges without a control or element size are skipped, and AddUnique keeps an
                    // edge reached more than once from being listed twice.
                    if (size != null && FitsMeshEdgeControlElementSizeRelation(size.Value, referenceSize, _elementSizeComparison))
                        newfriends.AddUnique(edge);
                }
            }

            relation.ReplaceFriends(newfriends);
        }

        /// <summary>
        /// Equality uses Accuracy.EqualLengths tolerance, so SmallerOrEqual and LargerOrEqual also
        /// accept sizes a hair beyond the reference; unknown comparison values match nothing.
        /// </summary>
        private static bool FitsMeshEdgeControlElementSizeRelation(double size, double referenceSize, MeshEdgeControlElementSizeRelation.MeshEdgeControlElementSizeComparison comparison)
        {
            switch (comparison)
            {
                case MeshEdgeControlElementSizeRelation.MeshEdgeControlElementSizeComparison.SmallerOrEqual:
                    return size < referenceSize || Accuracy.EqualLengths(size, referenceSize);
                case MeshEdgeControlElementSizeRelation.MeshEdgeControlElementSizeComparison.Equal:
                    return Accuracy.EqualLengths(size, referenceSize);
                case MeshEdgeControlElementSizeRelation.MeshEdgeControlElementSizeComparison.LargerOrEqual:
                    return size > referenceSize || Accuracy.EqualLengths(size, referenceSize);
                default:
                    return false;
            }
        }
        #endregion

        #region With Mesh Control ElementDivision

        /// <summary>
        /// SearchCriteria for edges with mesh controls within the specified SearchInfo.
        /// </summary>
        public static IInferredRelation CreateWithMeshControlDivisionRelation(SearchInfo info, INominalEdge seed = null,
            int division = 0,
            MeshEdgeControlEdgeDivisionRelation.MeshEdgeControlEdgeDivisionComparison comparison = MeshEdgeControlEdgeDivisionRelation.MeshEdgeControlEdgeDivisionComparison.Equal)
        {
            // The copy keeps the caller's SearchInfo unchanged when the seed is assigned.
            SearchInfo info2 = new SearchInfo(info);
            if (seed != null)
            {
                info2.Seed = new List<IEvaluation>() { seed };

                // if seed is non-null, we are searching against the seed's edge division and comparison
                IAnalysisMeshEdgeControl seedControl = AnalysisMeshEdgeControl.GetControl(seed);
                if (seedControl == null)
                    return null;

                int? seedDivision = seedControl.EdgeDivision;
                if (seedDivision != null)
                    division = seedDivision.Value;
                else
                    return null;
            }

            SearchCriteria<INominalEdge> criteria = new SearchCriteria<INominalEdge>(info2,
                body => body.Edges,
                otherEdge =>
                {
                    IAnalysisMeshEdgeControl edgeControl = AnalysisMeshEdgeControl.GetControl(otherEdge);
                    if (edgeControl == null)
                        return false;

                    int? edgeDiv = edgeControl.EdgeDivision;
                    if (edgeDiv == null)
                        return false;

                    // Divisions are integers and compared exactly; for a reference of 4 with
                    // LargerOrEqual, 4 and 5 pass and 3 fails.
                    return FitsMeshEdgeControlEdgeDivisionRelation(edgeDiv.Value, division, comparison);
                }, false);

            ICollection<INominalEdge> edges = criteria.ExecuteFind();
            if (edges.Any())
                return new MeshEdgeControlEdgeDivisionRelation(seed, edges, division, criteria, info2, comparison);

            return null;
        }

        /// <summary>
        /// Passes zero and Equal; the zero is replaced by the seed's own edge division before
        /// searching.
        /// </summary>
        private void FindMeshEdgeControlEdgeDivision(INominalEdge seedNomEdge, SearchInfo searchInfo, ICollection<IInferredRelation> relations)
        {
            IInferredRelation relation = CreateWithMeshControlDivisionRelation(searchInfo, seedNomEdge, 0, MeshEdgeControlEdgeDivisionRelation.MeshEdgeControlEdgeDivisionComparison.Equal);

            if (relation != null)
                relations.Add(relation);
        }

        /// <summary>
        /// Mirrors the element size update, testing each walked edge's edge division against the
        /// given reference divisions.
        /// </summary>
        internal void UpdateMeshEdgeControlEdgeDivisionRelation(MeshEdgeControlEdgeDivisionRelation relation, int referenceDivs,
                                                               MeshEdgeControlEdgeDivisionRelation.MeshEdgeControlEdgeDivisionComparison comparison)
        {
            ICollection<IEvaluation> newfriends = new List<IEvaluation>();

            foreach (INominalEdge edge in WalkAllOtherEdges(relation.SeedEdge, relation.SearchInfo, true))
            {
                IAnalysisMeshEdgeControl edgeControl = AnalysisMeshEdgeControl.GetControl(edge);
                if (edgeControl != null)
                {
                    int? edgeDivs = edgeControl.EdgeDivision;
                    if (edgeDivs != null && FitsMeshEdgeControlEdgeDivisionRelation(edgeDivs.Value, referenceDivs, comparison))
                        newfriends.AddUnique(edge);
                }
            }

            relation.ReplaceFriends(newfriends);
        }

        /// <summary>
        /// SmallerOrEqual amounts to divs at most referenceDivs and LargerOrEqual to divs at least
        /// referenceDivs; unknown comparison values match nothing.
        /// </summary>
        private static bool FitsMeshEdgeControlEdgeDivisionRelation(int divs, int referenceDivs, MeshEdgeControlEdgeDivisionRelation.MeshEdgeControlEdgeDivisionComparison comparison)
        {
            switch (comparison)
            {
                case MeshEdgeControlEdgeDivisionRelation.MeshEdgeControlEdgeDivisionComparison.SmallerOrEqual:
                    return (divs < referenceDivs || (divs == referenceDivs));
                case MeshEdgeControlEdgeDivisionRelation.MeshEdgeControlEdgeDivisionComparison.Equal:
                    return divs == referenceDivs;
                case MeshEdgeControlEdgeDivisionRelation.MeshEdgeControlEdgeDivisionComparison.LargerOrEqual:
                    return (divs > referenceDivs || divs == referenceDivs);
                default:
                    return false;
            }
        }

        #endregion // With Mesh Control Element Division

        #endregion // edge-based relationships

        #region FaceInferredRelation methods

        #region FaceInferredRelation static criteria builders


        /// <summary>
        /// The producer ignores its body argument and grows the face set outward from the seed,
        /// while the filter accepts every face it yields.
        /// </summary>
        public static IInferredRelation CreateAdjacentThinRelation(INominalFace seed, FaceInferredRelation.RelationType relation, Func<bool> isAborted)
        {
            SearchInfo info = new SearchInfo(Traversal.Body,
                                             new List<INominalBody>() { seed.Parent });

            SearchCriteria<INominalFace> criteria = new SearchCriteria<INominalFace>(info,
                body =>
                {
                    // The null is cast to IPart to pick that overload of FindRelationship; a seed
                    // with no offset relationship yields an empty list, so the method returns
                    // null.
                    IOffsetRelationship offsetRelationship = OffsetRelationshipHelper.FindRelationship(seed, (IPart)null); 

                    if (offsetRelationship == null)
                        return new List<INominalFace>();

                    // Both result sets start with the seed, and ProcessAdjacentNomFaces fills them
                    // using the parent's faces, the seed's offset and the isAborted callback.
                    Set<INominalFace> bodyFaces = new Set<INominalFace>(seed.Parent.Faces);

                    Set<INominalFace> allFaces = new Set<INominalFace>();   // AdjacentThinFaces
                    allFaces.Add(seed);

                    Set<INominalFace> sameOffsetFaces = new Set<INominalFace>();    // AdjacentThinFacesSameOffset
                    sameOffsetFaces.Add(seed);

                    double offset = offsetRelationship.Offset;
                    ProcessAdjacentNomFaces(seed, allFaces, sameOffsetFaces, bodyFaces, offset, null, offsetRelationship, isAborted);

                    // AdjacentThinFaces returns the wider set; any other relation type returns the
                    // same-offset set.
                    switch (relation)
                    {
                        case FaceInferredRelation.RelationType.AdjacentThinFaces:
                            return allFaces;
                        default:
                            return sameOffsetFaces;
                    }
                },
                face => true, false);

            ICollection<INominalFace> faces = criteria.ExecuteFind();
            if (faces.Any())
                return new FaceInferredRelation(relation, seed, faces, criteria, info, 99);

            return null;
        }

        private void FindAdjacentThinFaces(INominalFace nomFace, ICollection<IInferredRelation> relations, RelationCategoryWrapper relationCategory)
        {
            // Returns early when neither thin-face category applies to the requested relation
            // category.
            if (!relationCategory.Applies(RelationCategory.OffsetFaces, LegacyRelationCategory.AdjacentThinFaces) &&
               !relationCategory.Applies(RelationCategory.OffsetFaces, LegacyRelationCategory.AdjacentThinFacesSameOffset))
                return;

            if (relationCategory.Applies(RelationCategory.OffsetFaces, LegacyRelationCategory.AdjacentThinFaces))
            {
                // IsAborted is passed as a lambda so the search reads its current value while
                // running, not the value at call time.
                IInferredRelation relation = CreateAdjacentThinRelation(nomFace, FaceInferredRelation.RelationType.AdjacentThinFaces,
                    () => IsAborted
                );

                if (relation != null)
                    relations.Add(relation);
            }

            // Each applicable category is searched separately, so both can add a relation for the
            // same face.
            if (relationCategory.Applies(RelationCategory.OffsetFaces, LegacyRelationCategory.AdjacentThinFacesSameOffset))
            {
                IInferredRelation relation = CreateAdjacentThinRelation(nomFace, FaceInferredRelation.RelationType.AdjacentThinFacesSameOffset,
                    () => IsAborted
                );

                if (relation != null)
                    relations.Add(relation);
            }
        }

        public static IInferredRelation CreatePatternMemberRelation(INominalFace nomFace, bool all)
        {
            // The update callback re-resolves the body to search: it reports false when the face
            // is deleted or its part is missing, deleted or has only deleted bodies, and otherwise
            // returns the part's first body not deleted.
            SearchInfoWithUpdate<INominalBody> searchInfo = new SearchInfoWithUpdate<INominalBody>(Traversal.Body,
                                             new List<INominalBody>() { nomFace.Parent }, null, false,
                info =>
                {
                    if (nomFace.IsDeleted)
                        return new Tuple<bool, INominalBody>(false, null);

                    IPart currentParent = nomFace.GetParent<IPart>();
                    if (currentParent == null || currentParent.IsDeleted || currentParent.Bodies.All(b => b.IsDeleted))
                        return new Tuple<bool, INominalBody>(false, null);

                    return new Tuple<bool, INominalBody>(true, currentParent.Bodies.First(b => !b.IsDeleted));
                });

            SearchCriteriaWithUpdate<INominalFace, INominalBody> criteria = new SearchCriteriaWithUpdate<INominalFace, INominalBody>(searchInfo,
                body =>
                {
                    IPatternMember pattern;
                    int databaseCount;
                    // When the face belongs to a pattern member, all selects the alive faces of
                    // the whole pattern through the member's parent, otherwise only those of this
                    // member; a face outside any pattern yields an empty list and so null.
                    if (Pattern.TryGetMember(nomFace.GetParent<IPart>(), nomFace, out pattern, out databaseCount))
                        return all ? Pattern.GetAliveFaces(pattern.Parent) : Pattern.GetAliveFaces(pattern);
                    else
                        return new List<INominalFace>();
                },
                (body, face, body2) => true, false);

            ICollection<INominalFace> faces = criteria.ExecuteFind();
            if (faces.Any())
                return new FaceInferredRelation(all ? FaceInferredRelation.RelationType.PatternFaceAll : FaceInferredRelation.RelationType.PatternFace, 
                    nomFace, faces, criteria, searchInfo, 99);

            return null;
        }

        /// <summary>
        /// Adds the relation covering only the face's own pattern member.
        /// </summary>
        private void FindPatternMember(INominalFace nomFace, ICollection<IInferredRelation> relations)
        {
            IInferredRelation relation = CreatePatternMemberRelation(nomFace, false);

            if (relation != null)
                relations.Add(relation);
        }

        /// <summary>
        /// Adds the relation covering every member of the face's pattern.
        /// </summary>
        private void FindAllPatternMembers(INominalFace nomFace, ICollection<IInferredRelation> relations)
        {
            IInferredRelation relation = CreatePatternMemberRelation(nomFace, true);

            if (relation != null)
                relations.Add(relation);
        }
        #endregion

        /// <summary>
        /// Succeeds only for a fillet face with a constant blend radius; the radius is checked only
        /// after GetFilletFace succeeds, so it is never read when the face is not a fillet.
        /// </summary>
        private static bool TryGetFilletFace(IFace face, out FilletFace filletFace)
        {
            return FilletFace.GetFilletFace(face, out filletFace) && filletFace.BlendRadius.IsConstant;
        }
        #endregion
    }
}

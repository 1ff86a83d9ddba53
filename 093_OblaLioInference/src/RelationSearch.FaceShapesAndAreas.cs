/*
 * Builds face-based inferred relations for a body: coaxial surfaces, protrusions and depressions,
 * loop-enclosed regions, offset baseline faces, shared color, matching or ranged area, midsurface
 * thickness and mesh style control. The static Create methods wrap a detection lambda in a search
 * criteria object and run it through ExecuteFind with a TempRelationSync built from an abort
 * callback. They return null when nothing is found, so callers add only non-empty relations. The
 * instance Find methods pass the instance's IsAborted flag as that callback, or walk faces
 * themselves and append to a caller-supplied relations collection. The Update methods recompute
 * the friend faces of an existing relation in place.
 */
using OblaLio.Geometry;
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Inference
{
    /// <summary>
    /// A static container class, holding methods that use <see cref="SearchCriteria"/> to find particular patterns of <see cref="INominalFace"/>s and <see cref="INominalBody"/>s, which are represented as <see cref="IInferredRelation"/>s.
    /// </summary>
    public partial class RelationSearch
    {
        /// <summary>
        /// Runs coaxial detection on the seed's master modeler face and wraps the result in a
        /// CoaxialSurfaces relation. The same criteria object is stored in the relation, so the
        /// detection lambda can be run again later. Returns null when detection yields no face.
        /// </summary>
        public static IInferredRelation CreateCoaxialRelation(INominalFace nomFace, INominalBody targetNomBody, Func<bool> isAborted)
        {
            // Note: Obtain a reference to the master face to ensure that no temporary alterations from tangent propagation are used.
            IDesignFace masterDesignFace = Occurrence.GetMaster(nomFace) as IDesignFace;
            // The modeler face is read once, outside the lambda, so every later run of the
            // criteria detects against this same face object.
            IFace modelerFace = masterDesignFace.ModelerFace;

            // The found modeler faces are mapped back to nominal faces through the seed's own
            // body, and that body is also the one searched by the relation's SearchInfo.
            INominalBody body = nomFace.Parent;
            bool sameBody = (targetNomBody != null && body == targetNomBody);

            // Setup custom search criteria.
            CustomSearchCriteria<INominalFace> criteria = new CustomSearchCriteria<INominalFace>((IRelationSyncEvents abort) =>
            {
                // A fresh list is built on every run of the criteria, so repeated ExecuteFind
                // calls do not add to earlier results.
                ICollection<INominalFace> nomFaces = new List<INominalFace>();
                // This is where the detection takes place...
                ICollection<Tuple<IFace, GeometryCpts.CPT>> coaxialFaces = Fit.FindCoaxialRelationSnapData(modelerFace);
                // Collects the distinct modeler faces from the snap data; the second tuple item is
                // not used here.
                ICollection<IFace> faces = new Set<Modeler.IFace>();
                if (coaxialFaces != null && coaxialFaces.Count > 0)
                {
                    foreach (Tuple<IFace, GeometryCpts.CPT> coaxialFace in coaxialFaces)
                    {
                        faces.Add(coaxialFace.Item1);
                    }
                }
                // ...now show it in the InferenceGallery
                if (faces != null & faces.Count > 0)
                {
                    // Only the first face in the detection result becomes a nominal face, so the
                    // relation holds at most one found face per run.
                    nomFaces.Add(NominalHelper.GetNominalFace(body, coaxialFaces.First().Item1));
                    return nomFaces;
                }
                return nomFaces;
            });

            // Do the search removing any design changes of the fly.
            ICollection<INominalFace> founds = criteria.ExecuteFind(new TempRelationSync(isAborted));

            // An empty result means no coaxial partner, and callers test for null rather than for
            // an empty relation.
            if (founds.Count == 0)
            {
                return null;
            }

            // Another SearchInfo for creating the relation
            SearchInfo searchInfo = new SearchInfo(Traversal.BreadthFirst, new List<INominalBody> { body }, null, false);

            return new FaceInferredRelation(FaceInferredRelation.RelationType.CoaxialSurfaces, nomFace, founds, criteria, searchInfo, RelationCategory.ShapeDetection);
        }

        private void FindCoaxialSurfaces(INominalFace nomFace, INominalBody targetNomBody, ICollection<IInferredRelation> relations)
        {
            // Binds the detection's abort callback to this instance's IsAborted flag, which is
            // read each time the callback is invoked rather than captured once.
            IInferredRelation relation = CreateCoaxialRelation(nomFace, targetNomBody, () => { return IsAborted; });
            if (relation != null)
            {
                relations.Add(relation);
            }
        }

        /// <summary>
        /// A concave edge counts as the boundary of a protrusion, so the region collected from the
        /// seed face is bounded by concave edges.
        /// </summary>
        private static bool IsProtrusionBoundary(IEdge edge)
        {
            return edge.IsConcave;
        }

        /// <summary>
        /// Depressions use the opposite test: every convex edge, meaning every edge that is not
        /// concave, bounds the region.
        /// </summary>
        private static bool IsDepressionBoundary(IEdge edge)
        {
            return !edge.IsConcave;
        }

        /// <summary>
        /// Yes or no form of the protrusion search: the same concave boundary test is handed to
        /// AnyConnectedFaces and no face list is built.
        /// </summary>
        public static bool AnyProtrusions(IFace seedFace)
        {
            return AnyConnectedFaces(seedFace, IsProtrusionBoundary);
        }

        public static bool AnyDepressions(IFace seedFace)
        {
            return AnyConnectedFaces(seedFace, IsDepressionBoundary);
        }

        /// <summary>
        /// Collects the faces connected to the seed inside the protrusion boundary, optionally
        /// limited by boundingEdges, and returns them as a Protrusion relation. Returns null when
        /// the search fails or finds no faces.
        /// </summary>
        public static IInferredRelation CreateProtrusionRelation(INominalBody nomBody, IFace seedFace, Func<bool> isAborted, ICollection<IEdge> boundingEdges = null)
        {
            CustomSearchCriteria<INominalFace> criteria = new CustomSearchCriteria<INominalFace>((IRelationSyncEvents abort) =>
            {
                // Both a false result and an empty face set fall through to the empty list below,
                // which makes the method return null.
                if (FindConnectedFaces(seedFace, IsProtrusionBoundary, out ICollection<IFace> modelerFaces, isAborted, boundingEdges))
                {
                    if (modelerFaces.Any())
                    {
                        // The modeler faces are converted to nominal faces of nomBody, the body
                        // the caller supplied, not one derived from the faces.
                        return NominalHelper.GetNominalFaces(nomBody, modelerFaces);
                    }
                }
               
                return new List<INominalFace>();
            });

            ICollection<INominalFace> founds = criteria.ExecuteFind(new TempRelationSync(isAborted));

            if (founds.Count == 0)
            {
                return null;
            }

            // The relation's seed is the nominal form of seedFace in nomBody, and its parent body
            // bounds the relation's SearchInfo.
            INominalFace nomFace = NominalHelper.GetNominalFace(nomBody, seedFace);

            // Another SearchInfo for creating the relation
            SearchInfo searchInfo = new SearchInfo(Traversal.BreadthFirst, new List<INominalBody> { nomFace.Parent }, null, false);

            return new FaceInferredRelation(FaceInferredRelation.RelationType.Protrusion, nomFace, founds, criteria, searchInfo, RelationCategory.ShapeDetection);
        }

        /// <summary>
        /// Returns null both when no protrusion is found and when the created relation is not a
        /// FaceInferredRelation, because the result is converted with "as".
        /// </summary>
        public FaceInferredRelation FindProtrusion(INominalBody nomBody, IFace seedFace, ICollection<IEdge> boundingEdges = null)
        {
            return CreateProtrusionRelation(nomBody, seedFace, () => { return IsAborted; }, boundingEdges) as FaceInferredRelation;
        }

        /// <summary>
        /// Mirror of CreateProtrusionRelation using the convex boundary test; it yields a
        /// Depression relation or null.
        /// </summary>
        public static IInferredRelation CreateDepressionRelation(INominalBody nomBody, IFace seedFace, Func<bool> isAborted, ICollection<IEdge> boundingEdges = null)
        {
            CustomSearchCriteria<INominalFace> criteria = new CustomSearchCriteria<INominalFace>((IRelationSyncEvents abort) =>
            {
                if (FindConnectedFaces(seedFace, IsDepressionBoundary, out ICollection<IFace> modelerFaces, isAborted, boundingEdges))
                {
                    if (modelerFaces.Any())
                    {
                        return NominalHelper.GetNominalFaces(nomBody, modelerFaces);
                    }
                }

                return new List<INominalFace>();
            });

            ICollection<INominalFace> founds = criteria.ExecuteFind(new TempRelationSync(isAborted));

            if (founds.Count == 0)
            {
                return null;
            }

            INominalFace nomFace = NominalHelper.GetNominalFace(nomBody, seedFace);

            // Another SearchInfo for creating the relation
            SearchInfo searchInfo = new SearchInfo(Traversal.BreadthFirst, new List<INominalBody> { nomFace.Parent }, null, false);

            return new FaceInferredRelation(FaceInferredRelation.RelationType.Depression, nomFace, founds, criteria, searchInfo, RelationCategory.ShapeDetection);
        }

        /// <summary>
        /// Unlike FindProtrusion, this takes no bounding edges, so the depression search runs with
        /// boundingEdges left null.
        /// </summary>
        public FaceInferredRelation FindDepression(INominalBody nomBody, IFace seedFace)
        {
            return CreateDepressionRelation(nomBody, seedFace, () => { return IsAborted; }) as FaceInferredRelation;
        }

        /// <summary>
        /// For each loop of the face, grows a region outward from the faces across that loop
        /// without crossing the loop's own edges. If the growth reaches the seed face again, the
        /// loop does not enclose a separate region and is skipped. Each enclosing loop adds an
        /// Enclosure relation, and the one with the largest summed bounding-box diameter is removed
        /// at the end.
        /// </summary>
        private void FindEnclosures(INominalBody nomBody, IFace face, ICollection<IInferredRelation> relations)
        {
            // Track the largest enclosed region across all loops; maxRelation stays null until the
            // first enclosing loop is found.
            double maxRelationSize = 0;
            IInferredRelation maxRelation = null;

            bool hasReferenced = false;
            foreach (ILoop loop in face.Loops)
            {
                if (IsAborted)
                {
                    return;
                }

                // Both sets are rebuilt per loop: relationFaces accumulates the region, and
                // originFaces is the current frontier of the breadth-first growth.
                Set<IFace> relationFaces = new Set<IFace>();
                Set<IFace> originFaces = new Set<IFace>();
                hasReferenced = false;

                foreach (IEdge edge in loop.Edges)
                {
                    if (IsAborted)
                    {
                        return;
                    }

                    foreach (IFace originFace in edge.Faces)
                    {
                        if (IsAborted)
                        {
                            return;
                        }

                        // Every loop edge borders the seed face itself, so only the faces on the
                        // other side of the loop become origin faces.
                        if (originFace == face)
                        {
                            continue;
                        }
                        if (!originFaces.Contains(originFace))
                        {
                            originFaces.Add(originFace);
                        }
                    }

                    if (hasReferenced)
                    {
                        break;
                    }
                }

                if (hasReferenced)
                {
                    break;
                }

                // Breadth-first flood fill: each pass moves the frontier into relationFaces, then
                // gathers unvisited neighbours across edges that are not in the loop. It stops
                // when the frontier empties or the seed face is reached.
                while (!hasReferenced && originFaces.Count > 0)
                {
                    if (IsAborted)
                    {
                        return;
                    }

                    relationFaces.AddRange(originFaces);
                    // The frontier is copied before Clear, so newly found neighbours can be added
                    // to originFaces while the previous frontier is still being walked.
                    Set<IFace> newOriginFaces = new Set<IFace>(originFaces);
                    originFaces.Clear();

                    foreach (IFace originFace in newOriginFaces)
                    {
                        if (IsAborted)
                        {
                            return;
                        }

                        foreach (IEdge edge in originFace.Edges)
                        {
                            if (IsAborted)
                            {
                                return;
                            }

                            // Edges of the current loop are never crossed; this is what confines
                            // the region to one side of the loop.
                            if (!loop.Edges.Contains(edge))
                            {
                                foreach (IFace referencingFace in edge.Faces)
                                {
                                    if (IsAborted)
                                    {
                                        return;
                                    }

                                    if (referencingFace != originFace && !relationFaces.Contains(referencingFace) && !originFaces.Contains(referencingFace))
                                    {
                                        // Getting back to the seed face without crossing the loop
                                        // means the region is not enclosed by this loop. The flag
                                        // is reset for each loop, so the later loops are still
                                        // checked.
                                        if (face == referencingFace)
                                        {
                                            hasReferenced = true;
                                            break;
                                        }
                                        originFaces.Add(referencingFace);
                                    }
                                }

                                if (hasReferenced)
                                {
                                    break;
                                }
                            }
                        }

                        if (hasReferenced)
                        {
                            break;
                        }
                    }
                }

                if (!hasReferenced)
                {
                    // A region made of a single face is classed as ShapeDetection; a region of two
                    // or more faces falls under Other.
                    IInferredRelation relation = FaceInferredRelation.CreateRelation(nomBody, FaceInferredRelation.RelationType.Enclosure, face, relationFaces, relationFaces.Count == 1 ? RelationCategory.ShapeDetection : RelationCategory.Other);
                    relations.Add(relation);

                    // Region size is the sum of each face's bounding-box diameter in the identity
                    // frame. For example, two faces with diameters 3 and 5 give 8, which beats an
                    // earlier region measured at 6.
                    double totalMeasure = 0;
                    foreach (IFace relationFace in relationFaces)
                    {
                        totalMeasure += relationFace.GetBoundingBox(Matrix.Identity).Diameter;
                    }

                    // The strict less-than keeps the earlier relation when two regions tie, so
                    // only one relation is ever chosen for removal.
                    if (maxRelation == null || maxRelationSize < totalMeasure)
                    {
                        maxRelationSize = totalMeasure;
                        maxRelation = relation;
                    }
                }
            }

            // The largest enclosed region is dropped, so a face with only one enclosing loop
            // yields no Enclosure relation at all.
            if (maxRelation != null)
            {
                relations.Remove(maxRelation);
            }
        }

        /// <summary>
        /// Gathers the baseline faces of every offset relationship found on the seed's body into a
        /// single AllThinBaselineFaces relation. It runs only when the category wrapper accepts
        /// OffsetFaces or its legacy counterpart.
        /// </summary>
        private void FindAllThinBaselineFaces(INominalFace seedNomFace, ICollection<IInferredRelation> relations, RelationCategoryWrapper relationCategory)
        {
            if (!relationCategory.Applies(RelationCategory.OffsetFaces, LegacyRelationCategory.AllThinBaselineFaces))
            {
                return;
            }

            INominalBody body = seedNomFace.Parent;
            IPart part = body.Parent;

            // The set is created lazily, only once a relationship with a baseline face is found;
            // it stays null when none exist.
            Set<INominalFace> allBaselineFaces = null;
            foreach (INominalFace nomFace in body.Faces)
            {
                IOffsetRelationship relationship = OffsetRelationshipHelper.FindRelationship(nomFace, part);
                if (relationship != null && relationship.BaselineFace != null)
                {
                    if (allBaselineFaces == null)
                    {
                        allBaselineFaces = new Set<INominalFace>();
                    }
                    // Each baseline face is mapped to its equivalent occurrence in this body, and
                    // the Set keeps a single entry when several offset faces share one baseline.
                    allBaselineFaces.Add(Occurrence.GetEquivalentOccurrence(body, relationship.BaselineFace));
                }
            }

            if (allBaselineFaces != null && allBaselineFaces.Count > 0)
            {
                // Another SearchInfo for creating the relation
                SearchInfo searchInfo = new SearchInfo(Traversal.BreadthFirst, new List<INominalBody> { allBaselineFaces.First().Parent }, null, false);

                relations.Add(new FaceInferredRelation(FaceInferredRelation.RelationType.AllThinBaselineFaces, seedNomFace, allBaselineFaces, searchInfo, RelationCategory.ShapeDetection));
            }
        }

        /// <summary>
        /// Compares one face against the faces in sortedWorld and adds whatever relations
        /// FaceFactory produces. Within the same body, it scans outward from the face's own
        /// position in both directions and stops each direction at the first neighbour that yields
        /// nothing. Across bodies, it tests every entry with the transform that maps between the
        /// two bodies.
        /// </summary>
        public static void AnalyzeIndividualFaces(INominalFace nomFace, INominalBody targetBody, IFace[] sortedWorld, ICollection<IInferredRelation> relations, RelationCategoryWrapper relationCategory, Func<bool> aborted)
        {
            IFace face = (Occurrence.GetMaster(nomFace) as IDesignFace).ModelerFace;
            INominalBody body = nomFace.Parent;

            // The contiguous-scan path is used only when the face belongs to the target body,
            // because only then can its position in sortedWorld be found.
            if (body == targetBody)
            {
                int index = -1;
                // The loop ends as soon as index is set, so the first matching position is used.
                for (int i = 0; i < sortedWorld.Length && index < 0; ++i)
                {
                    if (aborted())
                    {
                        return;
                    }

                    if (face == sortedWorld[i])
                    {
                        index = i;
                    }
                }
                // A face that is not in sortedWorld produces no relations.
                if (index < 0)
                {
                    return;
                }

                // Walk backward from the face. For example, if index is 5 and entry 3 yields
                // nothing, entries 4 and 3 are tried, and entries 2 down to 0 are never tested.
                for (int i = index - 1; i >= 0; --i)
                {
                    if (aborted())
                    {
                        return;
                    }

                    ICollection<IInferredRelation> createdRelations = FaceFactory.CreateRelations(targetBody, face, targetBody, sortedWorld[i], Matrix.Identity, relationCategory);
                    if (createdRelations.Count == 0)
                    {
                        break;
                    }
                    relations.AddRange(createdRelations);
                }

                // Walk forward the same way, again ending at the first entry that yields no
                // relations.
                for (int i = index + 1; i < sortedWorld.Length; ++i)
                {
                    if (aborted())
                    {
                        return;
                    }

                    ICollection<IInferredRelation> createdRelations = FaceFactory.CreateRelations(targetBody, face, targetBody, sortedWorld[i], Matrix.Identity, relationCategory);
                    if (createdRelations.Count == 0)
                    {
                        break;
                    }
                    relations.AddRange(createdRelations);
                }
            }
            else
            {
                Matrix sourceTransform = TransformOcc.GetTransformFromMaster(body);
                Matrix targetTransform = TransformOcc.GetTransformFromMaster(targetBody);
                // Combines the inverse of the source body's master transform with the target's
                // master transform, then passes the result to FaceFactory for each pairing.
                Matrix transform = sourceTransform.Inverse * targetTransform;
                // There is no early stop here, so every entry is tested even when it yields
                // nothing.
                for (int i = 0; i < sortedWorld.Length; ++i)
                {
                    if (aborted())
                    {
                        return;
                    }

                    ICollection<IInferredRelation> createdRelations = FaceFactory.CreateRelations(body, face, targetBody, sortedWorld[i], transform, relationCategory);
                    relations.AddRange(createdRelations);
                }
            }
        }

        /// <summary>
        /// Finds faces whose ARGB color equals a reference color and returns them as a SameColor
        /// relation, or null if none match. The reference color is taken from the seed when one is
        /// given, otherwise from the color argument, and defaults to green when neither is given.
        /// </summary>
        public static IInferredRelation CreateFaceSameColorRelation(SearchInfo info, Func<bool> isAborted, INominalFace seed = null, Color? color = null)
        {
            // The SearchInfo is copied before Seed is changed, so the caller's info keeps its own
            // seed list. The relation, however, is built with the original info.
            SearchInfo searchInfo = new SearchInfo(info);
            if (seed is object)
            { 
                searchInfo.Seed = new List<IEvaluation> { seed };
            }
            var criteria = new SearchCriteriaWithUpdate<INominalFace, Color>(
                new SearchInfoWithUpdate<Color>(
                    searchInfo,
                    sInfo =>
                    {
                        // A deleted seed returns false as the first tuple item, with a placeholder
                        // color, so the update reports that no valid reference color exists.
                        if (seed is object)
                        { 
                            if (!seed.IsDeleted)
                                return new Tuple<bool, Color>(true, AppearanceHelper.GetColor(seed));
                            return new Tuple<bool, Color>(false, Color.Green);
                        }
                        if (!color.HasValue)
                            return new Tuple<bool, Color>(true, Color.Green);
                        return new Tuple<bool, Color>(true, color.Value);
                    }),
                body => body.Faces,
                (otherBody, otherFace, seedColor) =>
                {
                    // The seed is compared by reference so that it never matches itself.
                    if (object.ReferenceEquals(otherFace, seed)) { return false; }
                    // Colors are compared by ARGB value, so two colors with the same channels
                    // match even if they were created differently, for example as a named color
                    // and as raw ARGB.
                    return AppearanceHelper.GetColor(otherFace).ToArgb() == seedColor.ToArgb();
                },
                false
            );

            // Do the search removing any design changes of the fly.
            ICollection<INominalFace> founds = criteria.ExecuteFind(new TempRelationSync(isAborted));

            if (founds.Any())
            {
                return new FaceInferredRelation(FaceInferredRelation.RelationType.SameColor, seed, founds, criteria, info, RelationCategory.ShapeDetection);
            }

            return null;
        }

        public void FindSameColorFaces(INominalFace seedNomFace, SearchInfo searchInfo, ICollection<IInferredRelation> relations)
        {
            IInferredRelation relation = CreateFaceSameColorRelation(searchInfo, () => { return IsAborted; }, seedNomFace);
            if (relation != null)
            {
                relations.Add(relation);
            }
        }

        /// <summary>
        /// Finds faces whose area matches a reference area, optionally restricted to one surface
        /// type. The reference comes from the seed's master face, or from area and sType when there
        /// is no seed. Areas equal within tolerance always match; otherwise comparison picks
        /// whether smaller or larger faces also count.
        /// </summary>
        public static IInferredRelation CreateFaceAreaRelation(SearchInfo sInfo, ICollection<INominalFace> sortedWorld, Func<bool> isAborted, INominalFace seedNomFace = null, double area = 0.0, SurfaceType? sType = null, SizeComparison comparison = SizeComparison.SmallerOrEqual)
        {
            var criteria = new SearchCriteriaWithUpdateSortedWorld<Tuple<double, SurfaceType?>>
            (
                new SearchInfoWithUpdate<Tuple<double, SurfaceType?>>(
                    sInfo,
                    info =>
                    {
                        // Without a seed, the caller's area and optional type are used as they
                        // are; a null sType disables the surface type filter below.
                        if (seedNomFace == null)
                        {
                            return new Tuple<bool, Tuple<double, SurfaceType?>>(true, new Tuple<double, SurfaceType?>(area, sType));
                        }

                        // A NURBS seed returns false with no data, so the criteria reports no
                        // valid reference.
                        if (((seedNomFace as IDesignFace).ModelerFace as IHasSurface).SurfaceType == SurfaceType.Nurbs)
                        {
                            // For performance limits, NURBS faces will not trigger this relation
                            return new Tuple<bool, Tuple<double, SurfaceType?>>(false, null);
                        }

                        IFace seedModelerFace = (Occurrence.GetMaster(seedNomFace) as IDesignFace).ModelerFace;
                        double seedArea = seedModelerFace.Area;
                        SurfaceType type = (seedModelerFace as IHasSurface).SurfaceType;
                        return new Tuple<bool, Tuple<double, SurfaceType?>>(true, new Tuple<double, SurfaceType?>(seedArea, type));
                    }
                ),
                sortedWorld,  // world
                body => body.Faces, // world selection criteria
                                    // walk selection criteria
                (otherBody, otherFace, searchTuple) =>
                {
                    if (object.ReferenceEquals(otherFace, seedNomFace)) { return false; }
                    // Deleted faces are rejected before their master face is read.
                    if (otherFace.IsDeleted) { return false; }

                    IFace otherDesignFace = (Occurrence.GetMaster(otherFace) as IDesignFace).ModelerFace;

                    // A type restriction is present whenever the seed supplied one, or when the
                    // caller passed sType; otherwise any surface type may match.
                    if (searchTuple.Item2 != null)
                    {
                        SurfaceType otherFaceSType = (otherDesignFace as IHasSurface).SurfaceType;

                        if (otherFaceSType != searchTuple.Item2)
                        {
                            return false;
                        }
                    }

                    var otherArea = otherDesignFace.Area;
                    var areasAreEqual = EqualAreasWithinTolerance(searchTuple.Item1, otherArea);
                    // True when the reference area exceeds this face's area. For example, with a
                    // reference of 10 and a face of 8, SmallerOrEqual matches and LargerOrEqual
                    // does not; a face of 12 matches only under LargerOrEqual.
                    var greaterThanSeedArea = searchTuple.Item1 > otherArea;

                    if (areasAreEqual)
                    {
                        return true;
                    }

                    return (greaterThanSeedArea && comparison == SizeComparison.SmallerOrEqual) ||
                            (!greaterThanSeedArea && comparison == SizeComparison.LargerOrEqual);
                }, false
            );

            // Do the search removing any design changes of the fly.
            ICollection<INominalFace> founds = criteria.ExecuteFind(new TempRelationSync(isAborted));

            if (founds.Count == 0)
            {
                return null;
            }

            return new FaceInferredRelation(FaceInferredRelation.RelationType.SameArea, seedNomFace, founds, criteria, sInfo, RelationCategory.ShapeDetection);
        }

        /// <summary>
        /// Direct, criteria-free variant: walks the seed body's faces, filtered by
        /// searchInfo.OtherFaces, and keeps those with the seed's surface type and an area equal
        /// within tolerance. The relation stores only the found list, with no criteria object.
        /// </summary>
        public void FindSameAreaFaces(INominalFace seedNomFace, SearchInfo searchInfo, ICollection<IInferredRelation> relations)
        {
            if (((seedNomFace as IDesignFace).ModelerFace as IHasSurface).SurfaceType == SurfaceType.Nurbs)
            {
                // For performance limits, NURBS faces will not trigger this relation
                return;
            }
            INominalBody body = seedNomFace.Parent;

            IFace seedModelerFace = (Occurrence.GetMaster(seedNomFace) as IDesignFace).ModelerFace;

            double area = seedModelerFace.Area;
            SurfaceType type = (seedModelerFace as IHasSurface).SurfaceType;
            IList<INominalFace> founds = new List<INominalFace>();

            // Only the seed's own body is walked; other bodies in the search info are not visited
            // here.
            foreach (INominalFace otherNomFace in Walk.Over(body.Faces, searchInfo.OtherFaces))
            {
                if (IsAborted)
                {
                    // On abort, the loop ends early, but the faces found so far are still turned
                    // into a relation below.
                    break;
                }

                if (!object.ReferenceEquals(otherNomFace, seedNomFace))
                {
                    IFace otherModelerFace = (Occurrence.GetMaster(otherNomFace) as IDesignFace).ModelerFace;
                    SurfaceType otherType = (otherModelerFace as IHasSurface).SurfaceType;
                    if (otherType == type)
                    {
                        double otherArea = otherModelerFace.Area;

                        if (EqualAreasWithinTolerance(area, otherArea))
                        {
                            founds.Add(otherNomFace);
                        }
                    }
                }
            }

            if (founds.Count > 0)
            {
                relations.Add(new FaceInferredRelation(FaceInferredRelation.RelationType.SameArea, seedNomFace, founds, searchInfo, RelationCategory.ShapeDetection));
            }
        }

        /// <summary>
        /// Finds faces whose area falls inside a closed range. The range is the smallest and
        /// largest seed area when seeds are given, otherwise minArea to maxArea. The result is a
        /// FaceAreaRangeRelation holding the criteria, or null when nothing matches.
        /// </summary>
        public static IInferredRelation CreateFaceAreaRangeRelation(SearchInfo sInfo, ICollection<INominalFace> sortedWorld, Func<bool> isAborted, ICollection<INominalFace> seedNomFaces = null, double minArea = 0.0, double maxArea = 0.0)
        {
            var info = new SearchInfoWithUpdate<Tuple<double, double>>(
                sInfo,
                _ =>
                {
                    if (seedNomFaces == null)
                    {
                        return new Tuple<bool, Tuple<double, double>>(true, new Tuple<double, double>(minArea, maxArea));
                    }

                    // Starting values that any real area replaces: the first seed with area 4 sets
                    // both bounds to 4, and a second with area 9 raises the maximum, giving the
                    // range 4 to 9.
                    double seedMinArea = Double.MaxValue;
                    double seedMaxArea = 0;

                    foreach (var seedNomFace in seedNomFaces)
                    {
                        var seedModelerFace = (Occurrence.GetMaster(seedNomFace) as IDesignFace).ModelerFace;

                        double area = seedModelerFace.Area;

                        if (area < seedMinArea)
                        {
                            seedMinArea = area;
                        }
                        if (area > seedMaxArea)
                        {
                            seedMaxArea = area;
                        }
                    }

                    return new Tuple<bool, Tuple<double, double>>(true, new Tuple<double, double>(seedMinArea, seedMaxArea));
                }
            );

            var criteria = new SearchCriteriaWithUpdateSortedWorld<Tuple<double, double>>(
                info,
                sortedWorld,
                body => body.Faces , // world selection criteria
                                     // walk selection criteria
                (otherBody, otherFace, searchTuple) =>
                {
                    // Faces that are themselves seeds are excluded, and so is everything when the
                    // update produced no range.
                    if (searchTuple != null &&
                        (seedNomFaces == null || !seedNomFaces.Contains(otherFace)))
                    {
                        if (!otherFace.IsDeleted)
                        {
                            IFace otherModelerFace = (Occurrence.GetMaster(otherFace) as IDesignFace).ModelerFace;
                            double otherArea = otherModelerFace.Area;

                            var area = otherArea;
                            return IsAreaInRange(area, searchTuple.Item1, searchTuple.Item2);
                        }

                        return false;
                    }

                    return false;
                }, false
            );

            // Do the search removing any design changes of the fly.
            ICollection<INominalFace> founds = criteria.ExecuteFind(new TempRelationSync(isAborted));

            if (founds.Count == 0)
            {
                return null;
            }

            // The range is recomputed here, after the search, so the relation stores the bounds
            // that match the seeds' current areas.
            Tuple<bool, Tuple<double, double>> worldData = info.Update();
            if (worldData == null || worldData.Item2 == null)
            {
                return null;
            }
            return new FaceAreaRangeRelation(seedNomFaces, founds, criteria, RelationCategory.ShapeDetection, worldData.Item2.Item1, worldData.Item2.Item2, sInfo);
        }

        /// <summary>
        /// Works only with exactly two seeds: their two areas set the bounds, and faces from both
        /// seed bodies are searched. The HashSet merges the face lists, so a shared body
        /// contributes its faces only once.
        /// </summary>
        private void FindSameAreaFacesWithinRange(ICollection<INominalFace> seedNomFaces, SearchInfo searchInfo, ICollection<IInferredRelation> relations)
        {
            if (seedNomFaces.Count != 2)
            {
                return;
            }
            // A false result from TryGetMembers means the two members could not be extracted, and
            // no relation is produced.
            if (CollectionHelper.TryGetMembers(seedNomFaces, out INominalFace face1, out INominalFace face2) == false)
            {
                return;
            }

            INominalBody body1 = face1.Parent;
            INominalBody body2 = face2.Parent;

            double area1 = (Occurrence.GetMaster(face1) as IDesignFace).ModelerFace.Area;
            double area2 = (Occurrence.GetMaster(face2) as IDesignFace).ModelerFace.Area;

            double minArea = Math.Min(area1, area2);
            double maxArea = Math.Max(area1, area2);

            HashSet<INominalFace> faces = new HashSet<INominalFace>();
            foreach (INominalBody body in Walk.Over(body1, body2))
            {
                faces.AddRange(body.Faces);
            }
            IList<INominalFace> founds = new List<INominalFace>();
            // Unlike CreateFaceAreaRangeRelation, the two seed faces are not excluded; each lies
            // on a bound and so matches itself.
            foreach (INominalFace otherFace in Walk.Over(faces, searchInfo.OtherFaces))
            {
                if (IsAborted)
                {
                    break;
                }
                IFace otherModelerFace = (Occurrence.GetMaster(otherFace) as IDesignFace).ModelerFace;
                double otherArea = otherModelerFace.Area;

                if (IsAreaInRange(otherArea, minArea, maxArea))
                {
                    // AddUnique keeps a face from being listed twice.
                    founds.AddUnique(otherFace);
                }
            }

            if (founds.Count > 0)
            {
                IInferredRelation relation = new FaceAreaRangeRelation(face1, face2, founds, RelationCategory.ShapeDetection, minArea, maxArea, searchInfo);
                relations.Add(relation);
            }
        }

        /// <summary>
        /// Rebuilds the friends of a midsurface thickness relation from the faces of the seed's
        /// midsurface body, filtered by the relation's OtherFaces. A face is kept only if its
        /// thickness can be read and it passes the comparison against referenceThickness.
        /// </summary>
        internal void UpdateMidsurfaceFaceThicknessRelation(MidsurfaceFaceThicknessRelation relation, double referenceThickness, MidsurfaceFaceThicknessRelation.ThicknessComparison comparison)
        {
            ICollection<IEvaluation> validFaces = new List<IEvaluation>();

            foreach (INominalFace otherFace in Walk.Over((relation.SeedFace.Parent as INominalMidsurfaceBody).Faces, relation.SearchInfo.OtherFaces))
            {
                // The pattern match on the parent body is done per face, so faces whose parent is
                // not a midsurface body, or whose thickness lookup fails, are simply skipped.
                if (otherFace.Parent is INominalMidsurfaceBody midsurfaceBody && 
                    midsurfaceBody.TryGetFaceThickness(otherFace, out double testThickness) &&
                    FitsMidsurfaceFaceThicknessRelation(testThickness, referenceThickness, comparison))
                {
                    validFaces.Add(otherFace);
                }
            }
            // The friend list is replaced as a whole, so faces that no longer fit are dropped.
            relation.ReplaceFriends(validFaces);
        }

        /// <summary>
        /// Rebuilds a FaceAreaRangeRelation's friends for new bounds by walking the seed body's
        /// faces and keeping those whose area is in range.
        /// </summary>
        internal void UpdateFaceAreaRangeRelation(FaceAreaRangeRelation faceRelation, double minArea, double maxArea)
        {
            ICollection<IEvaluation> founds = new List<IEvaluation>();
            foreach (INominalFace otherNomFace in Walk.Over(faceRelation.SeedFace.Parent.Faces, faceRelation.SearchInfo.OtherFaces))
            {
                IFace face = (otherNomFace as IDesignFace).ModelerFace;

                if (IsAborted)
                {
                    // On abort, the method returns before ReplaceFriends, so the relation keeps
                    // its previous friends unchanged.
                    return;
                }
                if (!founds.Contains(otherNomFace) && IsAreaInRange(face.Area, minArea, maxArea))
                {
                    founds.Add(otherNomFace);
                }
            }
            faceRelation.ReplaceFriends(founds);
        }

        /// <summary>
        /// Closed range with tolerance at both ends: with bounds 4 and 9, an area of 9 passes, as
        /// does one just above 9 that still counts as equal; an area clearly above 9 fails.
        /// </summary>
        private static bool IsAreaInRange(double area, double minArea, double maxArea)
        {
            return (EqualAreasWithinTolerance(minArea, area) || area > minArea) && (EqualAreasWithinTolerance(maxArea, area) || area < maxArea);
        }

        /// <summary>
        /// Collects every face in the seed's body that carries an analysis mesh style control,
        /// filtered by OtherFaces, but only when the seed itself has such a control.
        /// </summary>
        private static void FindAllFacesWithMeshStyleControl(INominalFace seedNomFace, SearchInfo Info, ICollection<IInferredRelation> relations)
        {
            // The copy with the seed set is used only for the walk; the relation is built with the
            // original Info.
            SearchInfo searchInfo = new SearchInfo(Info);
            if (seedNomFace is object)
            {
                searchInfo.Seed = new List<IEvaluation> { seedNomFace };
            }
            // A seed without a control ends the search, so no relation is added.
            if (seedNomFace is object && AnalysisMeshFaceStyleControl.GetControl(seedNomFace) == null)
            { return; }
            IList<INominalFace> founds = new List<INominalFace>();
            foreach (INominalFace nomFace in Walk.Over(seedNomFace.Parent.Faces, searchInfo.OtherFaces))
            {
                if (AnalysisMeshFaceStyleControl.GetControl(nomFace) is object)
                {
                    founds.AddUnique(nomFace);
                }
            }
            if (founds.Count > 0)
            {
                relations.Add(new FaceInferredRelation(FaceInferredRelation.RelationType.FacesWithMeshStyleControl, seedNomFace, founds, Info, RelationCategory.ShapeDetection));
            }
        }
    }
}

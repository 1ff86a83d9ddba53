/*
 * Collects inferred relations for a seed object, such as a sheet-metal feature, hole, beam, bolt,
 * sketch curves, edge, face, suppressed item, block volume or component, and refreshes relation
 * groups that already exist. Most public Find methods share one shape: a gate
 * (LegacyBehavior.IsLegacy(1.232), or an incubator option for block volumes) first, then a fresh
 * result collection, then one or more finder helpers for each RelationCategory the wrapper admits,
 * each appending to that shared collection. FindFaceRelations is the largest: it searches a
 * private copy of the SearchInfo body by body, then runs body-independent searches and merges
 * everything with RelationSearchHelper.MergeRelations. The UpdateRelations overloads re-run
 * searches inside existing relations and return the set of seed and friend objects they now cover.
 * Tolerance helpers and component-instance finders, which test visibility through a lazy walk of a
 * part's contents, complete the class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using OblaLio.SheetMetal;

namespace OblaLio.Inference
{
    public partial class RelationSearch
    {
       #region Find sheet metal relations

        /// <summary>
        /// Returns hinge relations found by FindAllIdenticalSheetMetalHinges. The result is empty
        /// when the legacy gate is on or when the wrapper filters out RelationCategory.SheetMetal.
        /// </summary>
        public ICollection<IInferredRelation> FindSheetMetalHingeRelations(ISheetMetalHinge seedSheetMetalHinge, RelationCategoryWrapper relationCategoryWrapper, bool searchAllBodies, IPart activePart, IHasVisualOverride windowVisualOverrides)
        {
            // When the legacy check passes, the method returns the shared EmptyCollection default
            // instead of allocating a list; the other category-gated Find methods below use the
            // same early exit.
            if (LegacyBehavior.IsLegacy(1.232))
            {
                return OblaLio.Collections.EmptyCollection<IInferredRelation>.Default;
            }

            // The finder gets this list and appends to it instead of returning its own, so several
            // finders can fill one result in call order.
            List<IInferredRelation> result = new List<IInferredRelation>();

            if (relationCategoryWrapper.Applies(RelationCategory.SheetMetal))
            {
                FindAllIdenticalSheetMetalHinges(seedSheetMetalHinge, result, searchAllBodies, activePart, windowVisualOverrides);
            }
            return result;
        }

        /// <summary>
        /// Same gate-then-filter shape as the hinge search, delegating to
        /// FindAllIdenticalSheetMetalCornerReliefs.
        /// </summary>
        public ICollection<IInferredRelation> FindSheetMetalCornerReliefRelations(ISheetMetalCornerRelief seedSheetMetalCornerRelief, RelationCategoryWrapper relationCategoryWrapper, bool searchAllBodies, IPart activePart, IHasVisualOverride windowVisualOverrides)
        {
            if (LegacyBehavior.IsLegacy(1.232))
            {
                return OblaLio.Collections.EmptyCollection<IInferredRelation>.Default;
            }

            List<IInferredRelation> result = new List<IInferredRelation>();

            if (relationCategoryWrapper.Applies(RelationCategory.SheetMetal))
            {
                FindAllIdenticalSheetMetalCornerReliefs(seedSheetMetalCornerRelief, result, searchAllBodies, activePart, windowVisualOverrides);
            }
            return result;
        }

        /// <summary>
        /// Same gate-then-filter shape, delegating to FindAllIdenticalSheetMetalBendReliefs.
        /// </summary>
        public ICollection<IInferredRelation> FindSheetMetalBendReliefRelations(ISheetMetalBendRelief seedSheetMetalBendRelief, RelationCategoryWrapper relationCategoryWrapper, bool searchAllBodies, IPart activePart, IHasVisualOverride windowVisualOverrides)
        {
            if (LegacyBehavior.IsLegacy(1.232))
            {
                return OblaLio.Collections.EmptyCollection<IInferredRelation>.Default;
            }

            List<IInferredRelation> result = new List<IInferredRelation>();

            if (relationCategoryWrapper.Applies(RelationCategory.SheetMetal))
            {
                FindAllIdenticalSheetMetalBendReliefs(seedSheetMetalBendRelief, result, searchAllBodies, activePart, windowVisualOverrides);
            }
            return result;
        }

        /// <summary>
        /// Same gate-then-filter shape, delegating to FindAllIdenticalSheetMetalGussets.
        /// </summary>
        public ICollection<IInferredRelation> FindSheetMetalGussetRelations(ISheetMetalGusset seedSheetMetalGusset, RelationCategoryWrapper relationCategoryWrapper, bool searchAllBodies, IPart activePart, IHasVisualOverride windowVisualOverrides)
        {
            if (LegacyBehavior.IsLegacy(1.232))
            {
                return OblaLio.Collections.EmptyCollection<IInferredRelation>.Default;
            }

            List<IInferredRelation> result = new List<IInferredRelation>();

            if (relationCategoryWrapper.Applies(RelationCategory.SheetMetal))
            {
                FindAllIdenticalSheetMetalGussets(seedSheetMetalGusset, result, searchAllBodies, activePart, windowVisualOverrides);
            }
            return result;
        }

        /// <summary>
        /// Same gate-then-filter shape, delegating to FindAllIdenticalSheetMetalTabs.
        /// </summary>
        public ICollection<IInferredRelation> FindSheetMetalTabRelations(ISheetMetalTab seedSheetMetalTab, RelationCategoryWrapper relationCategoryWrapper, bool searchAllBodies, IPart activePart, IHasVisualOverride windowVisualOverrides)
        {
            if (LegacyBehavior.IsLegacy(1.232))
            {
                return OblaLio.Collections.EmptyCollection<IInferredRelation>.Default;
            }

            List<IInferredRelation> result = new List<IInferredRelation>();

            if (relationCategoryWrapper.Applies(RelationCategory.SheetMetal))
            {
                FindAllIdenticalSheetMetalTabs(seedSheetMetalTab, result, searchAllBodies, activePart, windowVisualOverrides);
            }
            return result;
        }

        /// <summary>
        /// Bead search runs two finders under the single SheetMetal category, so the result holds
        /// identical-bead relations first, followed by identical-shape ones.
        /// </summary>
        public ICollection<IInferredRelation> FindSheetMetalBeadRelations(ISheetMetalBead seedSheetMetalBead, RelationCategoryWrapper relationCategoryWrapper, bool searchAllBodies, IPart activePart, IHasVisualOverride windowVisualOverrides)
        {
            if (LegacyBehavior.IsLegacy(1.232))
            {
                return OblaLio.Collections.EmptyCollection<IInferredRelation>.Default;
            }

            List<IInferredRelation> result = new List<IInferredRelation>();

            if (relationCategoryWrapper.Applies(RelationCategory.SheetMetal))
            {
                // No merge step runs after these two calls, unlike FindFaceRelations, so their
                // entries stay separate in the returned list.
                FindAllIdenticalSheetMetalBeads(seedSheetMetalBead, result, searchAllBodies, activePart,windowVisualOverrides);
                FindIdenticalShapeSheetMetalBeads(seedSheetMetalBead, result, searchAllBodies, activePart, windowVisualOverrides);
            }
            return result;
        }

        /// <summary>
        /// Miter corners get three searches in fixed order (all, similar, identical), and all three
        /// append to the same list.
        /// </summary>
        public ICollection<IInferredRelation> FindSheetMetalMiterCornerRelations(ISheetMetalMiterCorner seedSheetMetalMiterCorner, RelationCategoryWrapper relationCategoryWrapper, bool searchAllBodies, IPart activePart, IHasVisualOverride windowVisualOverrides)
        {
            if (LegacyBehavior.IsLegacy(1.232))
            {
                return OblaLio.Collections.EmptyCollection<IInferredRelation>.Default;
            }

            List<IInferredRelation> result = new List<IInferredRelation>();

            if (relationCategoryWrapper.Applies(RelationCategory.SheetMetal))
            {
                FindAllSheetMetalMiterCorners(seedSheetMetalMiterCorner, result, searchAllBodies, activePart, windowVisualOverrides);
                FindSimilarSheetMetalMiterCorners(seedSheetMetalMiterCorner, result, searchAllBodies, activePart, windowVisualOverrides);
                FindAllIdenticalSheetMetalMiterCorners(seedSheetMetalMiterCorner, result, searchAllBodies, activePart, windowVisualOverrides);
            }
            return result;
        }

        #endregion

        #region Find hole relations

        /// <summary>
        /// Hole relations come from two independent categories. A wrapper that admits only Patterns
        /// yields pattern members alone, and one that admits only SameHoleDimensions yields
        /// identical holes alone.
        /// </summary>
        public ICollection<IInferredRelation> FindHoleRelations(INominalHole seedHole, RelationCategoryWrapper relationCategoryWrapper, bool searchAllBodies, IPart activePart, IHasVisualOverride windowVisualOverrides)
        {
            if (LegacyBehavior.IsLegacy(1.232))
            {
                return OblaLio.Collections.EmptyCollection<IInferredRelation>.Default;
            }

            List<IInferredRelation> result = new List<IInferredRelation>();

            if (relationCategoryWrapper.Applies(RelationCategory.SameHoleDimensions))
            {
                FindAllIdenticalHoles(seedHole, result, searchAllBodies, activePart, windowVisualOverrides);
            }

            if (relationCategoryWrapper.Applies(RelationCategory.Patterns))
            {

                // The pattern search receives only the seed and the list; searchAllBodies,
                // activePart and the visual overrides do not reach it.
                FindAllHolePatternMembers(seedHole, result);
            }

            return result;
        }

        #endregion

        #region Find beam relations

        /// <summary>
        /// Unlike the sheet-metal searches, beams take a SearchInfo and no searchAllBodies flag.
        /// Only the length search receives the SearchInfo.
        /// </summary>
        public ICollection<IInferredRelation> FindBeamRelations(SearchInfo searchInfo, IBeam seedBeam, RelationCategoryWrapper relationCategoryWrapper, IPart activePart, IHasVisualOverride windowVisualOverride)
        {
            if (LegacyBehavior.IsLegacy(1.232))
            {
                return OblaLio.Collections.EmptyCollection<IInferredRelation>.Default;
            }

            List<IInferredRelation> result = new List<IInferredRelation>();

            if (relationCategoryWrapper.Applies(RelationCategory.Beams))
            {
                // Section matches are appended before length matches, so they come first in the
                // result.
                FindBeamsWithSameSections(seedBeam, result, activePart, windowVisualOverride);
                FindAllBeamLengths(searchInfo, seedBeam, result, activePart, windowVisualOverride);
            }

            return result;
        }
        #endregion

        #region Find bolt relations

        /// <summary>
        /// Mirrors the beam search: one Bolts category drives a source/property match and then a
        /// length search, and only the length search receives the SearchInfo.
        /// </summary>
        public ICollection<IInferredRelation> FindBoltRelations(SearchInfo searchInfo, IBolt seedBolt, RelationCategoryWrapper relationCategoryWrapper, IPart activePart, IHasVisualOverride windowVisualOverride)
        {
            if (LegacyBehavior.IsLegacy(1.232))
            {
                return OblaLio.Collections.EmptyCollection<IInferredRelation>.Default;
            }

            List<IInferredRelation> result = new List<IInferredRelation>();

            if (relationCategoryWrapper.Applies(RelationCategory.Bolts))
            {
                FindBoltsWithSameSourceOrProperties(seedBolt, result, activePart, windowVisualOverride);
                FindAllBoltLengths(searchInfo, seedBolt, result, activePart, windowVisualOverride);
            }
            return result;
        }

        #endregion



        #region Find Sketch Curve Relations

        /// <summary>
        /// Overload that scopes the sketch search by the active sketch plane. Color, curve-type and
        /// size searches are each gated separately and append in that order.
        /// </summary>
        public ICollection<IInferredRelation> FindSketchCurveRelations(ICollection<ISketchCurve> seedsSketchCurve, RelationCategoryWrapper relationCategoryWrapper, IPlane activeSketchPlane, IHasVisualOverride windowVisualOverride)
        {
            if (LegacyBehavior.IsLegacy(1.232))
            {
                return OblaLio.Collections.EmptyCollection<IInferredRelation>.Default;
            }

            List<IInferredRelation> result = new List<IInferredRelation>();

            if (relationCategoryWrapper.Applies(RelationCategory.SameColor))
            {
                FindAllSameColorSketchCurves(seedsSketchCurve, result, activeSketchPlane, windowVisualOverride);
            }

            if (relationCategoryWrapper.Applies(RelationCategory.SameCurveType))
            {
                FindAllSameTypeSketchCurves(seedsSketchCurve, result, activeSketchPlane, windowVisualOverride);
            }

            if (relationCategoryWrapper.Applies(RelationCategory.SameSize))
            {
                FindAllSameSizeSketchCurves(seedsSketchCurve, result, activeSketchPlane, windowVisualOverride);
            }

            return result;
        }

        /// <summary>
        /// Same three sketch searches as the plane overload, but scoped by an explicit collection
        /// of sketch containers instead of a plane.
        /// </summary>
        public ICollection<IInferredRelation> FindSketchCurveRelations(ICollection<ISketchCurve> seedsSketchCurve, RelationCategoryWrapper relationCategoryWrapper, ICollection<ISketchCurveContainer> sketchContainers, IHasVisualOverride windowVisualOverride)
        {
            if (LegacyBehavior.IsLegacy(1.232))
            {
                return OblaLio.Collections.EmptyCollection<IInferredRelation>.Default;
            }


            List<IInferredRelation> result = new List<IInferredRelation>();

            if (relationCategoryWrapper.Applies(RelationCategory.SameColor))
            {
                FindAllSameColorSketchCurves(seedsSketchCurve, result, sketchContainers, windowVisualOverride);
            }

            if (relationCategoryWrapper.Applies(RelationCategory.SameCurveType))
            {
                FindAllSameTypeSketchCurves(seedsSketchCurve, result, sketchContainers, windowVisualOverride);
            }

            if (relationCategoryWrapper.Applies(RelationCategory.SameSize))
            {
                FindAllSameSizeSketchCurves(seedsSketchCurve, result, sketchContainers, windowVisualOverride);
            }

            return result;
        }

        #endregion

        #region Find edge relations

        /// <summary>
        /// Finds other equal-length edges, equal orientation edges or edges belonging to the same faces, doesn't search in all bodies.
        /// </summary>
        /// <param name="nomEdge">The original edge.</param>
        /// <param name="searchInfo">Defines search scope.</param>
        /// <param name="relationCategory">Cantains the category filter info.</param>
        public ICollection<IInferredRelation> FindEdgeRelations(INominalEdge nomEdge, SearchInfo searchInfo, RelationCategoryWrapper relationCategory)
        {
            // The legacy path receives only searchInfo.SearchType, not the whole SearchInfo, and
            // it runs before the null and deleted checks below.
            if (LegacyBehavior.IsLegacy(1.232))
            {
                return LegacyFindEdgeRelations(nomEdge, searchInfo.SearchType, relationCategory);
            }

            List<IInferredRelation> relations = new List<IInferredRelation>();
            // A null or deleted seed yields an empty but new list, not the shared empty
            // collection.
            if (nomEdge == null || nomEdge.IsDeleted)
            {
                return relations;
            }

            // The three same-length searches append in order: any orientation, same orientation,
            // then same face. The last one ignores searchInfo.
            if (relationCategory.Applies(RelationCategory.Edges))
            {
                FindSameLengthEdges(nomEdge, searchInfo, relations);
                FindSameLengthEdgesWithSameOrientation(nomEdge, searchInfo, relations);
                FindSameLengthEdgesInSameFace(nomEdge, relations);
            }

            // Mesh-control edge relations are grouped under their own category, so they can be
            // filtered apart from the geometric edge relations.
            if (relationCategory.Applies(RelationCategory.EdgesWithMeshControl))
            {
                FindMeshEdgeControlElementSize(nomEdge, searchInfo, relations);
                FindMeshEdgeControlEdgeDivision(nomEdge, searchInfo, relations);
                FindAllEdgesWithMeshControl(nomEdge, searchInfo, relations);
            }

            // For an edge seed, SameSize means holes found from the edge by
            // FindEqualOrSmallerRadiusSurfaceHoles.
            if (relationCategory.Applies(RelationCategory.SameSize))
            {
                FindEqualOrSmallerRadiusSurfaceHoles(nomEdge, searchInfo, relations);
            }
            return relations;
        }

        #endregion

        #region Find suppressed relations

        /// <summary>
        /// Unlike the other searches, this one collects into a HashSet, so a relation added twice
        /// (by the relation type's equality) appears once in the result.
        /// </summary>
        public ICollection<IInferredRelation> FindSuppressRelations(IEvaluation seedSuppressable, RelationCategoryWrapper relationCategoryWrapper, IPart activePart)
        {
            if (LegacyBehavior.IsLegacy(1.232))
            {
                return OblaLio.Collections.EmptyCollection<IInferredRelation>.Default;
            }

            HashSet<IInferredRelation> result = new HashSet<IInferredRelation>();

            if (relationCategoryWrapper.Applies(RelationCategory.SuppressedItems))
            {
                FindAllSuppressedObjects(seedSuppressable, result, activePart);
            }
            return result;
        }

        #endregion

        #region Find block volume relations

        /// <summary>
        /// The gate here is IncubatorOptions.MelmedexMeshingIntegration, not the legacy check. When
        /// that option is off, the result is the shared empty collection.
        /// </summary>
        public ICollection<IInferredRelation> FindBlockVolumeRelations(
            IBlockVolume seedBlockVolume,
            SearchInfo searchInfo,
            RelationCategoryWrapper relationCategoryWrapper,
            IPart rootPart,
            bool first = false
        )
        {
            if (!IncubatorOptions.MelmedexMeshingIntegration)
            {
                return OblaLio.Collections.EmptyCollection<IInferredRelation>.Default;
            }

            List<IInferredRelation> result = new List<IInferredRelation>();

            if (relationCategoryWrapper.Applies(RelationCategory.BlockVolume))
            {
                // The first flag is forwarded unchanged, so its meaning belongs to
                // FindAllBlockVolumes.
                FindAllBlockVolumes(seedBlockVolume, searchInfo, result, rootPart, first);
            }

            return result;
        }
        #endregion


        /// <summary>
        /// Dispatches on the runtime type of the group. A SingleInferredRelation is handed to the
        /// overload below, a ContainerInferredRelation has its hole relations rebuilt from its
        /// seeds, and any other type returns null, so callers must handle a null result.
        /// </summary>
        public ICollection<IEvaluation> UpdateRelations(IInferredRelationGroup relationGroup, SearchInfo searchInfo)
        {
            SingleInferredRelation ungroupedRelation = relationGroup as SingleInferredRelation;
            if (ungroupedRelation != null)
            {
                // The static type of ungroupedRelation is SingleInferredRelation, so this call
                // binds to the more specific overload below and does not recurse into this method.
                return UpdateRelations(ungroupedRelation,searchInfo);
            }

            ContainerInferredRelation containerInferredRelation = relationGroup as ContainerInferredRelation;
            // This set gathers the seeds plus every friend of the rebuilt relations. A Set keeps
            // an edge shared by several relations from being listed twice.
            Set<IEvaluation> nomEdges = new Set<IEvaluation>();
            if (containerInferredRelation != null)
            {
                #region Find hole relations on all edges
                ICollection<IInferredRelation> allHoleRelations = new List<IInferredRelation>();

                // Seeds are added before the search, so they are returned even when no hole
                // relation is found.
                nomEdges.AddRange<IEvaluation>(containerInferredRelation.SeedInfo);

                foreach (IEvaluation seedEdge in containerInferredRelation.SeedInfo)
                {
                    // On this path the search runs with a null SearchInfo, so the searchInfo
                    // argument does not reach the container's rebuilt relations.
                    FindEqualOrSmallerRadiusSurfaceHoles(seedEdge as INominalEdge, null, allHoleRelations);
                }
                #endregion
                // The container's relations are replaced wholesale with the new results, so
                // relations that no longer hold are dropped instead of kept.
                containerInferredRelation.ReplaceRelations(allHoleRelations);

                foreach (IInferredRelation relation in allHoleRelations)
                {
                    nomEdges.AddRange<IEvaluation>(relation.Friends);
                }

                return nomEdges;
            }

            // Reached only for groups that are neither single nor container relations.
            return null;
        }

        /// <summary>
        /// Re-evaluates one edge relation or equal-or-smaller hole relation in place, then returns
        /// its seed and current friends. Relation types with no matching branch are not
        /// re-searched, but their seed and friends are still returned.
        /// </summary>
        public ICollection<IEvaluation> UpdateRelations(SingleInferredRelation relationGroup, SearchInfo searchInfo)
        {
            Set<IEvaluation> nomEdges = new Set<IEvaluation>();
            IInferredRelation relation = relationGroup.Relation;
            EdgeInferredRelation edgeRelation = relation as EdgeInferredRelation;
            if (edgeRelation != null)
            {
                EdgeInferredRelation.RelationType suggestion = edgeRelation.EdgeRelationType;
                // The seed length is read from the seed's modeler curve at update time, so
                // comparisons use current geometry. The casts assume the seed is an INominalEdge
                // that is also an IDesignEdge.
                double seedLength = ((ITrimmedCurve)((IDesignEdge)(edgeRelation.Seed as INominalEdge)).ModelerEdge).Length;

                // Only the three same-length relation types are refreshed; any other edge relation
                // type falls through with no update.
                switch (suggestion)
                {
                    case EdgeInferredRelation.RelationType.SameLengthEdges:
                        UpdateSameLengthEdgesRelation(edgeRelation, seedLength, searchInfo );
                        break;
                    case EdgeInferredRelation.RelationType.SameLengthEdgesWithSameOrientation:
                        UpdateSameLengthEdgesWithSameOrientationRelation(edgeRelation, seedLength, searchInfo);
                        break;
                    case EdgeInferredRelation.RelationType.SameLengthEdgesInSameFace:
                        // This case downcasts with as to the face-specific relation subtype before
                        // updating.
                        UpdateSameLengthEdgesInSameFaceRelation(relation as SameLengthEdgeInSameFaceRelation, seedLength, searchInfo);
                        break;
                }
            }

            // This check is separate from the edge branch rather than an else, so a relation
            // matching both types would be refreshed by both.
            FaceInferredRelation faceRelation = relation as FaceInferredRelation;
            if (faceRelation != null)
            {
                if (faceRelation.FaceRelationType == FaceInferredRelation.RelationType.EqualOrSmallerRadiusHole)
                {
                    var holeRelation = relation as HoleFaceRelation;
                    // The new scope is stored on the relation before the update, while the radius
                    // bound is taken from the relation itself.
                    holeRelation.SearchInfo = searchInfo;
                    UpdateEqualOrSmallerRadiusHolesRelation(holeRelation, holeRelation.Radius, HoleFaceRelation.HoleComparison.EqualOrSmaller);
                }
            }

            // Seed and friends are read after the update, so the returned set reflects the
            // refreshed friends.
            nomEdges.Add(relation.Seed);
            nomEdges.AddRange<IEvaluation>(relation.Friends);

            return nomEdges;
        }

        #region Find edge relations

        /// <summary>
        /// Finds other equal-length edges,  doesn't search in all bodies.
        /// </summary>
        /// <param name="nomEdges">The original edge collection.</param>
        public ICollection<IInferredRelation> FindEdgeRelations(ICollection<INominalEdge> nomEdges)
        {
            IList<IInferredRelation> relations = new List<IInferredRelation>();
            FindSameLengthEdgesOnMatchingConnectedFaces(nomEdges, relations);
            return relations;
        }

        #endregion

        /// <summary>
        /// Ungated wrapper that gathers same-area faces within the range carried by searchInfo.
        /// </summary>
        public ICollection<IInferredRelation> FindSameAreaFacesRelations(ICollection<INominalFace> nomFaces, SearchInfo searchInfo)
        {
            IList<IInferredRelation> relations = new List<IInferredRelation>();
            FindSameAreaFacesWithinRange(nomFaces, searchInfo, relations);
            return relations;
        }

        /// <summary>
        /// Ungated wrapper that gathers fillets whose radii fall within the range carried by
        /// searchInfo.
        /// </summary>
        public ICollection<IInferredRelation> FindRangeRadiusFilletsRelations(ICollection<INominalFace> nomFaces, SearchInfo searchInfo)
        {
            IList<IInferredRelation> relations = new List<IInferredRelation>();
            FindSameRadiusFilletsWithinRange(nomFaces, searchInfo, relations);
            return relations;
        }

        public ICollection<IInferredRelation> FindFaceRelations(INominalFace nomFace, SearchInfo searchInfo, RelationCategoryWrapper relationCategory, RelationSearchCache cache, bool first = false)
        {
            // Abort is checked before the legacy gate, so an aborted search returns the shared
            // empty collection on either path.
            if (IsAborted)
            {
                return OblaLio.Collections.EmptyCollection<IInferredRelation>.Default;
            }

            if (LegacyBehavior.IsLegacy(1.232))
            {
                // The legacy path, unlike the edge search, also receives the cache.
                return LegacyFindFaceRelations(nomFace, searchInfo.SearchType, relationCategory, cache);
            }

            ICollection<IInferredRelation> relations = new List<IInferredRelation>();

            // The face and its body are resolved through the master occurrence, so geometry is
            // read from the master rather than the selected occurrence.
            IFace modelerFace = ((IDesignFace)Occurrence.GetMaster(nomFace)).ModelerFace;

            IBodyWithFaces bodyContainingFace = modelerFace.Body;

            INominalBody containingNomBody = nomFace.Parent;

            // The using block disposes the copy on every exit, including the early return when the
            // search is aborted mid-pass.
            using (var localSearchInfo = new SearchInfo(searchInfo))            //do not modify original search info
            {
                // The forced-search scope covers only the per-body loop; the offset, pattern,
                // size, color, midsurface and mesh searches after this block run outside it.
                using (new SetFlag(SearchInfo.SearchOverride, true, true))            //force search to happen
                {
                    // Only the scripting flags are copied explicitly. OtherBodies is then set to
                    // an empty set, so helpers given localSearchInfo see no extra bodies, while
                    // the loop below visits the original searchInfo.OtherBodies one at a time.
                    localSearchInfo.SearchAllBodiesScripting = searchInfo.SearchAllBodiesScripting;
                    localSearchInfo.OtherBodiesScripting = searchInfo.OtherBodiesScripting;

                    localSearchInfo.OtherBodies = new Set<INominalBody>();

                    // The containing body is searched first. For example, with two entries in
                    // OtherBodies the loop runs three times, and every pass appends to the same
                    // relations collection.
                    List<INominalBody> searchBodies = new List<INominalBody> {containingNomBody};
                    searchBodies.AddRange(searchInfo.OtherBodies);

                    foreach (INominalBody targetNomBody in searchBodies)
                    {
                        ISolidBody targetModelerBody = ((IBodyForm)Occurrence.GetMaster(targetNomBody).Form).Body;

                        // Everything in the loop body is face-related, so a wrapper with no
                        // face-related category makes the loop do nothing.
                        if (relationCategory.IsFaceRelated())
                        {
                            // Faces come sorted from the cache and are mapped back to nominal
                            // faces once per body, and every helper below reuses that mapping.
                            IFace[] targetFaces = RelationSearchCache.GetSortedFaces(cache, targetModelerBody);
                            ICollection<INominalFace> targetNomFaces = NominalHelper.GetNominalFaces(targetNomBody, targetFaces);
                            // The abort check is passed as a callback, so the helper can poll
                            // IsAborted during long scans instead of only at entry.
                            AnalyzeIndividualFaces(nomFace, targetNomBody, targetFaces, relations, relationCategory, () => IsAborted);

                            if (relationCategory.Applies(RelationCategory.CoaxialFaces))
                            {
                                FindCoaxialSurfaces(nomFace, targetNomBody, relations);
                            }

                            // Enclosure, protrusion and depression searches run only on the seed's
                            // own body, found by comparing the modeler body instances.
                            if (relationCategory.Applies(RelationCategory.Features) &&
                                bodyContainingFace == targetModelerBody)
                            {
                                FindEnclosures(targetNomBody, modelerFace, relations);

                                // Protrusion and depression each return one relation or null, and
                                // only non-null results are added.
                                IInferredRelation result = FindProtrusion(targetNomBody, modelerFace, null);
                                if (result != null)
                                {
                                    relations.Add(result);
                                }
                                result = FindDepression(targetNomBody, modelerFace);
                                if (result != null)
                                {
                                    relations.Add(result);
                                }
                            }


                            if (relationCategory.Applies(RelationCategory.Fillets))
                            {
                                FindEqualOrSmallerRadiusFillets(nomFace, targetNomFaces, localSearchInfo, relations);
                                FindEqualOrSmallerChamfers(nomFace, targetNomFaces, localSearchInfo, relations);
                                FindVariableRadiusFillets(nomFace, targetNomFaces, localSearchInfo, relations);
                                FindFilletChains(nomFace, targetNomFaces, localSearchInfo, relations);
                            }

                            if (relationCategory.Applies(RelationCategory.SameSize))
                            {
                                FindEqualOrSmallerRadiusHoles(nomFace, targetNomFaces, localSearchInfo, relations);
                            }

                            // A second pass, only for ActiveComponent traversal, looks for
                            // enclosures around the friend faces of relations collected so far,
                            // which includes relations from bodies searched earlier.
                            if (relationCategory.Applies(RelationCategory.Features) && localSearchInfo.SearchType == Traversal.ActiveComponent)
                            {
                                // New relations go into a separate list because adding to
                                // relations while enumerating it would invalidate the enumerator.
                                // They are appended after the loop, so they are not themselves
                                // expanded.
                                ICollection<IInferredRelation> newRelations = new List<IInferredRelation>();
                                foreach (IInferredRelation seedRelation in relations)
                                {
                                    // On abort the relations found so far are merged and returned,
                                    // and anything gathered in newRelations is discarded.
                                    if (IsAborted)
                                    {
                                        RelationSearchHelper.MergeRelations(ref relations);
                                        return relations;
                                    }
                                    //Search only one face deep
                                    if (seedRelation.Priority < 2)
                                    {
                                        foreach (IFace friendFace in NominalHelper.GetModelerFaces(seedRelation.GetTypedFriends<INominalFace>()))
                                        {
                                            FindEnclosures(targetNomBody, friendFace, newRelations);
                                        }
                                    }
                                }
                                foreach (IInferredRelation newRelation in newRelations)
                                {
                                    relations.Add(newRelation);
                                }
                            }
                        }
                    }
                }
            }

            if (relationCategory.Applies(RelationCategory.OffsetFaces))
            {
                // Offset-face searches receive RelationCategoryWrapper.All, not the caller's
                // filter, so only this outer OffsetFaces check limits them.
                FindAdjacentThinFaces(nomFace, relations, RelationCategoryWrapper.All);
                FindAllThinBaselineFaces(nomFace, relations, RelationCategoryWrapper.All);
            }

            if (relationCategory.Applies(RelationCategory.Patterns))
            {
                FindPatternMember(nomFace, relations);
                FindAllPatternMembers(nomFace, relations);
            }

            if (relationCategory.Applies(RelationCategory.SameSize))
            {
                // Same-area and same-color searches get the caller's original searchInfo, with its
                // OtherBodies intact, rather than the local copy.
                FindSameAreaFaces(nomFace, searchInfo, relations);
            }

            if (relationCategory.Applies(RelationCategory.SameColor))
            {
                FindSameColorFaces(nomFace, searchInfo, relations);
            }

            // Midsurface thickness relations apply only when the seed face belongs to an
            // INominalMidsurfaceBody; for other faces this category adds nothing.
            if (relationCategory.Applies(RelationCategory.MidsurfaceFaceThickness) && nomFace.Parent is INominalMidsurfaceBody)
            {
                FindAllMidsurfaceFacesWithNoThickness(nomFace, searchInfo, relations);
                FindAllMidsurfaceFaceThicknesses(nomFace, searchInfo, relations);
            }

            // Every mesh-control face search is gated by the incubator option as well as by its
            // own category.
            if (IncubatorOptions.MelmedexMeshingIntegration)
            {
                if (relationCategory.Applies(RelationCategory.FacesWithMeshSizeControl))
                {
                    FindMeshFaceControlElementSize(nomFace, searchInfo, relations);
                    FindAllFacesWithMeshSizeControl(nomFace, searchInfo, relations);
                }

                if (relationCategory.Applies(RelationCategory.FacesWithMeshStyleControl))
                {
                    FindAllFacesWithMeshStyleControl(nomFace, searchInfo, relations);
                }

                if (relationCategory.Applies(RelationCategory.FacesWithMeshBoundaryLayersControl))
                {
                    FindAllFacesWithMeshBoundaryLayersControl(nomFace, searchInfo, relations);
                }

                if (relationCategory.Applies(RelationCategory.FacesWithMatchControl))
                {
                    FindAllFacesWithFaceMatchControl(nomFace, searchInfo, relations);
                }

                if (relationCategory.Applies(RelationCategory.FacesWithMeshOptions))
                {
                    FindMeshFaceOptionsElementSize(nomFace, searchInfo, relations);
                }

                if (relationCategory.Applies(RelationCategory.FacesMeshState))
                {
                    // The first flag reaches only the mesh-state search.
                    FindAllFacesMeshState(nomFace, searchInfo, relations, first);
                }
            }

            // MergeRelations takes the collection by ref, so the returned instance may differ from
            // the list built above.
            RelationSearchHelper.MergeRelations(ref relations);
            return relations;
        }

        /// <summary>
        /// Delegates straight to RecognizePattern with the faces and the secondary selection. No
        /// legacy gate, abort check or category check runs here.
        /// </summary>
        public IInferredRelation FindRecognizedPatternRelation(INominalForm form, ICollection<INominalFace> nomFaces, ICollection<IEvaluation> secondarySelection, RelationCategoryWrapper relationCategory)
        {
            return RecognizePattern(nomFaces, secondarySelection);
        }

        #region (in)equality tolerance checks

        /// <summary>
        /// Length equality uses both the relative and the absolute power-selection tolerances from
        /// user settings, so changing those settings changes every length match that uses this
        /// helper.
        /// </summary>
        internal static bool EqualLengthsWithinTolerance(double length1, double length2)
        {
            return Accuracy.WithinTolerance(length1, length2, UserSettings.Default.PowerSelectionRelativeTolerance, UserSettings.Default.PowerSelectionAbsoluteTolerance);
        }

        internal static bool EqualAreasWithinTolerance(double area1, double area2)
        {
            // Area equality passes only the relative tolerance.
            return Accuracy.AreaVolumesWithinTolerance(area1, area2, UserSettings.Default.PowerSelectionRelativeTolerance);
        }

        #endregion


        #region Private members

        /// <summary>
        /// Lazily yields everything whose visibility can make a part count as shown: bodies,
        /// meshes, datums that implement IHasVisibility, sketch curves under each walked part, and
        /// reference images. Because it is lazy, a caller that stops at the first visible item
        /// avoids walking the rest.
        /// </summary>
        public static IEnumerable<IHasVisibility> WalkPartVisibilityDeterminants(IPart part)
        {
            foreach (INominalBody body in part.WalkAllBodies)
            {
                yield return body;
            }
            foreach (IMesh mesh in part.WalkChildren<IMesh>(null))
            {
                yield return mesh;
            }
            foreach (IDatumBase datum in part.WalkChildren<IDatumBase>(null))
            {
                // Datums that do not implement IHasVisibility are skipped, not yielded as null.
                IHasVisibility datumWithVisibility = datum as IHasVisibility;
                if (datumWithVisibility != null)
                {
                    yield return datumWithVisibility;
                }
            }
            foreach (IPart visiblePart in part.WalkParts)
            {
                // Only sketch curves directly under each part's sketch-curve containers are
                // yielded.
                var sketchContainers = ((IEvaluation)visiblePart).GetChildren<ISketchCurveContainer>();
                foreach (var sketchContainer in sketchContainers)
                {
                    foreach (var sketchCurve in ((IEvaluation)sketchContainer).GetChildren<ISketchCurve>())
                    {
                        yield return sketchCurve;
                    }
                }
            }
            foreach (IRefImage refImage in part.WalkChildren<IRefImage>(null))
            {
                yield return refImage;
            }
        }
        /// <summary>
        /// Reports the document path of a component whose master has no SourceOccurrence. It
        /// returns true only when the inter-document relationship exists and resolves to a
        /// non-empty path. The casts assume the master's Definition is an IInstanceDef whose Source
        /// is an IMoniker.
        /// </summary>
        public static bool TryGetMissingExternalDocumentPath(IComponent comp, out string docPath)
        {
            IComponent master = Occurrence.GetMaster(comp);

            if(master.SourceOccurrence == null)
            {
                InterDocRelationship intDocRel = ((IMoniker)((IInstanceDef)master.Definition).Source).InterDocRelationship;
                if(intDocRel != null)
                {
                    docPath = DocManager.Instance.GetDocumentPath(intDocRel.TargetDocument);
                    if (string.IsNullOrEmpty(docPath) == false)
                    {
                        return true;
                    }
                }
            }

            // The out parameter has to be assigned on every path, so failure yields an empty
            // string with false.
            docPath = "";
            return false;
        }
        /// <summary>
        /// Groups components that share a document path with comp. Paths come from
        /// TryGetMissingExternalDocumentPath and are compared case-insensitively, so two paths that
        /// differ only in letter case count as one document.
        /// </summary>
        private void FindAllNotLoadedComponentInstances(IPart rootPart, IComponent comp, SearchInfo searchInfo, ICollection<IInferredRelation> relations )
        {
            string comp_docPath;
            if(TryGetMissingExternalDocumentPath(comp, out comp_docPath) == false)
            {
                return;
            }

            List<IComponent> otherInstances = new List<IComponent>();

            foreach (IComponent child in rootPart.WalkChildren<IComponent>(null))
            {
                string child_docPath;
                if (TryGetMissingExternalDocumentPath(child, out child_docPath))
                {
                    // String.Compare with ignoreCase true returns zero for equal paths.
                    if(String.Compare( comp_docPath, child_docPath, true) == 0)
                    {
                        otherInstances.Add(child);
                    }
                }
            }

            // A relation is added only when at least one matching component was found.
            if (otherInstances.Count > 0)
            {
                ComponentInferredRelation relation = new ComponentInferredRelation(ComponentInferredRelation.RelationType.OtherInstances, comp, otherInstances, 100);
                relations.Add(relation);
            }
        }
        /// <summary>
        /// Finds other visible instances of the same part as comp. When the master has no loaded
        /// Source, the work moves to the document-path matcher above.
        /// </summary>
        private void FindAllComponentInstances(IPart rootPart, IComponent comp, SearchInfo searchInfo, ICollection<IInferredRelation> relations)
        {
            IPart master = Occurrence.GetMaster(comp).Source;

            if (master == null)
            {
                FindAllNotLoadedComponentInstances(rootPart, comp, searchInfo, relations);
                return;
            }
            List<IComponent> otherInstances = new List<IComponent>();

            foreach (IPart part in rootPart.WalkParts)
            {
                IPartOcc partOcc = part as IPartOcc;

                // Parts match when their master occurrence is the same object as comp's master
                // source part.
                if (partOcc != null && Occurrence.GetMaster(part) == master)
                {
                    IComponent comp2 = partOcc.ImmediateInstance as IComponent;

                    if (comp2 != null)
                    { 
                        // An instance counts as visible when any one determinant is visible. For
                        // example, an instance whose bodies are all hidden but which has one
                        // visible sketch curve is still included.
                        bool visible = false;
                        foreach (IHasVisibility determinant in WalkPartVisibilityDeterminants(partOcc))
                        {
                            if(AppearanceHelper.IsVisible(determinant, null))
                            {
                                visible = true;
                                // Breaking here also stops the lazy walk, so the remaining
                                // determinants are never produced.
                                break;
                            }
                        }

                        if (visible)
                        {
                            otherInstances.Add(comp2);
                        }
                    }
                }
            }

            // As in the not-loaded path, no relation is created for an empty match list.
            if (otherInstances.Count > 0)
            {
                IInferredRelation relation = new ComponentInferredRelation(ComponentInferredRelation.RelationType.OtherInstances, comp, otherInstances, 100);
                relations.Add(relation);
            }
        }
        #endregion
    }
}

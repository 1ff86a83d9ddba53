/*
 * Inference searches that take a seed object (a sheet metal feature, a hole or sketch curves),
 * collect other model objects that match it, and add an inferred relation to the caller's
 * collection when at least two objects match. Sheet metal and hole candidates come from the whole
 * active part or only from the seed's body. Each candidate is kept if it passes a type-specific
 * equality test and its body is visible under the window's visual overrides, and a HashSet removes
 * duplicates. Hole pattern members are found through the seed's owning pattern. Sketch curve
 * searches first reduce the seeds to one representative per length or curve type, then compare
 * each representative against the curves in its container or in each supplied container.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.SheetMetal;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Inference
{
    public partial class RelationSearch
    {
        /// <summary>
        /// Gathers every bend relief whose parameters equal the seed's and whose parent body is
        /// visible. If two or more are found, it adds one SheetMetalBendReliefInferredRelation to
        /// relations; otherwise it adds nothing.
        /// </summary>
        private void FindAllIdenticalSheetMetalBendReliefs(ISheetMetalBendRelief seedSheetMetalBendRelief, ICollection<IInferredRelation> relations, bool searchAllBodies,
            IPart activePart, IHasVisualOverride windowVisualOverrides)
        {
            // Search, backwards, through entire tree - will pickup top-level visibility value
            HashSet<ISheetMetalBendRelief> sheetMetalBendReliefs = new HashSet<ISheetMetalBendRelief>();
            IEnumerable<ISheetMetalBendRelief> allSheetMetalBendReliefsInModel;
            // searchAllBodies widens the candidate set from the seed's own body to every bend
            // relief reachable from the active part.
            if (searchAllBodies)
            {
                allSheetMetalBendReliefsInModel = activePart.WalkChildren<ISheetMetalBendRelief>();
            }
            else
            {
                allSheetMetalBendReliefsInModel = SheetMetalHelper.GetAllObjectsOnBody(seedSheetMetalBendRelief);
            }

            foreach (ISheetMetalBendRelief sheetMetalBendRelief in allSheetMetalBendReliefsInModel)
            {
                // The seed is not added on its own. It is counted only if the enumeration yields
                // it and it passes the same test, so a seed on a hidden body is left out of the
                // set.
                if (OblaLio.SheetMetal.SheetMetalBendRelief.EqualParameters(seedSheetMetalBendRelief, sheetMetalBendRelief) &&
                    AppearanceHelper.IsVisible(sheetMetalBendRelief.ParentBody, windowVisualOverrides))
                {
                    sheetMetalBendReliefs.Add(sheetMetalBendRelief);
                }
            }

            // A single match is normally just the seed itself, so a relation needs at least two
            // distinct objects.
            if (sheetMetalBendReliefs.Count > 1)
            {
                IInferredRelation inferredRelation = new SheetMetalBendReliefInferredRelation(seedSheetMetalBendRelief, sheetMetalBendReliefs);
                relations.Add(inferredRelation);
            }
        }

        /// <summary>
        /// Shared search for all three miter corner relations. relationType picks the comparison
        /// used against the seed: equal parameters, equal face counts or equal face areas. Every
        /// candidate whose comparison succeeds and whose parent body is visible goes into the set,
        /// and a relation tagged with the same relationType is added when two or more match.
        /// </summary>
        private void FindSheetMetalMiterCorners(ISheetMetalMiterCorner seedSheetMetalMiterCorner, ICollection<IInferredRelation> relations,
            bool searchAllBodies, IPart activePart, IHasVisualOverride windowVisualOverrides,
            SheetMetalMiterCornerInferredRelation.RelationType relationType)
        {
            // Search, backwards, through entire tree - will pickup top-level visibility value
            HashSet<ISheetMetalMiterCorner> sheetMetalMiterCorners = new HashSet<ISheetMetalMiterCorner>();
            IEnumerable<ISheetMetalMiterCorner> allSheetMetalMiterCornersInModel;
            if (searchAllBodies)
            {
                allSheetMetalMiterCornersInModel = activePart.WalkChildren<ISheetMetalMiterCorner>();
            }
            else
            {
                allSheetMetalMiterCornersInModel = SheetMetalHelper.GetAllObjectsOnBody(seedSheetMetalMiterCorner);
            }

            foreach (ISheetMetalMiterCorner sheetMetalMiterCorner in allSheetMetalMiterCornersInModel)
            {
                bool equal;
                // The comparison is selected once per candidate from relationType; the candidate
                // source and the visibility rule stay the same for every kind.
                switch (relationType)
                {
                    case SheetMetalMiterCornerInferredRelation.RelationType.SameType:
                        equal = OblaLio.SheetMetal.SheetMetalMiterCorner.EqualParameters(seedSheetMetalMiterCorner, sheetMetalMiterCorner);
                        break;
                    case SheetMetalMiterCornerInferredRelation.RelationType.SameFaceCounts:
                        equal = OblaLio.SheetMetal.SheetMetalMiterCorner.SameFaceCounts(seedSheetMetalMiterCorner, sheetMetalMiterCorner);
                        break;
                    case SheetMetalMiterCornerInferredRelation.RelationType.SameFaceAreas:
                        equal = OblaLio.SheetMetal.SheetMetalMiterCorner.SameFaceAreas(seedSheetMetalMiterCorner, sheetMetalMiterCorner);
                        break;
                    // An unrecognised relationType matches nothing, not even the seed, so the set
                    // stays empty and no relation is added.
                    default:
                        equal = false;
                        break;
                }

                // Unlike the other searches here, visibility is computed for every candidate,
                // including ones whose comparison already failed.
                bool visible = AppearanceHelper.IsVisible(sheetMetalMiterCorner.ParentBody, windowVisualOverrides);

                if (equal && visible)
                {
                    sheetMetalMiterCorners.Add(sheetMetalMiterCorner);
                }
            }

            // The relation receives both the seed and the full matching set, which normally
            // includes the seed.
            if (sheetMetalMiterCorners.Count > 1)
            {
                IInferredRelation inferredRelation = new SheetMetalMiterCornerInferredRelation(
                    relationType,
                    seedSheetMetalMiterCorner, sheetMetalMiterCorners);
                relations.Add(inferredRelation);
            }
        }

        /// <summary>
        /// Miter corners matched on equal parameters (RelationType.SameType).
        /// </summary>
        private void FindAllSheetMetalMiterCorners(ISheetMetalMiterCorner seedSheetMetalMiterCorner, ICollection<IInferredRelation> relations,
            bool searchAllBodies, IPart activePart, IHasVisualOverride windowVisualOverrides)
        {
            FindSheetMetalMiterCorners(seedSheetMetalMiterCorner, relations, searchAllBodies, activePart, windowVisualOverrides, SheetMetalMiterCornerInferredRelation.RelationType.SameType);
        }

        /// <summary>
        /// Miter corners matched only on equal face counts (RelationType.SameFaceCounts). This is a
        /// looser test than parameter equality.
        /// </summary>
        private void FindSimilarSheetMetalMiterCorners(ISheetMetalMiterCorner seedSheetMetalMiterCorner, ICollection<IInferredRelation> relations,
            bool searchAllBodies, IPart activePart, IHasVisualOverride windowVisualOverrides)
        {
            FindSheetMetalMiterCorners(seedSheetMetalMiterCorner, relations, searchAllBodies, activePart, windowVisualOverrides, SheetMetalMiterCornerInferredRelation.RelationType.SameFaceCounts);
        }

        /// <summary>
        /// Miter corners matched on equal face areas (RelationType.SameFaceAreas).
        /// </summary>
        private void FindAllIdenticalSheetMetalMiterCorners(ISheetMetalMiterCorner seedSheetMetalMiterCorner, ICollection<IInferredRelation> relations,
            bool searchAllBodies, IPart activePart, IHasVisualOverride windowVisualOverrides)
        {
            FindSheetMetalMiterCorners(seedSheetMetalMiterCorner, relations, searchAllBodies, activePart, windowVisualOverrides, SheetMetalMiterCornerInferredRelation.RelationType.SameFaceAreas);
        }

        /// <summary>
        /// Gathers tabs whose parameters equal the seed's. Visibility is judged from the bodies
        /// that own the tab's two face groups, not from a single parent body.
        /// </summary>
        private void FindAllIdenticalSheetMetalTabs(ISheetMetalTab seedSheetMetalTab, ICollection<IInferredRelation> relations,
            bool searchAllBodies, IPart activePart, IHasVisualOverride windowVisualOverrides)
        {
            // Search, backwards, through entire tree - will pickup top-level visibility value
            HashSet<ISheetMetalTab> sheetMetalTabs = new HashSet<ISheetMetalTab>();
            IEnumerable<ISheetMetalTab> allSheetMetalTabsInModel;
            if (searchAllBodies)
            {
                allSheetMetalTabsInModel = activePart.WalkChildren<ISheetMetalTab>();
            }
            else
            {
                allSheetMetalTabsInModel = SheetMetalHelper.GetAllObjectsOnBody(seedSheetMetalTab);
            }

            foreach (ISheetMetalTab sheetMetalTab in allSheetMetalTabsInModel)
            {
                ICollection<INominalFace> faceGroup1 = sheetMetalTab.FaceGroup1;
                IEnumerable<INominalFace> faceGroup2 = sheetMetalTab.FaceGroup2;
                // First() throws InvalidOperationException on an empty group, so each enumerated
                // tab must have at least one face in both FaceGroup1 and FaceGroup2.
                INominalBody parent1 = faceGroup1.First().Parent;
                INominalBody parent2 = faceGroup2.First().Parent;

                // we could have a ribbon from the sheet metal tab form feature, so only test the visibility of the face parent
                bool isVisible = parent1 != null && parent2 != null && 
                    (AppearanceHelper.IsVisible(parent1, windowVisualOverrides) || AppearanceHelper.IsVisible(parent2, windowVisualOverrides));

                // The parameter comparison runs before the visibility flag is checked, but
                // isVisible has already been computed for every candidate at this point.
                if (OblaLio.SheetMetal.SheetMetalTab.EqualParameters(seedSheetMetalTab, sheetMetalTab) &&
                    isVisible)
                {
                    sheetMetalTabs.Add(sheetMetalTab);
                }
            }

            if (sheetMetalTabs.Count > 1)
            {
                IInferredRelation inferredRelation = new SheetMetalTabInferredRelation(seedSheetMetalTab, sheetMetalTabs);
                relations.Add(inferredRelation);
            }
        }

        /// <summary>
        /// Hinge version of the tab search. It uses the same two-face-group visibility rule, so the
        /// FaceGroup1 and FaceGroup2 preconditions apply to each enumerated hinge as well.
        /// </summary>
        private void FindAllIdenticalSheetMetalHinges(ISheetMetalHinge seedSheetMetalHinge, ICollection<IInferredRelation> relations,
            bool searchAllBodies, IPart activePart, IHasVisualOverride windowVisualOverrides)
        {
            // Search, backwards, through entire tree - will pickup top-level visibility value
            HashSet<ISheetMetalHinge> sheetMetalHinges = new HashSet<ISheetMetalHinge>();
            IEnumerable<ISheetMetalHinge> allSheetMetalHingesInModel;
            if (searchAllBodies)
            {
                allSheetMetalHingesInModel = activePart.WalkChildren<ISheetMetalHinge>();
            }
            else
            {
                allSheetMetalHingesInModel = SheetMetalHelper.GetAllObjectsOnBody(seedSheetMetalHinge);
            }

            foreach (ISheetMetalHinge sheetMetalHinge in allSheetMetalHingesInModel)
            {
                ICollection<INominalFace> faceGroup1 = sheetMetalHinge.FaceGroup1;
                IEnumerable<INominalFace> faceGroup2 = sheetMetalHinge.FaceGroup2;
                INominalBody parent1 = faceGroup1.First().Parent;
                INominalBody parent2 = faceGroup2.First().Parent;

                // we could have a ribbon from the sheet metal hinge form feature, so only test the visibility of the face parent
                bool isVisible = parent1 != null && parent2 != null &&
                    (AppearanceHelper.IsVisible(parent1, windowVisualOverrides) || AppearanceHelper.IsVisible(parent2, windowVisualOverrides));

                if (OblaLio.SheetMetal.SheetMetalHinge.EqualParameters(seedSheetMetalHinge, sheetMetalHinge) &&
                    isVisible)
                {
                    sheetMetalHinges.Add(sheetMetalHinge);
                }
            }

            if (sheetMetalHinges.Count > 1)
            {
                IInferredRelation inferredRelation = new SheetMetalHingeInferredRelation(seedSheetMetalHinge, sheetMetalHinges);
                relations.Add(inferredRelation);
            }
        }

        /// <summary>
        /// Hems matched on equal parameters and the visibility of their parent body. The structure
        /// matches the bend relief search.
        /// </summary>
        private void FindAllIdenticalSheetMetalHems(ISheetMetalHem seedSheetMetalHem, ICollection<IInferredRelation> relations,
            bool searchAllBodies, IPart activePart, IHasVisualOverride windowVisualOverrides)
        {
            // Search, backwards, through entire tree - will pickup top-level visibility value
            HashSet<ISheetMetalHem> sheetMetalHems = new HashSet<ISheetMetalHem>();
            IEnumerable<ISheetMetalHem> allSheetMetalHemsInModel;
            if (searchAllBodies)
            {
                allSheetMetalHemsInModel = activePart.WalkChildren<ISheetMetalHem>();
            }
            else
            {
                allSheetMetalHemsInModel = SheetMetalHelper.GetAllObjectsOnBody(seedSheetMetalHem);
            }

            foreach (ISheetMetalHem sheetMetalHem in allSheetMetalHemsInModel)
            {
                if (OblaLio.SheetMetal.SheetMetalHem.EqualParameters(seedSheetMetalHem, sheetMetalHem) &&
                    AppearanceHelper.IsVisible(sheetMetalHem.ParentBody, windowVisualOverrides))
                {
                    sheetMetalHems.Add(sheetMetalHem);
                }
            }

            if (sheetMetalHems.Count > 1)
            {
                IInferredRelation inferredRelation = new SheetMetalHemInferredRelation(seedSheetMetalHem, sheetMetalHems);
                relations.Add(inferredRelation);
            }
        }

        /// <summary>
        /// Miters matched on equal parameters and the visibility of their parent body. Note that
        /// this compares miters, not miter corners.
        /// </summary>
        private void FindAllIdenticalSheetMetalMiters(ISheetMetalMiter seedSheetMetalMiter, ICollection<IInferredRelation> relations,
            bool searchAllBodies, IPart activePart, IHasVisualOverride windowVisualOverrides)
        {
            // Search, backwards, through entire tree - will pickup top-level visibility value
            HashSet<ISheetMetalMiter> sheetMetalMiters = new HashSet<ISheetMetalMiter>();
            IEnumerable<ISheetMetalMiter> allSheetMetalMitersInModel;
            if (searchAllBodies)
            {
                allSheetMetalMitersInModel = activePart.WalkChildren<ISheetMetalMiter>();
            }
            else
            {
                allSheetMetalMitersInModel = SheetMetalHelper.GetAllObjectsOnBody(seedSheetMetalMiter);
            }

            foreach (ISheetMetalMiter sheetMetalMiter in allSheetMetalMitersInModel)
            {
                if (OblaLio.SheetMetal.SheetMetalMiter.EqualParameters(seedSheetMetalMiter, sheetMetalMiter) &&
                    AppearanceHelper.IsVisible(sheetMetalMiter.ParentBody, windowVisualOverrides))
                {
                    sheetMetalMiters.Add(sheetMetalMiter);
                }
            }

            if (sheetMetalMiters.Count > 1)
            {
                IInferredRelation inferredRelation = new SheetMetalMiterInferredRelation(seedSheetMetalMiter, sheetMetalMiters);
                relations.Add(inferredRelation);
            }
        }

        /// <summary>
        /// Notches matched on equal parameters and the visibility of their parent body.
        /// </summary>
        private void FindAllIdenticalSheetMetalNotches(ISheetMetalNotch seedSheetMetalNotch, ICollection<IInferredRelation> relations,
            bool searchAllBodies, IPart activePart, IHasVisualOverride windowVisualOverrides)
        {
            // Search, backwards, through entire tree - will pickup top-level visibility value
            HashSet<ISheetMetalNotch> sheetMetalNotches = new HashSet<ISheetMetalNotch>();
            IEnumerable<ISheetMetalNotch> allSheetMetalNotchesInModel;
            if (searchAllBodies)
            {
                allSheetMetalNotchesInModel = activePart.WalkChildren<ISheetMetalNotch>();
            }
            else
            {
                allSheetMetalNotchesInModel = SheetMetalHelper.GetAllObjectsOnBody(seedSheetMetalNotch);
            }

            foreach (ISheetMetalNotch sheetMetalNotch in allSheetMetalNotchesInModel)
            {
                if (OblaLio.SheetMetal.SheetMetalNotch.EqualParameters(seedSheetMetalNotch, sheetMetalNotch) &&
                    AppearanceHelper.IsVisible(sheetMetalNotch.ParentBody, windowVisualOverrides))
                {
                    sheetMetalNotches.Add(sheetMetalNotch);
                }
            }

            if (sheetMetalNotches.Count > 1)
            {
                IInferredRelation inferredRelation = new SheetMetalNotchInferredRelation(seedSheetMetalNotch, sheetMetalNotches);
                relations.Add(inferredRelation);
            }
        }

        /// <summary>
        /// Junctions matched on equal parameters and the visibility of their parent body.
        /// </summary>
        private void FindAllIdenticalSheetMetalJunctions(ISheetMetalJunction seedSheetMetalJunction, ICollection<IInferredRelation> relations,
            bool searchAllBodies, IPart activePart, IHasVisualOverride windowVisualOverrides)
        {
            // Search, backwards, through entire tree - will pickup top-level visibility value
            IEnumerable<ISheetMetalJunction> allSheetMetalJunctionsInModel;
            if (searchAllBodies)
            {
                allSheetMetalJunctionsInModel = activePart.WalkChildren<ISheetMetalJunction>();
            }
            else
            {
                allSheetMetalJunctionsInModel = SheetMetalHelper.GetAllObjectsOnBody(seedSheetMetalJunction);
            }

            // The result set is created after the candidate source is chosen. The order has no
            // effect on the outcome.
            HashSet<ISheetMetalJunction> sheetMetalJunctions = new HashSet<ISheetMetalJunction>();
            foreach (ISheetMetalJunction sheetMetalJunction in allSheetMetalJunctionsInModel)
            {
                if (OblaLio.SheetMetal.SheetMetalJunction.EqualParameters(seedSheetMetalJunction, sheetMetalJunction) &&
                    AppearanceHelper.IsVisible(sheetMetalJunction.ParentBody, windowVisualOverrides))
                {
                    sheetMetalJunctions.Add(sheetMetalJunction);
                }
            }

            if (sheetMetalJunctions.Count > 1)
            {
                IInferredRelation inferredRelation = new SheetMetalJunctionInferredRelation(seedSheetMetalJunction, sheetMetalJunctions);
                relations.Add(inferredRelation);
            }
        }

        /// <summary>
        /// Holes matched on equal hole parameters and a visible parent body. The relation is typed
        /// SameHoleDimensions.
        /// </summary>
        private void FindAllIdenticalHoles(INominalHole seedHole, ICollection<IInferredRelation> relations,
            bool searchAllBodies, IPart activePart, IHasVisualOverride windowVisualOverrides)
        {
            // Search, backwards, through entire tree - will pickup top-level visibility value
            HashSet<INominalHole> holes = new HashSet<INominalHole>();
            IEnumerable<INominalHole> allHolesInModel;
            if (searchAllBodies)
            {
                allHolesInModel = activePart.WalkChildren<INominalHole>();
            }
            else
            {
                // For a single-body search, the candidates are the holes that NominalHole finds on
                // the seed's own parent body, not a sheet metal helper lookup.
                allHolesInModel = NominalHole.GetNominalHoles(seedHole.ParentBody);
            }

            foreach (INominalHole hole in allHolesInModel)
            {
                if (NominalHole.EqualParameters(seedHole, hole) &&
                    AppearanceHelper.IsVisible(hole.ParentBody, windowVisualOverrides))
                {
                    holes.Add(hole);
                }
            }

            if (holes.Count > 1)
            {
                // This search passes 100 as the last constructor argument, while the pattern
                // member search passes 99.
                IInferredRelation inferredRelation = new HoleInferredRelation(HoleInferredRelation.RelationType.SameHoleDimensions, seedHole, holes, 100);
                relations.Add(inferredRelation);
            }
        }

        /// <summary>
        /// Returns the one pattern that owns the seed hole's selected pattern members. It returns
        /// null when the seed belongs to no pattern or to more than one.
        /// </summary>
        private static IPatternBase GetPattern(INominalHole seedHole)
        {
            ICollection<IPatternMemberBase> patternMembers = PatternBaseHelper.GetSelectedPatternMembers(new List<IEvaluation> { seedHole });
            Collections.Set<IPatternBase> possibleParents = new Collections.Set<IPatternBase>();
            // One entry is added per member, so the count reflects distinct patterns only if Set
            // drops repeats. For example, faces from members of two different patterns give a
            // count of 2, and the method returns null.
            foreach (IPatternMemberBase member in patternMembers)
            {
                possibleParents.Add(member.Pattern);
            }
            // Return the parent if there's a valid one, otherwise null 
            if (possibleParents.Count == 1)
            {
                return possibleParents.GetFirstMember();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a PatternMember relation from the holes on the instance faces of the seed's
        /// single owning pattern. It returns early and adds nothing if GetPattern yields null.
        /// </summary>
        private void FindAllHolePatternMembers(INominalHole seedHole, ICollection<IInferredRelation> relations)
        {
            IPatternBase ownerPattern = GetPattern(seedHole);
            if (ownerPattern == null)
            {
                return;
            }

            // It's possible to have member instances to share faces, so use a
            // HashSet for bookkeeping.
            HashSet<INominalHole> holes = new HashSet<INominalHole>();
            // The selected seed is the first item and all identical holes.
            holes.Add(seedHole);

            // Only IPatternMember instances contribute faces. Other member kinds are passed over
            // by the cast check.
            foreach (IPatternMemberBase member in ownerPattern.Members)
            {
                // Skip non instances.
                IPatternMember instance = member as IPatternMember;
                if (instance == null)
                {
                    continue;
                }

                foreach (INominalFace face in instance.Faces)
                {
                    if (face == null)
                    {
                        continue;
                    }

                    // Faces that map to no hole are skipped. The Contains check also skips holes
                    // already collected, including the seed, so a face shared by several instances
                    // is compared only once.
                    INominalHole hole = NominalHole.GetNominalHole(face);
                    if (hole == null || holes.Contains(hole))
                    {
                        continue;
                    }

                    // Pattern membership alone is not enough: a hole must also have the seed's
                    // parameters to be included. Visibility is not checked in this search.
                    if (NominalHole.EqualParameters(seedHole, hole))
                    {
                        holes.Add(hole);
                    }
                }
            }

            // Its not considered a pattern if there's less than two members.
            if (holes.Count > 1)
            {
                // The seed was placed in the set first, so a count above one means at least one
                // other qualifying hole was found.
                var relation = new HoleInferredRelation(HoleInferredRelation.RelationType.PatternMember, seedHole, holes, 99);
                relations.Add(relation);
            }
        }

        /// <summary>
        /// Returns the other curves in the seed's parent container. When an active sketch plane is
        /// given, only curves whose trimmed curve lies in that plane are returned. The result never
        /// contains the seed itself.
        /// </summary>
        private ICollection<OblaLio.Sketch.ISketchCurve> GetSiblingSketchCurves(OblaLio.Sketch.ISketchCurve seedSketchCurve, IPlane activeSketchPlane)
        {
            OblaLio.Sketch.ISketchCurveContainer parent = seedSketchCurve.Parent;

            HashSet<OblaLio.Sketch.ISketchCurve> siblingSketchCurves = new HashSet<OblaLio.Sketch.ISketchCurve>();
            // A null plane means no plane filter, so every child of the container is a candidate.
            if (activeSketchPlane != null)
            {
                foreach (OblaLio.Sketch.ISketchCurve sketchCurve in parent.GetChildren<OblaLio.Sketch.ISketchCurve>())
                {
                    if (activeSketchPlane.ContainsCurve(sketchCurve.TrimmedCurve))
                    {
                        siblingSketchCurves.Add(sketchCurve);
                    }
                }
            }
            else
            {
                foreach (OblaLio.Sketch.ISketchCurve sketchCurve in parent.GetChildren<OblaLio.Sketch.ISketchCurve>())
                {
                    siblingSketchCurves.Add(sketchCurve);
                }
            }

            // The seed is removed after collection. If the seed is the only qualifying child, the
            // result is empty and callers skip that seed.
            siblingSketchCurves.Remove(seedSketchCurve);

            return siblingSketchCurves;
        }

        /// <summary>
        /// Returns every curve in the given container except the seed. The container need not be
        /// the seed's own parent; if the seed is not in it, Remove has no effect.
        /// </summary>
        private ICollection<OblaLio.Sketch.ISketchCurve> GetOtherSketchCurves(OblaLio.Sketch.ISketchCurve seedSketchCurve, OblaLio.Sketch.ISketchCurveContainer container)
        {
            HashSet<OblaLio.Sketch.ISketchCurve> siblingSketchCurves = new HashSet<OblaLio.Sketch.ISketchCurve>();
            foreach (OblaLio.Sketch.ISketchCurve sketchCurve in container.GetChildren<OblaLio.Sketch.ISketchCurve>())
            {
                siblingSketchCurves.Add(sketchCurve);
            }

            siblingSketchCurves.Remove(seedSketchCurve);

            return siblingSketchCurves;
        }

        /// <summary>
        /// Reports whether some existing key is equal to the given length within the tolerance of
        /// Accuracy.CompareLength. The reference length may differ slightly from the key, as can
        /// happen with floating-point lengths.
        /// </summary>
        private bool ContainsApproximateLength(double seedSketchCurveLength, IDictionary<double, OblaLio.Sketch.ISketchCurve> uniqueSeeds)
        {
            // An exact key hit avoids the scan. Otherwise dictionary lookup compares doubles bit
            // for bit, and 10.0 and 10.0000000001 would count as different keys.
            if (uniqueSeeds.ContainsKey(seedSketchCurveLength))
            {
                return true;
            }

            // Linear scan over all keys. CompareLength returning 0 means the two lengths are equal
            // within tolerance.
            foreach (KeyValuePair<double, OblaLio.Sketch.ISketchCurve> kvp in uniqueSeeds)
            {
                if (Accuracy.CompareLength(seedSketchCurveLength, kvp.Key) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        // cache the sketch curve lengths, and only calc the length if we don't have it
        private double TryGetCurveLength(OblaLio.Sketch.ISketchCurve sketchCurve, IDictionary<OblaLio.Sketch.ISketchCurve, double> curveLengthsCache)
        {
            double value = 0;

            // On a miss, TryGetValue leaves value at 0, and the length is computed and stored. Add
            // is only reached when the key is absent, so it cannot throw for a duplicate key.
            if(!curveLengthsCache.TryGetValue(sketchCurve, out value))
            {
                value = sketchCurve.TrimmedCurve.Length;
                curveLengthsCache.Add(sketchCurve, value);
            }

            return value;
        }

        /// <summary>
        /// Same-size search within the seeds' own containers. Seeds are grouped by approximate
        /// length. For each group's first curve, visible siblings of equal length are collected,
        /// optionally limited to the active sketch plane. Each group with at least one such sibling
        /// adds a SameSize relation.
        /// </summary>
        private void FindAllSameSizeSketchCurves(
            ICollection<OblaLio.Sketch.ISketchCurve> seedsSketchCurve, ICollection<IInferredRelation> relations, IPlane activeSketchPlane, IHasVisualOverride windowVisualOverride)
        {
            _ = SwissClock.SecondsTick;

            // associate a length to the seed sketch curves, and create a list of unique seeds
            Dictionary<OblaLio.Sketch.ISketchCurve, double> curveLengthsCache = new Dictionary<OblaLio.Sketch.ISketchCurve, double>();
            // Maps a representative length to the first seed that had it. For example, seeds A
            // (5.0), B (5.0) and C (8.0) give {5.0: A, 8.0: C}, so B is not searched on its own.
            Dictionary<double, OblaLio.Sketch.ISketchCurve> uniqueSeeds = new Dictionary<double, OblaLio.Sketch.ISketchCurve>();
            foreach (OblaLio.Sketch.ISketchCurve sketchCurve in seedsSketchCurve)
            {
                double curveLength = TryGetCurveLength(sketchCurve, curveLengthsCache);

                // check for uniqueness using equal length compare, not simple dictionary ContainsKey, which uses logical equals for double value type
                if (!ContainsApproximateLength(curveLength, uniqueSeeds))
                {
                    // The key is the first seed's exact length. Later near-equal seeds are folded
                    // into it and not added.
                    uniqueSeeds.Add(curveLength, sketchCurve);
                }
            }

            _ = SwissClock.SecondsTick;

            // Each representative is searched against its own parent container, so seeds from
            // different sketches are each compared with their own sketch.
            foreach (KeyValuePair<double, OblaLio.Sketch.ISketchCurve> kvp in uniqueSeeds)
            {
                OblaLio.Sketch.ISketchCurve uniqueSeedSketchCurve = kvp.Value;
                ICollection<OblaLio.Sketch.ISketchCurve> allSiblingSketchCurves = GetSiblingSketchCurves(uniqueSeedSketchCurve, activeSketchPlane);
                // An empty sibling list means the seed has no partner in its container or plane,
                // and no relation can form.
                if (allSiblingSketchCurves.Count > 0)
                {
                    HashSet<OblaLio.Sketch.ISketchCurve> inferredSiblings = new HashSet<OblaLio.Sketch.ISketchCurve>();
                    // The seed joins the group without a visibility check. Only siblings have to
                    // pass AppearanceHelper.IsVisible.
                    inferredSiblings.Add(uniqueSeedSketchCurve);
                    double seedLength = TryGetCurveLength(uniqueSeedSketchCurve, curveLengthsCache);

                    foreach (OblaLio.Sketch.ISketchCurve sibling in allSiblingSketchCurves)
                    {
                        // Sibling lengths go through the shared cache, so a curve compared against
                        // several representatives is measured only once per call.
                        if (Accuracy.CompareLength(seedLength, TryGetCurveLength(sibling, curveLengthsCache)) == 0 &&
                            AppearanceHelper.IsVisible(sibling, windowVisualOverride))
                        {
                            inferredSiblings.Add(sibling);
                        }
                    }

                    // The group always contains the seed, so a count above one means at least one
                    // visible sibling of matching length.
                    if (inferredSiblings.Count > 1)
                    {
                        IInferredRelation inferredRelation = new SketchCurveInferredRelation(SketchCurveInferredRelation.RelationType.SameSize, uniqueSeedSketchCurve, inferredSiblings, 100);
                        relations.Add(inferredRelation);
                    }
                }
            }
        }

        /// <summary>
        /// Container-driven variant. The same length grouping is applied, but each representative
        /// is compared against the curves of every supplied container. This can add one relation
        /// per container and representative pair, for example up to 2 × 3 = 6 for two containers
        /// and three distinct lengths.
        /// </summary>
        private void FindAllSameSizeSketchCurves(
            ICollection<OblaLio.Sketch.ISketchCurve> seedsSketchCurve, ICollection<IInferredRelation> relations, ICollection<OblaLio.Sketch.ISketchCurveContainer> sketchContainers, IHasVisualOverride windowVisualOverride)
        {
            _ = SwissClock.SecondsTick;

            // associate a length to the seed sketch curves, and create a list of unique seeds
            Dictionary<OblaLio.Sketch.ISketchCurve, double> curveLengthsCache = new Dictionary<OblaLio.Sketch.ISketchCurve, double>();
            Dictionary<double, OblaLio.Sketch.ISketchCurve> uniqueSeeds = new Dictionary<double, OblaLio.Sketch.ISketchCurve>();
            foreach (OblaLio.Sketch.ISketchCurve sketchCurve in seedsSketchCurve)
            {
                double curveLength = TryGetCurveLength(sketchCurve, curveLengthsCache);

                // check for uniqueness using equal length compare, not simple dictionary ContainsKey, which uses logical equals for double value type
                if (!ContainsApproximateLength(curveLength, uniqueSeeds))
                {
                    uniqueSeeds.Add(curveLength, sketchCurve);
                }
            }

            _ = SwissClock.SecondsTick;

            // The outer loop over containers means the relations come out grouped by container,
            // with every representative tried in each container.
            foreach (OblaLio.Sketch.ISketchCurveContainer sketchContainer in sketchContainers)
            {
                foreach (KeyValuePair<double, OblaLio.Sketch.ISketchCurve> kvp in uniqueSeeds)
                {
                    OblaLio.Sketch.ISketchCurve uniqueSeedSketchCurve = kvp.Value;
                    // The seed may come from another container. It is still added to the group, so
                    // a relation can link curves across containers.
                    ICollection<OblaLio.Sketch.ISketchCurve> allSiblingSketchCurves = GetOtherSketchCurves(uniqueSeedSketchCurve, sketchContainer);
                    if (allSiblingSketchCurves.Count > 0)
                    {
                        HashSet<OblaLio.Sketch.ISketchCurve> inferredSiblings = new HashSet<OblaLio.Sketch.ISketchCurve>();
                        inferredSiblings.Add(uniqueSeedSketchCurve);
                        double seedLength = TryGetCurveLength(uniqueSeedSketchCurve, curveLengthsCache);
                        foreach (OblaLio.Sketch.ISketchCurve sibling in allSiblingSketchCurves)
                        {
                            if (Accuracy.CompareLength(seedLength, TryGetCurveLength(sibling, curveLengthsCache)) == 0 &&
                                AppearanceHelper.IsVisible(sibling, windowVisualOverride))
                            {
                                inferredSiblings.Add(sibling);
                            }
                        }

                        if (inferredSiblings.Count > 1)
                        {
                            IInferredRelation inferredRelation = new SketchCurveInferredRelation(SketchCurveInferredRelation.RelationType.SameSize, uniqueSeedSketchCurve, inferredSiblings, 100);
                            relations.Add(inferredRelation);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same-type search within the seeds' own containers. The seeds are reduced to the first
        /// curve of each CurveType. Each one is compared against its siblings, optionally limited
        /// to the active sketch plane, and a SameCurveType relation is added where visible siblings
        /// share the type.
        /// </summary>
        private void FindAllSameTypeSketchCurves(
            ICollection<OblaLio.Sketch.ISketchCurve> seedsSketchCurve, ICollection<IInferredRelation> relations, IPlane activeSketchPlane, IHasVisualOverride windowVisualOverride)
        {
            Dictionary<CurveType, OblaLio.Sketch.ISketchCurve> uniqueSeeds = new Dictionary<CurveType, OblaLio.Sketch.ISketchCurve>();
            foreach (OblaLio.Sketch.ISketchCurve sketchCurve in seedsSketchCurve)
            {
                CurveType sketchCurveType = TrimmedCurve.GetCurveType(sketchCurve.TrimmedCurve);
                // Curve types are compared exactly, so the dictionary's own key check is enough
                // here and no tolerance scan is needed.
                if (!uniqueSeeds.ContainsKey(sketchCurveType))
                {
                    uniqueSeeds.Add(sketchCurveType, sketchCurve);
                }
            }

            foreach (KeyValuePair<CurveType, OblaLio.Sketch.ISketchCurve> kvp in uniqueSeeds)
            {
                OblaLio.Sketch.ISketchCurve uniqueSeedSketchCurve = kvp.Value;
                ICollection<OblaLio.Sketch.ISketchCurve> allSiblingSketchCurves = GetSiblingSketchCurves(uniqueSeedSketchCurve, activeSketchPlane);
                if (allSiblingSketchCurves.Count > 0)
                {
                    HashSet<OblaLio.Sketch.ISketchCurve> inferredSiblings = new HashSet<OblaLio.Sketch.ISketchCurve>();
                    inferredSiblings.Add(uniqueSeedSketchCurve);
                    CurveType seedCurveType = TrimmedCurve.GetCurveType(uniqueSeedSketchCurve.TrimmedCurve);
                    foreach (OblaLio.Sketch.ISketchCurve sibling in allSiblingSketchCurves)
                    {
                        // The type is recomputed for each sibling on every pass. Unlike lengths,
                        // curve types are not cached.
                        if (TrimmedCurve.GetCurveType(sibling.TrimmedCurve) == seedCurveType &&
                            AppearanceHelper.IsVisible(sibling, windowVisualOverride))
                        {
                            inferredSiblings.Add(sibling);
                        }
                    }

                    if (inferredSiblings.Count > 1)
                    {
                        IInferredRelation inferredRelation = new SketchCurveInferredRelation(SketchCurveInferredRelation.RelationType.SameCurveType, uniqueSeedSketchCurve, inferredSiblings, 100);
                        relations.Add(inferredRelation);
                    }
                }
            }
        }

        /// <summary>
        /// Container-driven same-type search. Each distinct seed curve type is compared against the
        /// curves of every supplied container, and a relation is added for each container where a
        /// visible curve of that type is found.
        /// </summary>
        private void FindAllSameTypeSketchCurves(
            ICollection<OblaLio.Sketch.ISketchCurve> seedsSketchCurve, ICollection<IInferredRelation> relations, ICollection<OblaLio.Sketch.ISketchCurveContainer> sketchContainers, IHasVisualOverride windowVisualOverride)
        {
            Dictionary<CurveType, OblaLio.Sketch.ISketchCurve> uniqueSeeds = new Dictionary<CurveType, OblaLio.Sketch.ISketchCurve>();
            foreach (OblaLio.Sketch.ISketchCurve sketchCurve in seedsSketchCurve)
            {
                CurveType sketchCurveType = TrimmedCurve.GetCurveType(sketchCurve.TrimmedCurve);
                if (!uniqueSeeds.ContainsKey(sketchCurveType))
                {
                    uniqueSeeds.Add(sketchCurveType, sketchCurve);
                }
            }

            // As in the size variant, the output can contain one relation for each container and
            // curve type, and the seed is included even when it lies outside the container.
            foreach (OblaLio.Sketch.ISketchCurveContainer sketchContainer in sketchContainers)
            {

                foreach (KeyValuePair<CurveType, OblaLio.Sketch.ISketchCurve> kvp in uniqueSeeds)
                {
                    OblaLio.Sketch.ISketchCurve uniqueSeedSketchCurve = kvp.Value;
                    ICollection<OblaLio.Sketch.ISketchCurve> allSiblingSketchCurves = GetOtherSketchCurves(uniqueSeedSketchCurve, sketchContainer);
                    if (allSiblingSketchCurves.Count > 0)
                    {
                        HashSet<OblaLio.Sketch.ISketchCurve> inferredSiblings = new HashSet<OblaLio.Sketch.ISketchCurve>();
                        inferredSiblings.Add(uniqueSeedSketchCurve);
                        CurveType seedCurveType = TrimmedCurve.GetCurveType(uniqueSeedSketchCurve.TrimmedCurve);
                        foreach (OblaLio.Sketch.ISketchCurve sibling in allSiblingSketchCurves)
                        {
                            if (TrimmedCurve.GetCurveType(sibling.TrimmedCurve) == seedCurveType &&
                                AppearanceHelper.IsVisible(sibling, windowVisualOverride))
                            {
                                inferredSiblings.Add(sibling);
                            }
                        }

                        if (inferredSiblings.Count > 1)
                        {
                            IInferredRelation inferredRelation = new SketchCurveInferredRelation(SketchCurveInferredRelation.RelationType.SameCurveType, uniqueSeedSketchCurve, inferredSiblings, 100);
                            relations.Add(inferredRelation);
                        }
                    }
                }
            }
        }
    }
}

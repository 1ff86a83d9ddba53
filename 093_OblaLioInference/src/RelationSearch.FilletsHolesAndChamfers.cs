/*
 * Finds faces related to a seed face by shape and size: constant-radius fillets, variable-radius
 * fillets, tangent fillet chains, full cylindrical holes and chamfers, and turns each set of
 * matches into an inferred relation. Each Create method pairs a SearchInfoWithUpdate, whose lambda
 * recomputes the seed's key value (radius, flag, face or setback pair) and reports whether it is
 * still usable, with a search criteria object that applies a per-face predicate to the faces of
 * each body in the sorted world. ExecuteFind gathers the matches, and the
 * LegacyBehavior.IsCurrent(1.201) check together with the comparison mode picks which relation
 * class wraps them. The instance Find methods call the Create methods with the IsAborted property
 * and add any non-null result to the caller's list. The Update methods rebuild an existing
 * relation's friend list from the seed body's faces plus the search-world faces and hand it to
 * ReplaceFriends.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using Accuracy = OblaLio.Geometry.Accuracy;
using System.Collections.Generic;
using OblaLio.Collections;
using System;
using System.Diagnostics;
using System.Linq;

namespace OblaLio.Inference
{
    public partial class RelationSearch
    {
        #region Equal or Smaller Radius Fillets

        /// <summary>
        /// Returns null when no face matches. The search radius is the seed's fillet radius when
        /// nomFace is given, otherwise the radius argument. Only constant-radius fillets are
        /// candidates. Example with a search radius of 5: under SmallerOrEqual, fillets of 3 and 5
        /// match and 7 does not; under LargerOrEqual, 5 and 7 match and 3 does not; under Equal,
        /// only 5, within tolerance, matches.
        /// </summary>
        public static IInferredRelation CreateRadiusFilletsRelation(SearchInfo sInfo,
            ICollection<INominalFace> sortedWorld, Func<bool> isAborted, INominalFace nomFace = null,
            double radius = 0, SizeComparison comparison = SizeComparison.SmallerOrEqual)
        {
            // The lambda yields (usable, radius). A deleted seed, or a seed that is no longer a
            // fillet, reports (false, 0), so the search radius tracks the seed's current geometry
            // rather than the value it had when the relation was built.
            var effectiveSearchRadiusInfo = new SearchInfoWithUpdate<double>(sInfo,
                info =>
                {
                    if (nomFace == null)
                    {
                        return new Tuple<bool, double>(true, radius);
                    }

                    // Equal-radius fillets
                    if (nomFace.IsDeleted)
                    {
                        return new Tuple<bool, double>(false, 0);
                    }

                    var face = Occurrence.GetMaster(nomFace).ModelerFace;
                    if (!TryGetFilletFace(face, out var filletFace))
                    {
                        return new Tuple<bool, double>(false, 0);
                    }

                    return new Tuple<bool, double>(true, filletFace.Radius);
                });

            // Called once per face of each body in sortedWorld, with the current search radius.
            // Checking the abort delegate here lets a long search stop part way by throwing
            // SearchAbortedException.
            var filletsToFindCriteria = new SearchCriteriaWithUpdateSortedWorld<double>(effectiveSearchRadiusInfo, sortedWorld,
                bodyToTest => bodyToTest.Faces,
                (otherBody, otherFace, searchRadius) =>
                {
                    if (isAborted())
                    {
                        throw new SearchAbortedException();
                    }

                    var face = Occurrence.GetMaster(otherFace).ModelerFace;
                    // Candidates are resolved to their master face first, so faces of instanced
                    // bodies are judged by the master's geometry.
                    if (!FilletFace.GetFilletFace(face, out var filletFace))
                    {
                        return false;
                    }

                    // Ignore variable-radius fillets
                    if (!filletFace.BlendRadius.IsConstant)
                    {
                        return false;
                    }

                    // The tolerance test runs first, so a fillet a hair larger than the search
                    // radius still counts as equal and passes under every comparison mode.
                    var equal = RelationSearch.EqualLengthsWithinTolerance(searchRadius, filletFace.Radius);
                    var smaller = searchRadius > filletFace.Radius;

                    if (equal || (smaller && comparison == SizeComparison.SmallerOrEqual))
                    {
                        return true;
                    }

                    // Reached only when neither equal nor allowed as smaller. Under LargerOrEqual
                    // any candidate not strictly smaller passes; under Equal nothing more passes.
                    return comparison == SizeComparison.LargerOrEqual && !smaller;
                }, false);

            // Checked once more before the find, because the predicate is only evaluated when
            // ExecuteFind visits faces.
            if (isAborted())
            {
                throw new SearchAbortedException();
            }

            // TempRelationSync carries the abort delegate into the find.
            var otherFaces = filletsToFindCriteria.ExecuteFind(new TempRelationSync(isAborted));

            if (otherFaces.Count == 0)
            {
                return null;
            }

            // Two result shapes. The first branch builds a dedicated fillet relation per
            // comparison mode; the second builds a generic face relation.
            if (LegacyBehavior.IsCurrent(1.201))
            {
                // If this is a pair-relation created from an existing fillet, we can fast-track it
                // immediately. If it's a standalone-relation, we should pass SearchInfo to enable ShowRelations,
                // which is foundation for relation learning and context-sensitivity
                if (comparison == SizeComparison.Equal)
                {
                    // Item2 of Update() supplies the effective radius stored in the relation: the
                    // seed's fillet radius, or the radius argument when there is no seed.
                    return new FilletFaceRelation(nomFace, otherFaces,
                        filletsToFindCriteria, 3, effectiveSearchRadiusInfo.Update().Item2, FilletFaceRelation.FilletComparison.Equal, 
                    effectiveSearchRadiusInfo);
                }

                if (comparison == SizeComparison.SmallerOrEqual)
                {
                    return new FilletFaceRelation(nomFace, otherFaces,
                        filletsToFindCriteria, 3, effectiveSearchRadiusInfo.Update().Item2, FilletFaceRelation.FilletComparison.EqualOrSmaller, 
                    effectiveSearchRadiusInfo);
                }

                if (comparison == SizeComparison.LargerOrEqual)
                {
                    // LargerOrEqual is stored as an open range whose lower bound is the radius
                    // argument and whose upper bound is double.MaxValue, with no seed faces and no
                    // criteria object.
                    return new FilletFaceRelation(null, null, otherFaces, 99, radius, double.MaxValue, effectiveSearchRadiusInfo);
                }

                // Any other comparison value falls back to the generic equal-or-smaller relation.
                return new FaceInferredRelation(FaceInferredRelation.RelationType.EqualOrSmallerRadiusFillet,
                    nomFace, otherFaces, filletsToFindCriteria, sInfo, 3);
            }
            else
            {
                // Without a seed there is no parent body to anchor the relation, so the generic
                // constructor is used with the search info instead of CreateRelation.
                if (nomFace == null)
                {
                    return new FaceInferredRelation(FaceInferredRelation.RelationType.EqualOrSmallerRadiusFillet,
                        null, otherFaces, filletsToFindCriteria, sInfo, 3);
                }

                // CreateRelation works on modeler faces, so both the seed and every match are
                // mapped to their masters before the call.
                var master = Occurrence.GetMaster(nomFace);
                return FaceInferredRelation.CreateRelation(nomFace.Parent, FaceInferredRelation.RelationType.EqualOrSmallerRadiusFillet,
                    master.ModelerFace, NominalHelper.GetModelerFaces(Occurrence.GetMasters(otherFaces)), 3);
            }
        }

        /// <summary>
        /// Passes 0 as the radius, which matters only for a null seed; with a seed, the radius
        /// comes from the seed fillet. Under the legacy check an Equal relation is added before the
        /// SmallerOrEqual one, so the same faces can appear in both.
        /// </summary>
        public void FindEqualOrSmallerRadiusFillets(INominalFace seedNomFace, ICollection<INominalFace> nomSortedWorld,
            SearchInfo searchInfo, ICollection<IInferredRelation> relations)
        {
            if (LegacyBehavior.IsCurrent(1.201))
            {
                var relation1 = CreateRadiusFilletsRelation(searchInfo, nomSortedWorld, () => IsAborted, seedNomFace, 0, SizeComparison.Equal);
                if (relation1 != null)
                    relations.Add(relation1);
            }

            var relation = CreateRadiusFilletsRelation(searchInfo, nomSortedWorld, () => IsAborted, seedNomFace, 0, SizeComparison.SmallerOrEqual);
            if (relation != null)
                relations.Add(relation);
        }

        /// <summary>
        ///  Update the FilletFaceRelation shortlists if possible, instead of rerunning the full relation search.
        ///  If the previously shortlisted faces could be changed by this offer (i.e. they are adjacent or same-parent faces),
        ///  then we have to fall back to a full relation search, which is much more expensive
        /// </summary>
        /// <param name="faceRelation">FilleatFaceRelation</param>
        /// <param name="radius">radius of the temporarily moved fillet</param>
        /// <param name="filter">types of fillets to consider</param>
        /// <param name="comparison">comparison mode</param>
        /// <param name="minRadius">minumum radius</param>
        internal void UpdateEqualOrSmallerRadiusFilletsRelation(FilletFaceRelation faceRelation,
            double radius, FilletFaceRelation.FilletFilter filter, FilletFaceRelation.FilletComparison comparison,
            double minRadius, INominalFace seedNomFaceB)
        {
            // An abort returns before ReplaceFriends, so the relation keeps its previous friend
            // list.
            ICollection<IEvaluation> setFriends = new List<IEvaluation>();
            // Gather faces to look in
            HashSet<INominalFace> friends = new HashSet<INominalFace>();
            if (faceRelation.SeedFace != null)
            {
                // All faces in the other parent ("other" with respect to the seed) are friends, so always look in those faces.
                friends.AddRange(faceRelation.SeedFace.Parent.Faces);

                // Plus the faces that were in the search world.
                friends.AddRange(faceRelation.SearchInfo.OtherFaces);

                // The second seed's body is added only when that face is not already in the set,
                // so if it is already there its sibling faces are not pulled in.
                if (seedNomFaceB != null && (!friends.Contains(seedNomFaceB)))
                {
                    friends.AddRange(seedNomFaceB.Parent.Faces);
                }
            }
            else
            {
                // No parent; faces in OtherFaces are the whole search world to begin with.
                var otherFaces = faceRelation.SearchInfo?.OtherFaces;
                // A relation with neither a seed face nor search-world faces ends with an empty
                // set, and ReplaceFriends clears its friends.
                if (otherFaces != null && otherFaces.Count() > 0)
                {
                    friends.AddRange(otherFaces);
                }
            }

            // The HashSet removes faces that appear both in the seed body and in the search world.
            foreach (INominalFace friendFace in friends)
            {
                IFace face = friendFace.ModelerFace;
                if (IsAborted)
                    return;
                if (FilletFace.GetFilletFace(face, out var filletFace))
                {

                    // Concave keeps only concave fillets, Convex keeps only non-concave ones, and
                    // any other filter keeps all of them.
                    switch (filter)
                    {
                        case FilletFaceRelation.FilletFilter.Concave:
                            if (!filletFace.IsConcave)
                                continue;
                            break;

                        case FilletFaceRelation.FilletFilter.Convex:
                            if (filletFace.IsConcave)
                                continue;
                            break;
                        default:
                            break;
                    }

                    // eqRadius and smRadius compare against the moved fillet's radius; the min
                    // flags below compare against the lower bound, which counts only when it is
                    // positive.
                    bool eqRadius = EqualLengthsWithinTolerance(filletFace.Radius, radius);
                    bool smRadius = (radius > filletFace.Radius);

                    bool minIsPositive = Accuracy.LengthIsPositive(minRadius);
                    bool eqMinRadius = EqualLengthsWithinTolerance(filletFace.Radius, minRadius);
                    bool smMinRadius = (minRadius > filletFace.Radius);
                    bool grMinRadius = (minRadius < filletFace.Radius);

                    switch (comparison)
                    {
                        case FilletFaceRelation.FilletComparison.Equal:
                            if (eqRadius)
                                setFriends.Add(friendFace);
                            break;

                        case FilletFaceRelation.FilletComparison.EqualOrSmaller:
                            // The lower bound is exclusive here. Example with radius 5 and
                            // minRadius 2: a fillet of 3 is kept, fillets of 2 and 1 are dropped,
                            // and 6 is dropped. With a minRadius of zero or less only the upper
                            // test applies.
                            if ((eqRadius || smRadius) && (!minIsPositive || !(eqMinRadius || smMinRadius)))
                                setFriends.Add(friendFace);
                            break;

                        case FilletFaceRelation.FilletComparison.Range:
                            // Range is inclusive at both ends and does not check minIsPositive.
                            // Example with radius 5 and minRadius 2: fillets of 2, 3.5 and 5 are
                            // kept, and 1 and 6 are dropped.
                            if ((eqRadius || smRadius) && (eqMinRadius || grMinRadius))
                                setFriends.Add(friendFace);
                            break;

                        case FilletFaceRelation.FilletComparison.Variable:
                            // Variable ignores both radii and keeps only fillets whose blend
                            // radius is not constant.
                            if (FilletFace.GetFilletFace(face, out filletFace) && !filletFace.BlendRadius.IsConstant)
                                setFriends.Add(friendFace);
                            break;

                        default:
                            // Debug.Assert fires only in debug builds; in release builds the face
                            // is silently left out.
                            Debug.Assert(false); // Unknown comparison mode
                            break;
                    }

                }
            }

            faceRelation.ReplaceFriends(setFriends);

        }
        /// <summary>
        /// Inclusive at both ends, with tolerance. Example with min 2 and max 5: radii 2, 3 and 5
        /// pass, a radius within tolerance above 5 passes, and 6 fails.
        /// </summary>
        static bool IsRadiusInRange(double radius, double minRadius, double maxRadius)
        {
            return (EqualLengthsWithinTolerance(minRadius, radius) || radius > minRadius)
                            && (EqualLengthsWithinTolerance(maxRadius, radius) || radius < maxRadius);
        }

        /// <summary>
        /// Runs only for exactly two seed faces that are both fillets. The relation covers every
        /// fillet whose radius lies between the two seed radii, so the seeds themselves always
        /// qualify. Example: seeds of 3 and 5 collect fillets from 3 to 5.
        /// </summary>
        void FindSameRadiusFilletsWithinRange(ICollection<INominalFace> seedNomFaces, SearchInfo searchInfo, ICollection<IInferredRelation> relations)
        {
            if (seedNomFaces.Count != 2)
                return;

            // Quietly returns when the two members cannot be read from the collection.
            if (!CollectionHelper.TryGetMembers(seedNomFaces, out INominalFace firstFace, out INominalFace secondFace))
                return;

            IFace firstFilletFace = Occurrence.GetMaster(firstFace).ModelerFace;
            IFace secondFilletFace = Occurrence.GetMaster(secondFace).ModelerFace;
            if (!FilletFace.GetFilletFace(firstFilletFace, out FilletFace firstFF) || !FilletFace.GetFilletFace(secondFilletFace, out FilletFace secondFF))
                return;

            double radius1 = firstFF.Radius;
            double radius2 = secondFF.Radius;

            double minRadius = Math.Min(radius1, radius2);
            double maxRadius = Math.Max(radius1, radius2);

            INominalBody otherBody = firstFace.Parent;
            INominalBody otherBody2 = secondFace.Parent;

            // Find faces within radius range (including the seed faces)
            HashSet<INominalFace> faces = new HashSet<INominalFace>();
            // When both seeds sit on the same body, the HashSet keeps its faces from being added
            // twice.
            foreach (INominalBody body in Walk.Over(otherBody, otherBody2))
            {
                faces.AddRange(body.Faces);
            }

            IList<INominalFace> relationFaces = new List<INominalFace>();
            // Search world faces are walked after the HashSet; a face in both sources is added to
            // relationFaces only once.
            foreach (INominalFace testFace in Walk.Over(faces, searchInfo.OtherFaces))
            {
                // An abort breaks out instead of returning, so a relation can still be built from
                // the faces gathered so far.
                if (IsAborted)
                    break;

                // The master face is tested, so occurrences of one master fillet share its radius.
                if (FilletFace.GetFilletFace(Occurrence.GetMaster(testFace).ModelerFace, out FilletFace testFF))
                {

                    if (IsRadiusInRange(testFF.Radius, minRadius, maxRadius) && !relationFaces.Contains(testFace))
                    {
                        relationFaces.Add(testFace);
                    }
                }
            }

            if (relationFaces.Count > 0)
            {
                // Uses the range form of the relation, with both seeds and the closed [minRadius,
                // maxRadius] interval.
                var relation = new FilletFaceRelation(firstFace, secondFace, relationFaces, 99,
                    minRadius, maxRadius, searchInfo);
                relations.Add(relation);
            }
        }

        #endregion

        #region Variable Radius Fillets 

        /// <summary>
        /// Returns null when no face matches. With no seed the search always runs; with a seed it
        /// runs only while the seed is a variable-radius fillet. The key value does not enter the
        /// predicate, so every variable-radius fillet in the world matches.
        /// </summary>
        public static IInferredRelation CreateVariableRadiusFilletsRelation(SearchInfo sInfo,
            ICollection<INominalFace> sortedWorld, Func<bool> isAborted, INominalFace nomFace = null)
        {
            // Both tuple items are set from the same test, so a seed that has become
            // constant-radius turns the search off.
            var effectiveSearchRadiusInfo = new SearchInfoWithUpdate<bool>(sInfo,
            info =>
            {
                if (nomFace == null)
                {
                    return new Tuple<bool, bool>(true, true);
                }

                if (nomFace.IsDeleted)
                {
                    return new Tuple<bool, bool>(false, false);
                }

                var face = Occurrence.GetMaster(nomFace).ModelerFace;

                if (!FilletFace.GetFilletFace(face, out var filletFace))
                    return new Tuple<bool, bool>(false, false);

                return new Tuple<bool, bool>(!filletFace.IsConstant, !filletFace.IsConstant);
            });

            var filletsToFindCriteria = new SearchCriteriaWithUpdateSortedWorld<bool>(effectiveSearchRadiusInfo, sortedWorld,
                bodyToTest => bodyToTest.Faces,
                (otherBody, otherFace, searchRadius) =>
                {
                    // Exclude equal radius fillets; they're in a separate shortlist
                    var face = Occurrence.GetMaster(otherFace).ModelerFace;
                    return FilletFace.GetFilletFace(face, out var filletFace) && !filletFace.BlendRadius.IsConstant;
                }, false);

            // The predicate here does not check the abort delegate; aborting goes only through
            // TempRelationSync.
            var otherFaces = filletsToFindCriteria.ExecuteFind(new TempRelationSync(isAborted));

            if (otherFaces.Count > 0)
            {
                return new FilletFaceRelation(nomFace, otherFaces,
                    filletsToFindCriteria, 3, FilletFaceRelation.FilletComparison.Variable, effectiveSearchRadiusInfo, 
                    FaceInferredRelation.RelationType.VariableRadiusFillet);
            }
            return null;
        }

        /// <summary>
        /// Adds nothing when the seed or world yields no variable-radius fillets.
        /// </summary>
        public void FindVariableRadiusFillets(INominalFace seedNomFace, ICollection<INominalFace> nomSortedWorld,
            SearchInfo searchInfo, ICollection<IInferredRelation> relations)
        {
            var relation1 = CreateVariableRadiusFilletsRelation(searchInfo, nomSortedWorld, () => IsAborted, seedNomFace);
            if (relation1 != null)
                relations.Add(relation1);
        }

        #endregion

        #region Chains of Fillets

        /// <summary>
        /// The chain is found by tangent connectivity from the seed, not by scanning a world, so
        /// the temporary SearchInfo has an empty body list. A null, deleted or non-fillet seed
        /// makes the search unusable.
        /// </summary>
        public static IInferredRelation CreateFilletChainRelation(INominalFace nomFace)
        {
            SearchInfo tempSearchInfo = new SearchInfo(Traversal.Inside, new List<INominalBody>(), null, false);

            var filletChainSearchInfo = new SearchInfoWithUpdate<INominalFace>(tempSearchInfo,
                info =>
                {
                    if (nomFace == null)
                    {
                        return new Tuple<bool, INominalFace>(false, null);
                    }

                    if (nomFace.IsDeleted)
                    {
                        return new Tuple<bool, INominalFace>(false, null);
                    }

                    var face = Occurrence.GetMaster(nomFace).ModelerFace;
                    if (!TryGetFilletFace(face, out var filletFace))
                    {
                        return new Tuple<bool, INominalFace>(false, null);
                    }

                    return new Tuple<bool, INominalFace>(true, nomFace);
                });

            // GetTangentFilletChain supplies the candidate faces from the seed, and the accept-all
            // predicate keeps every face it returns.
            var findChainCriteria = new SearchCriteriaWithUpdateAndSearchFunc<INominalFace, INominalFace>(filletChainSearchInfo,
                ConnectivityHelper.GetTangentFilletChain, (face, otherFace) => true, false);

            // No sync object is passed, so this search has no abort hook.
            var otherFaces = findChainCriteria.ExecuteFind(null);

            if (otherFaces.Count > 0)
            {
                return new FilletFaceRelation(nomFace, otherFaces,
                    findChainCriteria, 3, FilletFaceRelation.FilletComparison.Chain, filletChainSearchInfo, 
                    FaceInferredRelation.RelationType.FilletChain);
            }
            return null;
        }

        /// <summary>
        /// Only the seed is used; the sorted world and search info are ignored because the chain
        /// comes from connectivity.
        /// </summary>
        void FindFilletChains(INominalFace seedNomFace, ICollection<INominalFace> nomSortedWorld,
            SearchInfo searchInfo, ICollection<IInferredRelation> relations)
        {
            var relation1 = CreateFilletChainRelation(seedNomFace);
            if (relation1 != null)
                relations.Add(relation1);
        }

        #endregion

        #region Equal or Smaller Radius Holes

        /// <summary>
        /// True when, in either parametric direction that is periodic, the face's parameter
        /// interval spans a full period, as a closed bore around its axis does. A face that covers
        /// only part of the period in each periodic direction returns false.
        /// </summary>
        static bool IsFullHoleFace(IFace face)
        {
            int dim = 0;
            // The intervals are indexed in the same U-then-V order as Walk.Over yields the
            // parameterizations, so dim pairs each direction with its own interval.
            Interval[] intervals = { face.BoxUV.IntervalU, face.BoxUV.IntervalV };
            foreach (IParameterization param in Walk.Over(face.Surface.ParameterizationU, face.Surface.ParameterizationV))
            {
                Interval interval = intervals[dim++];
                if (param.IsPeriodic)
                {
                    if (param.IsFullPeriod(interval))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A hole is a cylindrical face whose orientation is reversed relative to its surface. The
        /// seed need not pass the full-period test, but every candidate must. Matching on radius
        /// works like the fillet search: with a search radius of 5, SmallerOrEqual accepts 3 and 5,
        /// LargerOrEqual accepts 5 and 7, and Equal accepts only 5.
        /// </summary>
        public static IInferredRelation CreateSurfaceHoleRelation(SearchInfo sInfo,
            ICollection<INominalFace> sortedWorld, Func<bool> isAborted, INominalFace nomFace = null,
            double radius = 0, SizeComparison comparison = SizeComparison.SmallerOrEqual)
        {
            // A deleted seed, or one that is no longer a reversed cylinder, reports (false, 0) so
            // the search stops tracking it.
            var effectiveSearchRadiusInfo = new SearchInfoWithUpdate<double>(sInfo,
                info =>
                {
                    if (nomFace == null)
                    {
                        return new Tuple<bool, double>(true, radius);
                    }

                    if (nomFace.IsDeleted)
                    {
                        return new Tuple<bool, double>(false, 0);
                    }

                    var face = Occurrence.GetMaster(nomFace).ModelerFace;
                    ICylinder cylinder = face.GetSurface<ICylinder>();
                    if (cylinder == null || !face.IsReversed)
                    {
                        return new Tuple<bool, double>(false, 0);
                    }

                    return new Tuple<bool, double>(true, cylinder.Radius);
                });

            var holesToFindCriteria = new SearchCriteriaWithUpdateSortedWorld<double>(effectiveSearchRadiusInfo, sortedWorld,
                bodyToTest => bodyToTest.Faces,
                (otherBody, otherFace, searchRadius) =>
                {
                    var face = Occurrence.GetMaster(otherFace).ModelerFace;
                    ICylinder cylinder = face.GetSurface<ICylinder>();
                    // Partial cylinders, such as slots or rounded pockets, fail IsFullHoleFace and
                    // are rejected here.
                    if (cylinder == null || !face.IsReversed || !IsFullHoleFace(face))
                    {
                        return false;
                    }

                    var equal = RelationSearch.EqualLengthsWithinTolerance(searchRadius, cylinder.Radius);
                    var smaller = searchRadius > cylinder.Radius;
                    if (equal || (smaller && comparison == SizeComparison.SmallerOrEqual))
                    {
                        return true;
                    }

                    return comparison == SizeComparison.LargerOrEqual && !smaller;
                }, false);

            var otherFaces = holesToFindCriteria.ExecuteFind(new TempRelationSync(isAborted));
            if (otherFaces.Count == 0)
            {
                return null;
            }

            // Under the legacy check, Equal and SmallerOrEqual get dedicated hole relations
            // carrying the effective radius; LargerOrEqual and any other mode fall through to the
            // generic relation.
            if (LegacyBehavior.IsCurrent(1.201))
            {
                // If this is a pair-relation created from an existing hole, we can fast-track it
                // immediately. If it's a standalone-relation, we should pass SearchInfo to enable ShowRelations,
                // which is foundation for relation learning and context-sensitivity
                if (comparison == SizeComparison.Equal)
                {
                    return new HoleFaceRelation(nomFace, otherFaces,
                    holesToFindCriteria, 3, effectiveSearchRadiusInfo.Update().Item2, HoleFaceRelation.HoleComparison.Equal,
                    effectiveSearchRadiusInfo);
                }

                if (comparison == SizeComparison.SmallerOrEqual)
                {
                    return new HoleFaceRelation(nomFace, otherFaces,
                        holesToFindCriteria, 3, effectiveSearchRadiusInfo.Update().Item2, HoleFaceRelation.HoleComparison.EqualOrSmaller, 
                    effectiveSearchRadiusInfo);
                }
                return new FaceInferredRelation(FaceInferredRelation.RelationType.EqualOrSmallerRadiusHole,
                            nomFace, otherFaces, holesToFindCriteria, sInfo, 3);
            }
            else
            {
                // This branch is taken only when nomFace is null, so the generic relation is built
                // without a seed.
                if (nomFace == null)
                {
                    return new FaceInferredRelation(FaceInferredRelation.RelationType.EqualOrSmallerRadiusHole,
                        nomFace, otherFaces, holesToFindCriteria, sInfo, 3);
                }

                var master = Occurrence.GetMaster(nomFace);
                return FaceInferredRelation.CreateRelation(nomFace.Parent, FaceInferredRelation.RelationType.EqualOrSmallerRadiusHole,
                    master.ModelerFace, NominalHelper.GetModelerFaces(Occurrence.GetMasters(otherFaces)), 3);
            }

        }

        /// <summary>
        /// As with fillets, the legacy path adds an Equal relation and then a SmallerOrEqual one
        /// over the same world; the other path adds only SmallerOrEqual.
        /// </summary>
        public void FindEqualOrSmallerRadiusHoles(INominalFace seedNomFace, ICollection<INominalFace> nomSortedWorld,
            SearchInfo searchInfo, ICollection<IInferredRelation> relations)
        {
            if (LegacyBehavior.IsCurrent(1.201))
            {
                var relation1 = CreateSurfaceHoleRelation(searchInfo, nomSortedWorld, () => IsAborted, seedNomFace, 0, SizeComparison.Equal);
                if (relation1 != null)
                    relations.Add(relation1);
                relation1 = CreateSurfaceHoleRelation(searchInfo, nomSortedWorld, () => IsAborted, seedNomFace, 0, SizeComparison.SmallerOrEqual);
                if (relation1 != null)
                    relations.Add(relation1);
            }
            else
            {
                var relation1 = CreateSurfaceHoleRelation(searchInfo, nomSortedWorld, () => IsAborted, seedNomFace, 0, SizeComparison.SmallerOrEqual);
                if (relation1 != null)
                    relations.Add(relation1);
            }
        }

        /// <summary>
        ///  Update the HoleFaceRelation shortlists if possible, instead of rerunning the full relation search.
        ///  If the previously shortlisted faces could be changed by this offer (i.e. they are adjacent or same-parent faces),
        ///  then we have to fall back to a full relation search, which is much more expensive
        /// </summary>
        /// <param name="faceRelation">HoleFaceRelation</param>
        /// <param name="radius">radius of the temporarily moved hole</param>
        /// <param name="comparison">comparison mode</param>
        internal void UpdateEqualOrSmallerRadiusHolesRelation(HoleFaceRelation faceRelation,
            double radius, HoleFaceRelation.HoleComparison comparison)
        {
            // An abort returns before ReplaceFriends, leaving the old friend list in place.
            ICollection<IEvaluation> setFriends = new List<IEvaluation>();
            // This needs a non-null seed face. The seed body's faces and the search world are
            // walked together; a face in both is added only once.
            foreach (INominalFace friendFace in Walk.Over(faceRelation.SeedFace.Parent.Faces, faceRelation.SearchInfo.OtherFaces))
            {
                IFace face = friendFace.ModelerFace;
                if (IsAborted)
                    return;
                ICylinder cylinder = face.GetSurface<ICylinder>();
                // Same hole test as the search predicate: a reversed, full-period cylinder.
                if (cylinder == null || !face.IsReversed || !IsFullHoleFace(face))
                {
                    continue;
                }

                bool eqRadius = EqualLengthsWithinTolerance(cylinder.Radius, radius);
                bool smRadius = (radius > cylinder.Radius);
                switch (comparison)
                {
                    case HoleFaceRelation.HoleComparison.Equal:
                        if (eqRadius)
                            setFriends.AddUnique(friendFace);
                        break;

                    case HoleFaceRelation.HoleComparison.EqualOrSmaller:
                        // Unlike the fillet update there is no lower bound; any hole not larger
                        // than the radius is kept.
                        if (eqRadius || smRadius)
                            setFriends.AddUnique(friendFace);
                        break;

                    default:
                        Debug.Assert(false); // Unknown comparison mode
                        break;
                }
            }

            faceRelation.ReplaceFriends(setFriends);
        }

        #endregion

        #region Equal or Smaller Size Chamfers

        /// <summary>
        /// The key is a pair of effective left and right setbacks; without a seed the radius
        /// argument is used for both sides. Setback comparisons are delegated to Chamfer3DHelper.
        /// Under the legacy check, Equal builds a chamfer relation without the criteria object, and
        /// SmallerOrEqual and LargerOrEqual build one with it. Otherwise, and for any other mode, a
        /// generic relation is returned.
        /// </summary>
        public static IInferredRelation CreateChamfersRelation(SearchInfo sInfo,
            ICollection<INominalFace> sortedWorld, Func<bool> isAborted, INominalFace nomFace = null,
            double radius = 0, SizeComparison comparison = SizeComparison.SmallerOrEqual)
        {
            var effectiveSearchRadiusInfo = new SearchInfoWithUpdate<Tuple<double,double>>(sInfo,
                info =>
                {
                    if (nomFace == null)
                    {
                        return new Tuple<bool, Tuple<double, double>>(true, new Tuple<double, double>(radius, radius));
                    }

                    if (nomFace.IsDeleted)
                    {
                        // A deleted seed, or one that is no longer a chamfer, returns a null pair
                        // marked unusable.
                        return new Tuple<bool, Tuple<double, double>>(false, null);
                    }

                    if (!Chamfer3DHelper.IsChamferFace(nomFace))
                    {
                        return new Tuple<bool, Tuple<double, double>>(false, null);
                    }

                    var chamferInfo = Chamfer3DHelper.GetChamferInfo(nomFace);
                    var chamferLeftSetback = chamferInfo.EffectiveLeftSetback;
                    var chamferRightSetback = chamferInfo.EffectiveRightSetback;
                    return new Tuple<bool, Tuple<double, double>>(true, new Tuple<double, double>(chamferLeftSetback, chamferRightSetback));
                });

            var chamfersToFindCriteria = new SearchCriteriaWithUpdateSortedWorld<Tuple<double,double>>(effectiveSearchRadiusInfo, sortedWorld,
                bodyToTest => bodyToTest.Faces,
                (otherBody, otherFace, searchSetback) =>
                {
                    if (!Chamfer3DHelper.IsChamferFace(otherFace))
                    {
                        return false;
                    }

                    bool bothSides = false;
                    var chamferInfo = Chamfer3DHelper.GetChamferInfo(otherFace);
                    var equal = Chamfer3DHelper.EqualSetbacks(chamferInfo.EffectiveLeftSetback, chamferInfo.EffectiveRightSetback, searchSetback.Item1, searchSetback.Item2, out bothSides);
                    var smaller = Chamfer3DHelper.SmallerOrEqualSetbacks(chamferInfo.EffectiveLeftSetback, chamferInfo.EffectiveRightSetback, searchSetback.Item1, searchSetback.Item2);
                    var larger = Chamfer3DHelper.LargerOrEqualSetbacks(chamferInfo.EffectiveLeftSetback, chamferInfo.EffectiveRightSetback, searchSetback.Item1, searchSetback.Item2);
                    // Equal setbacks pass in every mode; SmallerOrEqual also accepts smaller ones,
                    // and LargerOrEqual is handled on the return below.
                    if (equal || (smaller && comparison == SizeComparison.SmallerOrEqual))
                    {
                        return true;
                    }

                    return comparison == SizeComparison.LargerOrEqual && larger;
                }, false);

            var otherFaces = chamfersToFindCriteria.ExecuteFind(new TempRelationSync(isAborted));
            if (otherFaces.Count == 0)
            {
                return null;
            }

            // Each setback is read through its own Update() call on the same key.
            if (LegacyBehavior.IsCurrent(1.201))
            {
                var leftSetback = effectiveSearchRadiusInfo.Update().Item2.Item1;
                var rightSetback = effectiveSearchRadiusInfo.Update().Item2.Item2;

                // If this is a pair-relation created from an existing chamfer, we can fast-track it
                // immediately. If it's a standalone-relation, we should pass SearchInfo to enable ShowRelations,
                // which is foundation for relation learning and context-sensitivity

                if (comparison == SizeComparison.Equal)
                {
                    return new ChamferFaceRelation(nomFace, otherFaces,
                        3, leftSetback, rightSetback, comparison, effectiveSearchRadiusInfo);
                }

                if (comparison == SizeComparison.SmallerOrEqual || comparison == SizeComparison.LargerOrEqual)
                {
                    return new ChamferFaceRelation(nomFace, otherFaces,
                        chamfersToFindCriteria, 3, leftSetback, rightSetback, comparison, effectiveSearchRadiusInfo);
                }

                return new FaceInferredRelation(FaceInferredRelation.RelationType.EqualOrSmallerSizedChamfer,
                    nomFace, otherFaces, chamfersToFindCriteria, sInfo, 3);
            }
            return new FaceInferredRelation(FaceInferredRelation.RelationType.EqualOrSmallerSizedChamfer,
                    nomFace, otherFaces, chamfersToFindCriteria, sInfo, 3);
        }

        /// <summary>
        ///  Update the ChamferRelation shortlists if possible, instead of rerunning the full relation search.
        ///  If the previously shortlisted faces could be changed by this offer (i.e. they are adjacent or same-parent faces),
        ///  then we have to fall back to a full relation search, which is much more expensive
        /// </summary>
        /// <param name="chamferRelation">ChamferFaceRelation</param>
        internal void UpdateChamferRelation(ChamferFaceRelation chamferRelation)
        {
            // When the relation has no seed face, the friend set stays empty and ReplaceFriends
            // clears the relation's friends.
            ICollection<IEvaluation> setFriends = new List<IEvaluation>();

            HashSet<INominalFace> friends = new HashSet<INominalFace>();
            if (chamferRelation.SeedFace != null)
            {
                friends.AddRange(chamferRelation.SeedFace.Parent.Faces);
                friends.AddRange(chamferRelation.SearchInfo.OtherFaces);
            }

            // The stored setbacks and comparison of the relation are the reference values, so this
            // update reflects the relation's current sizes rather than re-reading the seed.
            foreach (INominalFace friendFace in friends)
            {
                var face = friendFace.ModelerFace;
                // An abort returns before ReplaceFriends, so the previous friends remain.
                if (IsAborted)
                    return;
                if (Chamfer3DHelper.IsChamferFace(friendFace))
                {
                    bool oneSide = false;
                    var chamferInfo = Chamfer3DHelper.GetChamferInfo(friendFace);
                    bool equal = Chamfer3DHelper.EqualSetbacks(chamferInfo.EffectiveLeftSetback, chamferInfo.EffectiveRightSetback, chamferRelation.LeftSetback, chamferRelation.RightSetback, out oneSide);
                    bool smaller = Chamfer3DHelper.SmallerOrEqualSetbacks(chamferInfo.EffectiveLeftSetback, chamferInfo.EffectiveRightSetback, chamferRelation.LeftSetback, chamferRelation.RightSetback);
                    bool larger = Chamfer3DHelper.LargerOrEqualSetbacks(chamferInfo.EffectiveLeftSetback, chamferInfo.EffectiveRightSetback, chamferRelation.LeftSetback, chamferRelation.RightSetback);
                    switch (chamferRelation.Comparison)
                    {
                        case SizeComparison.Equal:
                            if (equal)
                                setFriends.Add(friendFace);
                            break;

                        case SizeComparison.SmallerOrEqual:
                            if (equal || smaller)
                                setFriends.Add(friendFace);
                            break;
                        case SizeComparison.LargerOrEqual:
                            if (equal || larger)
                                setFriends.Add(friendFace);
                            break;

                        default:
                            Debug.Assert(false); // Unknown comparison mode
                            break;
                    }
                }
            }

            chamferRelation.ReplaceFriends(setFriends);
        }



        /// <summary>
        /// Find the equal- or smaller-sized chamfers in the same neighborhood
        /// </summary>
        public void FindEqualOrSmallerChamfers(INominalFace seedNomFace, ICollection<INominalFace> nomSortedWorld, 
            SearchInfo searchInfo, ICollection<IInferredRelation> relations)
        {
            // Only the SmallerOrEqual mode is searched here, with 0 as the radius, which applies
            // only when there is no seed.
            var relation1 = CreateChamfersRelation(searchInfo, nomSortedWorld, () => IsAborted, seedNomFace, 0, SizeComparison.SmallerOrEqual);
            if (relation1 != null)
                relations.Add(relation1);
        }

        #endregion
    }
}

/*
 * Builds inferred relations between a selected seed object and other objects of the same kind in
 * the active part: bolts, beams, block volumes, meshes, suppressed objects, and sheet metal beads,
 * gussets, forms and corner reliefs. Each Find method gathers a set of candidates and tests each
 * one against the seed with a comparison suited to its kind, such as a shared source, diameter or
 * length equal within Accuracy tolerance, equal color, equal parameters or geometry, or
 * suppression state. It adds a relation to the caller's collection only when enough matches are
 * found. The bolt and beam length relations also keep their search info and criteria, so the
 * Update methods can later rebuild the friend list against a new reference length and comparison.
 * Every method appends to the relations collection and never clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Inference
{
    /////////////////////////////////////////////////////////////////////////////////////////////////
    ///<summary>
    ///    Class for finding if there are any similar relations between the seed object and other 
    ///    objects in the model. Based on what kind of object is the seed and what search set that seed
    ///    is found currently it searches throught areas like colors, geometry identity etc.
    ///    <par> This search is called every time there is a change in selection, it is not 
    ///    memory optimized and search time should be kept in mind if adding more relation types
    ///    to this class.</par>
    ///</summary>
    /////////////////////////////////////////////////////////////////////////////////////////////////
    public partial class RelationSearch
    {
        private readonly RelationSyncEvents syncEvents;

        #region  private methods

        // Finds bolts that are  created from same bolt template (same diameter for example) or that share the same source (same body template)
        private static void FindBoltsWithSameSourceOrProperties(IBolt seedBolt, ICollection<IInferredRelation> relations, IPart activePart,
            IHasVisualOverride windowVisualOverride)
        {            
            // The bolt source anchors all three tests. Without a source the method adds nothing,
            // not even a same-color relation.
            var seedSource = seedBolt.BoltSource;
            if (seedSource == null)
            {
                return;
            }
            // The diameter is read from the first IBoltProperties child of the source. If there is
            // none, seedDiameter is null and the diameter test is skipped for every bolt, while
            // the source and color tests still run.
            var seedDiameter = seedSource.GetChildren<IBoltProperties>().FirstOrDefault()?.Diameter;            

            // The color is resolved through the window's visual override, so the same bolt can
            // match different sets in different windows.
            var seedColor = AppearanceHelper.GetColor(seedBolt, windowVisualOverride);

            ICollection<IBolt> allBoltsOfSameSource = new List<IBolt>();
            ICollection<IBolt> allBoltsOfSameDiameter = new List<IBolt>();
            ICollection<IBolt> allBoltsOfSameColor = new List<IBolt>();

            // A single pass over this list fills all three result lists, so one bolt can land in
            // several of them.
            var allBolts = BoltSearchInfo.GetAllBolts(activePart, windowVisualOverride);

            foreach (var boltPart in allBolts)
            {
                if (boltPart.BoltSource == seedSource)
                {
                    allBoltsOfSameSource.Add(boltPart);
                }

                if (seedDiameter != null)
                {
                    // The other bolt's source may be null. The null-conditional chain then yields
                    // a null diameter, and that bolt is left out of the diameter set.
                    var bbDiameter = boltPart.BoltSource?.GetChildren<IBoltProperties>().FirstOrDefault()?.Diameter;
                    // Accuracy.EqualLengths compares within the modeler's length tolerance rather
                    // than exactly, so a diameter of 12.0 and one that is 12.0 plus a tiny
                    // rounding error count as the same.
                    if (bbDiameter !=null && Accuracy.EqualLengths(seedDiameter.Value, bbDiameter.Value))
                    {
                        allBoltsOfSameDiameter.Add(boltPart);
                    }
                }

                if (AppearanceHelper.GetColor(boltPart, windowVisualOverride) == seedColor)
                {
                    allBoltsOfSameColor.Add(boltPart);
                }

            }

            // Each threshold needs at least two bolts in the list, so a set holding one bolt, such
            // as only the seed, gives no relation. All three relations are created with the value
            // 100.
            if (allBoltsOfSameSource.Count > 1)
            {                                
                relations.Add(new BoltInferredRelation(BoltInferredRelation.RelationType.SameBolt, seedBolt, allBoltsOfSameSource, 100));
            }

            if (allBoltsOfSameDiameter.Count > 1)
            {
                relations.Add(new BoltInferredRelation(BoltInferredRelation.RelationType.SameDiameter, seedBolt, allBoltsOfSameDiameter, 100));
            }

            if (allBoltsOfSameColor.Count > 1)
            {
                relations.Add(new BoltInferredRelation(BoltInferredRelation.RelationType.SameColor, seedBolt, allBoltsOfSameColor, 100));
            }
        }
        #region Bolt Length relations
        /// <summary>
        /// Copies the search info, pins the seed when one is given, and wraps a callback that
        /// yields the reference length. That length is the seed's measured length when a seed is
        /// given, or else the length argument. The criteria then keeps bolts other than the seed
        /// whose length fits that reference under the comparison. Returns null when nothing fits.
        /// Example: seed length 50 with SmallerOrEqual; bolts of 40 and 50 fit, a bolt of 60 does
        /// not.
        /// </summary>
        private static IInferredRelation CreateBoltLengthRelation(BoltSearchInfo boltInfo, IBolt seed = null, double length = 0.0,
            BoltLengthRelation.LengthComparison comparison = BoltLengthRelation.LengthComparison.SmallerOrEqual)
        {
            // Working on a copy leaves the caller's BoltSearchInfo unchanged when Seed is set
            // below.
            var boltInfoForSearch = new BoltSearchInfo(boltInfo);

            if (seed != null)
            {//if there is no seed we are searching for all bolts regardless of length
                boltInfoForSearch.Seed = new List<IEvaluation> { seed };
            }

            var boltRelationElementsToUpdate = new BoltSearchInfoWithUpdate<double>(boltInfoForSearch, bSearchInfo =>
            {
                // Starting from the length argument lets the seedless case return it unchanged.
                // The out call below overwrites it when there is a seed.
                var length2 = length;

                if (seed == null)
                {
                    return new Tuple<bool, double>(true, length2);
                }

                // A deleted seed reports false with a length of 0.0, marking the reference as
                // unavailable instead of measuring a removed bolt.
                if (seed.IsDeleted)
                {
                    return new Tuple<bool, double>(false, 0.0);
                }

                if (TryGetBoltLength(seed, out length2))
                {
                    return new Tuple<bool, double>(true, length2);
                }

                return new Tuple<bool, double>(false, 0.0);
            });

            // Each bolt maps to a one-item list of itself. The predicate ignores its second
            // argument and compares each bolt only against the reference length from the update
            // callback.
            var boltSearchCriteria = new BoltSearchCriteriaWithUpdate<IBolt, double>(boltRelationElementsToUpdate, b => new List<IBolt> { b },
                (otherBolt, otherBolt2, searchLength) => otherBolt != seed && TryGetBoltLength(otherBolt, out var otherBoltLength) &&
                    FitsBoltLengthRelation(otherBoltLength, searchLength, comparison), true);

            var boltsInRelation = boltSearchCriteria.ExecuteFind(null);
            if (boltsInRelation.Any())
            {                
                // Update() runs again here, so the relation stores the reference length current at
                // creation, together with the search info and criteria it can rerun later.
                return new BoltLengthRelation(seed, boltsInRelation, boltRelationElementsToUpdate.Update().Item2, boltInfoForSearch, boltSearchCriteria);
            }

            return null;
        }

        /// <summary>
        /// The length is the straight distance from Head to Tail; for example, a head at (0,0,0)
        /// and a tail at (0,0,30) give 30. If either end is not set, length stays 0.0 and the
        /// method returns false.
        /// </summary>
        private static bool TryGetBoltLength(IBolt bolt, out double length)
        {
            length = 0.0;
            if (!bolt.Head.IsSet || !bolt.Tail.IsSet)
            {
                return false;
            }

            length = (bolt.Tail - bolt.Head).Magnitude;
            return true;
        }

        /// <summary>
        /// Only the seed is passed, so the default SmallerOrEqual comparison applies. The length
        /// argument goes unused because the seed's own length becomes the reference.
        /// </summary>
        private void FindAllBoltLengths(SearchInfo searchInfo, IBolt seedBolt, ICollection<IInferredRelation> relations, IPart activePart,
            IHasVisualOverride windowVisualOverride)
        {
            var rel = CreateBoltLengthRelation(new BoltSearchInfo(searchInfo, activePart, windowVisualOverride), seedBolt);

            if (rel != null)
            {
                relations.Add(rel);
            }
        }

        /// <summary>
        /// Rebuilds the friend list from every bolt in the stored search info against a new
        /// reference length and comparison, then replaces the old friends in one call. Unlike the
        /// search criteria in CreateBoltLengthRelation, this loop does not skip the seed, so the
        /// seed becomes a friend if it is in AllBolts and fits. Bolts without both ends set are
        /// dropped.
        /// </summary>
        internal void UpdateBoltLengthRelation(BoltLengthRelation relation, double referenceLength, BoltLengthRelation.LengthComparison comparison)
        {
            var newFriends = new List<IEvaluation>();
            foreach (var bolt in relation.BoltSearchInfo.AllBolts)
            {
                if (TryGetBoltLength(bolt, out var length) && FitsBoltLengthRelation(length, referenceLength, comparison))
                {
                    newFriends.Add(bolt);
                }
            }
            relation.ReplaceFriends(newFriends);
        }
        
        /// <summary>
        /// Both inequality cases also accept lengths within Accuracy tolerance of the reference. A
        /// bolt that measures a rounding error above the reference therefore still counts as
        /// SmallerOrEqual. Any other enum value matches nothing.
        /// </summary>
        private static bool FitsBoltLengthRelation(double length, double referenceLength, BoltLengthRelation.LengthComparison comparison)
        {
            switch (comparison)
            {//we are comparing the length of the bolts with the seeds length
                case BoltLengthRelation.LengthComparison.SmallerOrEqual:
                    return length < referenceLength || Accuracy.EqualLengths(length, referenceLength);
                case BoltLengthRelation.LengthComparison.Equal:
                    return Accuracy.EqualLengths(length, referenceLength);
                case BoltLengthRelation.LengthComparison.LargerOrEqual:
                    return length > referenceLength || Accuracy.EqualLengths(length, referenceLength);
                default:
                    return false;
            }
        }
        #endregion

        #region Beam Relations

        /// <summary>
        /// Groups beams by reference equality of their section source. The relation holds the
        /// beams' sketch curves, not the beams themselves, so a matching beam with no sketch curve
        /// is dropped and does not count toward the two-item threshold.
        /// </summary>
        private static void FindBeamsWithSameSections(IBeam seedBeam, ICollection<IInferredRelation> relations, IPart activePart,
            IHasVisualOverride windowVisualOverride)
        {
            var seedSectionSource = seedBeam.SectionSource;
            if (seedSectionSource == null)
            {
                return;
            }

            ICollection<ISketchCurve> allBeamSections = new List<ISketchCurve>();

            var allBeams = BeamSearchInfo.GetAllBeams(activePart, windowVisualOverride);

            foreach (var beamPart in allBeams)
            {
                if (beamPart.SectionSource == seedSectionSource)
                {
                    var beamCurve = TryGetBeamCurve(beamPart);
                    if (beamCurve != null)
                    {
                        allBeamSections.Add(beamCurve);
                    }
                }
            }

            if (allBeamSections.Count > 1)
            {                
                relations.Add(new BeamInferredRelation(BeamInferredRelation.RelationType.SameSection, seedBeam, allBeamSections, 100));
            }


        }

        #region Search Helpers
        /// <summary>
        /// Adds the parent container of each beam's sketch curve to the caller's set, keeping the
        /// entries already there. Beams without a sketch curve add nothing.
        /// </summary>
        internal static void FindBeamsSketchContainers(IPart activePart, IHasVisualOverride windowVisualOverride,
            ref Set<ISketchCurveContainer> sketchContainers)
        {
            var allBeams = BeamSearchInfo.GetAllBeams(activePart, windowVisualOverride);

            foreach (var beamPart in allBeams)
            {
                var curve = TryGetBeamCurve(beamPart);
                if (curve != null)
                {
                    sketchContainers.Add(curve.Parent);
                }
            }            
        }

        /// <summary>
        /// Follows the same scheme as CreateBoltLengthRelation, but the length is the trimmed curve
        /// length of the beam's sketch curve. The returned relation lists the sketch curves of the
        /// matching beams rather than the beams.
        /// </summary>
        public static IInferredRelation CreateBeamLengthRelation(BeamSearchInfo beamInfo, IBeam seed = null, double length = 0.0, 
            BeamLengthRelation.LengthComparison comparison = BeamLengthRelation.LengthComparison.SmallerOrEqual)
        {
            var beamInfoForSearch = new BeamSearchInfo(beamInfo);
            if (seed != null)
            {//If there is no seed we are searching for all beams regardless of length
                beamInfoForSearch.Seed = new List<IEvaluation> { seed };
            }

            var beamRelationElementsToUpdate = new BeamSearchInfoWithUpdate<double>(beamInfoForSearch, bSearchInfo =>
            {
                var length2 = length;

                if (seed == null)
                {
                    return new Tuple<bool, double>(true, length2);
                }

                // As with bolts, a deleted seed gives false and 0.0, so the relation has no valid
                // reference length.
                if(seed.IsDeleted)
                {
                    return new Tuple<bool, double>(false, 0.0);
                }

                if(TryGetBeamLength(seed, out length2))
                {
                    return new Tuple<bool, double>(true, length2);
                }

                return new Tuple<bool, double>(false, 0.0);
            });
            var beamSearchCriteria = new BeamSearchCriteriaWithUpdate<IBeam, double>(beamRelationElementsToUpdate, b => new List<IBeam> { b },
                (otherBeam, otherBeam2, searchLength) => otherBeam != seed && TryGetBeamLength(otherBeam, out var otherLength) &&
                   FitsBeamLengthRelation(otherLength,  searchLength, comparison), true);

            var beamsInRelation = beamSearchCriteria.ExecuteFind(null);
            if (beamsInRelation.Any())
            {                
                // The criteria accepts only beams whose curve and trimmed curve were found. This
                // loop looks up each curve again and skips any beam whose curve is missing at this
                // point.
                ICollection<ISketchCurve> beamSketchCurves = new List<ISketchCurve>();                
                foreach (var beam in beamsInRelation)
                {
                    var sketch = TryGetBeamCurve(beam);
                    if (sketch != null)
                    {
                        beamSketchCurves.Add(sketch);
                    }
                }

                // Update() runs again so the stored reference length matches the seed's length at
                // creation time.
                return new BeamLengthRelation(seed, beamSketchCurves, beamRelationElementsToUpdate.Update().Item2, beamInfoForSearch, beamSearchCriteria);
            }

            return null;
        }

        /// <summary>
        /// Returns null both when the helper finds no segment and when the segment is not an
        /// ISketchCurve.
        /// </summary>
        private static ISketchCurve TryGetBeamCurve(IBeam beam)
        {
            if (!BeamReferenceHelper.TryGetSegmentFromBeam(beam, out var segment))
            {
                return null;
            }
            return segment as ISketchCurve;
        }

        /// <summary>
        /// Fails when the beam has no sketch curve or when that curve has no trimmed curve.
        /// Otherwise the length is the trimmed curve's Length.
        /// </summary>
        private static bool TryGetBeamLength(IBeam beam, out double length)
        {
            length = 0.0;
            var sketch = TryGetBeamCurve(beam);
            if (sketch == null)
            {
                return false;
            }

            var trimmedCurve = sketch.TrimmedCurve;
            if (trimmedCurve == null)
            {
                return false;
            }

            length = trimmedCurve.Length;
            return true;
        }
        #endregion

        /// <summary>
        /// As in FindAllBoltLengths, only the seed is passed, so the seed's own length is the
        /// reference under SmallerOrEqual.
        /// </summary>
        private void FindAllBeamLengths(SearchInfo searchInfo, IBeam seedBeam, ICollection<IInferredRelation> relations, IPart activePart,
            IHasVisualOverride windowVisualOverride)
        {
            var rel = CreateBeamLengthRelation(new BeamSearchInfo(searchInfo, activePart, windowVisualOverride), seedBeam);

            if (rel != null)
            {
                relations.Add(rel);
            }
        }

        /// <summary>
        /// Friends here are sketch curves, matching what CreateBeamLengthRelation stores. The
        /// length test is the same as TryGetBeamLength written out inline, and the seed is not
        /// skipped.
        /// </summary>
        internal void UpdateBeamLengthRelation(BeamLengthRelation relation, double referenceLength, BeamLengthRelation.LengthComparison comparison)
        {
            var newFriends = new List<IEvaluation>();
            foreach (var beam in relation.BeamSearchInfo.AllBeams)
            {
                var curve = TryGetBeamCurve(beam);
                if (curve == null)
                {
                    continue;
                }

                var trimmedCurve = curve.TrimmedCurve;

                if (trimmedCurve != null && FitsBeamLengthRelation(trimmedCurve.Length, referenceLength, comparison))
                {
                    newFriends.Add(curve);
                }
            }
            relation.ReplaceFriends(newFriends);
        }
        
        /// <summary>
        /// Lengths within Accuracy tolerance count as equal on both inequality sides, and an
        /// unknown comparison value matches no beam.
        /// </summary>
        private static bool FitsBeamLengthRelation(double length, double referenceLength, BeamLengthRelation.LengthComparison comparison)
        {
            switch (comparison)
            {//we are comparing the length of the beams with the seeds length
                case BeamLengthRelation.LengthComparison.SmallerOrEqual:
                    return length < referenceLength || Accuracy.EqualLengths(length, referenceLength);
                case BeamLengthRelation.LengthComparison.Equal:
                    return Accuracy.EqualLengths(length, referenceLength);
                case BeamLengthRelation.LengthComparison.LargerOrEqual:
                    return length > referenceLength || Accuracy.EqualLengths(length, referenceLength);
                default:
                    return false;
            }
        }

        #endregion

        #region Blocking volumes relations
        /// <summary>
        /// The seed block volume only serves to find its parent blocking. Every relation is created
        /// with a null seed. Any call with first set to false returns before collecting anything.
        /// </summary>
        private void FindAllBlockVolumes(IBlockVolume seedBlockVolume, SearchInfo searchInfo, ICollection<IInferredRelation> relations, IPart rootPart, bool first)
        {               
            if(!first)
            {//We did not need seed hence this function is called seperately twice
                return;
            }
            var allBlockings = new List<IBlocking>();

            //Collect the set of blockings referenced in the selected block volumes
            foreach (var blockVolume in Walk.Over(CollectionHelper.Collection<IBlockVolume>(seedBlockVolume)))
            {
                // Deleted volumes, and volumes whose parent blocking is missing or deleted, add
                // nothing. AddUnique keeps each blocking once when several volumes share it.
                if (blockVolume == null || blockVolume.IsDeleted)
                {
                    continue;
                }

                var blocking = blockVolume.Parent;
                if (blocking == null || blocking.IsDeleted)
                {
                    continue;
                }

                CollectionHelper.AddUnique<IBlocking>(allBlockings, blocking);
            }

            // add all blockings in active part if searching over all bodies
            if (searchInfo.SearchAllBodies)
            {
                // WalkParts from the root part brings in the blockings of every part it visits.
                // The relations then span the whole model, not only the seed's blocking.
                foreach (var part in rootPart.WalkParts)
                {
                    foreach (var blocking in part.GetChildren<IBlocking>())
                    {
                        if (blocking == null || blocking.IsDeleted)
                        {
                            continue;
                        }

						//we need the same check as above when adding a blocking to the selection list
                        CollectionHelper.AddUnique<IBlocking>(allBlockings, blocking);
                    }
                }
            }

            var blockingsInFullMode = new List<IBlockVolume>();
            var blockingsInToMeshMode = new List<IBlockVolume>();
            var blockingsInFromMeshMode = new List<IBlockVolume>();

            foreach (var blocking in allBlockings)
            {
                if (blocking == null || blocking.IsDeleted)
                {
                    continue;
                }

                //Collect the block volumes of different kind
                foreach (var blockVolume in blocking.BlockVolumes)
                {
                    if (blockVolume == null || blockVolume.IsDeleted)
                    {
                        continue;
                    }

                    // The three checks are independent, so each volume goes only to the list for
                    // its own HexaBlockType. Volumes of type ToMesh are stored in
                    // blockingsInFromMeshMode, and that list is later reported with
                    // HexaBlockType.ToMesh. FromMesh works the same way in reverse, so each
                    // relation carries the type of the volumes it holds.
                    if (blockVolume.HexaBlockType == HexaBlockType.Full)
                    {
                        CollectionHelper.AddUnique<IBlockVolume>(blockingsInFullMode, blockVolume);
                    }
                    if (blockVolume.HexaBlockType == HexaBlockType.ToMesh)
                    {
                        CollectionHelper.AddUnique<IBlockVolume>(blockingsInFromMeshMode, blockVolume);
                    }
                    if (blockVolume.HexaBlockType == HexaBlockType.FromMesh)
                    {
                        CollectionHelper.AddUnique<IBlockVolume>(blockingsInToMeshMode, blockVolume);
                    }
                }
            }

            // add the corresponding relation
            if (blockingsInFullMode.Count > 0)
            {               
                // One relation is added per block type, and a single volume of a type is enough,
                // whereas the bolt, beam and sheet metal searches need at least two matches.
                relations.Add(new BlockVolumeRelation(null, blockingsInFullMode, HexaBlockType.Full, searchInfo));
            }

            if (blockingsInToMeshMode.Count > 0)
            {
                relations.Add(new BlockVolumeRelation(null, blockingsInToMeshMode, HexaBlockType.FromMesh, searchInfo));
            }

            if (blockingsInFromMeshMode.Count > 0)
            {
                relations.Add(new BlockVolumeRelation(null, blockingsInFromMeshMode, HexaBlockType.ToMesh, searchInfo));
            }
        }
        #endregion

        #region Mesh Relations

        /////////////////////////////////////////////////////////////////////////////////////////////////
        ///<summary>
        /// Takes a seed mesh and creates an inferred relation containing all other meshes that
        /// have same coloring as the seed in current window. If seeds color is transparent a relation
        /// will not be created
        ///</summary>
        /////////////////////////////////////////////////////////////////////////////////////////////////
        public static IInferredRelation CreateMeshSameColorRelation(IMesh seed, IPart activePart, IHasVisualOverride windowVisualOverrides)
        {
           // Every mesh under the active part is a candidate and is compared with the seed by its
           // color in this window.
           var allMeshes = activePart.WalkChildren<IMesh>();
            // The HashSet keeps each mesh once. The seed itself is left out.
            ICollection<IMesh> meshesWithSameColor = new HashSet<IMesh>();
            var seedColor = AppearanceHelper.GetColor(seed, windowVisualOverrides);
            // An empty seed color ends the search at once with null, before any mesh is compared.
            if (seedColor.IsEmpty)
            {
                return null;
            }

            foreach (var mesh in allMeshes)
            {
                // The seed is excluded here, so, unlike the bolt searches, a single other mesh of
                // the same color is enough to create a relation.
                if (mesh != seed && seedColor.Equals(AppearanceHelper.GetColor(mesh, windowVisualOverrides)))
                {
                    meshesWithSameColor.Add(mesh);
                }
            }

            if (meshesWithSameColor.Any())
            {               
                return new MeshInferredRelation(MeshInferredRelation.RelationType.SameColor, seed, meshesWithSameColor, 100);
            }

            return null;

        }

        private void FindAllSameColorMeshes(IMesh seedMesh, ICollection<IInferredRelation> relations, IPart activePart, IHasVisualOverride windowVisualOverrides)
        {
            // A null result, from an empty seed color or from no matching mesh, leaves relations
            // unchanged.
            var rel = CreateMeshSameColorRelation(seedMesh, activePart, windowVisualOverrides);
            if (rel != null)
            {
                relations.Add(rel);
            }            
        }

        #endregion

        #region Suppress Relations
            /////////////////////////////////////////////////////////////////////////////////////////////////
        ///<summary>
        /// Finds all suppressed objects in the model. Only evaluation types that implement <see cref="CanSuppress"/>
        /// can be suppressed hence that condition should also be checked. Children of root part are not 
        /// searched since they are marked as not suppressible.
        ///</summary>        
        /////////////////////////////////////////////////////////////////////////////////////////////////
        public void FindAllSuppressedObjects(IEvaluation seedSuppressable, ICollection<IInferredRelation> relations, IPart activePart)
        {
            //Get all supppressed elements
            var suppressedObjects = new HashSet<IEvaluation>();
            List<IEvaluation> suppressedList = new List<IEvaluation>();

            ICollection<IEvaluation> suppressableObjs = null;

            //collect all possible suppressable objects. Any object that implements IHasSuppressState is considered suppressable            
            if (SuppressAttributeHelper.IsSuppressed(seedSuppressable))
            {
                suppressableObjs = activePart.WalkChildren<IEvaluation>().Where(e => SuppressAttributeHelper.CanSuppress(e) && e.GetParent<IPart>().Type != PartType.Component).ToList();

                // Suppressible sketch curves are added from every non-component part. AddUnique
                // keeps a curve once even if the first query already listed it.
                suppressableObjs.AddUnique(from p in activePart.WalkParts
                                           where p.Type != PartType.Component
                                           from k in SketchHelper.WalkPartSketchCurves(p, true).Where(s => s.CanSuppress)
                                           select k as IEvaluation into c
                                           where c != null
                                           select c);
            }


            if (suppressableObjs == null)
            {
                return;
            }			

            // The concrete type of the seed's master is the key for the same-type relation. Each
            // suppressed element's master is tested against it with IsType.
            var occDefinitionSeed = seedSuppressable.GetMaster().GetType();
            foreach (var element in suppressableObjs)
            {
                // Every suppressed element goes into suppressedList. Only those whose master
                // matches the seed's master type also go into suppressedObjects, so the second set
                // never holds an element the first lacks.
                if (SuppressAttributeHelper.IsSuppressed(element))
                {
                    suppressedList.Add(element);
                    if (element.GetMaster().IsType(occDefinitionSeed))
                    {
                        suppressedObjects.Add(element);
                    }
                }
            }


            // Example: with three suppressed elements, two of them sharing the seed's master type,
            // both relations are added. With two suppressed elements of different types, only
            // AllSuppressed is added.
            if (suppressedList.Count > 1)
            {
                var relation = SuppressInferredRelation.CreateRelation(seedSuppressable,
                    SuppressInferredRelation.RelationType.AllSuppressed, suppressedList, 100);
                relations.Add(relation);
            }

            if (suppressedObjects.Count > 1)
            {
                var relation = SuppressInferredRelation.CreateRelation(seedSuppressable,
                    SuppressInferredRelation.RelationType.AllSuppressedOfSameType, suppressedObjects, 100);
                relations.Add(relation);
            }
        }
        #endregion

        #region Sheet metal bead relations

       
        /// <summary>
        /// Candidates are all beads under the active part when searchAllBodies is set, and
        /// otherwise only the beads on the seed's body. A bead is kept when it matches the seed
        /// under relationType and its parent body is visible in this window. A relation needs at
        /// least two beads, and the HashSet keeps each bead once.
        /// </summary>
        private void FindSheetMetalBeads(ISheetMetalBead seedSheetMetalBead, ICollection<IInferredRelation> relations, bool searchAllBodies,
            IPart activePart, IHasVisualOverride windowVisualOverrides, SheetMetalBeadInferredRelation.RelationType relationType)
        {
            var similarBeads = new HashSet<ISheetMetalBead>();
            IEnumerable<ISheetMetalBead> beadsToSearchFrom;
            if (searchAllBodies)
            {
                beadsToSearchFrom = activePart.WalkChildren<ISheetMetalBead>();
            }
            else
            {
                beadsToSearchFrom= SheetMetalHelper.GetAllObjectsOnBody<ISheetMetalBead>(seedSheetMetalBead);
            }

            foreach (var bead in beadsToSearchFrom)
            {
                bool similar;
                switch (relationType)
                {
                    case SheetMetalBeadInferredRelation.RelationType.SameParameters:
                        similar = SheetMetalBead.EqualParameters(seedSheetMetalBead, bead);
                        break;
                    case SheetMetalBeadInferredRelation.RelationType.SameGeometry:
                        similar = SheetMetalBead.SameGeometry(seedSheetMetalBead, bead);
                        break;
                    // Any other relation type marks every bead as not similar, so no relation is
                    // added.
                    default:
                        similar = false;
                        break;
                }

                // Visibility is looked up for every bead, including those already found not
                // similar.
                var isBodyVisible = AppearanceHelper.IsVisible(bead.ParentBody, windowVisualOverrides);

                if (similar && isBodyVisible)
                {
                    similarBeads.Add(bead);
                }
            }

            if (similarBeads.Count > 1)
            {
                var sheetMetalBeadInferredRelation = new SheetMetalBeadInferredRelation(relationType, seedSheetMetalBead, similarBeads);

                relations.Add(sheetMetalBeadInferredRelation);
            }
        }

        /// <summary>
        /// Selects the parameter comparison for the shared bead search.
        /// </summary>
        private void FindAllIdenticalSheetMetalBeads(ISheetMetalBead seedSheetMetalBead, ICollection<IInferredRelation> relations, bool searchAllBodies,
            IPart activePart, IHasVisualOverride windowVisualOverrides)
        {
            FindSheetMetalBeads(seedSheetMetalBead, relations, searchAllBodies, activePart, windowVisualOverrides, SheetMetalBeadInferredRelation.RelationType.SameParameters);
        }

        /// <summary>
        /// Selects the geometry comparison for the shared bead search.
        /// </summary>
        private void FindIdenticalShapeSheetMetalBeads(ISheetMetalBead seedSheetMetalBead, ICollection<IInferredRelation> relations,
            bool searchAllBodies, IPart activePart, IHasVisualOverride windowVisualOverrides)
        {
            FindSheetMetalBeads(seedSheetMetalBead, relations, searchAllBodies, activePart, windowVisualOverrides, SheetMetalBeadInferredRelation.RelationType.SameGeometry);
        }

        #endregion

        #region Sheet metal gusset relations
        /// <summary>
        /// Uses the same scope and visibility rules as the bead search, with parameter equality as
        /// the only test. A relation needs at least two gussets whose parent bodies are visible.
        /// </summary>
        private void FindAllIdenticalSheetMetalGussets(ISheetMetalGusset seedSheetMetalGusset, ICollection<IInferredRelation> relations,
            bool searchAllBodies, IPart activePart, IHasVisualOverride windowVisualOverrides)
        {
            var similarGussets = new HashSet<ISheetMetalGusset>();

            IEnumerable<ISheetMetalGusset> gussetsToSearchFrom;
            if (searchAllBodies)
            {
                gussetsToSearchFrom = activePart.WalkChildren<ISheetMetalGusset>();
            }
            else
            {
                gussetsToSearchFrom = SheetMetalHelper.GetAllObjectsOnBody<ISheetMetalGusset>(seedSheetMetalGusset);
            }

            foreach (var gusset in gussetsToSearchFrom)
            {
                var similarParameters = SheetMetalGusset.EqualParameters(seedSheetMetalGusset, gusset);
                var isBodyVisible = AppearanceHelper.IsVisible(gusset.ParentBody, windowVisualOverrides);

                if (similarParameters && isBodyVisible)
                {
                    similarGussets.Add(gusset);
                }
            }

            if (similarGussets.Count > 1)
            {
                var sheetMetalGussetInferredRelation = new SheetMetalGussetInferredRelation(seedSheetMetalGusset, similarGussets);
                relations.Add(sheetMetalGussetInferredRelation);
            }
        }
        #endregion

        #region Sheet metal form relations
        /// <summary>
        /// Mirrors the bead search for forms. The relation type picks parameter or geometry
        /// comparison, and only forms on visible bodies count toward the threshold of two.
        /// </summary>
        private void FindSheetMetalForms(ISheetMetalForm seedSheetMetalForm, ICollection<IInferredRelation> relations, bool searchAllBodies,
            IPart activePart, IHasVisualOverride windowVisualOverrides, SheetMetalFormInferredRelation.RelationType relationType)
        {
            var similarForms = new HashSet<ISheetMetalForm>();

            IEnumerable<ISheetMetalForm> formsToSearchFrom;
            if (searchAllBodies)
            {
                formsToSearchFrom = activePart.WalkChildren<ISheetMetalForm>();
            }
            else
            {
                formsToSearchFrom = SheetMetalHelper.GetAllObjectsOnBody<ISheetMetalForm>(seedSheetMetalForm);
            }

            foreach (var form in formsToSearchFrom)
            {
                bool similar;
                switch (relationType)
                {
                    case SheetMetalFormInferredRelation.RelationType.SameParameters:
                        similar = SheetMetalForm.EqualParameters(seedSheetMetalForm, form);
                        break;
                    case SheetMetalFormInferredRelation.RelationType.SameGeometry:
                        similar = SheetMetalForm.SameGeometry(seedSheetMetalForm, form);
                        break;
                    // An unlisted relation type matches no form.
                    default:
                        similar = false;
                        break;
                }
                
                var isBodyVisible = AppearanceHelper.IsVisible(form.ParentBody, windowVisualOverrides);

                if (similar && isBodyVisible)
                {
                    similarForms.Add(form);
                }
            }

            if (similarForms.Count > 1)
            {
                var sheetMetalGenericFormInferredRelation = new SheetMetalFormInferredRelation(relationType, seedSheetMetalForm, similarForms);
                relations.Add(sheetMetalGenericFormInferredRelation);
            }
        }

        /// <summary>
        /// Selects the parameter comparison for the shared form search.
        /// </summary>
        private void FindAllIdenticalSheetMetalForms(ISheetMetalForm seedSheetMetalForm, ICollection<IInferredRelation> relations,
            bool searchAllBodies, IPart activePart, IHasVisualOverride windowVisualOverrides)
        {
            FindSheetMetalForms(seedSheetMetalForm, relations, searchAllBodies, activePart, windowVisualOverrides, 
                SheetMetalFormInferredRelation.RelationType.SameParameters);
        }

        /// <summary>
        /// Selects the geometry comparison for the shared form search.
        /// </summary>
        private void FindIdenticalShapeSheetMetalForms(ISheetMetalForm seedSheetMetalForm, ICollection<IInferredRelation> relations,
            bool searchAllBodies, IPart activePart, IHasVisualOverride windowVisualOverrides)
        {
            FindSheetMetalForms(seedSheetMetalForm, relations, searchAllBodies, activePart, windowVisualOverrides, SheetMetalFormInferredRelation.RelationType.SameGeometry);
        }
        #endregion

        #region Sheet metal cornerRelief relations
        /// <summary>
        /// Uses the same scope and visibility rules as the gusset search. Corner reliefs match the
        /// seed by parameter equality alone, and at least two are needed for a relation.
        /// </summary>
        private void FindAllIdenticalSheetMetalCornerReliefs(ISheetMetalCornerRelief seedSheetMetalCornerRelief, ICollection<IInferredRelation> relations,
            bool searchAllBodies, IPart activePart, IHasVisualOverride windowVisualOverrides)
        {
            var similarCornerReliefs = new HashSet<ISheetMetalCornerRelief>();

            IEnumerable<ISheetMetalCornerRelief> cornerReliefsToSearchFrom;
            if (searchAllBodies)
            {
                cornerReliefsToSearchFrom = activePart.WalkChildren<ISheetMetalCornerRelief>();
            }
            else
            {
                cornerReliefsToSearchFrom = SheetMetalHelper.GetAllObjectsOnBody<ISheetMetalCornerRelief>(seedSheetMetalCornerRelief);
            }

            foreach (var cornerRelief in cornerReliefsToSearchFrom)
            {
                var similarParameters = SheetMetalCornerRelief.EqualParameters(seedSheetMetalCornerRelief, cornerRelief);
                var isBodyVisible = AppearanceHelper.IsVisible(cornerRelief.ParentBody, windowVisualOverrides);

                if (similarParameters && isBodyVisible)
                {
                    similarCornerReliefs.Add(cornerRelief);
                }
            }

            // A set holding only one corner relief, such as the seed itself, gives no relation.
            if (similarCornerReliefs.Count > 1)
            {
                var sheetMetalCornerReliefInferredRelation = new SheetMetalCornerReliefInferredRelation(seedSheetMetalCornerRelief, similarCornerReliefs);
                relations.Add(sheetMetalCornerReliefInferredRelation);
            }
        }
        #endregion 

        #endregion
    }
}

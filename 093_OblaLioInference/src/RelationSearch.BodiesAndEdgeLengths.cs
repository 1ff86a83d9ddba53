/*
 * Builds inferred relations that group bodies or edges sharing a measured property with a seed:
 * open-body surface area, solid versus surface kind, color, mesh element size, mesh state,
 * sweepability, and edge length with or without a parallel direction. Each Create method derives a
 * new SearchInfo, wraps a per-candidate predicate in a SearchCriteria or SearchCriteriaWithUpdate,
 * runs ExecuteFind(null) and wraps any matches in a relation object, or returns null. The Find
 * methods start such a search from one seed and append a non-null result to the caller's
 * collection. The Update methods rebuild an existing relation's friends from its seed and
 * SearchInfo.OtherBodies against a new reference value and hand the list to ReplaceFriends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Collections;



namespace OblaLio.Inference
{

    public partial class RelationSearch
    {
        #region Body SurfaceArea Relations

        /// <summary>
        /// Given a seed.
        /// Find all other bodies that matches the given area, comparison.
        /// Include the relation if there are 2 or more matched bodies (including the seed body)
        /// </summary>
        public static IInferredRelation CreateBodySurfaceAreaRelation(
            SearchInfo info, INominalBody seed = null,
            double area = 0.0, BodySurfaceAreaRelation.SurfaceAreaComparison comparison = BodySurfaceAreaRelation.SurfaceAreaComparison.SmallerOrEqual)
        {
            // A new SearchInfo is built from info and the seed is set on it, so the caller's info
            // is not given this seed.
            var subInfo = new SearchInfo(info);

            if (seed != null)
            {
                subInfo.Seed = new List<IEvaluation> { seed };
            }

            // The update delegate yields (valid, reference area). With no seed the area argument
            // is the reference; a deleted seed or a closed seed body yields invalid with 0.0;
            // otherwise the reference is the seed's current summed face area, so a changed seed
            // changes the reference.
            var subsubInfo = new SearchInfoWithUpdate<double>(
                subInfo,
                sInfo =>
                {
                    var newVolume = area;

                    if (seed == null)
                    {
                        return new Tuple<bool, double>(true, newVolume);
                    }

                    if (seed.IsDeleted)
                    {
                        return new Tuple<bool, double>(false, default(double));
                    }

                    // Closed bodies count as solids, and only open bodies take part in surface
                    // area relations.
                    if (Occurrence.GetMaster(seed).Form.Body.IsClosedBody)
                    {
                        return new Tuple<bool, double>(false, default(double));
                    }

                    newVolume = GetSurfaceArea(seed);

                    return new Tuple<bool, double>(true, newVolume);
                }
            );

            // The predicate gets the reference area from the update delegate as its third
            // argument. The seed is rejected by identity, so it is never one of its own matches,
            // and closed candidates are rejected before their area is computed.
            var sc = new SearchCriteriaWithUpdate<INominalBody, double>(
                subsubInfo,
                body => new List<INominalBody> { body },
                (otherBody, otherBody2, seedArea) =>
                {
                    if (otherBody == seed)
                    {
                        return false;
                    }

                    if (Occurrence.GetMaster(otherBody).Form.Body.IsClosedBody)
                    {
                        return false;
                    }

                    return FitsSurfaceAreaRelation(
                            GetSurfaceArea(otherBody), seedArea, comparison);
                }, false);

            // params0 holds the candidates that passed; an empty result means no relation.
            var params0 = sc.ExecuteFind(null);

            // A relation is returned once ExecuteFind finds at least one match; the seed itself
            // never appears in params0.
            if (params0.Any())
            {
                // Update() is called again so the relation stores the reference area as it is now,
                // for example 5.0 when seed is null and area is 5.0, or 0.0 when the seed has
                // since become deleted or closed.
                return new BodySurfaceAreaRelation(seed, params0, subsubInfo.Update().Item2, subsubInfo, sc);
            }

            return null;
        }

        /// <summary>
        /// Collects, without SearchCriteria, the open bodies whose area is at most the seed's area,
        /// with SmallerOrEqual fixed. A closed seed produces nothing.
        /// </summary>
        public void FindAllBodySurfaceAreas(INominalBody seedNomBody, SearchInfo searchInfo,
            ICollection<IInferredRelation> relations)
        {
            if (Occurrence.GetMaster(seedNomBody).Form.Body.IsClosedBody)
            {
                return;
            }

            // The seed's area is computed once and reused for every candidate.
            var seedArea = GetSurfaceArea(seedNomBody);

            var friends = new Set<INominalBody>();
            // The seed is placed in friends first, so a count above one means at least one other
            // body matched.
            friends.Add(seedNomBody);

            foreach (var otherBody in searchInfo.OtherBodies)
            {
                if (Occurrence.GetMaster(otherBody).Form.Body.IsClosedBody)
                {
                    continue;
                }

                // Example: seed area 10.0 and other open bodies of 8.0 and 12.0 give friends
                // {seed, 8.0 body}; the 12.0 body fails unless EqualAreasWithinTolerance treats it
                // as equal.
                if (FitsSurfaceAreaRelation(
                    GetSurfaceArea(otherBody),
                    seedArea,
                    BodySurfaceAreaRelation.SurfaceAreaComparison.SmallerOrEqual))
                {
                    friends.Add(otherBody);
                }
            }

            if (friends.Count > 1)
            {
                // This constructor takes the seed, the friends including the seed, the reference
                // area and the search info, but no search criteria, unlike the one in
                // CreateBodySurfaceAreaRelation.
                var relation = new BodySurfaceAreaRelation(
                    seedNomBody,
                    friends,
                    seedArea,
                    searchInfo);
                relations.Add(relation);
            }
        }

        // Return true if the two value fits the thickness relation.
        private static bool FitsMidsurfaceBodyThicknessRelation(
            double thickness, double referenceThickness,
            MidsurfaceBodyThicknessRelation.ThicknessComparison comparison)
        {
            // Strict < or > decides the ordered cases, and Accuracy.EqualLengths admits values
            // within its tolerance on either side. Example: thickness 2.0 and reference 3.0 passes
            // SmallerOrEqual and fails LargerOrEqual unless EqualLengths treats them as equal. Any
            // other comparison value falls through to false.
            switch (comparison)
            {
                case MidsurfaceBodyThicknessRelation.ThicknessComparison.SmallerOrEqual:
                    {
                        return thickness < referenceThickness ||
                            Accuracy.EqualLengths(thickness, referenceThickness);
                    }
                case MidsurfaceBodyThicknessRelation.ThicknessComparison.Equal:
                    {
                        return Accuracy.EqualLengths(thickness, referenceThickness);
                    }
                case MidsurfaceBodyThicknessRelation.ThicknessComparison.LargerOrEqual:
                    {
                        return thickness > referenceThickness ||
                            Accuracy.EqualLengths(thickness, referenceThickness);
                    }
            }

            return false;
        }

        // Return true if the two value fits the volume relation 
        private static bool FitsVolumeRelation(
            double volume, double referenceVolume,
            BodyVolumeRelation.VolumeComparison comparison)
        {
            // Same three-way pattern as the thickness check, with Accuracy.EqualVolumes as the
            // tolerant equality.
            switch (comparison)
            {
                case BodyVolumeRelation.VolumeComparison.SmallerOrEqual:
                    {
                        return volume < referenceVolume ||
                            Accuracy.EqualVolumes(volume, referenceVolume);
                    }
                case BodyVolumeRelation.VolumeComparison.Equal:
                    {
                        return Accuracy.EqualVolumes(volume, referenceVolume);
                    }
                case BodyVolumeRelation.VolumeComparison.LargerOrEqual:
                    {
                        return volume > referenceVolume ||
                            Accuracy.EqualVolumes(volume, referenceVolume);
                    }
            }

            return false;
        }

        // Return true if the two values fits the surface area relation.
        private static bool FitsSurfaceAreaRelation(
           double surfaceArea, double referenceSurfaceArea,
                BodySurfaceAreaRelation.SurfaceAreaComparison comparison)
        {
            // Same three-way pattern, with equality decided by EqualAreasWithinTolerance.
            switch (comparison)
            {
                case BodySurfaceAreaRelation.SurfaceAreaComparison.SmallerOrEqual:
                    {
                        return surfaceArea < referenceSurfaceArea ||
                            EqualAreasWithinTolerance(surfaceArea, referenceSurfaceArea);
                    }
                case BodySurfaceAreaRelation.SurfaceAreaComparison.Equal:
                    {
                        return EqualAreasWithinTolerance(surfaceArea, referenceSurfaceArea);
                    }
                case BodySurfaceAreaRelation.SurfaceAreaComparison.LargerOrEqual:
                    {
                        return surfaceArea > referenceSurfaceArea ||
                            EqualAreasWithinTolerance(surfaceArea, referenceSurfaceArea);
                    }
            }

            return false;
        }

        // Update the midsurface body thickness relation.
        internal void UpdateMidsurfaceBodyThicknessRelation(MidsurfaceBodyThicknessRelation relation,
            double referenceThickness, MidsurfaceBodyThicknessRelation.ThicknessComparison comparison)
        {
            // friends starts empty and replaces the old list outright, so if nothing fits the
            // relation ends up with no friends.
            ICollection<IEvaluation> friends = new List<IEvaluation>();

            // The seed is walked together with the other bodies, so unlike the Create path the
            // seed is kept when it fits. OfType drops bodies that are not midsurface bodies,
            // including a seed that is not one.
            foreach (var nomBody in
                        Walk.Over<INominalMidsurfaceBody>(
                            CollectionHelper.Collection<INominalMidsurfaceBody>(relation.SeedBody),
                            relation.SearchInfo.OtherBodies.OfType<INominalMidsurfaceBody>()))
            {
                double thickness;
                // Bodies without a common thickness are skipped, and the comparison is only
                // evaluated when TryGetCommonThickness succeeds.
                if (nomBody.TryGetCommonThickness(out thickness) && 
                    FitsMidsurfaceBodyThicknessRelation(thickness, referenceThickness, comparison))
                {
                    friends.Add(nomBody);
                }
            }

            relation.ReplaceFriends(friends);
        }

        // Update the body volume relation.
        internal void UpdateBodyVolumeRelation(BodyVolumeRelation relation, double referenceVolume,
            BodyVolumeRelation.VolumeComparison comparison)
        {
            ICollection<IEvaluation> friends = new List<IEvaluation>();

            // The seed is walked with the other bodies, so it stays a friend only while its own
            // volume fits the reference.
            foreach (INominalBody nomBody in Walk.Over<INominalBody>(
                        CollectionHelper.Collection<INominalBody>(relation.SeedBody),
                        relation.SearchInfo.OtherBodies))
            {
                double volume;
                // Bodies whose volume cannot be read are left out rather than counted as zero.
                if (TryGetVolume(nomBody, out volume) &&
                    FitsVolumeRelation(volume, referenceVolume, comparison))
                {
                    friends.Add(nomBody);
                }
            }

            relation.ReplaceFriends(friends);
        }

        /// <summary>
        /// Passes straight through to the body's own TryGetVolume.
        /// </summary>
        private static bool TryGetVolume(INominalBody nomBody, out double volume)
        {
            return nomBody.TryGetVolume(out volume);
        }

        // Update the body surface area relation.
        internal void UpdateBodySurfaceAreaRelation(BodySurfaceAreaRelation relation,
            double referenceSurfaceArea, BodySurfaceAreaRelation.SurfaceAreaComparison comparison)
        {
            // The seed is walked with the other bodies, and closed bodies are dropped before any
            // area is computed, the seed included.
            ICollection<IEvaluation> friends = new List<IEvaluation>();

            foreach (var nomBody in Walk.Over<INominalBody>(
                CollectionHelper.Collection<INominalBody>(relation.SeedBody),
                relation.SearchInfo.OtherBodies))
            {
                // Skip closed bodies
                if (Occurrence.GetMaster(nomBody).Form.Body.IsClosedBody)
                {
                    continue;
                }

                if (FitsSurfaceAreaRelation(GetSurfaceArea(nomBody), referenceSurfaceArea, comparison))
                {
                    friends.Add(nomBody);
                }
            }

            // The whole friend list is replaced, even when empty.
            relation.ReplaceFriends(friends);
        }

        // Return the surface area of a body.
        private static double GetSurfaceArea(INominalBody nomBody)
        {
            // The area is the sum of the modeler areas of the master of each face. A body with no
            // faces gives 0.0.
            return nomBody.Faces.Sum(f =>
                Occurrence.GetMaster(f).ModelerFace.Area);
        }
        #endregion // Body SurfaceArea Relations

        #region Body All surface or solid search

        /// <summary>
        /// Given a seed.
        /// Find all bodies that matches the relation type.
        /// Include the relation if there are 2 or more matched bodies (including the seed body)
        /// </summary>
        public static IInferredRelation CreateAllSolidOrSurfaceRelation(
            SearchInfo info, BodyInferredRelation.RelationType relationType)
        {
            // There is no seed and no seed exclusion here: every candidate whose kind matches
            // relationType passes.
            var sc = new SearchCriteria<INominalBody>(
                info,
                body => new List<INominalBody> { body },
                otherBody =>
                {
                    return MatchesBodyRelationType(otherBody, relationType);
                }, false);

            var params0 = sc.ExecuteFind(null);

            if (params0.Any())
            {
                // The relation has no seed and priority 100, and it is given the info passed in.
                return new BodyInferredRelation(relationType, null,
                    params0, info, 100); // Current priority is 100.
            }

            return null;
        }

        /// <summary>
        /// Works only when the seed's own kind matches relationType, so a solid seed never starts
        /// an AllSurfaceBodies search.
        /// </summary>
        private void FindAllSolidOrSurfaceBodies(INominalBody seedNomBody, BodyInferredRelation.RelationType relationType,
            SearchInfo searchInfo, ICollection<IInferredRelation> relations)
        {
            if (!MatchesBodyRelationType(seedNomBody, relationType))
            {
                return;
            }

            var subInfo = new SearchInfo(searchInfo);

            // The seed is handed to AddSearchBodies on a new SearchInfo, because
            // CreateAllSolidOrSurfaceRelation takes no seed argument.
            subInfo.AddSearchBodies(new List<INominalBody> { seedNomBody });

            var relation = CreateAllSolidOrSurfaceRelation(subInfo, relationType);

            if (relation != null)
            {
                relations.Add(relation);
            }
        }

        #endregion // Body All surface or solid search

        #region Body Same Color/Appearance Relation

        /// <summary>
        /// Given a seed.
        /// Find all bodies of the same color as the seed body.
        /// Include the relation if there are 2 or more matched bodies (including the seed body)
        /// </summary>
        public static IInferredRelation CreateBodySameColorRelation(
            SearchInfo info, INominalBody seed = null, Color? color = null)
        {
            var subInfo = new SearchInfo(info);

            if (seed != null)
            {
                subInfo.Seed = new List<IEvaluation> { seed };
            }

            // The update delegate yields (valid, reference color). A live seed gives its current
            // color. A deleted seed yields invalid, with Color.Green only as a filler value. With
            // no seed, the color argument is used, or Color.Green when it is null.
            var subsubInfo = new SearchInfoWithUpdate<Color>(
                subInfo,
                sInfo =>
                {
                    if (seed != null)
                    {
                        if (seed.IsDeleted)
                        {
                            return new Tuple<bool, Color>(false, Color.Green);
                        }

                        var newColor = AppearanceHelper.GetColor(seed);

                        return new Tuple<bool, Color>(true, newColor);
                    }

                    if (color == null)
                    {
                        return new Tuple<bool, Color>(true, Color.Green);
                    }

                    return new Tuple<bool, Color>(true, color.Value);
                });

            var sc = new SearchCriteriaWithUpdate<INominalBody, Color>(
                subsubInfo,
                body => new List<INominalBody> { body },
                (otherBody, otherBody2, seedColor) =>
                {
                    // The seed is excluded by identity, so a match needs another body of the same
                    // color.
                    if (otherBody == seed)
                    {
                        return false;
                    }

                    var newOtherColor = AppearanceHelper.GetColor(otherBody);

                    // ToArgb compares only the channel values, because System.Drawing Color
                    // equality also compares names, so a named color and an unnamed one with the
                    // same ARGB would not be equal there.
                    return newOtherColor.ToArgb() == seedColor.ToArgb();
                }, false);

            var params0 = sc.ExecuteFind(null);

            if (params0.Any())
            {
                // This relation gets subInfo rather than subsubInfo, no search criteria and
                // priority 100.
                return new BodyInferredRelation(BodyInferredRelation.RelationType.SameColor, seed, params0,
                        subInfo, 100);
            }

            return null;
        }

        private void FindAllSameColorBodies(INominalBody seedNomBody, SearchInfo searchInfo,
                ICollection<IInferredRelation> relations)
        {
            // Only the seed is given, so the reference color comes from the seed and the color
            // argument stays null.
            var relation = CreateBodySameColorRelation(searchInfo, seedNomBody);

            if (relation != null)
            {
                relations.Add(relation);
            }
        }

        /// <summary>
        /// A closed body is a solid and any other body is a surface. Relation types other than the
        /// two shown, such as SameColor, always return false.
        /// </summary>
        private static bool MatchesBodyRelationType(INominalBody nomBody, BodyInferredRelation.RelationType relationType)
        {
            var body = Occurrence.GetMaster(nomBody).Form.Body;

            switch (relationType)
            {
                case BodyInferredRelation.RelationType.AllSolidBodies:
                    return body.IsClosedBody;
                case BodyInferredRelation.RelationType.AllSurfaceBodies:
                    return !body.IsClosedBody;
            }

            return false;
        }


        #endregion // Body Same Color/Appearance Relation

        #region Body Size Relation

        /// <summary>
        /// Given a seed.
        /// Find all bodies with same size as the seed body.
        /// Include the relation if there are 2 or more matched bodies (including the seed body)
        /// </summary>
        public static IInferredRelation CreateBodyWithMeshOptionsSizeRelation(
            SearchInfo info, INominalBody seed = null,
            double size = 0.0, MeshBodyOptionsElementSizeRelation.MeshBodyOptionsElementSizeComparison comparison =
                MeshBodyOptionsElementSizeRelation.MeshBodyOptionsElementSizeComparison.Equal)
        {
            var subInfo = new SearchInfo(info);

            if (seed != null)
            {
                subInfo.Seed = new List<IEvaluation> { seed };
            }

            // The predicate does not exclude the seed, so the seed can match its own size. The
            // reference comes from the seed's settings for every candidate.
            var sc = new SearchCriteria<INominalBody>(
                subInfo,
                body => new List<INominalBody> { body },
                (otherBody) =>
                {
                    if (seed != null)
                    {
                        var seedSettings = AnalysisMeshBodySettings.GetSettings(seed);

                        // A seed without mesh settings or without a MaximumSize makes every
                        // candidate fail, so no relation is returned.
                        if (seedSettings == null)
                        {
                            return false;
                        }

                        if (seedSettings.MaximumSize == null)
                        {
                            return false;
                        }

                        // This writes the captured size parameter, so after ExecuteFind it holds
                        // the seed's MaximumSize and that value is passed to the relation.
                        // Example: a seed with MaximumSize 2.5 and a candidate with 2.5 pass the
                        // default Equal comparison.
                        size = seedSettings.MaximumSize.Value;
                    }

                    // Candidates lacking settings or a MaximumSize are rejected rather than
                    // treated as size zero.
                    var otherSettings = AnalysisMeshBodySettings.GetSettings(otherBody);

                    if (otherSettings == null)
                    {
                        return false;
                    }

                    if (otherSettings.MaximumSize == null)
                    {
                        return false;
                    }

                    return FitsMeshBodyOptionsElementSizeRelation(
                            otherSettings.MaximumSize.Value, size, comparison);
                }, true);

            var params0 = sc.ExecuteFind(null);

            if (params0.Any())
            {
                // size is either the argument given when there is no seed, or the seed's
                // MaximumSize captured during the search.
                return new MeshBodyOptionsElementSizeRelation(seed, params0,
                        size, subInfo, sc);
            }

            return null;
        }

        private void FindMeshBodyOptionsElementSize(INominalBody seedNomBody, SearchInfo searchInfo,
          ICollection<IInferredRelation> relations)
        {
            // Only the seed is given, so the default Equal comparison against the seed's
            // MaximumSize applies.
            var relation = CreateBodyWithMeshOptionsSizeRelation(searchInfo, seedNomBody);

            if (relation != null)
            {
                relations.Add(relation);
            }
        }

        // Update the mesh body options element size relation.
        internal void UpdateMeshBodyOptionsElementSizeRelation(
            MeshBodyOptionsElementSizeRelation relation, double referenceSize,
            MeshBodyOptionsElementSizeRelation.MeshBodyOptionsElementSizeComparison comparison)
        {
            ICollection<IEvaluation> friends = new List<IEvaluation>();

            // The seed's own settings are tested like any other body's, so it stays a friend only
            // while its size fits.
            foreach (var nomBody in Walk.Over<INominalBody>(
                CollectionHelper.Collection(relation.SeedBody),
                relation.SearchInfo.OtherBodies))
            {
                var nomSettings = AnalysisMeshBodySettings.GetSettings(nomBody);

                if (nomSettings == null)
                {
                    continue;
                }

                if (nomSettings.MaximumSize == null)
                {
                    continue;
                }

                if (FitsMeshBodyOptionsElementSizeRelation(
                        nomSettings.MaximumSize.Value, referenceSize, comparison))
                {
                    // Friends go through CollectionHelper.AddUnique here, unlike the plain Add in
                    // the other Update methods.
                    CollectionHelper.AddUnique(friends, nomBody);
                }
            }

            relation.ReplaceFriends(friends);
        }

        // Return true if the two value fits the relation.
        private static bool FitsMeshBodyOptionsElementSizeRelation(double size, double referenceSize,
                MeshBodyOptionsElementSizeRelation.MeshBodyOptionsElementSizeComparison comparison)
        {
            // Same three-way pattern as the other Fits helpers, with Accuracy.EqualLengths as the
            // tolerant equality for element sizes.
            switch (comparison)
            {
                case MeshBodyOptionsElementSizeRelation.MeshBodyOptionsElementSizeComparison.SmallerOrEqual:
                    {
                        return size < referenceSize || Accuracy.EqualLengths(size, referenceSize);
                    }
                case MeshBodyOptionsElementSizeRelation.MeshBodyOptionsElementSizeComparison.Equal:
                    {
                        return Accuracy.EqualLengths(size, referenceSize);
                    }
                case MeshBodyOptionsElementSizeRelation.MeshBodyOptionsElementSizeComparison.LargerOrEqual:
                    {
                        return size > referenceSize || Accuracy.EqualLengths(size, referenceSize);
                    }
            }

            return false;
        }

        /// <summary>
        /// Runs only on the call with first set. It then groups the seed and the other bodies by
        /// mesh state, scanning all of them once for each MelmedexMeshState value.
        /// </summary>
        private void FindAllBodiesMeshState(INominalBody seedNomBody, SearchInfo searchInfo,
            ICollection<IInferredRelation> relations, bool first)
        {
            if (first == false)
            {
                return;
            }

            foreach (MelmedexMeshState state in Enum.GetValues(typeof(MelmedexMeshState)))
            {
                var friends = new List<INominalBody>();

                foreach (var otherBody in
                    Walk.Over<INominalBody>(
                        CollectionHelper.Collection<INominalBody>(seedNomBody),
                        searchInfo.OtherBodies))
                {
                    // A body with no analysis mesh aspect, no mesh body or an empty mesh counts as
                    // Undefined, so the Undefined group also gathers unmeshed bodies.
                    var bodyState = MelmedexMeshState.Undefined;
                    // Only the first IAnalysisMeshAspect child of the master is read; the
                    // null-conditional keeps a missing aspect from throwing.
                    var analysisMeshAspect = Occurrence.GetMaster(otherBody).GetChildren<IAnalysisMeshAspect>().FirstOrDefault();
                    var bodyMesh = analysisMeshAspect?.MeshBody;
                    if ((bodyMesh != null) && !bodyMesh.IsEmpty)
                    {
                        bodyState = bodyMesh.MeshState;
                    }

                    if (bodyState == state)
                    {
                        friends.Add(otherBody);
                    }
                }

                // Each state with at least one body gets its own relation with a null seed, so one
                // call can add several relations.
                if (friends.Count > 0)
                {
                    relations.Add(new MeshBodyMeshStateRelation(null, friends, state, searchInfo));
                }
            }
        }

        /// <summary>
        /// Relations for sweepable bodies
        /// </summary>
        private void FindAllSweepableBodies(INominalBody seedNomBody, SearchInfo searchInfo,
            ICollection<IInferredRelation> relations, bool first)
        {
            // Runs only on the call with first set, and otherwise adds nothing.
            if (first == false)
            {
                return;
            }

            var nomBody = Occurrence.GetMaster(seedNomBody);

            // Without a definition and document on the seed's master there are no analysis mesh
            // inputs to ask, so nothing is added.
            if (nomBody.Definition == null ||
                nomBody.Definition.Document == null)
            {
                return;
            }

            // The inputs are taken from the seed master's document and used to judge every
            // candidate, the other bodies included.
            var analysisMeshInputs = AnalysisMeshDataContainer.GetInputs(nomBody.Definition.Document);

            if (analysisMeshInputs == null)
            {
                return;
            }

            var friends = new List<INominalBody>();

            foreach (var otherBody in
                        Walk.Over<INominalBody>(
                            CollectionHelper.Collection(seedNomBody),
                            searchInfo.OtherBodies))
            {
                var bodyState = MelmedexMeshState.Undefined;
                var analysisMeshAspect = Occurrence.GetMaster(otherBody).GetChildren<IAnalysisMeshAspect>().FirstOrDefault();
                var bodyMesh = analysisMeshAspect?.MeshBody;
                if ((bodyMesh != null) && !bodyMesh.IsEmpty)
                {
                    bodyState = bodyMesh.MeshState;
                }

                // A body qualifies only when it has no non-empty mesh or its mesh state is
                // Undefined, and the inputs call it sweepable. Meshed bodies are skipped even if
                // sweepable.
                if (bodyState == MelmedexMeshState.Undefined &&
                    analysisMeshInputs.IsBodySweepable(otherBody))
                {
                    friends.Add(otherBody);
                }
            }

            if (friends.Count > 0)
            {
                // A relation is added when at least one body qualifies, and it may hold the seed
                // itself.
                relations.Add(new MeshBodySweepableRelation(
                    seedNomBody, friends, searchInfo, false));
            }
        }

        #endregion // Body Size Relation

        #region Same Length Relation

        /// <summary>
        /// Given a seed.
        /// Find all edges of the same length matching a given criteria.
        /// Create a relation if there are 2 or more matched body (including the seed edge)
        /// </summary>
        public static IInferredRelation CreateSameLengthRelation(SearchInfo info,
                 INominalEdge seed = null, double length = 0.0, SizeComparison comparison = SizeComparison.Equal)
        {
            var subInfo = new SearchInfo(info);

            if (seed != null)
            {
                subInfo.Seed = new List<IEvaluation> { seed };
            }

            // Candidates are the edges of each searched body. With a live seed the reference is
            // the seed's current length and the seed is excluded; with no seed or a deleted seed
            // the length argument is used.
            var sc = new SearchCriteria<INominalEdge>(
                subInfo,
                body => { return body.Edges; }, otherEdge =>
                {
                    bool sameWithinTolerance;
                    bool smaller;

                    if (seed == null || seed.IsDeleted)
                    {
                        // Seed edge has become obsolete
                        sameWithinTolerance = EqualLengthsWithinTolerance(otherEdge.ModelerEdge.Length, length);
                        // smaller is strict, so an edge within tolerance is handled by
                        // sameWithinTolerance rather than by the ordered cases.
                        smaller = otherEdge.ModelerEdge.Length < length;
                    }
                    else
                    {
                        if (seed == otherEdge)
                        {
                            return false;
                        }

                        sameWithinTolerance = EqualLengthsWithinTolerance(otherEdge.ModelerEdge.Length, seed.ModelerEdge.Length);
                        smaller = otherEdge.ModelerEdge.Length < seed.ModelerEdge.Length;
                    }


                    if (!sameWithinTolerance)
                    {
                        // An edge outside tolerance still passes when it is shorter under
                        // SmallerOrEqual or not shorter under LargerOrEqual. Example: reference
                        // 10.0 and edge 8.0 passes SmallerOrEqual and fails Equal and
                        // LargerOrEqual.
                        if (!(smaller && comparison == SizeComparison.SmallerOrEqual) &&
                             !(!smaller && comparison == SizeComparison.LargerOrEqual))
                        {
                            return false;
                        }
                    }

                    return true;
                }, false);

            var nomEdges = sc.ExecuteFind(null);

            if (nomEdges.Any())
            {
                // The relation keeps sc and subInfo, priority 99, and a seed that may be null.
                return new EdgeInferredRelation(EdgeInferredRelation.RelationType.SameLengthEdges,
                    seed, nomEdges, sc, subInfo, 99); // Current priority is 99

            }

            return null;
        }

        /// <summary>
        /// Find all edges of the same length as the given seed edge.
        /// Create a relation if there are 2 or more matched body (including the seed edge)
        /// </summary>
        public static void FindSameLengthEdges(
            INominalEdge seedNomEdge, SearchInfo searchInfo,
            ICollection<IInferredRelation> relations)
        {
            // The length 0.0 is only the reference if the seed is null or deleted; a live seed's
            // own length is used otherwise.
            var relation = CreateSameLengthRelation(searchInfo, seedNomEdge, 0.0);

            if (relation != null)
            {
                relations.Add(relation);
            }
        }

        // Update the same length edge relation.
        internal void UpdateSameLengthEdgesRelation(EdgeInferredRelation relation, double length, SearchInfo searchInfo)
        {
            // Only tolerant equality with length is applied; the relation's original comparison
            // plays no part here.
            ICollection<IEvaluation> friends = new List<IEvaluation>();

            // relation.Seed must be an INominalEdge, because WalkAllOtherEdges reads its Parent.
            // The seed itself is not yielded, so it is not re-added as a friend.
            foreach (var nomEdge in WalkAllOtherEdges(relation.Seed as INominalEdge, searchInfo))
            {
                if (EqualLengthsWithinTolerance(nomEdge.ModelerEdge.Length, length))
                {
                    friends.Add(nomEdge);
                }
            }

            relation.ReplaceFriends(friends);
        }

        #endregion // Same Length Relation

        #region Same Length and Orientation Edge Relation

        /// <summary>
        /// Given a seed.
        /// Find all edges of the same length and orientation matching a given criteria.
        /// Create a relation if there are 2 or more matched body (including the seed edge)
        /// </summary>
        public static IInferredRelation CreateSameLengthSameOrientationRelation(
            SearchInfo info, INominalEdge seed = null, double? length = null,
            Direction? direction = null, SizeComparison comparison = SizeComparison.Equal)
        {
            var subInfo = new SearchInfo(info);

            if (seed != null)
            {
                // A seed whose curve is not a line gives null at once, before any search.
                if (seed.ModelerEdge.GetCurve<ILine>() == null)
                {
                    // We only deal with edges with a line curve.
                    return null;
                }

                subInfo.Seed = new List<IEvaluation> { seed };
            }
            else
            {
                // Without a seed both length and direction are needed, since neither can be read
                // from an edge.
                if (length == null ||
                    direction == null)
                {
                    return null;
                }
            }

            var sc = new SearchCriteria<INominalEdge>(
                subInfo,
                body => { return body.Edges; }, otherEdge =>
                {
                    // Only edges whose curve is a line can have a comparable direction, so other
                    // edges are rejected first.
                    var otherModelerLine = otherEdge.ModelerEdge.GetCurve<ILine>();

                    if (otherModelerLine == null)
                    {
                        return false;
                    }

                    bool sameWithinTolerance;
                    bool smaller;

                    if (seed == null || seed.IsDeleted)
                    {
                        // When a given seed has since been deleted, length is usually still null,
                        // and then every candidate fails.
                        if (length == null)
                        {
                            return false;
                        }

                        sameWithinTolerance = EqualLengthsWithinTolerance(otherEdge.ModelerEdge.Length, length.Value);
                        smaller = otherEdge.ModelerEdge.Length < length.Value;
                    }
                    else
                    {
                        if (seed == otherEdge)
                        {
                            return false;
                        }

                        var seedModelerLine = seed.ModelerEdge.GetCurve<ILine>();

                        // The seed's direction is written into the captured direction parameter on
                        // each evaluation, so the value read in the check below always matches the
                        // seed's current line.
                        direction = seedModelerLine.Direction;

                        sameWithinTolerance = EqualLengthsWithinTolerance(otherEdge.ModelerEdge.Length, seed.ModelerEdge.Length);
                        smaller = otherEdge.ModelerEdge.Length < seed.ModelerEdge.Length;
                    }

                    // An edge must be parallel to the reference direction before the length test
                    // decides.
                    if (direction == null ||
                        !otherModelerLine.Direction.IsParallelTo(direction.Value))
                    {
                        return false;
                    }

                    // The length test works as in CreateSameLengthRelation: within tolerance, or
                    // shorter under SmallerOrEqual, or not shorter under LargerOrEqual.
                    if (!sameWithinTolerance)
                    {
                        if (!(smaller && comparison == SizeComparison.SmallerOrEqual) &&
                             !(!smaller && comparison == SizeComparison.LargerOrEqual))
                        {
                            return false;
                        }
                    }

                    return true;
                }, false);

            var nomEdges = sc.ExecuteFind(null);

            if (nomEdges.Any())
            {
                return new EdgeInferredRelation(EdgeInferredRelation.RelationType.SameLengthEdgesWithSameOrientation,
                    seed, nomEdges, sc, subInfo, 99); // Current priority is 99
            }

            return null;
        }

        /// <summary>
        /// Given a seed.
        /// Find all edges of the same length and orientation as the seed edge.
        /// Create a relation if there are 2 or more matched body (including the seed edge)
        /// </summary>
        public static void FindSameLengthEdgesWithSameOrientation(
            INominalEdge seedNomEdge, SearchInfo searchInfo,
            ICollection<IInferredRelation> relations)
        {
            // Only the seed is given, so length and direction come from the seed's own line during
            // the search.
            var relation = CreateSameLengthSameOrientationRelation(searchInfo, seedNomEdge);

            if (relation != null)
            {
                relations.Add(relation);
            }
        }

        // Update the same length, same orientation edge relation.
        internal void UpdateSameLengthEdgesWithSameOrientationRelation(
            EdgeInferredRelation relation, double length, SearchInfo searchInfo)
        {
            ICollection<IEvaluation> friends = new List<IEvaluation>();

            INominalEdge seedNomEdge = relation.Seed as INominalEdge;

            // A missing or dead seed returns without calling ReplaceFriends, so the relation keeps
            // its previous friends.
            if (seedNomEdge == null || !NominalHelper.IsAlive(seedNomEdge))
            {
                return;
            }

            var seedModelerEdge = seedNomEdge.ModelerEdge;

            var unitLine = seedModelerEdge.GetCurve<ILine>();

            // A seed that is no longer a line also leaves the friends unchanged, since there is no
            // direction to compare.
            if (unitLine == null)
            {
                return;
            }

            foreach (var nomEdge in WalkAllOtherEdges(seedNomEdge, searchInfo))
            {
                var modelerEdge = nomEdge.ModelerEdge;

                var otherUnitLine = modelerEdge.GetCurve<ILine>();

                // A friend must be a line within tolerance of length and parallel to the seed's
                // current direction; the comparison mode is not used.
                if (otherUnitLine != null &&
                    EqualLengthsWithinTolerance(nomEdge.ModelerEdge.Length, length))
                {
                    if (unitLine.Direction.IsParallelTo(otherUnitLine.Direction))
                    {
                        friends.Add(nomEdge);
                    }
                }
            }

            relation.ReplaceFriends(friends);
        }

        #endregion // Same Length and Orientation Edge Relation

        #region Useful code

        // Walks over all edeges of the given nominal edge's nominal body including
        // the given seed edge with the option of excluding it.
        // Then walks over all edges of all other bodies as specified by the given search info.
        private static IEnumerable<INominalEdge> WalkAllOtherEdges(INominalEdge seedNomEdge,
            SearchInfo searchInfo, bool includeSeed = false)
        {
            // Yields the edges of the seed's parent body first, skipping the seed unless
            // includeSeed is set. The iterator is lazy, so nothing is read until the caller
            // enumerates.
            foreach (var nomEdge in seedNomEdge.Parent.Edges)
            {
                if (nomEdge != seedNomEdge || includeSeed)
                {
                    yield return nomEdge;
                }
            }

            // With a null searchInfo, only the parent body's edges are produced.
            if (searchInfo != null)
            {
                foreach (var otherNomBody in searchInfo.OtherBodies)
                {
                    foreach (var otherNomEdge in otherNomBody.Edges)
                    {
                        yield return otherNomEdge;
                    }
                }
            }
        }

        // Walks over all edges of the given nominal body.
        // Then walks over all edges of all other bodies as specified by the given search info.
        private static IEnumerable<INominalEdge> WalkAllOtherEdges(INominalBody seedNomBody,
            SearchInfo searchInfo)
        {
            // Unlike the edge overload, this one reads searchInfo.OtherBodies without a null
            // check, so searchInfo must not be null.
            foreach (var nomEdge in seedNomBody.Edges)
            {
                yield return nomEdge;
            }

            foreach (var otherNomBody in searchInfo.OtherBodies)
            {
                foreach (var otherNomEdge in otherNomBody.Edges)
                {
                    yield return otherNomEdge;
                }
            }
        }

        #endregion // Useful code

    }
}

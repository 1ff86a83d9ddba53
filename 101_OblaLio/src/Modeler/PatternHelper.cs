/*
 * Replicates a set of faces of a solid body under a list of transforms, and returns for each
 * transform a list of the resulting faces aligned by index with the input faces. PatternFaces
 * splits the input into adjacency-connected groups and passes each to DoPatternFaces. That method
 * strips attached fillet rounds, copies the faces into a separate template body and extends its
 * open (laminar) edges. For every non-seed transform it then copies, moves and fuses that template
 * into the body and trims tool and target faces. Trackers record splits and deletions so that
 * results can be remapped to surviving faces. The stripped rounds are then blended back onto the
 * copies.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Holds no fields: every member is static, so all state travels through arguments, trackers
    /// and the modeler body itself.
    /// </summary>
    public static class PatternHelper
    {
        #region PatternFaces(body, faces, transforms, seedIndex, tracker)
        /// <summary>
        /// Convenience overload that forwards with bPatternFacesConnected set to true, so extra
        /// fragments are not appended and tool components lacking the include face are trimmed
        /// away.
        /// </summary>
        public static IList<IList<IFace>> PatternFaces(ISolidBody body, IList<IFace> faces,
            IList<Matrix> transforms, int seedIndex, ITracker tracker)
        {
            return PatternFaces(body, faces, transforms, seedIndex, true, tracker);
        }

        /// <summary>
        /// Result shape: one list per transform, each starting as faces.Count nulls, filled by
        /// original face index, and longer than faces.Count only when bPatternFacesConnected is
        /// false. A transform whose slots all end up null is itself replaced by null. body, faces
        /// and transforms must be non-null.
        /// </summary>
        public static IList<IList<IFace>> PatternFaces(ISolidBody body, IList<IFace> faces,
            IList<Matrix> transforms, int seedIndex, bool bPatternFacesConnected, ITracker tracker)
        {
            Argument.IsNotNull("body", body);
            Argument.IsNotNull("faces", faces);
            Argument.IsNotNull("transforms", transforms);

            // Slots are pre-filled with null so that per-group results can be scattered back into
            // the positions of the caller's faces list, whatever order the groups come out in.
            IList<IList<IFace>> results = new List<IList<IFace>>();
            foreach (Matrix transform in transforms)
            {
                List<IFace> list = new List<IFace>();
                foreach (IFace face in faces)
                {
                    list.Add(null);
                }
                results.Add(list);
            }

            // Each group is patterned separately against the same body, so the body changes
            // between groups.
            ICollection<ICollection<IFace>> connectedFaceGroups = GetConnectedFaceGroups(faces);
            foreach (ICollection<IFace> connectedFaces in connectedFaceGroups)
            {
                // Patterning an earlier group edits the shared body, so faces of a later group may
                // already be deleted by the time their turn comes.
                List<IFace> nonDeletedTagetFacesInConnectedGroup = new List<IFace>();
                foreach (IFace face in connectedFaces)
                {
                    if (!face.IsDeleted)
                    {
                        nonDeletedTagetFacesInConnectedGroup.Add(face);
                    }
                }
                // thisForest is indexed by transform; within one transform, position i corresponds
                // to position i of the non-deleted group list, and any extra entries past that are
                // appended fragments.
                IList<IList<IFace>> thisForest = DoPatternFaces(body, nonDeletedTagetFacesInConnectedGroup, transforms, seedIndex, bPatternFacesConnected, tracker);
                for (int iTransform = 0; iTransform < thisForest.Count; iTransform++)
                {
                    if (thisForest[iTransform] != null)
                    {
                        int iFace = 0;
                        // Only positions present in all three lists are scattered. Example: a
                        // group of 3 faces, a forest entry of 5 and a result list of 10 give end =
                        // 3, and the remaining 2 forest entries are handled below.
                        int end = Math.Min(Math.Min(thisForest[iTransform].Count, results[iTransform].Count), nonDeletedTagetFacesInConnectedGroup.Count);
                        for (; iFace < end; iFace++)
                            results[iTransform][faces.IndexOf(nonDeletedTagetFacesInConnectedGroup[iFace])] = thisForest[iTransform][iFace];
                        // In unconnected mode the extra fragments beyond the aligned part are
                        // appended after the fixed slots instead of being dropped.
                        if (!bPatternFacesConnected)
                        {
                            for (int i = end; i < thisForest[iTransform].Count; i++)
                                results[iTransform].Add(thisForest[iTransform][i]);
                        }
                    }
                }
            }

            // Final cleanup pass: faces recorded earlier may have been deleted by the fusions of
            // later groups, so such entries become null, and a transform with no live face left
            // collapses to null.
            for (int iTransform = 0; iTransform < results.Count; iTransform++)
            {
                bool allNull = true;
                for (int iFace = 0; iFace < results[iTransform].Count; iFace++)
                {
                    if (results[iTransform][iFace] != null && results[iTransform][iFace].IsDeleted)
                        results[iTransform][iFace] = null;
                    if (results[iTransform][iFace] != null)
                        allNull = false;
                }
                if (allNull)
                    results[iTransform] = null;
            }
            return results;
        }

        /// <summary>
        /// True only for a fillet face whose two spring fins are both found and where at least one
        /// face reached through the next fin on a spring edge lies outside the given set, i.e. the
        /// fillet is not enclosed by the set on both legs.
        /// </summary>
        private static bool IsOuterFilletFace(IList<IFace> faces, IFace face)
        {
            FilletFace filletFace;
            IFin fin1;
            IFin fin2;
            if (FilletFace.GetFilletFace(face, out filletFace) && FilletFace.TryFindSpringFins(face, filletFace.Info, out fin1, out fin2) && fin1 != null && fin2 != null)
            {
                IFace adj1 = fin1.Edge.GetNextFin(fin1).Face;
                if (!faces.Contains(adj1))
                    return true;
                IFace adj2 = fin2.Edge.GetNextFin(fin2).Face;
                if (!faces.Contains(adj2))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Patterns the given faces as one group: no connectivity split, no deleted-face filtering
        /// and no final null cleanup, so the caller supplies a connected set.
        /// </summary>
        public static IList<IList<IFace>> PatternConnectedFaces(ISolidBody body, IList<IFace> faces,
            IList<Matrix> transforms, int seedIndex, ITracker tracker)
        {
            return DoPatternFaces(body, faces, transforms, seedIndex, true, tracker);
        }

        /// <summary>
        /// Returns the shared empty list when there are no transforms, before seedIndex is
        /// range-checked. Otherwise it throws ArgumentOutOfRangeException for a bad seedIndex and
        /// ArgumentException if any face belongs to another body.
        /// </summary>
        public static IList<IList<IFace>> DoPatternFaces(ISolidBody body, IList<IFace> faces,
            IList<Matrix> transforms, int seedIndex, bool bPatternFacesConnected, ITracker tracker)
        {
            int transformCount = transforms.Count;
            if (transformCount == 0)
                return OblaLio.Collections.EmptyList<IList<IFace>>.Default;
            if (seedIndex < 0 || seedIndex >= transformCount)
                throw new ArgumentOutOfRangeException("seedIndex");

            foreach (IFace face in faces)
            {
                if (!ReferenceEquals(face.Body, body))
                    throw new ArgumentException("Faces must belong to the specified body.", "faces");
            }
            // Depression and protrusion classification is taken on the full set, before the fillet
            // filter below removes any faces.
            bool isDepression = GeometryHelper.IsDepression(faces);
            bool isProtrusion = GeometryHelper.IsProtrusion(faces);

            // special case outer fillet faces
            //   only when both edges (that are along the "legs" of a cylindrical fillet) have
            //      matches in the original set
            //   depressions and protrusions do not have to follow this rule
            //      or we cannot remove the round
            faces = ListHelper.Filter(faces, delegate(IFace face)
            {
                // The filter drops outer fillet faces outright. It keeps a fillet face whose
                // spring neighbours are both in the set. It also drops a fillet face that touches
                // an outer fillet face along edges other than its own spring edges. Non-fillet
                // faces always pass.
                if (IsOuterFilletFace(faces, face))
                    return false;
                FilletFace filletFace;
                IFin fin1;
                IFin fin2;
                if (FilletFace.GetFilletFace(face, out filletFace) && FilletFace.TryFindSpringFins(face, filletFace.Info, out fin1, out fin2) && fin1 != null && fin2 != null)
                {
                    IEdge edge1 = fin1.Edge;
                    IEdge edge2 = fin2.Edge;
                    IFace adj1 = edge1.GetNextFin(fin1).Face;
                    IFace adj2 = edge2.GetNextFin(fin2).Face;
                    if (faces.Contains(adj1) && faces.Contains(adj2))
                        return true;
                    foreach (IFace adjFace in face.AdjacentFaces)
                    {
                        if (IsOuterFilletFace(faces, adjFace))
                        {
                            ICollection<IEdge> commonEdges = face.GetCommonEdges(adjFace);
                            if (!commonEdges.Contains(edge1) && !commonEdges.Contains(edge2))
                                return false;
                        }
                    }
                }
                return true;
            });

            // Everything was filtered out: each transform gets an empty list rather than null,
            // which callers can tell apart from a failed transform.
            if (faces.Count == 0)
            {
                IList<IFace>[] results0 = new IList<IFace>[transformCount];
                for (int iResult = 0; iResult < transformCount; iResult++)
                    results0[iResult] = OblaLio.Collections.EmptyList<IFace>.Default;
                return results0;
            }

            ICollection<IFace> attachmentRoundFaces;
            // The returned list is indexed like faces, one RoundData per face; the out collection
            // holds the external fillet faces to strip before copying.
            IList<RoundData> attachmentRounds = GetAttachmentRounds(faces, out attachmentRoundFaces); // untrimmed rounds

            // copy w/o rounds
            CopyTracker preCopyTracker = new CopyTracker(TrackerOptions.TrackFaces);
            // The template body is disposed when this block ends, after all copies have been made
            // from it.
            using (ISolidBody preCopy = CopyFacesWithoutRounds(body, faces, attachmentRoundFaces, preCopyTracker))
            {
                // A null template means that the rounds could not be removed, a face was lost, or
                // the copy failed. The seed slot then keeps the filtered faces and every other
                // transform reports null.
                if (preCopy == null)
                {
                    IList<IFace>[] results = new IList<IFace>[transformCount];
                    for (int iResult = 0; iResult < transformCount; iResult++)
                        results[iResult] = iResult == seedIndex ? faces : null;
                    return results;
                }

                // The tracker maps each body face to its face in the template, so includeFaces
                // lines up index for index with faces.
                IList<IFace> includeFaces = ListHelper.ConvertAll(faces, delegate(IFace face) { return preCopyTracker.GetNewFace(face); });
                // The include face and its points identify, after each fusion, which part of the
                // copied template is the real feature and which is surplus.
                IFace includeFace = GetIncludeFace(preCopy);
                Point3D includePoint = GetMidPoint(includeFace);
                ICollection<Point3D> moreIncludePoints = GetMoreIncludePoints(includeFace);
                bool extended = false;
                // This extension only succeeds on the ACIS modeler; on any other modeler, or when
                // it fails, the laminar edges are extended generically below.
                if (isProtrusion || isDepression)
                    extended = ExtendProtrusionOrDepression(preCopy, isProtrusion, isDepression);
                if (!extended)
                {
                    // Laminar extension is capped at the diameter of the target body's bounding
                    // box, so TryExtendBody skips factors whose length would exceed it.
                    Box box = body.GetBoundingBox(Matrix.Identity);
                    double maxExtension = box.Diameter;
                    // An extension attempt is accepted only if none of the template counterparts
                    // of the caller's faces was deleted by it.
                    ExtendLaminarEdges(preCopy, includeFace, includePoint, maxExtension, delegate(ISolidBody test)
                    {
                        foreach (IFace includeFace1 in includeFaces)
                        {
                            if (includeFace1.IsDeleted)
                                return false;
                        }
                        return true;
                    });
                }

                // replication
                IList<IList<IFace>> features;
                // features receives one entry per transform; the boolean result carries no further
                // information to this caller.
                bool success = DoPatternFacesImp(faces, body, preCopy, transforms, transformCount, seedIndex, includeFace, includePoint, moreIncludePoints, includeFaces, tracker, attachmentRounds, bPatternFacesConnected, out features);
                return features;
            }
        }

        /// <summary>
        /// Runs the replication for every transform under one tracker block. A transform that
        /// throws ModelerException gets null while the others continue. Afterwards faces are
        /// remapped to survivors and the rounds are reapplied.
        /// </summary>
        private static bool DoPatternFacesImp(IList<IFace> faces, ISolidBody body, ISolidBody templateBody, IList<Matrix> transforms, int nTransforms, int seedIndex, IFace includeFace, Point3D includePoint, ICollection<Point3D> moreIncludePoints, IList<IFace> templateFaces,
            ITracker tracker, IList<RoundData> attachmentRounds, bool bPatternFaceConnected, out IList<IList<IFace>> patternedFaces)
        {
            using (new TrackerBlock(tracker))
            {
                // A split tracker is needed only when some round names a specific substrate face,
                // because ApplyRounds must then map face fragments back to their originals.
                SplitTracker splitTracker = null;
                foreach (RoundData roundData in attachmentRounds)
                {
                    if (roundData.SubstrateFace != null)
                    {
                        splitTracker = new SplitTracker(TrackerOptions.TrackFaces);
                        break;
                    }
                }
                // memberFaceTracker gathers every result face so that later splits and deletions
                // among them can be resolved into survivors.
                MemberFaceTracker memberFaceTracker = new MemberFaceTracker();
                CompoundTracker tracker2 = new CompoundTracker(new ITracker[] { tracker, splitTracker, memberFaceTracker });

                // Copies are made from the seed placement, so each step applies the inverse of the
                // seed first. Example: seed translated +5 in x and target +12 gives transforms[i]
                // * seedTrans, a net move of +7.
                Matrix seedTrans = transforms[seedIndex].Inverse;

                IList<IFace>[] results = new IList<IFace>[nTransforms];
                for (int iTransform = 0; iTransform < nTransforms; iTransform++)
                {
                    try
                    {
                        // Earlier fusions can delete or consume faces in the list, so it is
                        // re-filtered on every transform.
                        faces = ListHelper.Filter(faces, delegate(IFace face) { return face != null && !face.IsDeleted; }); // pattern faces as much as possible, not just forest
                        // The seed slot gets the caller's own faces; only the other slots are
                        // produced by copy, transform and fuse.
                        results[iTransform] = iTransform == seedIndex ? faces : DoCopyTransformFaces(body, faces, templateBody, templateFaces, includeFace, includePoint, moreIncludePoints, transforms[iTransform] * seedTrans, bPatternFaceConnected, tracker2);
                        // presently we return all of the faces, not just a forest, but those satisfy the rule of not to model a copy within its parent body without gap.

                        if (results[iTransform] != null)
                            memberFaceTracker.AddFaces(results[iTransform]);
                    }
                    catch (ModelerException)
                    {
                        // Only this transform is marked as failed; the loop carries on with the
                        // remaining transforms.
                        results[iTransform] = null;
                    }
                }
                ReplaceFacesWithSurvivors(results, GetSurvivorTable(memberFaceTracker)); // fillet faces from blend of split faces may have been consumed by subsequent transform, so feature faces need to be mapped to those
                // Rounds are reapplied only when their count matches the seed result's count,
                // which keeps the per-index RoundData aligned with the face lists. An empty round
                // list, or a seed that lost a face, skips this step.
                if (attachmentRounds.Count == results[seedIndex].Count)
                    ApplyRounds(body, results, seedIndex, attachmentRounds, splitTracker, tracker); // split faces no longer survive directly from copy/transform because their structure changes
                patternedFaces = results;
                return true;
            }
        }

        /// <summary>
        /// Partitions faces into groups connected through shared adjacency, restricted to the given
        /// set. Each face lands in exactly one group, and an empty input returns the shared empty
        /// collection.
        /// </summary>
        private static ICollection<ICollection<IFace>> GetConnectedFaceGroups(ICollection<IFace> faces)
        {
            if (faces.Count == 0)
                return OblaLio.Collections.EmptyCollection<ICollection<IFace>>.Default;
            ICollection<ICollection<IFace>> groups = new List<ICollection<IFace>>();
            Set<IFace> facesToProcess = new Set<IFace>(faces);
            while (facesToProcess.Count > 0)
            {
                IFace faceToStart = CollectionHelper.GetFirstMember(facesToProcess);
                Set<IFace> connectedFaces = new Set<IFace>();
                connectedFaces.Add(faceToStart);
                facesToProcess.Remove(faceToStart);
                ProcessAdjacentFaces(faceToStart, connectedFaces, facesToProcess);
                groups.Add(connectedFaces);
            }
            return groups;
        }

        /// <summary>
        /// Depth-first flood fill. A face is removed from facesToProcess before recursing, so no
        /// face is visited twice, and the recursion depth can grow to the size of the group.
        /// </summary>
        private static void ProcessAdjacentFaces(IFace seedFace, Set<IFace> adjacentFaces, Set<IFace> facesToProcess)
        {
            foreach (IFace adjacentFace in seedFace.AdjacentFaces)
            {
                if (facesToProcess.Contains(adjacentFace))
                {
                    adjacentFaces.Add(adjacentFace);
                    facesToProcess.Remove(adjacentFace);
                    ProcessAdjacentFaces(adjacentFace, adjacentFaces, facesToProcess);
                }
            }
        }

        #region CopyFacesWithoutRounds(body, faces, rounds, copyTracker)
        /// <summary>
        /// Rounds are deleted from the body inside a transaction that is left without Commit. The
        /// face copy taken inside it is then copied again outside it, and that second copy is
        /// returned. copyTracker receives pairs of original body face and final copy face. Null is
        /// returned if round deletion yields no attachment edges, a target face disappears, or the
        /// copy fails.
        /// </summary>
        private static ISolidBody CopyFacesWithoutRounds(ISolidBody body, ICollection<IFace> faces, ICollection<IFace> rounds,
    ICopyFaceTracker copyTracker)
        {
            CopyTracker bodyCopyTracker = new CopyTracker(TrackerOptions.TrackFaces);
            ISolidBody preCopy = null;
            using (new ModelerTransaction())
            {
                ICollection<IEdge> survivingEdges = null;
                ICollection<ITopology> deletedTopology = null;
                if (rounds.Count != 0)
                {
                    // DeleteFilletFaces reports, per face, the edges the removed fillets were
                    // attached to; no entries means the rounds could not be removed as required.
                    OblaLio.Collections.IMultiValueDictionary<IFace, IEdge> attachmentEdges = ((IBodyWithFacesInternal)body).DeleteFilletFaces(rounds, null, null, null, out survivingEdges, false, out deletedTopology);
                    if (attachmentEdges == null || attachmentEdges.KeyCount == 0)
                        return null;
                }

                foreach (IFace face in faces)
                {
                    if (face.IsDeleted)
                        return null;
                }
                using (new SetPartition(Partition.NotUndoable)) // otherwise, tracker callbacks happen for memo that no longer exists
                    preCopy = ((ISolidBodyInternal)body).CopyFaces(faces, bodyCopyTracker);
                if (preCopy == null)
                    return null;
            }
            using (preCopy)
            {
                CopyTracker tempCopyTracker = new CopyTracker(TrackerOptions.TrackFaces);
                // The pairs reported below are composed through both trackers: final copy face to
                // intermediate copy face, then intermediate copy face to original body face.
                ISolidBody tempCopy = preCopy.Copy(tempCopyTracker);
                foreach (IFace copyFace in ((IBodyWithFacesInternal)tempCopy).Faces)
                {
                    copyTracker.OnCopyFace(bodyCopyTracker.GetOldFace(tempCopyTracker.GetOldFace(copyFace)), copyFace);
                    // old body face to copy face, not preCopy, which just prepares for next copy
                }
                return tempCopy;
            }
        }
        #endregion

        #region ApplyRounds(body, features, seedIndex, attachmentRounds, tracker)
        /// <summary>
        /// For each face index with a round, this gathers the boundary edges of that face's copy in
        /// every non-seed transform into one BlendDetails. All blends go to a single BlendEdges
        /// call, and then dead faces are replaced by their survivors.
        /// </summary>
        private static void ApplyRounds(ISolidBody body, IList<IList<IFace>> features, int seedIndex,
            IList<RoundData> attachmentRounds, SplitTracker targetTracker, ITracker tracker)
        {
            int faceCount = features[seedIndex].Count;
            LazyList<IBlendDetails> blendDetailsSet = new LazyList<IBlendDetails>();
            for (int iFace = 0; iFace < faceCount; iFace++) // face index can identify substrates for group pattern
            {
                // A zero Radius is the default RoundData, meaning no round was found for this face
                // index.
                if (attachmentRounds[iFace].Radius != 0)
                {
                    List<IEdge> edges = new List<IEdge>();
                    for (int iTransform = 0; iTransform < features.Count; iTransform++)
                    {
                        if (iTransform == seedIndex || features[iTransform] == null)
                            continue;

                        // Face index iFace matches between features lists and attachmentRounds
                        // because both are aligned with the seed faces.
                        IFace face = features[iTransform][iFace];
                        if (face == null)
                            continue;

                        bool pass = false;
                        List<IEdge> aboveFaceEdges = new List<IEdge>();
                        foreach (IEdge edge in face.Edges)
                        {
                            // Only edges whose neighbour lies outside this transform's feature are
                            // candidates, since the round sat where the feature met the rest of
                            // the body.
                            IFace aboveFace = face.GetAdjacentFace(edge);
                            if (!features[iTransform].Contains(aboveFace))
                            {
                                aboveFaceEdges.Add(edge);

                                IFace belowFace;
                                // After splits, the neighbour may be a fragment; mapping it to its
                                // original lets it be compared with the recorded substrate face.
                                if (targetTracker != null && targetTracker.FaceFragmentToOriginal.TryGetValue(aboveFace, out belowFace))
                                    aboveFace = belowFace;

                                IFace substrateFace = attachmentRounds[iFace].SubstrateFace;
                                // A null substrate accepts any outside edge; otherwise only edges
                                // against the recorded substrate qualify.
                                if (substrateFace == null || ReferenceEquals(substrateFace, aboveFace))
                                {
                                    edges.Add(edge);
                                    pass = true;
                                }
                            }
                        }
                        // for rounded rectangular hole with one round removed and removing of a dummy face is not supported, store all 4 edges when substrate face does not match
                        // substrate face does not match due to lack of support of split manifold when removing round face yet
                        // may be removed when split manifold is supported
                        if (!pass)
                            edges.AddRange(aboveFaceEdges);
                    }
                    blendDetailsSet.Add(new BlendDetails(edges, attachmentRounds[iFace].Radius));
                }
            }

            if (blendDetailsSet.Count > 0)
            {
                MemberFaceTracker memberFaceTracker = new MemberFaceTracker(); // we want tracker data so that we can rebuild table to account for rounds
                for (int iTransform = 0; iTransform < features.Count; iTransform++)
                {
                    if (features[iTransform] != null)
                        memberFaceTracker.AddFaces(features[iTransform]);
                }

                CompoundTracker compoundTracker = new CompoundTracker(new ITracker[] { tracker, memberFaceTracker });
                ((IBodyWithFacesInternal)body).BlendEdges(blendDetailsSet.List, compoundTracker);
                ReplaceFacesWithSurvivors(features, GetSurvivorTable(memberFaceTracker));
            }
        }
        #endregion

        #region GetAttachmentRounds(faces)
        /// <summary>
        /// Public wrapper that discards the per-face radii and returns only the external fillet
        /// faces attached to the set's boundary.
        /// </summary>
        public static ICollection<IFace> GetAttachmentRoundFaces(IList<IFace> faces)
        {
            ICollection<IFace> attachmentRoundFaces;
            GetAttachmentRounds(faces, out attachmentRoundFaces);
            return attachmentRoundFaces;
        }

        /// <summary>
        /// Walks each boundary edge chain of the set and records, at the index of the inner face,
        /// the radius and substrate of the external fillet across each smooth boundary edge. Chains
        /// are then reconciled into one array indexed like faces.
        /// </summary>
        private static IList<RoundData> GetAttachmentRounds(IList<IFace> faces, out ICollection<IFace> attachmentRoundFaces)
        {
            attachmentRoundFaces = new Set<IFace>();
            List<RoundData[]> roundsSet = new List<RoundData[]>();
            foreach (IList<IEdge> chain in WalkBoundaryEdgeChains(faces))
            {
                RoundData[] rounds = new RoundData[faces.Count];
                roundsSet.Add(rounds);
                foreach (IEdge edge in chain)
                {
                    if (edge.IsSmooth)
                    {
                        IFace[] adjFaces = CollectionHelper.ToArray(edge.Faces);
                        if (adjFaces.Length == 2)
                        {
                            // Exactly one of the two faces is expected inside the set: if
                            // adjFaces[0] is inside, the external face is index 1, otherwise index
                            // 0.
                            int iExternalFace = faces.Contains(adjFaces[0]) ? 1 : 0;
                            IFace externalFace = adjFaces[iExternalFace];
                            FilletFace filletFace;
                            IFin fin1;
                            IFin fin2;
                            if (FilletFace.GetFilletFace(externalFace, out filletFace) && FilletFace.TryFindSpringFins(externalFace, filletFace.Info, out fin1, out fin2) && fin1 != null && fin2 != null)
                            {
                                int iInternalFace = 1 - iExternalFace;
                                IFace internalFace = adjFaces[iInternalFace];
                                IFace adj1 = fin1.Edge.GetNextFin(fin1).Face;
                                IFace adj2 = fin2.Edge.GetNextFin(fin2).Face;
                                // The fillet's spring neighbours are the inner face and the
                                // substrate, so the substrate is whichever neighbour is not the
                                // inner face.
                                IFace substrateFace = ReferenceEquals(adj1, internalFace) ? adj2 : adj1;
                                rounds[faces.IndexOf(internalFace)] = new RoundData(Math.Abs(filletFace.BlendRadius.SignedRadius), substrateFace);
                                attachmentRoundFaces.Add(externalFace);
                            }
                        }
                    }
                }
            }

            // With no boundary chains there is nothing to reconcile and the shared empty list is
            // returned.
            if (roundsSet.Count == 0)
                return OblaLio.Collections.EmptyList<RoundData>.Default;

            // handle multiple cases like for a checkerboard or sine/cos
            // keep attachmentRounds[0], only modify where != if actually find one or to be ambiguous
            for (int iFace = 0; iFace < faces.Count; iFace++) // face index can identify substrates for group pattern
            {
                bool matches = true;
                for (int iSet = 1; iSet < roundsSet.Count; iSet++)
                {
                    if (!Geometry.Accuracy.EqualLengths(roundsSet[0][iFace].Radius, roundsSet[iSet][iFace].Radius))
                    {
                        if (roundsSet[0][iFace].Radius == 0)
                            roundsSet[0][iFace] = roundsSet[iSet][iFace];
                        matches = false;
                        break;
                    }
                }
                if (matches)
                    roundsSet[0][iFace] = new RoundData(roundsSet[0][iFace].Radius, null);
            }
            return roundsSet[0];
        }

        /// <summary>
        /// Lazily yields each closed chain of boundary edges. The edges of a chain are marked as
        /// used only after the consumer asks for the next chain.
        /// </summary>
        private static IEnumerable<IList<IEdge>> WalkBoundaryEdgeChains(ICollection<IFace> faces)
        {
            Set<IEdge> chainedEdges = new Set<IEdge>();
            Set<IFace> insideFaces = new Set<IFace>(faces);
            int edgeCount = 0;
            ICollection<IEdge> boundaryEdges = PatternHelper.GetBoundaryEdges(faces);
            foreach (IEdge edge in boundaryEdges)
            {
                if (chainedEdges.Contains(edge))
                    continue;
                List<IEdge> chain = new List<IEdge>();
                // Every walk starts forward, leaving through the edge's end vertex, on the loop of
                // the edge's face inside the set.
                OrientedEdge currentOrientedEdge = new OrientedEdge(edge, false, GetInsideLoop(edge, insideFaces));
                do
                {
                    // Total steps across all chains are capped at the boundary edge count, so a
                    // walk that never returns to its start edge ends the whole enumeration instead
                    // of looping.
                    if (++edgeCount > boundaryEdges.Count)
                        yield break;
                    chain.Add(currentOrientedEdge.Edge);
                    OrientedEdge? nextBoundaryEdge = GetNextBoundaryEdge(currentOrientedEdge, boundaryEdges, insideFaces);
                    if (!nextBoundaryEdge.HasValue)
                        yield break;
                    currentOrientedEdge = nextBoundaryEdge.Value;
                } while (!ReferenceEquals(currentOrientedEdge.Edge, edge));
                // A chain is yielded only after the walk returns to its start edge; a walk that
                // ends early yields nothing more.
                yield return chain;
                chainedEdges.AddRange(chain);
                chain = null;
            }
        }

        /// <summary>
        /// Returns the loop of the edge on the first of its faces that lies inside the set, or null
        /// if none of them does.
        /// </summary>
        private static ILoop GetInsideLoop(IEdge edge, ICollection<IFace> insideFaces)
        {
            foreach (IFace face in edge.Faces)
            {
                if (insideFaces.Contains(face))
                    return edge.GetLoop(face);
            }
            return null;
        }

        /// <summary>
        /// Radius 0 means no round; a null SubstrateFace means the round is not tied to a
        /// particular neighbour face.
        /// </summary>
        private struct RoundData
        {
            public readonly double Radius;
            public readonly IFace SubstrateFace;

            public RoundData(double radius, IFace substrateFace)
            {
                this.Radius = radius;
                this.SubstrateFace = substrateFace;
            }
        }

        /// <summary>
        /// IsReversed picks the vertex the walk leaves through (start when reversed, end
        /// otherwise); Loop is the inside loop used to choose among branching edges.
        /// </summary>
        private struct OrientedEdge
        {
            public readonly IEdge Edge;
            public readonly bool IsReversed;
            public readonly ILoop Loop;

            public OrientedEdge(IEdge edge, bool isReversed, ILoop loop)
            {
                this.Edge = edge;
                this.IsReversed = isReversed;
                this.Loop = loop;
            }
        }

        /// <summary>
        /// Returns the boundary edge after the given one, or null to end the walk. A non-Arrowhead
        /// vertex type returns the same edge unchanged, which ends the caller's loop if it is the
        /// start edge and otherwise repeats it until the step cap is reached.
        /// </summary>
        private static OrientedEdge? GetNextBoundaryEdge(OrientedEdge orientedEdge,
            ICollection<IEdge> boundaryEdges, ICollection<IFace> insideFaces)
        {
            if (orientedEdge.Edge.VertexType != VertexType.Arrowhead)
                return orientedEdge;
            // Boundary edges meeting at the vertex the walk is leaving through.
            ICollection<IEdge> vertexEdges = CollectionHelper.Filter(orientedEdge.Edge.GetEdgesAtVertex(orientedEdge.IsReversed ? EdgeVertex.Start : EdgeVertex.End),
                delegate(IEdge edge) { return boundaryEdges.Contains(edge); });
            IEdge nextEdge;
            if (CollectionHelper.TryGetSingleMember(vertexEdges, out nextEdge))
            {
                // The next edge is reversed when it meets the current edge at its own end vertex,
                // so the walk then leaves it through its start.
                bool isReversed = nextEdge.GetEdgesAtVertex(EdgeVertex.End).Contains(orientedEdge.Edge);
                return new OrientedEdge(nextEdge, isReversed, GetInsideLoop(nextEdge, insideFaces));
            }

            // When several boundary edges meet at the vertex, the one on the same inside loop
            // continues the walk; if no candidate qualifies, the current edge is returned
            // unchanged.
            foreach (IEdge edge in vertexEdges)
            {
                ILoop loop = GetInsideLoop(edge, insideFaces);
                // this code is causing an error for a certain model file
                // oddly, it only appears when the correct model that is scaled is run vs the other model
                // to avoid crash, simply don't try to process this element
                if (!ReferenceEquals(loop.Face, orientedEdge.Loop.Face))
                {
                    return null;
                }
                if (ReferenceEquals(loop, orientedEdge.Loop))
                {
                    bool isReversed = edge.GetEdgesAtVertex(EdgeVertex.End).Contains(orientedEdge.Edge);
                    return new OrientedEdge(edge, isReversed, GetInsideLoop(edge, insideFaces));
                }
            }
            return orientedEdge;
        }
        #endregion

        #region GetBoundaryEdges(faces)
        /// <summary>
        /// Boundary edges of a face set: each face's edges toggle membership, so an edge shared by
        /// two faces of the set cancels out and edges used an odd number of times remain. Example:
        /// two quads sharing one edge give 4 + 4 - 2 = 6 edges. A single face returns its own edge
        /// collection.
        /// </summary>
        internal static ICollection<IEdge> GetBoundaryEdges(ICollection<IFace> faces)
        {
            if (faces.Count == 0)
                return OblaLio.Collections.EmptyCollection<IEdge>.Default;
            IFace face;
            if (CollectionHelper.TryGetSingleMember(faces, out face))
                return face.Edges;
            Set<IEdge> edges = new Set<IEdge>();
            foreach (IFace face2 in faces)
            {
                foreach (IEdge edge in face2.Edges)
                {
                    if (!edges.Remove(edge))
                        edges.Add(edge);
                }
            }
            return edges;
        }
        #endregion

        #region GetSurvivorTable(memberFaceTracker)
        /// <summary>
        /// Maps each original face to its sole live fragment, using the fragment-to-original pairs
        /// of the tracker. Originals whose fragments are all dead, or that still have two or more
        /// live fragments, get no entry. Example: A splits into A1 and A2, A2 is consumed, so A
        /// maps to A1.
        /// </summary>
        public static IDictionary<IFace, IFace> GetSurvivorTable(MemberFaceTracker faceTracker)
        {
            if (faceTracker.SplitCount == 0)
                return OblaLio.Collections.EmptyDictionary<IFace, IFace>.Default;
            OblaLio.Collections.MultiValueDictionary<IFace, IFace> originalToSplits = new OblaLio.Collections.MultiValueDictionary<IFace, IFace>();
            foreach (KeyValuePair<IFace, IFace> pair in faceTracker.FragmentToOriginal)
            {
                // Identity pairs (unsplit faces) and dead fragments are skipped, so only real live
                // fragments count toward the single-member test.
                if (!ReferenceEquals(pair.Key, pair.Value) && !pair.Key.IsDeleted)
                    originalToSplits.Add(pair.Value, pair.Key);
            }
            if (originalToSplits.KeyCount == 0)
                return OblaLio.Collections.EmptyDictionary<IFace, IFace>.Default;

            Dictionary<IFace, IFace> survivorTable = new Dictionary<IFace, IFace>();
            foreach (KeyValuePair<IFace, ICollection<IFace>> pair in originalToSplits)
            {
                IFace survivingFace;
                if (CollectionHelper.TryGetSingleMember(pair.Value, out survivingFace))
                    survivorTable[pair.Key] = survivingFace;
            }
            return survivorTable;
        }
        #endregion

        #region ReplaceFacesWithSurvivors(faces, survivorTable)
        /// <summary>
        /// Rewrites the lists in place: each deleted face becomes its survivor from the table, or
        /// null if it has none. Live faces and null transform entries are left untouched.
        /// </summary>
        public static void ReplaceFacesWithSurvivors(IList<IList<IFace>> features, IDictionary<IFace, IFace> survivorTable)
        {
            for (int iTransform = 0; iTransform < features.Count; iTransform++)
            {
                if (features[iTransform] != null)
                {
                    for (int iFace = 0; iFace < features[iTransform].Count; iFace++)
                    {
                        IFace face = features[iTransform][iFace];
                        if (face != null && face.IsDeleted)
                        {
                            IFace survivor;
                            if (survivorTable.TryGetValue(face, out survivor))
                                features[iTransform][iFace] = survivor;
                            else
                                features[iTransform][iFace] = null;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Compiled only in DEBUG builds; calls vanish otherwise. With the visual breakpoint
        /// enabled it draws points on the face in green and points off it in red, plus the face
        /// edges, then asserts that every point lies on the face.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        private static void DebugCheckIncludePoints(IFace face, ICollection<Point3D> includePoints)
        {
            using (VisualBreakpoint visualBreakpoint = new VisualBreakpoint(VisualBreakpoint.PatternCreateFaces))
            {
                if (visualBreakpoint.IsEnabled)
                {
                    foreach (Point3D pos in includePoints)
                    {
                        if (face.ContainsPoint(pos))
                            visualBreakpoint.Add(pos, System.Drawing.Color.Green);
                        else
                            visualBreakpoint.Add(pos, System.Drawing.Color.Red);
                    }
                    foreach (IEdge edge in face.Edges)
                        visualBreakpoint.Add(edge, System.Drawing.Color.Blue);
                }
            }
            foreach (Point3D pos in includePoints)
            {
                System.Diagnostics.Debug.Assert(face.ContainsPoint(pos));
            }
        }

        #region DoCopyTransformFaces(body, golbToolFaces, toolSubBody, ...)
        /// <summary>
        /// Copies the template, moves it by trans, fuses it into body and trims it, and returns the
        /// copy faces aligned with faces, the template faces. Failures throw GeneralException,
        /// which leaves the transaction and buffered tracker uncommitted. A fusion that adds a
        /// separate piece returns null instead.
        /// </summary>
        private static IList<IFace> DoCopyTransformFaces(ISolidBody body, ICollection<IFace> originalFaces, ISolidBody templateBody, IList<IFace> faces, IFace includeFace, Point3D includePoint, ICollection<Point3D> moreIncludePoints, Matrix trans, bool bPatternFacesConnected, ITracker tracker)
        {
            using (BufferedTrackerBlock resultsBlock = new BufferedTrackerBlock(tracker))
            using (ModelerTransaction copyXformTransaction = new ModelerTransaction())
            {

                CopyTracker copyTracker = new CopyTracker(TrackerOptions.TrackFaces);
                ISolidBody copy = templateBody.Copy(new CompoundTracker(new ITracker[] { resultsBlock.Tracker, copyTracker }));
                copy.Transform(trans);
                // The include face and include points are carried into the copy's frame so that
                // they can find the feature part of the copy after fusion.
                includeFace = copyTracker.GetNewFace(includeFace);
                includePoint = trans * includePoint;
                ICollection<Point3D> transformedAdditionalIncludePoints;
                if (moreIncludePoints.Any()) {
                    transformedAdditionalIncludePoints = new List<Point3D>(moreIncludePoints.Count);
                    CollectionHelper.AddRange(transformedAdditionalIncludePoints, moreIncludePoints.Select(delegate(Point3D point) { return trans * point; }));
                }
                else
                {
                    transformedAdditionalIncludePoints = OblaLio.Collections.EmptyCollection<Point3D>.Default;
                }
                // Seeded with copy face to template face; the tracker passed to Fuse below extends
                // it with the fragments produced by fusion, which is what GetCopyFaceCount counts.
                CopyFaceToOriginalFace copyFaceToOriginalFace = new CopyFaceToOriginalFace();
                foreach (IFace copyFace in ((IBodyWithFacesInternal)copy).Faces)
                    copyFaceToOriginalFace[copyFace] = copyTracker.GetOldFace(copyFace);
                Box box = Box.Intersect(body.GetBoundingBox(Matrix.Identity), copy.GetBoundingBox(Matrix.Identity)); // intersecting boxes larger than body?
                int piCntBeforeFuse = body.PieceCount;
                // An empty box intersection means the moved copy cannot touch the body, so the
                // transform fails before fusion is attempted.
                if (box.IsEmpty || !body.Fuse(CollectionHelper.Create(copy), true, false, true, new CompoundTracker(new ITracker[] { resultsBlock.Tracker, copyFaceToOriginalFace }), null))
                    throw new GeneralException(GeneralFailure.Failure);
                // A larger piece count means the copy landed apart from the body rather than
                // merging into it; that transform yields null.
                if (body.PieceCount > piCntBeforeFuse)
                {
                    return null;
                }

                ICollection<IFace> candidateToolFaces = CollectionHelper.Filter(copyFaceToOriginalFace.Keys, delegate(IFace face) { return !face.IsDeleted; });

                // More than one live copy face derived from the include face means fusion split
                // it, and zero means it vanished.
                int candidateCount = copyFaceToOriginalFace.GetCopyFaceCount(copyTracker.GetOldFace(includeFace));
                if (candidateCount == 0) // deleted
                    throw new GeneralException(GeneralFailure.Failure);
                // A split or deleted include face is replaced by the candidate nearest to the
                // moved include point.
                if (candidateCount > 1 || includeFace.IsDeleted) // trim removed the original face from the roll, need to replace it
                    includeFace = GetIncludeFaceFromPoint(candidateToolFaces, includePoint, transformedAdditionalIncludePoints);

                // Trim order matters: laminar and disconnected components first, then, in
                // unconnected mode only, components judged by their general edges, then the target
                // faces enclosed by what remains.
                candidateToolFaces = TrimToolFacesWithLaminarEdges(body, candidateToolFaces, includeFace, bPatternFacesConnected, resultsBlock.Tracker);
                if (!bPatternFacesConnected)
                    candidateToolFaces = TrimToolFacesWithGeneralEdges(body, candidateToolFaces, includeFace, originalFaces, trans.Inverse, resultsBlock.Tracker);
                if (candidateToolFaces.Count == 0)
                    throw new GeneralException(GeneralFailure.Failure); // probably trimmed everything somewhere away due to curvatures, so use rolls instead

                TrimTargetFaces(body, candidateToolFaces, resultsBlock.Tracker);

                ((IBodyInternal)body).DeleteMergeableTopology(resultsBlock.Tracker);
                // If every one of the patterned faces of the body was consumed by the fusion, the
                // result is rejected.
                bool failure = CollectionHelper.TestAll(originalFaces, delegate(IFace face) { return face.IsDeleted; }) == true;
                if (failure)
                    throw new GeneralException(GeneralFailure.Failure);
                
                // The body must still be closed and must not separate into further manifolds,
                // otherwise the fusion damaged it.
                if (!((IBodyWithFacesInternal)body).IsClosedBody)
                    throw new GeneralException(GeneralFailure.Failure);

                if (body.SeparateManifold(new SeparateOptions()).Count > 0)
                    throw new GeneralException(GeneralFailure.Failure);

                // The first live copy face found per template face is its result; any further live
                // fragments of the same template face are collected in deletedFaces.
                Set<IFace> deletedFaces = new Set<IFace>();
                Dictionary<IFace, IFace> originalFaceToCopyFace = new Dictionary<IFace, IFace>();
                foreach (KeyValuePair<IFace, IFace> pair in copyFaceToOriginalFace)
                {
                    if (pair.Key.IsDeleted)
                        continue;
                    if (!originalFaceToCopyFace.ContainsKey(pair.Value))
                        originalFaceToCopyFace.Add(pair.Value, pair.Key);
                    else
                        deletedFaces.Add(pair.Key);
                }

                // Results follow the order of the template faces, so index i matches index i of
                // the caller's patterned faces; faces without a live copy give null.
                IList<IFace> results = ListHelper.ConvertAll(faces, delegate(IFace originalFace) 
                {
                    if (originalFace.IsDeleted) 
                        return null;
                    IFace copyFace;
                    if (originalFaceToCopyFace.TryGetValue(originalFace, out copyFace))
                        return copyFace;
                    return null;
                });

                // In unconnected mode the additional fragments are appended after the aligned
                // slots, on a fresh list so the converted one is not modified.
                if (!bPatternFacesConnected && deletedFaces.Count > 0)
                {
                    results = new List<IFace>(results);
                    foreach (IFace face in deletedFaces)
                    {
                        if (!results.Contains(face))
                        {
                            results.Add(face);
                        }
                    }
                }
                
                int notNullCount = 0;
                foreach (IFace face in results)
                {
                    if (face != null)
                        ++notNullCount;
                }
                if (notNullCount == 0)
                    throw new GeneralException(GeneralFailure.Failure); // no surviving spawn

                // Both the modeler transaction and the buffered tracker events are committed only
                // here, after every check has passed.
                copyXformTransaction.Commit();
                resultsBlock.Commit();
                return results;
            }

        }
        #endregion

        #region TryGetSpecifiedEdges(face, edgeType, out specifiedEdges)
        /// <summary>
        /// Collects the face's edges of the given type into a new set and reports whether any were
        /// found; the out set is always assigned.
        /// </summary>
        private static bool TryGetSpecifiedEdges(IFace face, EdgeType edgeType, out ICollection<IEdge> specifiedEdges)
        {
            specifiedEdges = new Set<IEdge>();
            foreach (IEdge edge in face.Edges)
            {
                if (edge.Type == edgeType)
                    specifiedEdges.Add(edge);
            }
            return specifiedEdges.Count > 0;
        }
        #endregion

        #region TryGetGeneralEdges(faces, out generalEdges)
        /// <summary>
        /// Union of general edges over all faces; true if at least one face has one.
        /// </summary>
        private static bool TryGetGeneralEdges(ICollection<IFace> faces, out ICollection<IEdge> generalEdges)
        {
            generalEdges = new Set<IEdge>();
            foreach (IFace face in faces)
            {
                ICollection<IEdge> faceEdges;
                if (TryGetSpecifiedEdges(face, EdgeType.General, out faceEdges))
                    CollectionHelper.AddRange(generalEdges, faceEdges);
            }
            return generalEdges.Count > 0;
        }
        #endregion

        /// <summary>
        /// Per manifold-connected component of tool faces that lacks the include face and has
        /// general edges, the whole component is deleted in either of two cases. One is that a
        /// general edge touches two or more tool faces. The other is that the midpoint of the first
        /// visited face, mapped back through the inverse transform, lies on no live original face.
        /// </summary>
        private static ICollection<IFace> TrimToolFacesWithGeneralEdges(ISolidBody body, ICollection<IFace> toolFaces, IFace includeFace,
            ICollection<IFace> originalFaces, Matrix toolFace2OriginalFaceTrans, 
            ITracker tracker)
        {
            LazyList<IFace> facesToDelete = new LazyList<IFace>();
            LazyList<IFace> testedFaces = new LazyList<IFace>();
            foreach (IFace toolFace in toolFaces)
            {
                if (!testedFaces.Contains(toolFace))
                {
                    ICollection<IFace> manifoldConnectedFaces = GeneralBodyHelper.GetManifoldConnectedFaces(toolFace);
                    testedFaces.AddRange(manifoldConnectedFaces);
                    ICollection<IEdge> generalEdges;
                    if (!manifoldConnectedFaces.Contains(includeFace) && TryGetGeneralEdges(manifoldConnectedFaces, out generalEdges))
                    {
                        bool delete = false;
                        foreach (IEdge genEdge in generalEdges)
                        {
                            if (CollectionHelper.GetCommonValues(toolFaces, genEdge.Faces).Count > 1)
                            {
                                delete = true;
                                break;
                            }
                        }
                        if (!delete)
                        {
                            // Only the first face visited in the component is sampled; mapping it
                            // back by the inverse transform checks whether the copy still overlays
                            // the original feature.
                            Point3D templatePosition = FaceGeometry.MidPoint(toolFace);
                            templatePosition = toolFace2OriginalFaceTrans * templatePosition;
                            bool originalFaceHit = false;
                            foreach (IFace originalFace in originalFaces)
                            {
                                if (!originalFace.IsDeleted && originalFace.ContainsPoint(templatePosition))
                                {
                                    originalFaceHit = true;
                                    break;
                                }
                            }
                            if (!originalFaceHit)
                            {
                                delete = true;
                            }
                        }
                        if (delete)
                            facesToDelete.AddRange(manifoldConnectedFaces);
                    }
                }
            }
            ((IBodyWithFacesInternal)body).DeleteFaces(facesToDelete.List, tracker, null);
            LazyList<IFace> results = new LazyList<IFace>();
            foreach (IFace face in toolFaces)
            {
                if (!face.IsDeleted)
                    results.Add(face);
            }
            return results.ToList();
        }

        /// <summary>
        /// Per manifold-connected component, all of it is deleted if its first visited face has
        /// laminar edges. In connected mode it is also deleted if it lacks the include face. Throws
        /// if the include face did not survive, and returns the remaining tool faces.
        /// </summary>
        private static ICollection<IFace> TrimToolFacesWithLaminarEdges(ISolidBody body, ICollection<IFace> toolFaces, IFace includeFace,
            bool bPatternFacesConnected, ITracker tracker)
        {
            LazyList<IFace> facesToDelete = new LazyList<IFace>();
            
            Set<IFace> testedFaces = new Set<IFace>(toolFaces.Count);
            foreach (IFace face in toolFaces)
            {
                if (!testedFaces.Contains(face))
                {
                    ICollection<IFace> manifoldConnectedFaces = GeneralBodyHelper.GetManifoldConnectedFaces(face);
                    ICollection<IEdge> laminarEdges;
                    if (TryGetSpecifiedEdges(face, EdgeType.Laminar, out laminarEdges) || (bPatternFacesConnected && !manifoldConnectedFaces.Contains(includeFace)))
                        facesToDelete.AddRange(manifoldConnectedFaces);
                    testedFaces.AddRange(manifoldConnectedFaces);
                }
            }
            ((IBodyWithFacesInternal)body).DeleteFaces(facesToDelete.List, tracker, null);
            
            if (includeFace == null || includeFace.IsDeleted)
                throw new GeneralException(GeneralFailure.Failure); // triming killed the original round surface; bad rib

            LazyList<IFace> results = new LazyList<IFace>();
            foreach (IFace face in toolFaces)
            {
                if (!face.IsDeleted)
                    results.Add(face);
            }
            return results.List;
        }

        /// <summary>
        /// For each general boundary edge of the tool faces, which must carry exactly three fins,
        /// the body face whose fin has the same reversal flag as the tool fin is found. That face's
        /// manifold-connected component is deleted, since the tool now covers it. Edges of deleted
        /// components are marked visited so they are not processed again.
        /// </summary>
        private static void TrimTargetFaces(ISolidBody body, ICollection<IFace> toolFaces,
            ITracker tracker)
        {
            Set<IFace> facesToDelete = new Set<IFace>();
            ICollection<IEdge> boundaryEdges = GetBoundaryEdges(toolFaces);
            Set<IEdge> visitedEdges = new Set<IEdge>();
            foreach (IEdge boundaryEdge in boundaryEdges)
            {
                if (!visitedEdges.Contains(boundaryEdge) && boundaryEdge.Type == EdgeType.General)
                {
                    ICollection<IFin> fins = boundaryEdge.Fins;
                    if (fins.Count != 3)
                        throw new GeneralException(GeneralFailure.Failure);
                    IFin toolFin = null;
                    foreach (IFin fin in fins)
                    {
                        if (toolFaces.Contains(fin.Face))
                        {
                            toolFin = fin;
                            break;
                        }
                    }
                    // Example: tool fin reversed, body fins reversed and not reversed; the
                    // reversed body fin's face and its connected faces are deleted.
                    bool toolFinIsReversed = toolFin.IsReversed;
                    foreach (IFin fin in fins)
                    {
                        if (!ReferenceEquals(fin, toolFin) && fin.IsReversed == toolFinIsReversed)
                        {
                            ICollection<IEdge> edges;
                            facesToDelete.AddRange(GeneralBodyHelper.GetManifoldConnectedFaces(fin.Face, out edges));
                            visitedEdges.AddRange(edges);
                            break;
                        }
                    }
                }
            }
            ((IBodyWithFacesInternal)body).DeleteFaces(facesToDelete, tracker, null);
        }
        #endregion

        /// <summary>
        /// On ACIS only, extends the laminar edge chains of the template up to its bounding box
        /// inflated by ten times its diameter, then deletes the rounds this creates. A depression
        /// is reversed before extending and reversed back afterwards. Every failure path returns
        /// false without committing.
        /// </summary>
        private static bool ExtendProtrusionOrDepression(ISolidBody laminarBody, 
            bool isProtrusion, bool isDepression)
        {
            // ACIS specific code
            if (!DefaultModeler.IsAcis)
                return false;

            Box box = laminarBody.GetBoundingBox(Matrix.Identity);
            double diameter = box.Diameter;
            Box extendedBox = box.Inflate(diameter * 10);
            ICollection<IList<IEdge>> laminarEdgeChains = ((IBodyWithFacesInternal)laminarBody).GetLaminarEdgeChains();
            ICollection<IFace> rounds = null;
            ICollection<IFace> originalFaces = new List<IFace>(((IBodyWithFacesInternal)laminarBody).Faces);
            ITracker tracker = null;
            IModelerStatus status = null;
            using (ModelerTransaction transaction = new ModelerTransaction())
            {
                if (isDepression)
                    ((IBodyWithFacesInternal)laminarBody).Reverse(tracker);
                if (!((IBodyWithFacesInternal)laminarBody).ExtendEdgesUpToBox(laminarEdgeChains, extendedBox, tracker, out rounds))
                    return false;
                // A successful extension without rounds, or with none, is also treated as failure,
                // since the rounds are what get removed below.
                if (rounds == null)
                    return false;
                if (rounds.Count == 0)
                    return false;
                if (isDepression) // we want the final leg to be the sheet of our extrusion, not the round
                    ((IBodyWithFacesInternal)laminarBody).Reverse(null);
                // The extension must not have consumed any of the template's original faces.
                foreach (IFace originalFace in originalFaces)
                {
                    if (originalFace.IsDeleted)
                        return false;
                }
                ((IBodyWithFacesInternal)laminarBody).DeleteFaces(rounds, tracker, status);
                transaction.Commit();
            }
            return true;
        }

        /// <summary>
        /// Removes inner loops from each face: on a single-face body every inner loop goes;
        /// otherwise only inner loops made entirely of laminar edges.
        /// </summary>
        private static void RemoveLaminarHolesInFaces(ISolidBody body)
        {
            ICollection<IFace> faces = ((IBodyWithFacesInternal)body).Faces;
            int faceCount = faces.Count;
            foreach (IFace face in faces)
            {
                HashSet<ILoop> loopsToRemove = new HashSet<ILoop>();
                foreach (ILoop loop in face.Loops)
                {
                    if (!loop.IsOuter)
                    {
                        if (faceCount == 1)// because of the ambiguous results to reverse the body, it is safer to remove it for now.
                        {
                            loopsToRemove.Add(loop);
                        }
                        else
                        {
                            bool containsAllLaminarEdges = true;
                            foreach (IEdge edge in loop.Edges)
                            {
                                if (edge.Type != EdgeType.Laminar)
                                {
                                    containsAllLaminarEdges = false;
                                    break;
                                }
                            }
                            if (containsAllLaminarEdges)
                                loopsToRemove.Add(loop);
                        }
                    }
                }
                face.RemoveInternalLoops(loopsToRemove, null, null);
            }
        }

        #region ExtendLaminarEdges(faceToExtend, maxExtension, test)
        /// <summary>
        /// First tries a plain extension; only if that fails are the laminar edges simplified and
        /// the extension tried once more.
        /// </summary>
        private static void ExtendLaminarEdges(ISolidBody body, IFace includeFace, Point3D includePoint, double maxExtension, 
            System.Predicate<ISolidBody> test)
        {
            if (TryExtendBody(body, includeFace, includePoint, maxExtension, test))
                return;
            if (SimplifyLaminarEdges(body, null, test))
                TryExtendBody(body, includeFace, includePoint, maxExtension, test);
        }

        /// <summary>
        /// Tries extension lengths from the largest factor of the body diameter down to the
        /// smallest, skipping any longer than maxExtension. Example: diameter 4 and maxExtension 10
        /// skip 40 and 12 and try 6 first. An attempt is committed only if the face count is
        /// unchanged, the include face still holds the include point, the predicate passes and the
        /// body check passes.
        /// </summary>
        private static bool TryExtendBody(ISolidBody body, IFace includeFace, Point3D includePoint, double maxExtension, System.Predicate<ISolidBody> test)
        {
            Box box = body.GetBoundingBox(Matrix.Identity);
            double diameter = box.Diameter;
            int nFaces = ((IBodyWithFacesInternal)body).Faces.Count;
            // Laminar edges are gathered once, before any attempt, and reused for every extension
            // length.
            ICollection<IEdge> laminarEdges = ((IBodyWithFacesInternal)body).GetLaminarEdges();
            foreach (double val in Collections.Walk.Over(10.0, 3.0, 1.5, 0.5, 0.2, 0.1))
            {
                double extension = val * diameter;
                if (extension > maxExtension)
                    continue;

                using (ModelerTransaction transaction = new ModelerTransaction())
                {
                    if (((IBodyWithFacesInternal)body).Extend(laminarEdges, extension, null, null))
                    {
                        if (
                            ((IBodyWithFacesInternal)body).Faces.Count == nFaces &&
                            !includeFace.IsDeleted &&
                            includeFace.ContainsPoint(includePoint) &&
                            (test == null || test(body)) &&
                            ((ISolidBodyInternal)body).Check(ModelerCheckLevel.Intermediate_50, false, null))
                        {
                            transaction.Commit();
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// For every laminar fin chain with distinct end points, builds one curve on the face's
        /// surface from chain start to chain end. Its bending direction is the cross product of the
        /// start direction of the next non-laminar fin and the face normal. Every edge of the chain
        /// gets that curve. The change is kept only if the face count is unchanged and the
        /// predicate passes.
        /// </summary>
        private static bool SimplifyLaminarEdges(ISolidBody body, ITracker tracker, System.Predicate<ISolidBody> test)
        {
            List<IFaceGeometry> newFaceGeoms = new List<IFaceGeometry>();
            List<IEdgeGeometry> newEdgeGeoms = new List<IEdgeGeometry>();
            foreach (IFace face in ((IBodyWithFacesInternal)body).Faces)
            {
                ISurface surface = null;
                foreach (IList<IFin> chain in WalkLaminarFinChains(face))
                {
                    IFin headFin = ListHelper.GetHead(chain);
                    IFin tailFin = ListHelper.GetTail(chain);
                    Point3D startPoint = GetFinPoint(headFin, true);
                    Point3D endPoint = GetFinPoint(tailFin, false);
                    // A closed chain with equal start and end points cannot be replaced by a
                    // single curve, so it is left alone.
                    if (startPoint == endPoint)
                        continue;
                    if (surface == null)
                    {
                        IFaceGeometry faceGeom = face.Geometry;
                        // The face's own geometry is included unchanged, once per face, alongside
                        // its new edge geometry.
                        newFaceGeoms.Add(faceGeom);
                        surface = faceGeom.Surface;
                    }

                    Direction nonLaminarFinDir = GetFinDirection(tailFin.Loop.GetNextFin(tailFin), true);
                    Direction faceNormalDir = FaceGeometry.Normal(face, endPoint);
                    Direction bisectorDir = Direction.Cross(nonLaminarFinDir, faceNormalDir);
                    ICurve curve = GeometryHelper.CreateCurveInSurface(surface, startPoint, endPoint, bisectorDir);
                    foreach (IFin fin in chain)
                        newEdgeGeoms.Add(new EdgeGeometry(fin.Edge, curve, fin.IsReversed));
                }
            }
            if (newFaceGeoms.Count < 1 && newEdgeGeoms.Count < 1)
                return false;

            int nFaces = ((IBodyWithFacesInternal)body).Faces.Count;
            using (ModelerTransaction transaction = new ModelerTransaction())
            {
                if (((IBodyWithFacesInternal)body).ReplaceFaceGeometry(newFaceGeoms, newEdgeGeoms, null, null, null, tracker, null) &&
                    ((IBodyWithFacesInternal)body).Faces.Count == nFaces &&
                    (test == null || test(body)))
                {
                    ((IBodyInternal)body).DeleteMergeableTopology(tracker);
                    transaction.Commit();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A fin runs along its edge when the fin and edge reversal flags agree. Example: fin
        /// reversed, edge not reversed, so the XOR is true and the fin starts at the edge's
        /// EndPoint.
        /// </summary>
        private static Point3D GetFinPoint(IFin fin, bool wantStart)
        {
            IEdge edge = fin.Edge;
            bool finIsReversed = fin.IsReversed;
            bool edgeIsReversed = edge.IsReversed;
            if (finIsReversed ^ edgeIsReversed)
                return wantStart ? edge.EndPoint : edge.StartPoint;
            else
                return wantStart ? edge.StartPoint : edge.EndPoint;
        }

        /// <summary>
        /// Same orientation rule as GetFinPoint, with the tangent negated when the fin runs against
        /// the edge parameter.
        /// </summary>
        private static Direction GetFinDirection(IFin fin, bool wantStart)
        {
            IEdge edge = fin.Edge;
            bool finIsReversed = fin.IsReversed;
            bool edgeIsReversed = edge.IsReversed;
            if (finIsReversed ^ edgeIsReversed)
                return wantStart ? -edge.EvalProportion(1.0).Tangent : -edge.EvalProportion(0.0).Tangent;
            else
                return wantStart ? edge.EvalProportion(0.0).Tangent : edge.EvalProportion(1.0).Tangent;
        }

        /// <summary>
        /// Yields runs of consecutive laminar fins per loop. A run still open at the end of the
        /// loop that leads into the first stored run is prepended to it. Example: fins L0 L1 N L3
        /// L4 give [L3, L4, L0, L1]. A loop with only laminar fins yields one chain.
        /// </summary>
        private static IEnumerable<IList<IFin>> WalkLaminarFinChains(IFace face)
        {
            foreach (ILoop loop in face.Loops)
            {
                LazyList<IList<IFin>> unwrappableFinChains = new LazyList<IList<IFin>>();
                LazyList<IFin> currentChain = new LazyList<IFin>();
                foreach (IFin fin in loop.Fins)
                {
                    if (fin.Edge.Type == EdgeType.Laminar)
                    {
                        currentChain.Add(fin);
                        if (unwrappableFinChains.Count > 0 && loop.GetNextFin(fin) == unwrappableFinChains[0][0])
                        {
                            unwrappableFinChains[0] = ListHelper.Concatenate(currentChain.List, unwrappableFinChains[0]);
                            currentChain.Clear();
                        }
                    }
                    else if (currentChain.Count > 0)
                    {
                        unwrappableFinChains.Add(currentChain.List);
                        currentChain = new LazyList<IFin>();
                    }
                }
                foreach (IList<IFin> chain in unwrappableFinChains)
                    yield return chain;
                if (currentChain.Count > 0)
                    yield return currentChain.List;
            }
        }
        #endregion

        #region GetIncludeFace(body)

        /// <summary>
        /// Picks the face with the fewest laminar edges, breaking ties by larger area. Example: A
        /// (2 laminar, area 5), then B (1, area 1), then C (1, area 3) ends with C. An empty body
        /// gives null.
        /// </summary>
        private static IFace GetIncludeFace(ISolidBody body)
        {
            IFace result = null;
            int patternCount = 0;
            double maxArea = 0;
            foreach (IFace face in ((IBodyWithFacesInternal)body).Faces)
            {
                int candidatePatternCount = face.GetLaminarEdges().Count;
                if (result == null || candidatePatternCount <= patternCount)
                {
                    double candidateArea = face.Area;
                    if (result == null || candidatePatternCount < patternCount || candidateArea > maxArea)
                    {
                        result = face;
                        patternCount = candidatePatternCount;
                        maxArea = face.Area;
                    }
                }
            }
            return result;
        }
        #endregion

        #region GetMidPoint(face)
        /// <summary>
        /// Evaluates the centre of the face's UV box, tightened when possible. If that point lies
        /// off the face, it is moved past its projection by 1.5 times the fit tolerance and
        /// projected again.
        /// </summary>
        private static Point3D GetMidPoint(IFace face)
        {
            // Try and get an unbounded box to use for the include point (may be a spline face that is rejecting modifications to the bounding box)
            BoxUV uvBox = face.BoxUV;
            Interval uRange, vRange;
            if (FaceGeometry.TryTightenUVbox(face, out uRange, out vRange))
                uvBox = new BoxUV(uRange, vRange);

            Point3D includePoint = FaceGeometry.Point(face, uvBox.Center);
            if (!face.ContainsPoint(includePoint))
            {
                Vector dir = ProjectPointToFace(face, includePoint) - includePoint;
                includePoint = includePoint + dir.Direction * (dir.Magnitude + 1.5 * Accuracy.FitTolerance);
                includePoint = ProjectPointToFace(face, includePoint);
            }
            return includePoint;
        }
        #endregion

        #region GetMoreIncludePoints(face)
        /// <summary>
        /// Evaluates the face at proportion (u, v) and adds the point if it lies on the face.
        /// Otherwise, when project is set, the point is nudged past its projection and reprojected,
        /// falling back to the first projection. Returns false if no candidate lies on the face.
        /// </summary>
        private static bool TryAddPseudoRandomPoint(double u, double v, IFace face, ICollection<Point3D> points, bool project)
        {
            Point3D point = face.EvalProportion(u, v).Point;
            if (!face.ContainsPoint(point))
            {
                if (!project)
                    return false;
                Point3D projectedPoint = ProjectPointToFace(face, point);
                Vector dir = projectedPoint - point;
                point = point + dir.Direction * (dir.Magnitude + 1.5 * Accuracy.FitTolerance);
                point = ProjectPointToFace(face, point);
                if (!face.ContainsPoint(point))
                {
                    if (face.ContainsPoint(projectedPoint))
                        point = projectedPoint;
                    else
                        return false;
                }
                points.Add(point);
                return true;
            }
            points.Add(point);
            return true;
        }

        /// <summary>
        /// Fills up to 10 points from the fixed table of 10 proportion pairs, whose Length of 20
        /// halved gives the row count. The first pass uses exact points only. If fewer than 5 land
        /// on the face, a second pass retries the failed rows with projection.
        /// </summary>
        private static ICollection<Point3D> GetMoreIncludePoints(IFace face)
        {
            // If is required for 1-UV faces like duct face. Some faces dose not have UV range data.
            // Temporaly apply random point detection for that cases.
            double[,] pseudoRandomPointParameters = new double[,]
            { 
                { 0.112, 0.132 },
                { 0.032, 0.893 }, 
                { 0.234, 0.783 }, 
                { 0.451, 0.281 },
                { 0.723, 0.129 },
                { 0.302, 0.392 },
                { 0.56, 0.239 },
                { 0.01, 0.134 },
                { 0.873, 0.023 },
                { 0.682, 0.921 }
            };

            List<Point3D> points = new List<Point3D>();
            bool[] passed = new bool[pseudoRandomPointParameters.Length / 2];
            for (int i = 0; i < pseudoRandomPointParameters.Length / 2; i++)
            {
                passed[i] = TryAddPseudoRandomPoint(
                    pseudoRandomPointParameters[i, 0],
                    pseudoRandomPointParameters[i, 1],
                    face,
                    points,
                    false);

                if (points.Count == 10)
                    break;
            }
            if (points.Count < 5)
            {
                for (int i = 0; i < pseudoRandomPointParameters.Length / 2; i++)
                {
                    if (!passed[i])
                    {
                        TryAddPseudoRandomPoint(
                            pseudoRandomPointParameters[i, 0],
                            pseudoRandomPointParameters[i, 1],
                            face,
                            points,
                            true);

                        if (points.Count == 10)
                            break;
                    }
                }
            }
            return points;
        }
        #endregion

        private static bool HasLaminarEdges(IFace face)
        {
            foreach (IEdge edge in face.Edges)
            {
                if (edge.Type == EdgeType.Laminar)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True if at least one of the points lies on the face; an empty collection gives false.
        /// </summary>
        private static bool FaceContainsPoint(IFace face, ICollection<Point3D> points)
        {
            foreach (Point3D point in points)
            {
                if (face.ContainsPoint(point))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Chooses the face nearest to includePoint by distance to its projection, the negated
        /// magnitude being maximised. If that face has laminar edges, the first other face without
        /// laminar edges that contains any extra include point is preferred.
        /// </summary>
        private static IFace GetIncludeFaceFromPoint(ICollection<IFace> faces, 
            Point3D includePoint, ICollection<Point3D> moreIncludePoints)
        {
            IFace bestFace = CollectionHelper.GetBestItem(faces, 
                delegate(IFace face) { return -(ProjectPointToFace(face, includePoint) - includePoint).Magnitude; });
            IFace alternateFace = null;
            if (moreIncludePoints.Count > 0 && HasLaminarEdges(bestFace))
            {
                List<IFace> checkFaces = new List<IFace>(faces);
                checkFaces.Remove(bestFace);
                foreach (IFace face in checkFaces)
                {
                    if (!HasLaminarEdges(face) && FaceContainsPoint(face, moreIncludePoints))
                    {
                        alternateFace = face;
                        break;
                    }
                }
            }
            return alternateFace ?? bestFace;
        }

        /// <summary>
        /// Projects onto the face's surface through IHasSurface and returns the projected point.
        /// </summary>
        private static Point3D ProjectPointToFace(IFace face, Point3D point)
        {
            return ((IHasSurface)face).ProjectPoint(point).Point;
        }
    }
}

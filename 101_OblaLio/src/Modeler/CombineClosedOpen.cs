/*
 * Merges a tool solid into a target solid, allowing non-manifold results, then strips faces until
 * one closed manifold body remains, reporting topology changes through the caller's tracker.
 * Combine checks the bodies, and CombineDriver wraps the work in a buffered tracker block and a
 * modeler transaction that are committed only when the worker succeeds. CombineWorker removes
 * faces classified as double sided and inside on both sides, then sorts the remaining faces into
 * manifold connected groups. It deletes groups with laminar edges, rejects tool-only groups that
 * lie inside the target's outside faces, and deletes the volumes grown from the tool-only groups.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Helper class for performing Boolean operations.
    /// </summary>
    public static class CombineClosedOpen
    {
        /// <summary>
        /// Merges the target body with the tool body and then cuts away material
        /// by deleting the outside faces of the expanded body until an open body is shown
        /// from the target body view, including burying the core manifold surface from that view.
        /// </summary>
        /// <param name="targetBody">Target body to combine with the tool body.</param>
        /// <param name="toolBody">Tool body to delete outside faces on the target.</param>
        /// <param name="tracker">Tracker to use while deleting faces.</param>
        /// <returns>True if the combine was successful.</returns>
        public static bool Combine(ISolidBody targetBody, ISolidBody toolBody, ITracker tracker)
        {
            // Only the two bodies are checked here; the tracker is passed on to the tracker block
            // as given.
            Argument.IsNotNull("targetBody", targetBody);
            Argument.IsNotNull("toolBody", toolBody);

            return CombineDriver(targetBody, toolBody, tracker);
        }

        private static bool CombineDriver(ISolidBody targetBody, ISolidBody toolBody, ITracker tracker)
        {
            bool succeeded;
            // The transaction is nested inside the tracker block, so it is committed and disposed
            // before the buffered events are committed to the caller's tracker; when the worker
            // fails, neither Commit is called.
            using (BufferedTrackerBlock block = new BufferedTrackerBlock(tracker))
            {
                using (ModelerTransaction transaction = new ModelerTransaction())
                {
                    try
                    {
                        // Any exception from the worker is written to the trace and turned into a
                        // false result, so callers learn of a failure only through the return
                        // value.
                        succeeded = CombineWorker(targetBody, toolBody, block.Tracker);
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Trace.WriteLine(ex.Message);
                        succeeded = false;
                    }
                    if (succeeded) transaction.Commit();
                }
                if (succeeded) block.Commit();
            }

            return succeeded;
        }

        private static bool CombineWorker(ISolidBody targetBody, ISolidBody toolBody, ITracker tracker)
        {
            // perform combine in a transaction
            IList<ISolidBody> toolBodies = new List<ISolidBody>();
            // Merge takes a list of tools, so the single tool is wrapped in a one-element list.
            toolBodies.Add(toolBody);

            // This tracker records face and edge events against the target and the tool so faces
            // can later be classified; the compound tracker feeds the same merge events to it and
            // to the caller's tracker.
            SplitTargetToolTracker classifyFacesTracker = new SplitTargetToolTracker(
                TrackerOptions.TrackFaces | TrackerOptions.TrackEdges, targetBody, toolBody);

            CompoundTracker collectAndTrackFaces =
                new CompoundTracker(new ITracker[] { tracker, classifyFacesTracker });

            // Non-manifold results are allowed so the tool can end up enveloped by the target,
            // disjoint results are refused, and GetBodyFacesTypes asks Merge to fill
            // BodyFacesTypes, which is read right after the merge.
            MergeBodiesOptions myMergeOptions = new MergeBodiesOptions();
            myMergeOptions.AllowNonManifold = true;
            myMergeOptions.AllowDisjoint = false;
            myMergeOptions.GetBodyFacesTypes = true;

            if (!targetBody.Merge(toolBodies, myMergeOptions, collectAndTrackFaces, null))
                return false;
            // result body contains the tool body enveloped by target body
            if (targetBody.IsDeleted)
                return false;
            BodyFaceSideTypes bodyFacesTypes = myMergeOptions.BodyFacesTypes;
            Set<IFace> resultSingleSidedBothOutsideFaces = bodyFacesTypes.SingleSidedBothOutside;
            Set<IFace> resultSingleSidedBothInsideFaces = bodyFacesTypes.SingleSidedBothInside;
            Set<IFace> resultDoubleSidedBothOutsideFaces = bodyFacesTypes.DoubleSidedBothOutside;
            Set<IFace> resultDoubleSidedBothInsideFaces = bodyFacesTypes.DoubleSidedBothInside;
            int resultDoubleSidedBothInsideCount = resultDoubleSidedBothInsideFaces.Count;

            // Faces classified as double sided and inside on both sides are deleted before any
            // grouping, so they never appear in the groups built below.
            if (resultDoubleSidedBothInsideCount > 0)
            {
                CombineHelper.DeleteBodyFaces(targetBody, resultDoubleSidedBothInsideFaces, tracker);
            }

            Set<IFace> insideFaces, outsideFaces;
            // ClasifyFaces splits the body's current faces into outside and inside sets; if the
            // collection it returns is not empty, the combine fails.
            int insideCount = classifyFacesTracker.ClasifyFaces(targetBody.Faces, out outsideFaces, out insideFaces).Count;
            if (insideCount > 0) return false;

            // resultFaces is a working copy of the body's faces that shrinks as laminar groups are
            // deleted, so the second grouping sees only the surviving faces.
            Set<IFace> resultFaces = new Set<IFace>(targetBody.Faces.Count);
            resultFaces.AddRange(targetBody.Faces);
            List<ManifoldConnectedGroup> allGroups = null;
            List<ManifoldConnectedGroup> laminarGroups = null;

            List<ManifoldConnectedGroup> mixedOrSingleFaceGroups = null;
            List<ManifoldConnectedGroup> targetGroups = null;

            allGroups = CombineHelper.ListManifoldConnectedGroups(resultFaces);
            int allGroupsCount = allGroups.Count;


            laminarGroups = new List<ManifoldConnectedGroup>();
            mixedOrSingleFaceGroups = new List<ManifoldConnectedGroup>();
            targetGroups = new List<ManifoldConnectedGroup>();
            // Each group lands in at most one bucket: laminar edges take priority, then tool-only
            // groups, then target-only groups; a group holding both tool and target faces without
            // laminar edges goes into none.
            foreach (ManifoldConnectedGroup group in allGroups)
            {
                CombineHelper.ClasifyGroup(outsideFaces, insideFaces, group);
                bool hasToolFaces = group.HasToolFaces;
                bool hasTargetFaces = group.HasTargetFaces;
                if (group.HasLaminarEdges)
                {
                    laminarGroups.Add(group);
                }
                else if (hasToolFaces && !hasTargetFaces)
                {
                    mixedOrSingleFaceGroups.Add(group);
                }
                else if (hasTargetFaces && !hasToolFaces)
                {
                    targetGroups.Add(group);
                }
            }

            // With no tool-only group there is nothing to cut away, so the combine fails.
            if (mixedOrSingleFaceGroups.Count == 0)
                return false;

            if (laminarGroups.Count > 0)
            {
                // Faces of laminar groups are taken out of the working set and out of both
                // classification sets before the groups are deleted, so later lookups never meet
                // deleted faces.
                foreach (ManifoldConnectedGroup group in laminarGroups)
                {
                    resultFaces.RemoveRange(group.GroupFaces);
                    insideFaces.RemoveRange(group.GroupFaces);
                    outsideFaces.RemoveRange(group.GroupFaces);
                }
                if (!CombineHelper.DeleteBodyGroups(targetBody, laminarGroups, tracker))
                    return false;
            }
            // The buckets are rebuilt from a fresh grouping of the surviving faces, because
            // deleting the laminar groups changes which faces are connected.
            laminarGroups = new List<ManifoldConnectedGroup>();
            mixedOrSingleFaceGroups = new List<ManifoldConnectedGroup>();
            targetGroups = new List<ManifoldConnectedGroup>();
            List<ManifoldConnectedGroup> allVolumes = CombineHelper.ListManifoldConnectedGroups(resultFaces);
            int allVolumesCount = allVolumes.Count;
            foreach (ManifoldConnectedGroup group in allVolumes)
            {
                CombineHelper.ClasifyGroup(outsideFaces, insideFaces, group);
                bool hasToolFaces = group.HasToolFaces;
                bool hasTargetFaces = group.HasTargetFaces;
                if (group.HasLaminarEdges)
                {
                    laminarGroups.Add(group);
                }
                else if (hasToolFaces && !hasTargetFaces)
                {
                    mixedOrSingleFaceGroups.Add(group);
                }
                else if (hasTargetFaces && !hasToolFaces)
                {
                    targetGroups.Add(group);
                }
            }

            // A laminar group that still exists after the deletion pass makes the combine fail.
            if (laminarGroups.Count > 0)
            {
                return false;
            }

            if (mixedOrSingleFaceGroups.Count == 0)
                return false;

            foreach (ManifoldConnectedGroup group in mixedOrSingleFaceGroups)
            {
                // pick a point to use for inside/outside test
                Point3D q;
                // Every tool-only group must yield a test point; if that point lies inside the
                // target's outside faces, the tool is fully contained and the combine fails.
                if (!CombineHelper.FindInsidePoint(group, out q))
                    return false;

                // if total containment then we don't want to use this group
                if (CombineHelper.PointInsideFaces(targetBody, q, outsideFaces))
                    return false;
            }

            List<ManifoldConnectedGroup> groupsForDeletion = new List<ManifoldConnectedGroup>();
            List<ManifoldConnectedGroup> connectedGroups = null;
            int duplicateCount = 0;

            // for each found point, grown a set of faces from that point; if it all is inside, then delete
            foreach (ManifoldConnectedGroup group in mixedOrSingleFaceGroups)
            {
                // FindGroupVolume collects the groups reached from this tool-only group through
                // the target groups; a group reached from several tool-only groups is queued for
                // deletion once, and repeats are only counted.
                CombineHelper.FindGroupVolume(targetBody, group, targetGroups, out connectedGroups);
                foreach (ManifoldConnectedGroup connectedGroup in connectedGroups)
                {
                    if (groupsForDeletion.Contains(connectedGroup))
                    {
                        duplicateCount++;
                    }
                    else
                    {
                        groupsForDeletion.Add(connectedGroup);
                    }
                }
            }

            if (!CombineHelper.DeleteBodyGroups(targetBody, groupsForDeletion, tracker))
                return false;

            // After deletion the body must be closed and manifold; only then are face normals
            // fixed and mergeable topology removed, both reported to the tracker.
            if (!targetBody.IsClosedBody)
                return false;

            if (!targetBody.IsManifold)
                return false;

            targetBody.FixFaceNormals(tracker);
            targetBody.DeleteMergeableTopology(tracker);

            return true;
        }
    }
}

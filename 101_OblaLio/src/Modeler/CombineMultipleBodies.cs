/*
 * Combines a target solid with a collection of tool solids in manifold or non-manifold mode,
 * inside a modeler transaction and a buffered tracker block that are committed on success and
 * cancelled on failure. Both public entry points go through CombineDriver. Manifold mode runs
 * CombineWorker directly. Non-manifold mode merges with faces kept as sheets, trims the result to
 * one closed lump, and can also delete redundant edges, vertices and inside faces. CombineWorker
 * merges the current body with the remaining tools again and again, and any bodies left separate
 * are joined to the target as a disjoint composite.
 */
using OblaLio.Collections;
using System;
using System.Collections.Generic;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Helper class for performing combines on multiple bodies
    /// </summary>
    public static class CombineMultipleBodies
    {
        /// <summary>
        /// Combines a solid body with with other intersecting zero or more solid bodies into a single solid.
        /// </summary>
        /// <param name="targetBody">Target body to combine with the tool body.</param>
        /// <param name="toolBodies">toolBodies to combine with target body.</param>
        /// <param name="tracker">Tracker to use while combining.</param>
        /// <param name="modelerStatus">modelerStatus.</param>
        /// <param name="booleanFailureInfo">details regarding an error.</param>
        /// <param name="deleteRedundantTopo">whether to delete redundant topo.</param>
        /// <param name="imprintedOrSeamEdges">any imprined or seam edges encountered in the process.</param>
        /// <returns>True if the non-manifold combine was successful.</returns>
        public static bool NonManifoldCombine(ISolidBody targetBody, ICollection<ISolidBody> toolBodies,
            ITracker tracker, IModelerStatus modelerStatus, ref BooleanFailureInfo booleanFailureInfo, bool deleteRedundantTopo = true, ICollection<IEdge> imprintedOrSeamEdges = null)
        {
            // Only non-manifold mode hands deleteRedundantTopo and imprintedOrSeamEdges to a
            // worker; ManifoldCombine leaves them at their defaults.
            bool nonManifold = true;
            return CombineDriver(targetBody, toolBodies, nonManifold, tracker, modelerStatus, ref booleanFailureInfo, deleteRedundantTopo,
                imprintedOrSeamEdges);
        }

        /// <summary>
        /// Merges a solid body with with other intersecting zero or more solid bodies into a single solid.
        /// </summary>
        /// <param name="targetBody">Target body to combine with the tool body.</param>
        /// <param name="toolBodies">toolBodies to combine with target body.</param>
        /// <param name="tracker">Tracker to use while combining.</param>
        /// <param name="modelerStatus">modelerStatus.</param>
        /// <param name="booleanFailureInfo">details regarding an error.</param>
        /// <returns>True if the manifold combine was successful.</returns>
        public static bool ManifoldCombine(ISolidBody targetBody, ICollection<ISolidBody> toolBodies, ITracker tracker,
            IModelerStatus modelerStatus, ref BooleanFailureInfo booleanFailureInfo)
        {
            bool nonManifold = false;
            return CombineDriver(targetBody, toolBodies, nonManifold, tracker, modelerStatus, ref booleanFailureInfo);
        }

        private static bool CombineDriver(ISolidBody targetBody, ICollection<ISolidBody> toolBodies, bool useNonManifoldDriver, ITracker tracker,
            IModelerStatus modelerStatus, ref BooleanFailureInfo booleanFailureInfo, bool deleteRedundantTopo = true, ICollection<IEdge> imprintedOrSeamEdges = null)
        {
            bool succeeded;
            // On failure the buffered block is cancelled instead of committed, so events reach the
            // caller's tracker only after the transaction has committed.
            using (BufferedTrackerBlock block = new BufferedTrackerBlock(tracker))
            {
                using (ModelerTransaction transaction = new ModelerTransaction())
                {
                    try
                    {
                        if (useNonManifoldDriver)
                        {
                            succeeded = NonManifoldCombineWorker(targetBody, toolBodies, block.Tracker, modelerStatus,
                                ref booleanFailureInfo, deleteRedundantTopo, imprintedOrSeamEdges);
                        }
                        else
                        {
                            // Manifold mode merges the bodies as solids rather than sheets, while
                            // still permitting non-manifold and disjoint intermediate results.
                            MergeBodiesOptions mergeOptions = new MergeBodiesOptions();
                            mergeOptions.AllowNonManifold = true;
                            mergeOptions.AllowDisjoint = true;
                            mergeOptions.CombineAsSheets = false;
                            succeeded = CombineWorker(targetBody, toolBodies, mergeOptions, block.Tracker, modelerStatus,
                                ref booleanFailureInfo);

                        }
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Trace.WriteLine(ex.Message);
                        succeeded = false;
                    }
                    if (succeeded) transaction.Commit();
                }
                if (succeeded) block.Commit();
                else block.Cancel();
            }

            return succeeded;
        }

        private static bool CombineWorker(ISolidBody targetBody, ICollection<ISolidBody> toolBodies, MergeBodiesOptions mergeOptions,
            ITracker tracker, IModelerStatus modelerStatus, ref BooleanFailureInfo booleanFailureInfo)
        {
            // Partial success lets Merge absorb only some of the tools; tools it could not merge
            // stay undeleted and are retried on the next pass.
            mergeOptions.AllowPartialSuccess = true;
            List<ISolidBody> combinedBodies = new List<ISolidBody>();
            ISolidBody combinedBody = targetBody;

            // For all bodies :  
            // Combine next 2 bodies. If result is single body repeate combine with the resut
            for (ICollection<ISolidBody> remainingBodies = toolBodies.Copy(); !remainingBodies.IsEmpty(); )
            {
                // Each pass merges the current body with every remaining tool, and tools not
                // deleted by Merge go on to the next pass. Example: target T with tools A, B and
                // C; if only A merges, combinedBodies holds T, B becomes the current body and is
                // merged with C; if C is absorbed, combinedBodies ends as T and B.
                if (!combinedBody.Merge(remainingBodies, mergeOptions, tracker, modelerStatus, ref booleanFailureInfo))
                    return false;

                combinedBodies.Add(combinedBody);
                var unusedBodies = new List<ISolidBody>();
                foreach (ISolidBody body in remainingBodies)
                {
                    if (!body.IsDeleted)
                        unusedBodies.Add(body);
                }
                if (unusedBodies.Count == 0)
                    break;
                // A single leftover body has nothing to merge with, so it is recorded as a
                // separate body and the loop ends.
                if (unusedBodies.Count == 1)
                {
                    combinedBodies.Add(unusedBodies[0]);
                    break;
                }
                combinedBody = unusedBodies.RemoveHead();
                remainingBodies = unusedBodies;
            }

            // combinedBodies starts with the target itself, so its head is removed and only the
            // other surviving bodies are combined disjointly into the target; with no tools the
            // loop never runs and the target is not touched.
            if (combinedBodies.Count > 1)
            {
                // Combine disjoint bodies into complex body. create a composity body - all not merged bodies are inside
                combinedBodies.RemoveHead();
                if (!targetBody.CombineDisjoint(combinedBodies, true, tracker))
                    return false;
            }

            return true;
        }

        private static bool NonManifoldCombineWorker(ISolidBody targetBody, ICollection<ISolidBody> toolBodies, ITracker tracker,
                    IModelerStatus modelerStatus, ref BooleanFailureInfo info, bool deleteRedundantTopo = true, ICollection<IEdge> imprintedOrSeamEdges = null)
        {
            // Non-manifold mode merges with faces treated as sheets, then relies on the following
            // steps to reduce the result to one closed lump.
            MergeBodiesOptions mergeOptions = new MergeBodiesOptions();
            mergeOptions.AllowNonManifold = true;
            mergeOptions.AllowDisjoint = true;
            mergeOptions.CombineAsSheets = true;

            if (!CombineWorker(targetBody, toolBodies, mergeOptions, tracker, modelerStatus, ref info))
                return false;

            if (!RemoveFacesToCreateSinglelumpManifoldBody(targetBody, tracker))
                return false;

            if (deleteRedundantTopo)
            {
                // Every edge of the body is a candidate for merging except the imprinted or seam
                // edges the caller listed, which are kept; inside faces are removed again after
                // edges and vertices are merged.
                Set<IEdge> edges = new Set<IEdge>(targetBody.Edges);
                if (imprintedOrSeamEdges != null)
                {
                    edges.RemoveRange(imprintedOrSeamEdges);
                }
                targetBody.DeleteMergeableEdges(edges, tracker);
                targetBody.DeleteMergeableVertices(tracker);
                if (!DeleteInsideFaces(targetBody, tracker))
                    return false;
            }

            return true;
        }

        private static bool RemoveFacesToCreateSinglelumpManifoldBody(ISolidBody targetBody, ITracker tracker)
        {
            IList<ISolidBody> splittedBodies = new List<ISolidBody>();
            // Bodies that SeparateOpenManifold places in splittedBodies are deleted, and the
            // remaining target must be closed. After inside and portal faces are removed, it must
            // still have at least one face.
            if (!CombineHelper.SeparateOpenManifold(targetBody, tracker, splittedBodies, null))
                return false;
            CombineHelper.DeleteBodies(splittedBodies);
            if (!targetBody.IsClosedBody)
                return false;

            if (!DeleteInsideFaces(targetBody, tracker))
                return false;
            if (!CombineHelper.DeletePortalFaces(targetBody, tracker))
                return false;
            if (targetBody.Faces.Count == 0)
                return false;

            return true;
        }

        private static bool DeleteInsideFaces(ISolidBody targetBody, ITracker tracker)
        {
            // Merging with an empty tool list serves only to have BodyFacesTypes filled for the
            // target alone.
            MergeBodiesOptions mergeOptions = new MergeBodiesOptions();
            mergeOptions.AllowNonManifold = true;
            mergeOptions.CombineAsSheets = true;
            mergeOptions.AllowDisjoint = true;
            mergeOptions.GetBodyFacesTypes = true;

            IList<ISolidBody> remainingSolidBodies = new List<ISolidBody>();
            targetBody.Merge(remainingSolidBodies, mergeOptions, tracker, null);

            BodyFaceSideTypes bodyFacesTypes = mergeOptions.BodyFacesTypes;
            Set<IFace> singleSidedBothOutsideFaces = bodyFacesTypes.SingleSidedBothOutside;
            Set<IFace> singleSidedBothInsideFaces = bodyFacesTypes.SingleSidedBothInside;
            Set<IFace> doubleSidedBothOutsideFaces = bodyFacesTypes.DoubleSidedBothOutside;
            Set<IFace> doubleSidedBothInsideFaces = bodyFacesTypes.DoubleSidedBothInside;
            int doubleSidedBothInsideCount = doubleSidedBothInsideFaces.Count;

            // When no face is double sided and inside on both sides, there is nothing to delete
            // and the step succeeds; otherwise the deletion must succeed and leave the body
            // closed.
            if (doubleSidedBothInsideCount == 0)
                return true;

            if (!CombineHelper.DeleteBodyFaces(targetBody, doubleSidedBothInsideFaces, tracker))
                return false;
            if (!targetBody.IsClosedBody)
                return false;

            return true;
        }
    }
}

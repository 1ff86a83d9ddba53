/*
 * Splits target bodies by tool bodies, both for closed (solid) and open (sheet) bodies, and copies
 * nominal bodies between parts while carrying face and edge survivors, offset relationships and
 * sheet-metal junctions across. It also computes the interference volumes between pairs of closed
 * bodies and extends edges that lie inside a face. IntersectManyBodies and IntersectManyOpenBodies
 * are the batch drivers: they copy each tool into a target's part, pass it to IntersectBodies or
 * SplitOpenBodyByOpenBodies, and gather the pieces into CommandResults. Those paths end in
 * SplitBody, SplitTargetBodyByToolBodies or the SplitOpenTarget and SplitMultipleBodies splitters,
 * with BodyTracker objects recording which pieces came from where. Most multi-step changes run
 * inside a Transaction over the shared INominalBodyTracker and commit only on success.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using OblaLio.Collections;

namespace OblaLio.Commands
{
    public static class IntersectHelper
    {
        /// <summary>
        /// Intersects every tool with every current target, one tool at a time. The pieces a tool
        /// produces become the targets for the next tool, so later tools cut what earlier tools
        /// left. When resultBody2SourceTargetBody is supplied, each final piece is mapped back to
        /// the first target it came from. The returned IntersectResults reports success, partial
        /// success or failure, and lists the tools that failed.
        /// </summary>
        public static IntersectResults IntersectManyBodies(ICollection<INominalBody> targetNomBodies, ICollection<INominalBody> toolNomBodies,
            IntersectOptions options, INominalBodyTracker nomBodyTracker, Dictionary<INominalBody, INominalBody> resultBody2SourceTargetBody, CommandResults results)
        {
            Argument.IsNotNull("results", results);

            // These counters are per tool, not per target-tool pair. A tool is a success if it
            // split at least one target, and a failure only if it split none and was rejected by
            // at least one target.
            int successCount = 0;
            int failureCount = 0;
            Set<INominalBody> failedNomBodies = new Set<INominalBody>();

            // With no dictionary from the caller, a local one is used, so the chaining of origins
            // below still works but the mapping is discarded when the method returns.
            if (resultBody2SourceTargetBody == null)
                resultBody2SourceTargetBody = new Dictionary<INominalBody, INominalBody>();

            //Combine disjoint bodies together into a bigger one to prevent two OpenBodies selecting the same body
            ICollection<INominalBody> newToolNomBodies = new List<INominalBody>(toolNomBodies);
            MultiValueDictionary<INominalBody, INominalBody> combinedBodies;

            // Closed, live tools that share no region are merged into combined copies and removed
            // from newToolNomBodies. After this call newToolNomBodies holds only the tools that
            // were not merged, and combinedBodies maps each combined copy to the original tools it
            // absorbed.
            CopyAndCombineDisjointBodies(newToolNomBodies, nomBodyTracker, out combinedBodies);
            // There is one progress step per loop pass: one for each remaining separate tool and
            // one for each combined body.
            using (ProgressTrackerTask task = new ProgressTrackerTask(newToolNomBodies.Count + combinedBodies.KeyCount, true))
            {
                // Collects the original tools that split something. Only these are deleted at the
                // end, and only when KeepToolBodies is off. A combined tool contributes all of the
                // originals it was built from.
                Set<INominalBody> deleteToolNomBodies = new Set<INominalBody>();
                // Goes through the tools that were not merged and then the combined bodies,
                // treating each combined body as a single tool.
                foreach (INominalBody toolNomBody in Walk.Over(newToolNomBodies, combinedBodies.Keys))
                {
                    task.Step(Properties.Resources.ProgressIntersectingBodies);

                    bool intersectedOnce = false;
                    bool failedIntersectionTarget = false;

                    // Collects the targets for the next tool: the pieces from successful splits
                    // plus each target that failed, left unchanged.
                    CommandResults intersectResults = new CommandResults();
                    foreach (INominalBody targetNomBody in targetNomBodies)
                    {
                        // A target with no faces is neither intersected nor added to
                        // intersectResults, so it drops out of the later passes and of the final
                        // results.
                        if (targetNomBody.Faces.Count != 0)
                        {
                            // The target's appearance is captured before the split changes the
                            // target, so the same look can be applied to every piece.
                            BodyAppearanceHelper helper = new BodyAppearanceHelper(targetNomBody);
                            // Each target gets a fresh copy of the tool in the target's own part,
                            // because the intersection path deletes the tool body it is given. The
                            // original tool therefore survives for the remaining targets.
                            INominalBody newToolNomBody = CopyNominalBody(toolNomBody, targetNomBody.Parent, false, nomBodyTracker);

                            CommandResults currentResults = new CommandResults();
                            if (IntersectBodies(targetNomBody, newToolNomBody, helper, options, nomBodyTracker, currentResults))
                            {
                                // If the tool was a combined body, track all of the children of that combined
                                // body as being 'deleted'.
                                if (combinedBodies.ContainsKey(toolNomBody))
                                    deleteToolNomBodies.AddRange(combinedBodies.GetValues(toolNomBody));
                                else
                                    deleteToolNomBodies.Add(toolNomBody);

                                intersectedOnce = true;
                                foreach (INominalBody resultBody in currentResults.NominalBodies)
                                {
                                    intersectResults.AddBody(resultBody);
                                    // Chains origins across passes. For example, tool 1 splits
                                    // target T into R1 and R2, both mapped to T. Tool 2 then
                                    // splits R1 into S1, and the lookup of R1 gives T, so S1 is
                                    // mapped to T and not to R1.
                                    INominalBody nextOriginalBody = targetNomBody;
                                    if (resultBody2SourceTargetBody.ContainsKey(nextOriginalBody))
                                    {
                                        nextOriginalBody = resultBody2SourceTargetBody[nextOriginalBody];
                                    }
                                    resultBody2SourceTargetBody[resultBody] = nextOriginalBody;
                                }
                            }
                            else
                            {
                                // A failed split leaves the target in the next target set
                                // unchanged. The unused copy of the tool is deleted unless the
                                // intersection path has already removed it.
                                intersectResults.AddBody(targetNomBody);
                                if (!newToolNomBody.IsDeleted)
                                    newToolNomBody.Delete();

                                failedIntersectionTarget = true;
                            }
                        }
                    }

                    // Example: three tools where two split something and one is rejected by every
                    // target gives successCount 2 and failureCount 1, which GetResults turns into
                    // PartialSuccess with the rejected tool highlighted.
                    if (intersectedOnce)
                    {
                        successCount++;
                    }
                    else if (failedIntersectionTarget)
                    {
                        failureCount++;
                        failedNomBodies.Add(toolNomBody);
                    }
                    // Replaces the target set before the next tool runs. A target that failed for
                    // this tool is still present, and the pieces stand in for the targets they
                    // were cut from.
                    targetNomBodies = intersectResults.NominalBodies;
                }

                // We may have some clean-up work to do here, given that there were in-scene
                // bodies that were created to represent merged geometry...kill them if they
                // need killing.
                NominalHelper.DeletedObjects(combinedBodies.Keys);

                // Only the final target set goes into results. The combined tool copies have
                // already been passed to NominalHelper.DeletedObjects.
                results.AddBodies(targetNomBodies);
                // With KeepToolBodies set, the caller's original tool list is reported as output,
                // including tools that were merged into combined bodies.
                if (options.KeepToolBodies)
                {
                    results.AddBodies(toolNomBodies);
                }
                else
                {
                    // Locked or already deleted tools are skipped, so deleting a tool never fails
                    // on them.
                    foreach (INominalBody deleteToolNomBody in deleteToolNomBodies)
                    {
                        if (!deleteToolNomBody.IsDeleted && !NominalHelper.IsLocked(deleteToolNomBody))
                            deleteToolNomBody.Delete();
                    }
                }
            }

            // The outcome depends only on the per-tool counters, whatever the number of targets or
            // pieces.
            return GetResults(successCount, failureCount, failedNomBodies);
        }

        /// <summary>
        /// Greedily groups closed, live bodies that are pairwise free of common regions into
        /// combined copies. Each group starts at the lowest uncovered index, and each later body
        /// that does not collide with the group so far is added to it. Example with tools A, B, C:
        /// A and B are disjoint, so a copy of A absorbs B and both leave the input. C collides with
        /// that copy, and at its own turn no later body remains, so C stays as it is. The result is
        /// input {C} and combined {AB → A, B}.
        /// </summary>
        private static bool CopyAndCombineDisjointBodies(ICollection<INominalBody> inputNomBodies, INominalBodyTracker nomBodyTracker,
            out MultiValueDictionary<INominalBody, INominalBody> combinedBodies)
        {
            combinedBodies = new MultiValueDictionary<INominalBody, INominalBody>();

            // indicesCoverred and inputNomBodyList run in parallel, one entry for each candidate
            // body, and mark the bodies already absorbed into a group.
            List<bool> indicesCoverred = new List<bool>(inputNomBodies.Count);
            List<INominalBody> inputNomBodyList = new List<INominalBody>(inputNomBodies.Count);

            foreach (INominalBody nomBody in inputNomBodies)
            {
                // Open or dead bodies never become candidates, so they stay in the input
                // collection untouched.
                if (NominalHelper.IsAlive(nomBody) && ((IBodyWithFacesInternal)nomBody.Form.Body).IsClosedBody)
                {
                    indicesCoverred.Add(false);
                    inputNomBodyList.Add(nomBody);
                }
            }

            int maxIndex = inputNomBodyList.Count;
            using (ProgressTrackerTask task = new ProgressTrackerTask(maxIndex, true))
            {
                // Removals go through the collection's modifier while the loop works only on the
                // index lists, so the input collection is not walked and edited at the same time.
                using (CollectionModifier<INominalBody> modifier = inputNomBodies.GetModifier())
                {
                    for (int firstIndex = 0; firstIndex < maxIndex; firstIndex++)
                    {
                        task.Step(Properties.Resources.ProgressIntersectingBodies);
                        if (indicesCoverred[firstIndex])
                            continue;
                        INominalBody firstBody = inputNomBodyList[firstIndex];

                        INominalBody combinedBody = null;
                        for (int secondIndex = firstIndex + 1; secondIndex < maxIndex; secondIndex++)
                        {
                            if (indicesCoverred[secondIndex])
                                continue;
                            INominalBody secondBody = inputNomBodyList[secondIndex];

                            // Before the first merge the candidate is tested against firstBody.
                            // Afterwards it is tested against the growing combined copy, so every
                            // member of a group is disjoint from all earlier members.
                            CollisionType colType = null == combinedBody ?
                                PullHelper.GetCollisionType(firstBody, secondBody) :
                                PullHelper.GetCollisionType(combinedBody, secondBody);

                            if (CollisionType.NoCommonRegion == colType)
                            {
                                if (null == combinedBody)
                                {
                                    // The group is started lazily, only when the first disjoint
                                    // partner is found, so a body without partners is never copied
                                    // and stays in the input.
                                    combinedBody = CopyNominalBody(firstBody, false, nomBodyTracker);
                                    combinedBodies.Add(combinedBody, firstBody);

                                    // remove firstbody from input list
                                    modifier.Remove(firstBody);
                                    indicesCoverred[firstIndex] = true;
                                }

                                // A copy of the partner is placed in the combined body's part and
                                // consumed by the merge, so the original partner is left
                                // untouched.
                                INominalBody secondBodyCopy = CopyNominalBody(secondBody, combinedBody.Parent, false, nomBodyTracker);

                                // The merge works on master bodies. The BodyTracker records the
                                // copied partner's contribution to the combined master so that
                                // nomBodyTracker can follow its faces.
                                INominalBody combinedMaster = Occurrence.GetMaster(combinedBody);
                                INominalBody secondMaster = Occurrence.GetMaster(secondBodyCopy);
                                BodyTracker tracker = new BodyTracker(true, combinedMaster, CollectionHelper.Create(secondMaster), nomBodyTracker);
                                combinedMaster.Form.Body.CombineDisjoint(CollectionHelper.Create(secondMaster.Form.Body), true, tracker);

                                combinedBodies.Add(combinedBody, secondBody);

                                // remove secondBody from input list
                                modifier.Remove(secondBody);
                                indicesCoverred[secondIndex] = true;
                            }
                        }
                    }
                }
            }

            // Reports whether any group was formed. The out dictionary carries the details either
            // way.
            return combinedBodies.KeyCount > 0;
        }

        /// <summary>
        /// Any success with at least one failure gives PartialSuccess, and any success without
        /// failures gives Success. Zero successes give Failure, even when no tool was counted as
        /// failed, for example when every target had no faces.
        /// </summary>
        private static IntersectResults GetResults(int success, int failure, ICollection<INominalBody> failedNomBodies)
        {
            if (success > 0)
            {
                if (failure != 0)
                {
                    return new IntersectResults(Status.PartialSuccess, new CollectionConverter<INominalBody, IEvaluation>(failedNomBodies));
                }

                return new IntersectResults(Status.Success);
            }

            return new IntersectResults(Status.Failure, new CollectionConverter<INominalBody, IEvaluation>(failedNomBodies));
        }

        /// <summary>
        /// The IntersectManyOpenBodies operation only operation on open bodies (e.g. sheetbodies, wire bodies)
        /// Each of the target body will be split by open tool bodies. Pick the common result
        /// as the new targets. The target body will be always split into two bodies according the
        /// geometry sep
        /// </summary>
        /// <param name="targetNomBodies"></param>
        /// <param name="toolNomBodies"></param>
        /// <param name="options"></param>
        /// <param name="nomBodyTracker"></param>
        /// <param name="results"></param>
        /// <returns></returns>
        public static bool IntersectManyOpenBodies(ICollection<INominalBody> targetNomBodies, ICollection<INominalBody> toolNomBodies,
            IntersectOptions options, INominalBodyTracker nomBodyTracker, CommandResults results)
        {
            Argument.IsNotNull("results", results);

            // There is one progress step per target. Each target is split separately by fresh
            // copies of every tool, and pieces are not fed back as targets for other tools.
            using (ProgressTrackerTask task = new ProgressTrackerTask(targetNomBodies.Count, true))
            {
                bool failed = false;

                // The tracer lives across all targets. It records tool-to-copy and source-to-piece
                // links so that, at the end, each deleted tool can be logged as replaced by the
                // copies that are still alive.
                CopyBodyTracer tracer = new CopyBodyTracer();
                List<INominalBody> resultNomBodies = new List<INominalBody>();
                foreach (INominalBody originTargetNomBody in targetNomBodies)
                {
                    task.Step(Properties.Resources.ProgressIntersectingBodies);

                    // in the result list add the target bodies who only have common areas with the tool.
                    // in OpenBody mode, multiple sub bodies of one target may all be added to the list.
                    CommandResults currentResults = new CommandResults();

                    ICollection<INominalBody> newToolNomBodies = new List<INominalBody>();
                    foreach (INominalBody toolNomBody in toolNomBodies)
                    {
                        // The copies get new face and edge IDs, because one tool is copied once
                        // per target, possibly within the same part.
                        INominalBody newToolNomNody = CopyNominalBodyWithIDs(toolNomBody, originTargetNomBody.Parent, false);
                        tracer.OnCopyBody(toolNomBody, newToolNomNody);
                        newToolNomBodies.Add(newToolNomNody);
                    }
                    // On failure, the original target stands in for its pieces and every tool copy
                    // made for this target is deleted. The failed flag later stops the original
                    // tools from being deleted.
                    if (!SplitOpenBodyByOpenBodies(originTargetNomBody, newToolNomBodies, options, nomBodyTracker, currentResults, tracer))
                    {
                        currentResults.AddBody(originTargetNomBody);

                        foreach (INominalBody newToolNomBody in newToolNomBodies)
                        {
                            if (!newToolNomBody.IsDeleted)
                            {
                                newToolNomBody.Delete();
                            }
                        }

                        failed = true;
                    }

                    // Pieces from all targets accumulate in one list, so several sub-bodies of one
                    // target may all appear in the results.
                    resultNomBodies.AddRange(currentResults.NominalBodies);
                }

                results.AddBodies(resultNomBodies);
                // With KeepToolBodies off, the tools are deleted only if every target split. If
                // any target failed, the original tools are neither reported nor deleted.
                if (options.KeepToolBodies)
                {
                    results.AddBodies(toolNomBodies);
                }
                else if (!failed)
                {
                    // Delete all the tool bodies.
                    // Sometimes one tool body may be multiple tool bodies in the result
                    // we need to replace them with the original tool bodies
                    foreach (INominalBody toolNomBody in toolNomBodies)
                    {
                        INominalBody master = Occurrence.GetMaster(toolNomBody);
                        IDocument doc = master.Context.Document;
                        // The master and document are read before Delete, and the tracer is
                        // queried by master, so the replacement can still be logged after the tool
                        // is gone.
                        toolNomBody.Delete();
                        ICollection<INominalBody> copies = tracer.GetAliveCopies(master);
                        if (copies.Count > 0)
                        {
                            List<ObjectId> copyIds = new List<ObjectId>();
                            foreach (INominalBody copy in copies)
                            {
                                copyIds.Add(copy.Id);
                            }
                            // The document records that the deleted tool's ID is now represented
                            // by the IDs of its live descendants, possibly several when a tool was
                            // cut into pieces.
                            doc.LogReplacement(master.Id, copyIds);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Creates a new nominal body under a given parent and copies the shape and position from an old nominal body
        /// </summary>
        public static INominalBody CopyNominalBody(INominalBody nomBody, IPart toPart, bool reverse, bool copyRelationships)
        {
            // A CopyTracker is built only when relationships are requested. A null tracker makes
            // the delegate skip copying offset relationships and sheet-metal junctions.
            CopyTracker tracker = null;
            if (copyRelationships)
                tracker = new CopyTracker(TrackerOptions.UpdateBody | TrackerOptions.MapFaces);
            return CopyNominalBody(nomBody, toPart, reverse, tracker);
        }

        /// <summary>
        /// Copies the master's modeler body into the master of toPart, optionally reversed. When a
        /// tracker is supplied, every old design face and edge is registered in nomBodyTracker with
        /// its copy as the survivor. The returned body is the equivalent occurrence in toPart.
        /// </summary>
        public static INominalBody CopyNominalBody(INominalBody nomBody, IPart toPart, bool reverse, INominalBodyTracker nomBodyTracker)
        {
            INominalBody master = Occurrence.GetMaster(nomBody);
            CopyTracker tracker = null;
            if (nomBodyTracker != null)
                tracker = new CopyTracker(TrackerOptions.UpdateBody | TrackerOptions.MapFaces);

            // The face and edge map is built only when there is a nomBodyTracker to feed, and the
            // survivor loop below runs only in that same case, so the tracker is never null there.
            ISolidBody modelerBody = master.Form.Body.Copy(tracker);
            if (reverse)
                modelerBody.Reverse(null);

            INominalBody result = NominalBody.CreateComplete(Occurrence.GetMaster(toPart), modelerBody, nomBody);

            if (toPart != nomBody.Parent)
            {
                // Re-expresses the body from the source's master space in the target part's master
                // space. Example: when toPart's transform from its master is the identity, the
                // copy simply receives the source's transform from its master.
                Matrix transform = toPart.GetTransformFromMaster().Inverse * nomBody.GetTransformFromMaster();
                modelerBody.Transform(transform);
            }

            // for track nominal faces and nominal edges with COM.
            if (null != nomBodyTracker)
            {
                foreach (IFace modelerFace in tracker.OldFaces)
                {
                    nomBodyTracker.PutItemToSurvivors(nomBody.Form.GetDesignFace(modelerFace), new List<INominalFace>() { result.Form.GetDesignFace(tracker.GetNewFace(modelerFace)) });
                }

                foreach (IEdge modelerEdge in tracker.OldEdges)
                {
                    nomBodyTracker.PutItemToSurvivors(nomBody.Form.GetDesignEdge(modelerEdge), new List<INominalEdge>() { result.Form.GetDesignEdge(tracker.GetNewEdge(modelerEdge)) });
                }
            }

            // The body is created in the master part, so the equivalent occurrence is returned to
            // give the caller a body in the same context as toPart.
            return Occurrence.GetEquivalentOccurrence(toPart, result);
        }

        /// <summary>
        /// Creates a new nominal body under a given parent and copies the shape and position from an old nominal body
        /// </summary>
        public static INominalBody CopyNominalBody(INominalBody nomBody, IPart toPart, bool reverse, CopyTracker copyTracker)
        {
            // Unlike the overload above, the tracker here comes from the caller. Relationships are
            // copied only when it is non-null, and no survivors are registered.
            ISolidBody modelerBody = Occurrence.GetMaster(nomBody).Form.Body.Copy(copyTracker);
            if (reverse) { modelerBody.Reverse(null); }
            INominalBody result = NominalBody.CreateComplete(Occurrence.GetMaster(toPart), modelerBody, nomBody);

            // Both copiers look up the copies of faces and edges through the tracker, so they must
            // run after the copy and while the tracker's face and edge map is still valid.
            if (null != copyTracker)
            {
                CopyThinRelationships(nomBody, result, copyTracker); // copy OffsetRelationships.
                CopySheetMetalJunctions(nomBody, result, copyTracker); // copy sheetmetal junctions.
            }

            if (toPart != nomBody.Parent)
            {
                Matrix transform = toPart.GetTransformFromMaster().Inverse * nomBody.GetTransformFromMaster();
                modelerBody.Transform(transform);
            }

            return Occurrence.GetEquivalentOccurrence(toPart, result);
        }

        /// <summary>
        /// Copies body and assigns new IDs to all new nominal faces and nominal edges to avoid collisions with existing IDs (since currently there's no method of arbitrarily assigning IDs)
        /// </summary>
        public static INominalBody CopyNominalBodyWithIDs(INominalBody nomBody, IPart toPart, bool reverse)
        {
            // A null toPart means copying within the source's own part.
            if (null == toPart)
                toPart = nomBody.Parent;

            IPart master = Occurrence.GetMaster(toPart);
            BodyAppearanceHelper originalBodyAppearanceHelper = new BodyAppearanceHelper(nomBody);
            INominalBody oldNomBody = Occurrence.GetMaster(nomBody);
            ISolidBody oldBody = oldNomBody.Form.Body;

            INominalBody newBody = null;

            // copy the body
            CopyTracker tracker = new CopyTracker(TrackerOptions.UpdateBody | TrackerOptions.MapFaces);
            ISolidBody modelerBody = oldBody.Copy(tracker);
            Matrix fromBodyTransform = nomBody.GetTransformFromMaster();
            // The transform is applied in every case. Within the same part it moves the copy from
            // the master's space into the part's own space.
            Matrix toBodyTransform = toPart.GetTransformFromMaster().Inverse * fromBodyTransform;
            modelerBody.Transform(toBodyTransform);
            // Copying into a different master part lets NominalBody.Create label the faces and
            // edges itself. Within one part the IDs must be issued by hand, so the else branch
            // re-identifies both bodies.
            if (master != oldNomBody.Parent)
            {
                newBody = NominalBody.Create(master, modelerBody, LabelOptions.LabelFaces | LabelOptions.LabelEdges);
            }
            else // if copying within the same part (we have to add a new nominalFace with a new guid otherwise)
            {
                // For each old face: unlabel it, give the source's modeler face a fresh nominal
                // face, give the copy's matching face another fresh nominal face, log the old ID
                // as replaced by both new IDs, then delete the old nominal face. The source thus
                // keeps its geometry but gets a new ID, and no ID is shared between the two
                // bodies.
                IDocument document = oldNomBody.Context.Document;
                newBody = NominalBody.Create(master, modelerBody, LabelOptions.None);
                foreach (INominalFace oldNomFace in oldNomBody.Faces)
                {
                    IFace oldModelerFace = oldNomFace.ModelerFace;
                    IFace newModelerFace = tracker.GetNewFace(oldModelerFace);

                    // The old face's label must be cleared before the fresh nominal face can be
                    // attached to the same modeler face.
                    oldNomBody.LabelFace(oldModelerFace, null);
                    List<ObjectId> newNomFaceIds = new List<ObjectId>(2);

                    INominalFace copyNomFace = NominalFace.Create(oldNomBody);
                    newNomFaceIds.Add(copyNomFace.Id);
                    oldNomBody.LabelFace(oldModelerFace, copyNomFace);

                    INominalFace newNomFace = NominalFace.Create(newBody);
                    newNomFaceIds.Add(newNomFace.Id);
                    newBody.LabelFace(newModelerFace, newNomFace);
                    // The log maps one old ID to two new IDs, the source's and the copy's, so
                    // anything referring to the old face can follow either body.
                    document.LogReplacement(oldNomFace.Id, newNomFaceIds);

                    oldNomFace.Delete();
                }

                // Edges go through the same unlabel, relabel and log sequence as faces, using the
                // edge map from the same CopyTracker.
                ICollection<INominalEdge> oldNomEdges = oldNomBody.Edges;
                foreach (INominalEdge oldNomEdge in oldNomEdges)
                {
                    IEdge oldModelerEdge = oldNomEdge.ModelerEdge;
                    IEdge newModelerEdge = tracker.GetNewEdge(oldModelerEdge);

                    oldNomBody.LabelEdge(oldModelerEdge, null);
                    List<ObjectId> newNomEdgeIds = new List<ObjectId>(2);

                    INominalEdge copyNomEdge = NominalEdge.Create(oldNomBody);
                    newNomEdgeIds.Add(copyNomEdge.Id);
                    oldNomBody.LabelEdge(oldModelerEdge, copyNomEdge);

                    INominalEdge newNomEdge = NominalEdge.Create(newBody);
                    newNomEdgeIds.Add(newNomEdge.Id);
                    newBody.LabelEdge(newModelerEdge, newNomEdge);
                    document.LogReplacement(oldNomEdge.Id, newNomEdgeIds);

                    oldNomEdge.Delete();
                }
            }

            // The appearance is read from the source before any relabelling and applied to the new
            // body, so both look the same whichever branch ran.
            originalBodyAppearanceHelper.Apply(newBody);

            INominalBody equBody = Occurrence.GetEquivalentOccurrence(toPart, newBody);
            return equBody;
        }

        /// <summary>
        /// Reproduces offset relationships for the copy. It looks at every IOffsetRelationship
        /// among the children of the source master's parent where both faces are set and at least
        /// one belongs to the source. A copy is created under the target's parent only when both
        /// faces have copies in the tracker, reusing offset, reversal, baseline and type unchanged.
        /// </summary>
        private static void CopyThinRelationships(INominalBody srcNomBody, INominalBody targetNomBody, CopyTracker tracker)
        {
            INominalBody srcMaster = Occurrence.GetMaster(srcNomBody);
            Set<INominalFace> srcMasterFaces = new Set<INominalFace>(srcMaster.Faces);
            foreach (IOffsetRelationship relation in srcMaster.Parent.GetChildren<IOffsetRelationship>())
            {
                if (relation.FirstFace != null && relation.SecondFace != null)
                {
                    if (srcMasterFaces.Contains(relation.FirstFace) || srcMasterFaces.Contains(relation.SecondFace))
                    {
                        IFace first, second;
                        if (tracker.TryGetNewFace(relation.FirstFace.ModelerFace, out first) &&
                            tracker.TryGetNewFace(relation.SecondFace.ModelerFace, out second))
                        {
                            INominalFace firstNomFace = targetNomBody.Form.GetDesignFace(first);
                            INominalFace secondNomFace = targetNomBody.Form.GetDesignFace(second);
                            OffsetRelationship.Create(targetNomBody.Parent, firstNomFace, secondNomFace, relation.Offset, relation.IsReversed, relation.Baseline, relation.Type);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds a junction edge from the copies of all its nominal edges, mapped through the
        /// tracker and resolved on the target body. Returns null when the assembled edge does not
        /// pass IsValid.
        /// </summary>
        private static OblaLio.SheetMetal.IJunctionEdge GetNewJunctionEdge(INominalBody targetNomBody, CopyTracker tracker, OblaLio.SheetMetal.IJunctionEdge junctionEdge)
        {
            OblaLio.SheetMetal.IJunctionEdge result = OblaLio.SheetMetal.JunctionEdge.CreateEmpty();
            foreach (INominalEdge nomEdge in junctionEdge.NominalEdges)
            {
                IEdge newEdge = tracker.GetNewEdge(nomEdge.ModelerEdge);
                INominalEdge newNomEdge = targetNomBody.Form.GetDesignEdge(newEdge);
                result.TryAddEdge(newNomEdge, null);
            }

            if (result.IsValid())
                return result;
            return null;
        }

        /// <summary>
        /// Maps every connection face of the junction to its copy on the target. It aborts with
        /// false as soon as a face belongs to another body, has no tracked copy, or maps to null.
        /// An empty face list also gives false, so no junction is created without faces.
        /// </summary>
        private static bool GetNewJunctionFaces(INominalBody srcNomBody, INominalBody targetNomBody, CopyTracker tracker, OblaLio.SheetMetal.ISheetMetalJunction junction, out ICollection<INominalFace> junctionFaces)
        {
            junctionFaces = new Set<INominalFace>();
            foreach (INominalFace nomFace in junction.Faces)
            {
                if (nomFace.Parent != srcNomBody) // some faces are not from this srcNomBody. abort.
                    return false;

                IFace newFace;
                if (!tracker.TryGetNewFace(nomFace.ModelerFace, out newFace))
                    return false;

                if (null == newFace)
                    return false;

                junctionFaces.Add(targetNomBody.Form.GetDesignFace(newFace));
            }

            return !junctionFaces.IsEmpty();
        }

        // only do this for sheetmetal. Sheetmetal only has two connection faces.
        private static void CopySheetMetalJunctions(INominalBody srcNomBody, INominalBody targetNomBody, CopyTracker tracker)
        {
            // A junction is copied only when both of its edges are valid and belong to the source
            // master. The second edge is mapped only after the first succeeds, and the junction is
            // created only when both edges and the faces map, keeping type, gap and overlap
            // proportion.
            INominalBody srcMaster = Occurrence.GetMaster(srcNomBody);
            foreach (OblaLio.SheetMetal.ISheetMetalJunction junction in srcMaster.Parent.GetChildren<OblaLio.SheetMetal.ISheetMetalJunction>())
            {
                if (junction.FirstEdge.IsValid() && junction.SecondEdge.IsValid() && junction.FirstEdge.GetNominalBody() == srcMaster && junction.SecondEdge.GetNominalBody() == srcMaster)
                {
                    OblaLio.SheetMetal.IJunctionEdge newJunctionFirstEdge = GetNewJunctionEdge(targetNomBody, tracker, junction.FirstEdge);
                    if (null != newJunctionFirstEdge)
                    {
                        OblaLio.SheetMetal.IJunctionEdge newJunctionSecondEdge = GetNewJunctionEdge(targetNomBody, tracker, junction.SecondEdge);
                        ICollection<INominalFace> newConnFaces;
                        if (null != newJunctionSecondEdge && GetNewJunctionFaces(srcMaster, targetNomBody, tracker, junction, out newConnFaces))
                        {
                            // copy the junction
                            OblaLio.SheetMetal.SheetMetalJunction.Create(targetNomBody.Parent, newJunctionFirstEdge, newJunctionSecondEdge, newConnFaces, junction.Type, junction.JunctionGap, junction.OverlapProportion);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new nominal body under the same parent as the old nominal body and copies the shape and position
        /// </summary>
        private static INominalBody CopyNominalBody(INominalBody nomBody, bool reverse, bool copyThinRelationships)
        {
            // Same-part shortcut that goes through the overload with a bool flag, so relationships
            // are copied only when copyThinRelationships is true.
            return CopyNominalBody(nomBody, nomBody.Parent, reverse, copyThinRelationships);
        }

        /// <summary>
        /// Creates a new nominal body under the same parent as the old nominal body and copies the shape and position
        /// </summary>
        private static INominalBody CopyNominalBody(INominalBody nomBody, bool reverse, INominalBodyTracker nomBodyTracker)
        {
            // Same-part shortcut for the overload that registers face and edge survivors in
            // nomBodyTracker.
            return CopyNominalBody(nomBody, nomBody.Parent, reverse, nomBodyTracker);
        }

        /// <summary>
        /// Rejects null, identical or faceless bodies, then picks the closed-target or open-target
        /// path by whether the target's modeler body is closed. Both paths delete the tool body
        /// that is passed in, so callers that want to keep a tool pass in a copy.
        /// </summary>
        public static bool IntersectBodies(INominalBody targetNomBody, INominalBody toolNomBody,
            BodyAppearanceHelper appearance, IntersectOptions options, INominalBodyTracker nomBodyTracker, CommandResults results)
        {
            Argument.IsNotNull("targetNomBody", targetNomBody);
            Argument.IsNotNull("toolNomBody", toolNomBody);
            Argument.IsNotNull("results", results);

            if (null == targetNomBody || null == toolNomBody)
                return false;

            // no self;
            if (targetNomBody == toolNomBody)
                return false;

            if (targetNomBody.Faces.Count == 0)
                return false;
            if (toolNomBody.Faces.Count == 0)
                return false;

            bool result;
            if (((IBodyWithFacesInternal)targetNomBody.Form.Body).IsClosedBody)
            {
                result = IntersectBodiesTargetClosed(targetNomBody, toolNomBody, appearance, options, nomBodyTracker, results);
            }
            else
            {
                result = IntersectBodiesTargetOpen(targetNomBody, toolNomBody, appearance, options, nomBodyTracker, results);
            }

            return result;
        }

        /// <summary>
        /// A target that does not collide with the tool, by the quick test or by the exact
        /// collision type, is rejected before anything is copied or deleted.
        /// </summary>
        private static bool IntersectBodiesTargetClosed(INominalBody targetNomBody, INominalBody toolNomBody, 
            BodyAppearanceHelper appearance, IntersectOptions options, INominalBodyTracker nomBodyTracker, CommandResults results)
        {
            // no null
            Argument.IsNotNull("targetNomBody", targetNomBody);
            Argument.IsNotNull("toolNomBody", toolNomBody);
            Argument.IsNotNull("results", results);

            if (null == targetNomBody || null == toolNomBody)
                return false;

            // no self;
            if (targetNomBody == toolNomBody)
                return false;

            // collision quick test
            if (!PullHelper.QuickCollisionTest(targetNomBody, toolNomBody))
                return false;

            // collision computing
            if (PullHelper.GetCollisionType(targetNomBody, toolNomBody) == CollisionType.NoCommonRegion)
                return false;

            // The tool is moved into the target's part by copying it and deleting the passed body.
            // The copy is always deleted afterwards, so the caller's tool is gone whether or not
            // the split succeeds.
            INominalBody copiedToolNomBody = CopyNominalBody(toolNomBody, targetNomBody.Parent, false, nomBodyTracker);
            toolNomBody.Delete();
            // SplitBody = true asks the boolean to split the solid target into pieces instead of
            // only removing material.
            BooleanOptions boolOptions = new BooleanOptions { SplitBody = true };

            // SplitBody also decides between two-way and one-way splitting through
            // IsTwoWayIntersect.
            bool intersectionResult = SplitBody(targetNomBody, copiedToolNomBody, appearance, boolOptions, options, nomBodyTracker, results);

            // delete tool body
            if (!copiedToolNomBody.IsDeleted)
                copiedToolNomBody.Delete();

            return intersectionResult;
        }

        private static bool IntersectBodiesTargetOpen(INominalBody targetNomBody, INominalBody toolNomBody,
            BodyAppearanceHelper appearance, IntersectOptions options, INominalBodyTracker nomBodyTracker, CommandResults results)
        {
            // no null
            Argument.IsNotNull("targetNomBody", targetNomBody);
            Argument.IsNotNull("toolNomBody", toolNomBody);
            Argument.IsNotNull("results", results);

            if (null == targetNomBody || null == toolNomBody)
                return false;

            // no self;
            if (targetNomBody == toolNomBody)
                return false;

            // The boolean options depend on the modeler. Parasolid gets OpenBody, ACIS gets
            // SplitBody, and any other modeler keeps the defaults.
            BooleanOptions boolOptions = new BooleanOptions();
            if (DefaultModeler.IsParasolid)
            {
                boolOptions.OpenBody = true;
            }
            else if (DefaultModeler.IsAcis)
            {
                // this will ensure sheet target (toolOpt.Disjoint == false) is operated on regardless of whether target
                // body intersects the sheet tool. Also it will generate paths/lines only at intersections rather than exactly
                // along the intersecting edges, which its also required for the operation.
                boolOptions.SplitBody = true;
            }

            // The copy, the deletion of the tool and the split share one transaction. When
            // SplitBody fails, the method returns before Commit, so nothing is committed for this
            // attempt.
            using (Transaction transaction = new Transaction(nomBodyTracker))
            {
                INominalBody copiedToolNomBody = CopyNominalBody(toolNomBody, targetNomBody.Parent, false, nomBodyTracker);
                toolNomBody.Delete();

                if (!SplitBody(targetNomBody, copiedToolNomBody, appearance, boolOptions, options, nomBodyTracker, results))
                    return false;

                transaction.Commit();
                return true;
            }
        }

        /// <summary>
        /// Sets the target nominal body colour based on the appearance of the parent that its faces come from
        /// </summary>
        /// <param name="nomBody"></param>
        /// <param name="appearances"></param>
        /// <returns></returns>
        private static BodyAppearanceHelper ApplyBodyAppearanceByFaceSurviviors(INominalBody nomBody, IDictionary<INominalFace, BodyAppearanceHelper> appearances)
        {
            // Each face of nomBody casts one vote for the appearance of the first source face that
            // is the face itself or has it among its survivors. The helper with the most votes is
            // applied, with ties going to the first one enumerated. Example: faces f1 and f2 trace
            // to the target and f3 to a tool, so the target's appearance wins 2 to 1.
            BodyAppearanceHelper sourceHelper = null;
            Dictionary<BodyAppearanceHelper, int> candidates = new Dictionary<BodyAppearanceHelper, int>();

            foreach (INominalFace nomFace in nomBody.Faces)
            {
                foreach (INominalFace candidateNominalFace in appearances.Keys)
                {
                    // Both branches break, so each face counts toward one helper at most, even if
                    // several source faces claim it as a survivor.
                    if (candidateNominalFace == nomFace || candidateNominalFace.Survivors.Contains(nomFace))
                    {
                        sourceHelper = appearances[candidateNominalFace];
                        if (!candidates.ContainsKey(sourceHelper))
                        {
                            candidates.Add(sourceHelper, 1);
                            break;
                        }

                        candidates[sourceHelper] += 1;
                        break;
                    }
                }
            }

            sourceHelper = null;
            int sourceCandidatesFaceCount = 0;

            // The comparison is strictly greater-than, starting from zero, so a helper must have
            // at least one vote to be chosen.
            foreach (BodyAppearanceHelper candidateHelper in candidates.Keys)
            {
                if (candidates[candidateHelper] > sourceCandidatesFaceCount)
                {
                    sourceHelper = candidateHelper;
                    sourceCandidatesFaceCount = candidates[candidateHelper];
                }
            }

            // When no face traced to a source, the first appearance in the map is used instead.
            // With an empty map the method applies nothing and returns null.
            if (null != sourceHelper)
            {
                sourceHelper.Apply(nomBody);
            }
            else if (appearances.Values.Count != 0)
            {
                // it is rare to get here, but could happen. (PRB RS-19057)
                sourceHelper = appearances.Values.GetFirstMember();
                sourceHelper.Apply(nomBody);
            }

            // Callers use the returned helper as a key to find which source body the piece belongs
            // to.
            return sourceHelper;
        }


        /// <summary>
        /// for Openbody calculation.
        /// It will ensure OpenBody is always used even when the targetNomBody is closed.
        /// OpenBody takes all the remaining target faces (those which were not used to create
        /// the toolNomBodies/intersection regions) and creates a new part for each disjoint section.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="tools"></param>
        /// <param name="options"></param>
        /// <param name="nomBodyTracker"></param>
        /// <param name="results"></param>
        /// <param name="copyBodyTracer"></param>
        /// <returns></returns>
        private static bool SplitOpenBodyByOpenBodies(INominalBody target, ICollection<INominalBody> tools, IntersectOptions options,
            INominalBodyTracker nomBodyTracker, CommandResults results, CopyBodyTracer copyBodyTracer)
        {
            // The split works on masters. The occurrence target is kept only to restore its path
            // and to be added to the results.
            INominalBody targetMaster = Occurrence.GetMaster(target);
            ICollection<INominalBody> toolMasters = Occurrence.GetMasters(tools);

            // have to find a way to figure out original tool body by color...
            // not exact. But should be fine to check color match and bounding box match together.
            Dictionary<BodyAppearanceHelper, INominalBody> bodyHelper2InBodies = new Dictionary<BodyAppearanceHelper, INominalBody>();
            // Two lookups are built: from each source face to its body's appearance helper, and
            // from each helper back to its source master. Together they let the appearance vote
            // name the body a piece came from.
            Dictionary<INominalFace, BodyAppearanceHelper> faceHelper2InBodies = new Dictionary<INominalFace, BodyAppearanceHelper>();
            BodyAppearanceHelper oriBody = new BodyAppearanceHelper(targetMaster);
            bodyHelper2InBodies.Add(oriBody, targetMaster);
            foreach (INominalFace face in targetMaster.Faces)
            {
                faceHelper2InBodies.Add(face, oriBody);
            }

            foreach (INominalBody toolMaster in toolMasters)
            {
                BodyAppearanceHelper toolBody = new BodyAppearanceHelper(toolMaster);
                bodyHelper2InBodies.Add(toolBody, toolMaster);
                foreach (INominalFace toolFace in toolMaster.Faces)
                {
                    faceHelper2InBodies.Add(toolFace, toolBody);
                }
            }

            // target id should NOT change
            PartPathHelper pathHelper = new PartPathHelper();
            // The path of target is stored before the split so that the pieces can be reported
            // through GetOriginal in the same occurrence context.
            pathHelper.StorePath(target);

            BodyTracker bodyTracker = new BodyTracker(targetMaster, toolMasters, nomBodyTracker);

            bool intersectResult;
            // Keeping the tools or subtracting from the target uses the one-sided SplitOpenTarget
            // splitter. Otherwise SplitMultipleBodies cuts the tools as well, and also both ways
            // when the operation is IntersectBothWays.
            if (options.KeepToolBodies || options.Operation == IntersectOptions.IntersectOperationType.SubtractFromTarget)
            {
                intersectResult = SplitOpenTarget.Split(targetMaster.Form.Body, NominalHelper.GetModelerBodies(toolMasters), null, options.extendIntersections, bodyTracker);
            }
            else
            {
                intersectResult = SplitMultipleBodies.Split(targetMaster.Form.Body, NominalHelper.GetModelerBodies(toolMasters), null, options.extendIntersections, options.Operation == IntersectOptions.IntersectOperationType.IntersectBothWays, bodyTracker);
            }

            if (intersectResult)
            {
                // if operated body is deleted, it means no intersection happened! Yey, still history saved
                if (targetMaster.IsDeleted)
                    return true;

                // Each separated piece is linked in the tracer to the source master whose
                // appearance won the vote. Pieces cut from a tool therefore count as its copies
                // when the tool is later deleted and its replacement logged.
                foreach (INominalBody body in bodyTracker.SeparateBodies())
                {
                    // find out which part this body is from
                    INominalBody master = bodyHelper2InBodies[ApplyBodyAppearanceByFaceSurviviors(body, faceHelper2InBodies)];
                    copyBodyTracer.OnCopyBody(master, body);

                    results.AddBody(pathHelper.GetOriginal<INominalBody>(body));
                }

                // The surviving target also has its appearance re-voted, because it may now hold
                // faces that came from tools.
                ApplyBodyAppearanceByFaceSurviviors(target, faceHelper2InBodies);
                results.AddBody(target);
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Splits body based on the boolean operation
        /// </summary>
        /// <param name="target"></param>
        /// <param name="tool"></param>
        /// <param name="appearance"></param>
        /// <param name="boolOptions"></param>
        /// <param name="options"></param>
        /// <param name="nomBodyTracker"></param>
        /// <param name="results"></param>
        /// <returns></returns>
        private static bool SplitBody(INominalBody target, INominalBody tool,
            BodyAppearanceHelper appearance, BooleanOptions boolOptions, IntersectOptions options, INominalBodyTracker nomBodyTracker, CommandResults results)
        {
            // Works on masters for the boolean, while the occurrence target is kept for the stored
            // path and the final results.
            INominalBody master = Occurrence.GetMaster(target);
            INominalBody toolMaster = Occurrence.GetMaster(tool);

            // no interference
            if (!PullHelper.QuickCollisionTest(target, tool))
                return false;

            // target id should NOT change
            PartPathHelper pathSaver = new PartPathHelper();
            pathSaver.StorePath(target);

            // Everything below commits only on the success paths. The early false returns,
            // including the non-manifold failure, leave without Commit.
            using (Transaction transaction = new Transaction(nomBodyTracker))
            {
                List<INominalBody> separateBodies = new List<INominalBody>();

                bool result = true;
                // Set when an ACIS boolean was allowed to produce non-manifold output, which must
                // be separated into manifold bodies before reporting.
                bool needSeparateNonManifoldBody = false;

                // Both ways solid/sheet intersection
                if (IsTwoWayIntersect(master, toolMaster, options))
                {
                    ISolidBody tBody = master.Form.Body;
                    ISolidBody toolBody = toolMaster.Form.Body;
                    // Compares closedness, so a solid against a sheet gives false and takes the
                    // mixed path, while two solids or two sheets go straight to
                    // SplitMultipleBodies below.
                    bool isDimensionEqual = ((IBodyWithFacesInternal)tBody).IsClosedBody == ((IBodyWithFacesInternal)toolBody).IsClosedBody;
                    if (!isDimensionEqual)
                    {
                        // A solid and a sheet that only touch or share nothing are rejected.
                        // result stays false, and since isDimensionEqual is also false, the method
                        // returns false with nothing changed.
                        CollisionType collisionType = ((IBodyWithFacesInternal)tBody).GetCollisionType(toolBody);
                        if (collisionType == CollisionType.NoCommonRegion
                            || collisionType == CollisionType.Touching)
                        {
                            result = false;
                        }

                        if (result == true)
                        {
                            // first copy the two bodies because we are going to intersect both of them with each other
                            // this ensures the original ones remains unchanged
                            INominalBody tempTarget = NominalBody.CopyTransformNominalBody(master, Matrix.Identity, toolMaster.Parent, false, false, null);
                            INominalBody tempTool = NominalBody.CopyTransformNominalBody(toolMaster, Matrix.Identity, master.Parent, false, false, null);

                            bool splitBody1;
                            bool splitBody2 = false;
                            BodyTracker targetTracker = new BodyTracker(master, nomBodyTracker, toolMaster);
                            BodyTracker toolTracker = new BodyTracker(tempTool, nomBodyTracker, tempTarget);
                            // The second split runs only if the first succeeds, so splitBody2
                            // starts as false. Both calls share boolOptions, and the first may
                            // already switch on AllowNonManifold so that the second no longer
                            // raises its flag; combining the flags with OR keeps the need for
                            // separation.
                            result = SplitTargetBodyByToolBodies(master, CollectionHelper.Create(toolMaster), boolOptions, options, targetTracker, out splitBody1)
                                && SplitTargetBodyByToolBodies(tempTool, CollectionHelper.Create(tempTarget), boolOptions, options, toolTracker, out splitBody2);

                            needSeparateNonManifoldBody = splitBody1 || splitBody2;
                            if (result == true)
                            {
                                // Pieces from both sides are reported, so a two-way intersection
                                // returns the cut target and the cut tool together.
                                separateBodies.AddRange(targetTracker.SeparateBodies());
                                separateBodies.AddRange(toolTracker.SeparateBodies());
                                // no action on tempTool. Let COM have nominalbody there.
                                if (NominalHelper.IsAlive(tempTool))
                                {
                                    separateBodies.Add(tempTool);
                                }
                            }
                            else
                            {
                                tempTool.Delete();
                                tempTarget.Delete();

                                // If the mixed split failed but both masters are still alive, the
                                // equal-dimension splitter below is tried instead.
                                if (NominalHelper.IsAlive(master) && NominalHelper.IsAlive(toolMaster))
                                {
                                    isDimensionEqual = true; // the only way to handle thin-and-exact (semi-2D) body correctly.
                                }
                            }
                        }
                    }

                    if (isDimensionEqual)
                    {
                        BodyTracker bodyTracker = new BodyTracker(true, master, CollectionHelper.Create(toolMaster), nomBodyTracker);
                        // extendIntersections is false here and the two-way flag is true, so both
                        // bodies are cut by each other without extending the intersections.
                        result = SplitMultipleBodies.Split(tBody, CollectionHelper.Create(toolBody), null, false, true, bodyTracker);
                        if (result == true)
                        {
                            separateBodies.AddRange(bodyTracker.SeparateBodies());
                        }
                    }
                }
                else // One-way sheet intersection
                {
                    // The one-way case cuts only the target. The tool is not split.
                    BodyTracker bodyTracker = new BodyReplacementModificationAndCreationTracker(true, master, CollectionHelper.Create(toolMaster), nomBodyTracker);
                    result = SplitTargetBodyByToolBodies(master, CollectionHelper.Create(toolMaster), boolOptions, options, bodyTracker, out needSeparateNonManifoldBody);

                    // True if target was changed.
                    if (result == true)
                    {
                        separateBodies.AddRange(bodyTracker.SeparateBodies());
                    }
                }

                if (result == true)
                {
                    // if operated body is deleted, it means no intersection happened! Yey, still history saved
                    if (master.IsDeleted)
                    {
                        transaction.Commit();
                        return true;
                    }

                    // The master is added to the list only while the non-manifold bodies are
                    // separated, so it is checked too, and it is removed again right after.
                    if (needSeparateNonManifoldBody)
                    {
                        separateBodies.Add(master);

                        // Additions and removals go through the modifier while the list is being
                        // walked. Any piece that is still non-manifold after separation makes the
                        // whole operation fail without Commit.
                        using (CollectionModifier<INominalBody> modifier = ((ICollection<INominalBody>)separateBodies).GetModifier())
                        {
                            foreach (INominalBody body in separateBodies)
                            {
                                // non-manifold body is not legal.
                                if (!body.Form.Body.IsManifold)
                                {
                                    // Separate vertesx-connected nonmanifold bodies.
                                    NominalBody.TrySeparateNonManifoldBody(body, out ICollection<INominalBody> resultBodies);

                                    foreach (INominalBody newBody in resultBodies)
                                    {
                                        // if still weird...just fail.
                                        if (!newBody.Form.Body.IsManifold)
                                            return false;
                                        else
                                            modifier.Add(newBody);
                                    }

                                    // remove and delete it.
                                    if (body.IsDeleted)
                                        modifier.Remove(body);
                                }
                            }
                        }

                        separateBodies.Remove(master);
                    }

                    // Every piece takes the target's appearance and is reported in the occurrence
                    // context stored before the split.
                    foreach (INominalBody nomBody in separateBodies)
                    {
                        appearance.Apply(nomBody);
                        results.AddBody(pathSaver.GetOriginal<INominalBody>(nomBody));
                    }

                    // delete target body?
                    if (NominalHelper.IsAlive(master) &&
                        master.Form.Body.Faces.Count == 0 &&
                        master.Form.Body.Edges.Count == 0
                        )
                    {
                        // A master left with no faces and no edges is deleted, so an emptied
                        // target is not reported.
                        master.Delete();
                    }

                    // appearance will only be applied to remaining target body and all the result NominalBodies,
                    // if the relationship is workable.
                    if (NominalHelper.IsAlive(master))
                        appearance.Apply(master);

                    if (NominalHelper.IsAlive(target))
                        results.AddBody(target);

                    transaction.Commit();
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Always a Difference of the target minus each distinct tool body. The tracker records
        /// what changed. Returns true if at least one boolean returned true. The options object is
        /// changed in place, so the changes stay in effect for later calls that share it.
        /// </summary>
        private static bool SplitTargetBodyByToolBodies(INominalBody targetBody, ICollection<INominalBody> toolBodies,
            BooleanOptions boolOptions, IntersectOptions options, BodyTracker targetTracker, out bool needSeparateNonmanifold)
        {
            needSeparateNonmanifold = false;

            INominalBody targetMaster = Occurrence.GetMaster(targetBody);
            ICollection<INominalBody> toolMasters = Occurrence.GetMasters(toolBodies);

            // SubtractFromTarget turns splitting off, so the target keeps what is left after the
            // subtraction instead of being split into separate pieces.
            if (IntersectOptions.IntersectOperationType.SubtractFromTarget == options.Operation)
            {
                boolOptions.SplitBody = false;
            }

            // On ACIS a closed target may produce non-manifold output. This is allowed here, and
            // the out flag tells the caller to separate it afterwards. The flag is raised only by
            // the call that first turns the option on.
            if (DefaultModeler.IsAcis && !boolOptions.AllowNonManifold && ((IBodyWithFacesInternal)targetMaster.Form.Body).IsClosedBody)
            {
                boolOptions.AllowNonManifold = true;
                needSeparateNonmanifold = true;
            }

            var operation = BooleanOperation.Difference;

            targetTracker.IgnoreToolFaceColor = true;

            boolOptions.AllowDisjoint = NominalBody.GetAllowDisjoint(operation);
            bool ignoreToolFaceColor = targetTracker.IgnoreToolFaceColor;
            targetTracker.IgnoreToolFaceColor = true;
            // The set drops duplicate tool bodies, so each modeler body is subtracted only once
            // even if it occurs twice in toolBodies.
            Set<ISolidBody> toolMasterBodies = new Set<ISolidBody>(Walk.Convert(toolMasters, toolMaster => toolMaster.Form.Body));
            bool result = false;
            foreach (var toolMasterBody in toolMasterBodies)
                result |= targetMaster.Form.Body.Boolean(toolMasterBody, operation, boolOptions, targetTracker);
            targetTracker.IgnoreToolFaceColor = ignoreToolFaceColor;

            return result;
        }

        /// <summary>
        /// Two-way when IntersectBothWays is chosen, or when both bodies are open and either tools
        /// are kept or TwoWaySurfaceIntersection is set. Example: two sheets with KeepToolBodies
        /// gives two-way, while a solid and a sheet under any other operation gives one-way.
        /// </summary>
        private static bool IsTwoWayIntersect(INominalBody targetNomBody, INominalBody toolNomBody, IntersectOptions options)
        {
            return options.Operation == IntersectOptions.IntersectOperationType.IntersectBothWays ||
                (!((IBodyWithFacesInternal)targetNomBody.Form.Body).IsClosedBody
                && !((IBodyWithFacesInternal)toolNomBody.Form.Body).IsClosedBody
                && (options.KeepToolBodies || options.TwoWaySurfaceIntersection));
        }

        /// <summary>
        /// Enumerable.All returns true for an empty sequence, so no bodies counts as all open.
        /// </summary>
        public static bool AreAllOpenBodies(IEnumerable<INominalBody> nomBodies)
        {
            return nomBodies.All(nomBody => !((IBodyWithFacesInternal)nomBody.Form.Body).IsClosedBody);
        }

        /// <summary>
        /// Creates sketch curves from piel trimmed curves
        /// </summary>
        /// <param name="context"></param>
        /// <param name="trimmedCurves"></param>
        /// <param name="trans"></param>
        /// <param name="layout"></param>
        /// <returns></returns>
        public static ICollection<ISketchCurve> CreateCurves(IInteractionContext context, IEnumerable<ITrimmedCurve> trimmedCurves, Matrix trans, bool? layout = null)
        {
            // Turns each trimmed curve into a sketch curve in the demanded sketch and on the
            // current layer, in input order. The sketch is demanded even when there are no curves.
            List<ISketchCurve> sketchCurves = new List<ISketchCurve>();

            ISketchCurveContainer container = layout.HasValue ? context.DemandSketch(layout.Value) : context.DemandSketch();
            SketchCurveCreationInfo nominalCurveCreInfo = new SketchCurveCreationInfo(container, context.CurrentLayer);

            foreach (ITrimmedCurve trimmedCurve in trimmedCurves)
            {
                // An identity transform reuses the curve as it is. Otherwise a transformed copy is
                // created and the input is left unchanged.
                ITrimmedCurve origCurve = trans.IsIdentity ? trimmedCurve : TrimmedCurve.Create(trimmedCurve, trans);

                ISketchCurve spCurve = SketchCurve.CreateComplete(nominalCurveCreInfo, origCurve);
                sketchCurves.Add(spCurve);
            }

            return sketchCurves;
        }
        #region Compute volume intersection
        /// <summary>
        /// One interference found between two bodies: the volume pieces, and the pair of nominal
        /// bodies that produced them. A default instance holds null for both collections.
        /// </summary>
        public struct VolumeIntersectionResult
        {
            private readonly ICollection<ISolidBody> volumeBodies;
            private readonly ICollection<INominalBody> interferingBodies;

            public ICollection<ISolidBody> VolumeBodies
            {
                get { return this.volumeBodies; }
            }

            public ICollection<INominalBody> InterferingBodies
            {
                get { return this.interferingBodies; }
            }

            /// <summary>
            /// Wraps a single body in a one-element collection, so VolumeBodies is always a
            /// collection.
            /// </summary>
            public VolumeIntersectionResult(ISolidBody volumeBody, ICollection<INominalBody> interferingBodies)
            {
                this.volumeBodies = CollectionHelper.Create(volumeBody);
                this.interferingBodies = interferingBodies;
            }

            public VolumeIntersectionResult(ICollection<ISolidBody> volumeBodies, ICollection<INominalBody> interferingBodies)
            {
                this.volumeBodies = volumeBodies;
                this.interferingBodies = interferingBodies;
            }
        }

        /// <summary>
        /// Success means every counted tool split something, PartialSuccess means some tools did
        /// and some failed, and Failure means none did.
        /// </summary>
        public enum Status
        {
            Success,
            PartialSuccess,
            Failure
        }

        /// <summary>
        /// Outcome of IntersectManyBodies: a status and the objects to highlight, which are the
        /// tools that failed.
        /// </summary>
        public class IntersectResults
        {
            private readonly Status status;
            private readonly ICollection<IEvaluation> highlightObjects = new List<IEvaluation>();

            public IntersectResults(Status status, IEnumerable<IEvaluation> highlightObjects)
            {
                this.status = status;
                // The constructor copies the given objects into its own list and replaces the list
                // from the field initializer.
                this.highlightObjects = new List<IEvaluation>(highlightObjects);
            }

            /// <summary>
            /// With no highlight objects the list is empty, never null.
            /// </summary>
            public IntersectResults(Status status)
                : this(status, EmptyCollection<IEvaluation>.Default)
            {
            }

            public Status Status
            {
                get { return this.status; }
            }

            public ICollection<IEvaluation> HighlightObjects
            {
                get { return this.highlightObjects; }
            }
        }

        /// <summary>
        /// Finds interference volumes for each unordered pair of closed, colliding bodies in
        /// targetNomBodies. Thread interference areas are removed first, the remaining bodies are
        /// split into manifold pieces, and the pieces are intersected pairwise. Each volume found
        /// becomes a VolumeIntersectionResult naming both bodies.
        /// </summary>
        public static ICollection<VolumeIntersectionResult> ComputeVolumeIntersection(IEnumerable<INominalBody> targetNomBodies, bool showProgress)
        {
            LazyList<VolumeIntersectionResult> volList = new LazyList<VolumeIntersectionResult>();

            int nbTarget = Walk.Count(targetNomBodies);

            // When showProgress is false, the task is null. A using statement on null does not
            // call Dispose, and Step is guarded below.
            using (ProgressTrackerTask task = showProgress ? new ProgressTrackerTask(nbTarget, false) : null)
            {
                foreach (INominalBody targetNomBody in targetNomBodies)
                {
                    // The sequence is enumerated again for each target, and only bodies after the
                    // target are paired with it. Example with A, B, C: the pairs are (A,B), (A,C),
                    // (B,C), each tested once. The sequence must be re-enumerable in a stable
                    // order.
                    bool afterTarget = false;

                    if (null != task)
                        task.Step(Properties.Resources.ProgressIntersectingBodies);

                    foreach (INominalBody toolNomBody in targetNomBodies)
                    {
                        if (targetNomBody == toolNomBody)
                        {
                            afterTarget = true;
                            continue;
                        }

                        if (!afterTarget)
                            continue;

                        // A pair with any open body is skipped, since only closed bodies enclose a
                        // volume.
                        if (((IBodyWithFacesInternal)targetNomBody.Form.Body).IsClosedBody == false ||
                            ((IBodyWithFacesInternal)toolNomBody.Form.Body).IsClosedBody == false)
                        {
                            continue;
                        }
                        CollisionType collisionType = PullHelper.GetCollisionType(toolNomBody, targetNomBody);
                        if (collisionType == CollisionType.NoCommonRegion)
                            continue;

                        // For the case of thread nominal axis
                        ICollection<INominalThread> toolThreads = NominalBody.GetThreads(toolNomBody);
                        ICollection<INominalThread> targetThreads = NominalBody.GetThreads(targetNomBody);

                        // out is inner thread.
                        IList<ISolidBody> innerThreadAreas = new List<ISolidBody>();

                        // out is outter thread
                        IList<ISolidBody> outerThreadAreas = new List<ISolidBody>();

                        // Compute threads volumes, so as to calculate the real interference area.
                        if (null != toolThreads && null != targetThreads)
                        {
                            // for pair of thread interference
                            foreach (INominalThread toolThread in toolThreads)
                            {
                                // if this is not legal area, skip it!
                                foreach (INominalThread targetThread in targetThreads)
                                {
                                    ISolidBody interferenceArea = null;
                                    // For each pair of matching threads, the interference area is
                                    // sorted by the tool thread: an inner tool thread's area goes
                                    // to innerThreadAreas, any other to outerThreadAreas.
                                    if (NominalThreadHelper.IsMatchForInterference(toolThread, targetThread, out interferenceArea) && null != interferenceArea)
                                    {
                                        if (!toolThread.IsInner)
                                            outerThreadAreas.Add(interferenceArea);
                                        else
                                            innerThreadAreas.Add(interferenceArea);
                                    }
                                }
                            }
                        }

                        // The copies are moved by each body's transform from its master, so both
                        // copies sit in one shared space before the booleans.
                        Matrix targetTransform = targetNomBody.GetTransformFromMaster();
                        Matrix toolTransform = toolNomBody.GetTransformFromMaster();
                        IList<ISolidBody> realTargetOuterThreadAreas = new List<ISolidBody>();
                        IList<ISolidBody> realTargetInnerThreadAreas = new List<ISolidBody>();
                        // The using blocks dispose the working copies. Anything kept past them is
                        // copied with Copy first.
                        using (ISolidBody toolBody = toolNomBody.Form.Body.Copy())
                        {
                            using (ISolidBody targetBody = targetNomBody.Form.Body.Copy())
                            {
                                // put body in local axis.
                                toolBody.Transform(toolTransform);
                                targetBody.Transform(targetTransform);

                                // for computing difference
                                BooleanOperation operation = BooleanOperation.Difference;
                                BooleanOptions options = new BooleanOptions();
                                options.AllowDisjoint = NominalBody.GetAllowDisjoint(operation);

                                // compute toolThreadAreas
                                foreach (ISolidBody outerThreadArea in outerThreadAreas)
                                {
                                    // The outer areas are subtracted from the tool copy, stopping
                                    // once it is deleted or has no faces left. A tool fully inside
                                    // thread areas skips the pair.
                                    toolBody.Boolean(outerThreadArea, operation, options, null);
                                    if (toolBody.IsDeleted)
                                        break;
                                    if (toolBody.Faces.Count == 0)
                                        break;
                                }

                                if (toolBody.IsDeleted || toolBody.Faces.Count == 0)
                                    continue;

                                // compute targetThreadAreas
                                foreach (ISolidBody innerThreadArea in innerThreadAreas)
                                {
                                    // Likewise, the inner areas are subtracted from the target
                                    // copy, and a target that is used up skips the pair.
                                    targetBody.Boolean(innerThreadArea, operation, options, null);
                                    if (targetBody.IsDeleted)
                                        break;
                                    if (targetBody.Faces.Count == 0)
                                        break;
                                }

                                if (targetBody.IsDeleted || targetBody.Faces.Count == 0)
                                    continue;

                                // Compute the final real thread areas.
                                if (targetBody.IsManifold)
                                    realTargetOuterThreadAreas = new List<ISolidBody>();
                                else
                                    CombineHelper.SeparateClosedManifold(targetBody, null, realTargetOuterThreadAreas);

                                // realTargetOuterThreadAreas holds pieces of the target copy. A
                                // manifold copy, or a separation that yields nothing, becomes a
                                // single whole copy, so the list always has at least one piece.
                                if (realTargetOuterThreadAreas.Count == 0)
                                    realTargetOuterThreadAreas.Add(targetBody.Copy());

                                if (toolBody.IsManifold)
                                    realTargetInnerThreadAreas = new List<ISolidBody>();
                                else
                                    CombineHelper.SeparateClosedManifold(toolBody, null, realTargetInnerThreadAreas);

                                // realTargetInnerThreadAreas holds the tool copy's pieces in the
                                // same way, with one whole copy as the fallback.
                                if (realTargetInnerThreadAreas.Count == 0)
                                    realTargetInnerThreadAreas.Add(toolBody.Copy());
                            }
                        }

                        // compute the inter-volume
                        foreach (ISolidBody toolThreadArea in realTargetInnerThreadAreas)
                        {
                            // Every tool piece is intersected with every target piece. Example: 2
                            // tool pieces and 3 target pieces give 6 intersections, each on fresh
                            // copies, so the pieces themselves stay unchanged.
                            foreach (ISolidBody targetThreadArea in realTargetOuterThreadAreas)
                            {
                                using (ISolidBody toolBody = toolThreadArea.Copy())
                                {
                                    using (ISolidBody targetBody = targetThreadArea.Copy())
                                    {
                                        BooleanOperation operation = BooleanOperation.Intersection;
                                        BooleanOptions options = new BooleanOptions();
                                        options.AllowDisjoint = NominalBody.GetAllowDisjoint(operation);
                                        // Non-manifold output is allowed so that thin-wall and
                                        // exact-overlap results survive the boolean and can be
                                        // judged below.
                                        options.AllowNonManifold = true;

                                        // enforce only volume
                                        var commonToolFaces = new HashSet<IFace>();
                                        var commonToolEdges = new HashSet<IEdge>();
                                        // On Parasolid the tool piece's faces and edges are
                                        // recorded before the boolean. Afterwards, faces or edges
                                        // not in this record show that the boolean created new
                                        // geometry.
                                        if (DefaultModeler.IsParasolid)
                                        {
                                            commonToolFaces.AddRange(toolBody.Faces);
                                            commonToolEdges.AddRange(toolBody.Edges);
                                        }
                                        // No volume is recorded when the boolean fails, deletes
                                        // the copy, leaves no faces or yields an open body.
                                        if (!toolBody.Boolean(targetBody, operation, options, null) ||
                                            toolBody.IsDeleted ||
                                            toolBody.Faces.Count == 0 ||
                                            !toolBody.IsClosedBody)
                                        {
                                            continue;
                                        }

                                        IList<ISolidBody> seperated = new List<ISolidBody>();
                                        CombineHelper.SeparateClosedManifold(toolBody, null, seperated);
                                        // When the result splits into closed manifold pieces,
                                        // those pieces are recorded together as one result for the
                                        // pair.
                                        if (seperated.Count > 0)
                                        {
                                            VolumeIntersectionResult vol = new VolumeIntersectionResult(seperated, CollectionHelper.Create(targetNomBody, toolNomBody));
                                            volList.Add(vol);
                                        }
                                        else
                                        {
                                            // check for thin wall and exact overlapping cases

                                            if (DefaultModeler.IsParasolid)
                                            {
                                                // all sepcial selectors should be propagated. If none is, this is not a useful volume.

                                                var intersectionFaces = new HashSet<IFace>(toolBody.Faces);
                                                intersectionFaces.ExceptWith(commonToolFaces);

                                                // This is the thin-wall check: the result has
                                                // neither new faces nor new edges, so it consists
                                                // entirely of geometry from the tool piece.
                                                if (intersectionFaces.Count == 0)
                                                {
                                                    var intersectionEdges = new HashSet<IEdge>(toolBody.Edges);
                                                    intersectionEdges.ExceptWith(commonToolEdges);

                                                    if (intersectionEdges.Count == 0)
                                                    {
                                                        // The exact boxes of the two source pieces are
                                                        // compared. Boxes that match within LengthAccuracy
                                                        // keep the volume; differing boxes lead to the
                                                        // discards below.
                                                        Box tBox = toolThreadArea.GetExactCostlyBoundingBox(Matrix.Identity);
                                                        Box tBox2 = targetThreadArea.GetExactCostlyBoundingBox(Matrix.Identity);

                                                        if (!tBox.Max.IsInVicinity(tBox2.Max, Accuracy.LengthAccuracy) || !tBox.Min.IsInVicinity(tBox2.Min, Accuracy.LengthAccuracy))
                                                        {
                                                            // discard data if it's exact the same as smaller one (e.g. 2 parallel walls with thickness).
                                                            if (tBox.Diameter < tBox2.Diameter)
                                                            {
                                                                // The tool piece is the smaller one. The result is
                                                                // discarded only if each of its edges coincides with
                                                                // some edge of the target piece; a single edge
                                                                // without a match keeps it.
                                                                bool shouldDelete = true;
                                                                foreach (IEdge edge in toolBody.Edges)
                                                                {
                                                                    bool foundMatch = false;
                                                                    foreach (IEdge edge2 in targetThreadArea.Edges)
                                                                    {
                                                                        if (Geometry.TrimmedCurve.AreCoincident(edge, edge2))
                                                                        {
                                                                            foundMatch = true;
                                                                            break;
                                                                        }
                                                                    }
                                                                    if (!foundMatch)
                                                                    {
                                                                        shouldDelete = false;
                                                                        break;
                                                                    }
                                                                }

                                                                if (shouldDelete)
                                                                {
                                                                    continue;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // When the tool piece is not the smaller one, the
                                                                // result is discarded at once.
                                                                continue;
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            // A result that reaches this point is kept as a single
                                            // copy, because toolBody is disposed when its using
                                            // block ends.
                                            VolumeIntersectionResult vol = new VolumeIntersectionResult(toolBody.Copy(), CollectionHelper.Create(targetNomBody, toolNomBody));
                                            volList.Add(vol);
                                        }
                                    }
                                }
                            }
                        }

                        // The piece lists are disposed after all their combinations are done.
                        // Recorded volumes are separate copies or separated bodies.
                        foreach (ISolidBody ss in realTargetInnerThreadAreas)
                        {
                            ss.Dispose();
                        }

                        foreach (ISolidBody ss in realTargetOuterThreadAreas)
                        {
                            ss.Dispose();
                        }
                    }
                }
            }
            return volList.List;
        }

        #endregion

        #region Fit-together gap closing code
        // Our geometry parser has trouble parsing when it encounters a small portion of another structure overlapping
        // its side-wall. We can catch these cases and extend them parametrically to reduce the leftover artifact such
        // that our base combine of the split can detect - then the intersect will be stronger
        public static bool ExtendEdgesWithinFaceToMeetOneEdge(INominalBody nomBody, ICollection<INominalEdge> nomEdges)
        {
            // Only alive edges whose master belongs to this body's master and lies inside a face
            // are processed. Other edges in nomEdges are ignored.
            INominalBody body = Occurrence.GetMaster(nomBody);

            var candidateNomEdges = new List<INominalEdge>();
            foreach (INominalEdge nomEdge in nomEdges)
            {
                if (NominalHelper.IsAlive(nomEdge))
                {
                    INominalEdge nEdge = Occurrence.GetMaster(nomEdge);
                    if (nEdge.Parent == body && CombineHelper.EdgeWithinFace(nEdge.ModelerEdge))
                        candidateNomEdges.Add(nEdge);
                }
            }
            foreach (INominalEdge nomEdge in candidateNomEdges)
            {
                // The first pass replaces each edge, or what took its place, with its untrimmed
                // curve within its first face. Each replacement has its own BodyTracker so the
                // body's history follows the change.
                foreach (INominalEdge currentEdge in nomEdge.WalkSelfOrSurvivors.Filter<INominalEdge>())
                {
                    IFace iter = currentEdge.Faces.GetFirstMember().ModelerFace;
                    IEdge iterEdge = currentEdge.ModelerEdge;
                    // The curve is taken out before the replacement, which changes the edge it
                    // came from.
                    var iterTrimmedCurve = CombineHelper.UntrimmedEdgesWithinFace(iter, iterEdge);  // copy data out
                    BodyTracker tracker = new BodyTracker(body);
                    ICollection<IEdge> splitEdgeAndFace;
                    CombineHelper.ReplaceEdgesWithinFaceByNewTrimmedCurve(iter, iterEdge, iterTrimmedCurve, false, out splitEdgeAndFace, tracker);
                }

                // Extend the edges till we stop getting positive results
                foreach (INominalEdge currentEdge in nomEdge.WalkSelfOrSurvivors.Filter<INominalEdge>())
                {
                    IFace iter = currentEdge.Faces.GetFirstMember().ModelerFace;
                    bool altered = true;
                    // The second pass re-walks the edges so it works on what the first pass left.
                    // It extends repeatedly until a replacement reports no change or the face or
                    // edge is deleted.
                    while (altered && (!iter.IsDeleted && !currentEdge.IsDeleted))
                    {
                        IEdge iterEdge = currentEdge.ModelerEdge;
                        ITrimmedCurve extendedTrimmedCurve = CombineHelper.ExtendPCurvesOfEdgesWithinFace(iter, iterEdge);
                        BodyTracker tracker = new BodyTracker(body);
                        ICollection<IEdge> splitEdges;
                        altered = CombineHelper.ReplaceEdgesWithinFaceByNewTrimmedCurve(iter, iterEdge, extendedTrimmedCurve, true, out splitEdges, tracker);
                    }
                }
            }
            // The result is true whether or not any edge was changed.
            return true;
        }
        #endregion // Fit-together gap closing code
        #region Auxilliary functions
        /// <summary>
        /// Records which bodies were copied or cut from which, by master, so that all live
        /// descendants of an original can be found later.
        /// </summary>
        private class CopyBodyTracer
        {
            /// <summary>
            /// Maps one source master to many copy masters. A copy may itself have copies, which
            /// makes chains.
            /// </summary>
            private readonly MultiValueDictionary<INominalBody, INominalBody> originalBodies2Copies = new MultiValueDictionary<INominalBody, INominalBody>();

            /// <summary>
            /// Both sides are reduced to masters, so occurrences of the same body share one entry.
            /// </summary>
            public void OnCopyBody(INominalBody original, INominalBody copyBody)
            {
                originalBodies2Copies.Add(Occurrence.GetMaster(original), Occurrence.GetMaster(copyBody));
            }

            /// <summary>
            /// Walks breadth-first through the whole copy chain starting at the original. Example:
            /// A→B and B→C with C deleted returns {B}.
            /// </summary>
            public ICollection<INominalBody> GetAliveCopies(INominalBody original)
            {
                List<INominalBody> toWalk = new List<INominalBody>();
                toWalk.Add(Occurrence.GetMaster(original));
                for (int i = 0; i < toWalk.Count; i++)
                {
                    INominalBody current = toWalk[i];
                    if (originalBodies2Copies.ContainsKey(current))
                    {
                        foreach (INominalBody copy in originalBodies2Copies.GetValues(current))
                        {
                            // The membership check stops cycles and revisits, so the walk ends and
                            // each body appears once.
                            if (!toWalk.Contains(copy))
                            {
                                toWalk.Add(copy);
                            }
                        }
                    }
                }
                // Index 0 is always the original itself, which is dropped so that only descendants
                // are returned, filtered to the alive ones.
                toWalk.RemoveAt(0);
                return NominalHelper.GetAliveObjects(toWalk);
            }
        }
        #endregion
    }
}

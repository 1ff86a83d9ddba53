/*
 * Replaces selected faces of a solid with a tool sheet body. The faces are cut away, the remaining
 * body is joined to the tool as sheets, and whatever is left over is trimmed until a closed,
 * manifold, valid solid remains. The driver first tries a general path that extends the opening up
 * to the tool's bounding box. If that attempt fails or throws, it tries a second path in a fresh
 * transaction, which handles a selection that forms a depression or protrusion. Tracker events go
 * through a buffered block, which is committed only when one of the two attempts succeeds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Helper class to implement pull-on-one-side modeling idiom.
    /// </summary>
    public static class ReplaceFacesWithSheet
    {
        /// <summary>
        /// An extension of pull, which /pulls/ a letf-over arbitrary sheet (which may not be planar).
        /// </summary>
        public static bool Replace(ISolidBody targetBody, ICollection<IFace> faceList, ISolidBody toolBody, ITracker tracker)
        {
            // Only the two bodies are checked here; faceList and tracker are passed on as given.
            Argument.IsNotNull("targetBody", targetBody);
            Argument.IsNotNull("toolBody", toolBody);

            return ReplaceDriver(targetBody, faceList, toolBody, tracker);            
        }

        private static bool ReplaceDriver(ISolidBody targetBody, ICollection<IFace> faceList, ISolidBody toolBody, ITracker tracker)
        {
            bool isSuccess = false;
            // All work reports to trackerOuter.Tracker rather than the caller's tracker. Commit at
            // the end is reached only on success, so a failed run is disposed without being
            // committed to the outer tracker.
            using (BufferedTrackerBlock trackerOuter = new BufferedTrackerBlock(tracker))
            {
                // Each attempt has its own transaction, which is committed only when that attempt
                // returns true. An exception is turned into a false result, so control always
                // reaches the fallback check below.
                using (ModelerTransaction modelerTransaction = new ModelerTransaction())
                {
                    try
                    {
                        isSuccess = ReplaceWorker(targetBody, faceList, toolBody, trackerOuter.Tracker);
                    }
                    catch (Exception e)    // Workaround for the fact that Debugger.Break cancels all transactions
                    {
                        Trace.WriteLine(e.Message);
                        isSuccess = false;
                    }

                    if (isSuccess)
                        modelerTransaction.Commit();
                }

                // The fallback runs only after the general worker returned false or threw. Its
                // transaction is separate, so it is committed or dropped on its own.
                if (!isSuccess)
                {
                    using (ModelerTransaction modelerTransaction = new ModelerTransaction())
                    {
                        try
                        {
                            isSuccess = ReplaceDepressionOrProtrusionFaces(targetBody, faceList, toolBody, trackerOuter.Tracker);
                        }
                        catch (Exception e)    // Workaround for the fact that Debugger.Break cancels all transactions
                        {
                            Trace.WriteLine(e.Message);
                            isSuccess = false;
                        }

                        if (isSuccess)
                            modelerTransaction.Commit();
                    }
                }

                if (isSuccess)
                    trackerOuter.Commit();
            }
            return isSuccess;
        }

        /// <summary>
        /// Follows the general path. Delete the selection, extend the open edge chains to the
        /// tool's box, and merge with the tool as sheets. Then remove the extension faces and
        /// classify the connected face groups. Finally, discard groups that still have open edges
        /// or are stray target pieces, and require a valid closed manifold result.
        /// </summary>
        private static bool ReplaceWorker(ISolidBody targetBody, ICollection<IFace> faceList, ISolidBody toolBody, ITracker tracker)
        {
            bool isSuccess = true;
            ICollection<IList<IEdge>> laminarLoops = null;

            // Delete selected faces
            ((IBodyWithFacesInternal)targetBody).DeleteFaces(faceList, tracker);

            // Find newly created laminar loops
            laminarLoops = ((IBodyWithFacesInternal)targetBody).GetLaminarEdgeChains();

            // Get bounding box of tool body for edge extension
            Box boxTool = (toolBody).GetBoundingBox(Matrix.Identity);

            // Clasify faces
            Set<IFace> laminarFaceSet, innerFaceSet;
            // Must run after the deletion and before the extension. innerFaceSet then holds the
            // surviving faces that do not touch a new laminar loop. It is used further down to
            // decide which target-only group to keep.
            ClasifyFaces(targetBody, laminarLoops, out laminarFaceSet, out innerFaceSet);

            // Extend to size of tool
            ICollection<IFace> replacedFaces;
            // The open chains are extended until they reach the tool's box, so the merge can find
            // intersections. The faces reported in replacedFaces are kept and deleted once the
            // merge is done.
            isSuccess = ((IBodyWithFacesInternal)targetBody).ExtendEdgesUpToBox(laminarLoops, boxTool, tracker, out replacedFaces);
            if (!isSuccess)
                return false;

            List<IFace> deleteFaceList = new List<IFace>();
            if (replacedFaces != null)
                deleteFaceList.AddRange(replacedFaces);

            // Merge with tool body
            List<ISolidBody> bodyList = new List<ISolidBody>(1);
            bodyList.Add(toolBody);
            // Records which faces after the merge came from the target and which from the tool;
            // ClasifyFaces reads these records further down.
            SplitTargetToolTracker splitTracker = new SplitTargetToolTracker(TrackerOptions.TrackFaces | TrackerOptions.TrackEdges, targetBody, bodyList);
            // Forwards merge events both to the caller's tracker and to splitTracker, so neither
            // misses a split.
            CompoundTracker compoundTracker = new CompoundTracker(tracker, splitTracker);
            MergeBodiesOptions options = new MergeBodiesOptions(); 					
            options.AllowNonManifold = true; // Let it be non-manifold
            options.CombineAsSheets = true; // Is a sheet-sheet union
            options.AllowDisjoint = true; // Force disjoint components to be combined
            options.GetBodyFacesTypes = true; // Important for the following logic
            isSuccess = targetBody.Merge(bodyList, options, compoundTracker, null);
            if (!isSuccess)
                return false;

            // A successful merge can still leave the target body deleted, which would make every
            // later step operate on a dead body.
            if (targetBody.IsDeleted)
                return false;

            // Delete overlapping faces
            BodyFaceSideTypes bster = options.BodyFacesTypes;
            {
                bool hasSDBO = bster.SingleSidedBothOutside.Count > 0; // Just for diagnostics
                bool hasSDBI = bster.SingleSidedBothInside.Count > 0; // Just for diagnostics
                bool hasDDBO = bster.DoubleSidedBothOutside.Count > 0; // Just for diagnostics
                bool hasDDBI = bster.DoubleSidedBothInside.Count > 0; // Just for diagnostics
            }

            // Removes the faces collected from the extension step, now that the merge has used
            // them to cut the tool.
            if (deleteFaceList.Count > 0)
            {
                isSuccess = CombineHelper.DeleteBodyFaces(targetBody, deleteFaceList, tracker);
                if (!isSuccess)
                    return false;
            }

            Set<IFace> toolFaceSet, targetFaceSet;
            // Takes a snapshot of the body's faces, because the deletions below change the live
            // face collection.
            Set<IFace> newFaceSet = new Set<IFace>(((IBodyWithFacesInternal)targetBody).Faces.Count);
            newFaceSet.AddRange(((IBodyWithFaces)targetBody).Faces);
            // Sorts every face into target or tool origin. Any entry in the returned collection
            // makes this attempt fail.
            var clasResult = splitTracker.ClasifyFaces(newFaceSet, out targetFaceSet, out toolFaceSet);
            if (clasResult.Count > 0)
                return false;
            // There should be no edge/face boundaries not counted in laminarEdgeSet -
            // overlaping faces pulled each other
            // gliding boundaries should have failed the union operation

            List<ManifoldConnectedGroup> laminarGroups = null;
            List<ManifoldConnectedGroup> toolGroups = null;
            List<ManifoldConnectedGroup> targetGroups = null;

            // Splits the faces into groups that are connected across manifold edges. Each group is
            // then placed in at most one of the three lists.
            List<ManifoldConnectedGroup> groupList = CombineHelper.ListManifoldConnectedGroups(newFaceSet);
            int nGroups = groupList.Count; // Just for debugging
            laminarGroups = new List<ManifoldConnectedGroup>();
            toolGroups = new List<ManifoldConnectedGroup>();
            targetGroups = new List<ManifoldConnectedGroup>();
            foreach (ManifoldConnectedGroup mesh in groupList)
            {
                // Sets the group's HasTargetFaces and HasToolFaces flags from the two origin sets.
                CombineHelper.ClasifyGroup(targetFaceSet, toolFaceSet, mesh);

                bool hasToolFaces = mesh.HasToolFaces;
                bool hasTargetFaces = mesh.HasTargetFaces;

                // A group that still has open edges is not part of a closed shell. It is placed
                // only in laminarGroups, so it is never also counted as a target or tool group.
                if (mesh.HasLaminarEdges)
                {
                    laminarGroups.Add(mesh);
                    continue;
                }

                // These faces were cut off or disconnected, so remove them
                if (hasToolFaces && !hasTargetFaces)
                    toolGroups.Add(mesh);

                // Groups holding both target and tool faces go in no list and are kept as the
                // joined shell.
                if (hasTargetFaces && !hasToolFaces)
                    targetGroups.Add(mesh);
            }

            // Delete laminar faces
            isSuccess = CombineHelper.DeleteBodyGroups(targetBody, laminarGroups, tracker);
            if (!isSuccess)
                return false;

            // Delete flip, unattached faces
            List<ManifoldConnectedGroup> extraGroups = new List<ManifoldConnectedGroup>();
            // When more than one target-only group exists, exactly one of them must contain an
            // inner face, and all others are deleted. Example: with three target groups of which
            // one holds an inner face, extraGroups has 2 = 3 − 1 and proceeds. If two of the
            // groups held inner faces, extraGroups would have 1 and the attempt fails.
            if (targetGroups.Count > 1)
            {
                foreach (ManifoldConnectedGroup group in targetGroups)
                {
                    bool foundCoincident = false;
                    foreach (IFace face in group.GroupFaces)
                    {
                        if (innerFaceSet.Contains(face))
                        {
                            foundCoincident = true;
                            break;
                        }
                    }
                    if (!foundCoincident)
                        extraGroups.Add(group);
                }
                if (extraGroups.Count != targetGroups.Count - 1)
                    return false;
                isSuccess = CombineHelper.DeleteBodyGroups(targetBody, extraGroups, tracker);
                if (!isSuccess)
                    return false;
            }

            // The result must be a closed, manifold and valid solid; otherwise the driver falls
            // back to the depression path.
            if (!targetBody.IsClosedBody)
                return false;
            if (!targetBody.IsManifold)
                return false;
            if (!targetBody.IsValid)
                return false;

            // The normal-fixing result becomes the return value. The following topology
            // simplification does not change it.
            isSuccess = targetBody.FixFaceNormals(tracker);

            // Try deleting easily
            targetBody.DeleteMergeableTopology(tracker);

            if (targetBody.Faces.Count == 0) // Since we "deleted" everything
                return false;

            return isSuccess;
        }

        /// <summary>
        /// Follows the depression or protrusion path. It requires the selection's boundary to form
        /// two closed edge groups. One group must border faces that, together with the selection,
        /// form a depression or protrusion. The method then cuts the selection and that group's
        /// single cap face out of the target. It trims the tool between the two openings, merges a
        /// copy of the cap into the tool, and closes the other opening. Last, it merges the tool
        /// back into the target and removes the leftover open faces.
        /// </summary>
        private static bool ReplaceDepressionOrProtrusionFaces(ISolidBody targetBody, ICollection<IFace> faceList, ISolidBody toolBody, ITracker tracker)
        {
            bool isSuccess = false;

            // Find boundary edges of the face selection (since we don't get laminar loops back from the Delete call)
            IList<ConnectedEdgeGroup> connEdgeGroup = CombineHelper.FindConnectedEdgeGroups(CombineHelper.FindBoundaryEdges(faceList));
            // The selection's boundary edges must split into exactly two connected groups; any
            // other count rejects this path.
            if (connEdgeGroup.Count != 2)
                return false;

            // Find connected edges on possible depression sheet
            bool isDepressionSheet = false;
            ConnectedEdgeGroup groupDepressionSheet = null;
            foreach (ConnectedEdgeGroup group in connEdgeGroup)
            {
                // Closed groups only
                if (!group.IsClosed)
                    return false;

                // Collects the faces on the far side of this boundary group, meaning faces that
                // touch its edges but are not selected.
                Set<IFace> sideFaces = new Set<IFace>();
                foreach (IEdge face in group.GroupEdges)
                {
                    foreach (IFace temp in face.Faces)
                    {
                        if (!faceList.Contains(temp))
                            sideFaces.Add(temp);
                    }
                }

                IList<ConnectedEdgeGroup> connEdgeGroupSide = CombineHelper.FindConnectedEdgeGroups(CombineHelper.FindBoundaryEdges(sideFaces));
                // The neighbouring faces must have a single connected boundary of their own.
                // Otherwise the next group is tried.
                if (connEdgeGroupSide.Count != 1)
                    continue;

                sideFaces.AddRange(faceList);

                // The first group whose neighbours, joined with the selection, form a depression
                // or protrusion is chosen, and the search stops.
                if (GeometryHelper.IsDepression(sideFaces) || GeometryHelper.IsProtrusion(sideFaces))
                {
                    isDepressionSheet = true;
                    groupDepressionSheet = group;
                    break;
                }

            }
            if (!isDepressionSheet)
                return false;

            // Delete selected faces
            ((IBodyWithFacesInternal)targetBody).DeleteFaces(faceList, tracker);

            // Find newly created laminar loops
            ICollection<IList<IEdge>> laminarLoops = null;
            ICollection<IList<IEdge>> toolLoops = null;
            laminarLoops = ((IBodyWithFacesInternal)targetBody).GetLaminarEdgeChains();
            toolLoops = ((IBodyWithFacesInternal)toolBody).GetLaminarEdgeChains();

            // Both the opened target and the tool sheet must have exactly two open chains; the
            // pairing logic below depends on that count.
            if (laminarLoops == null || laminarLoops.Count != 2 || toolLoops == null || toolLoops.Count != 2)
                return false;

            // Delete depression sheet
            IEdge toolBoundary = groupDepressionSheet.GroupEdges.GetFirstMember();
            IList<IEdge> holeLaminarLoop = null;
            IList<IEdge> laminarLoop1 = null;
            // The chain containing that edge becomes holeLaminarLoop and the remaining one becomes
            // laminarLoop1. Example: for chains A, which contains the edge, and B, hole = A and
            // laminarLoop1 = B. If neither chain contains it, the second chain reaches the
            // non-null check and the method fails.
            foreach (IList<IEdge> loop in laminarLoops)
            {
                if (holeLaminarLoop == null)
                {
                    foreach (IEdge edge in loop)
                    {
                        if (edge == toolBoundary)
                        {
                            holeLaminarLoop = loop;
                            break;
                        }
                    }
                    if (holeLaminarLoop != null)
                        continue;
                }

                if (laminarLoop1 != null)
                    return false;
                laminarLoop1 = loop;
            }
            if (laminarLoop1 == null || holeLaminarLoop == null)
                return false;

            Set<IFace> depressionFaces = new Set<IFace>();
            foreach (IEdge edge in holeLaminarLoop)
                depressionFaces.AddRange(edge.Faces);
            // Every edge of the hole chain must border the same single face, which is taken as the
            // cap.
            if (depressionFaces.Count != 1)
                return false;

            // Save the cap for later
            ISolidBody capToolBody = ((ISolidBodyInternal)targetBody).CopyFaces(depressionFaces, tracker);
            if (capToolBody == null)
                return false;
            // The cap's surface is kept to find the duplicate face in the tool after the cap is
            // merged in.
            ISurface capSurface = ((IBodyWithFacesInternal)capToolBody).Faces.GetFirstMember().Surface;
            IList<Point3D> tempPointList = new List<Point3D>();
            foreach (IEdge edge in holeLaminarLoop)
                tempPointList.Add(edge.MidPoint);
            Point3D capCenter = Point3D.GetCentroid(tempPointList.ToArray());
            tempPointList.Clear();
            foreach (IEdge edge in laminarLoop1)
                tempPointList.Add(edge.MidPoint);
            // Points from the cap centre, which is the centroid of the hole chain's edge
            // midpoints, toward the centroid of laminarLoop1. Tool chains are ranked along this
            // direction.
            Direction toDirection = (Point3D.GetCentroid(tempPointList.ToArray()) - capCenter).Direction;
            // Starts at minus the sum of the two bounding-box diameters. The tool chain whose
            // centroid projects furthest along toDirection, above that floor, becomes
            // laminarLoop2. Example: projections of −3 and 5 select the chain at 5.
            double minPenetration = -(targetBody.GetBoundingBox(Matrix.Identity).Diameter + toolBody.GetBoundingBox(Matrix.Identity).Diameter);
            IList<IEdge> laminarLoop2 = null;
            IList<IEdge> toolLoop1 = null;
            foreach (IList<IEdge> tempLoop in toolLoops)
            {
                tempPointList.Clear();
                foreach (IEdge edge in tempLoop)
                    tempPointList.Add(edge.MidPoint);
                double penetrationDistance = Vector.Dot((Point3D.GetCentroid(tempPointList.ToArray()) - capCenter), toDirection);
                if (penetrationDistance > minPenetration)
                {
                    minPenetration = penetrationDistance;
                    laminarLoop2 = tempLoop;
                }
            }
            // The other tool chain becomes toolLoop1; both must be found for the method to
            // continue.
            if (laminarLoop2 != null)
                foreach (IList<IEdge> tempLoop in toolLoops)
                {
                    if (tempLoop != laminarLoop2)
                    {
                        toolLoop1 = tempLoop;
                        break;
                    }
                }
            if (laminarLoop2 == null || toolLoop1 == null)
                return false;

            ICollection<IFace> extendedFaces = new List<IFace>();
            Box box1 = Box.Empty;
            Set<IFace> tempFaceSet = new Set<IFace>();
            // box1 covers the faces around laminarLoop1, so the tool's chain is extended just far
            // enough to reach that opening.
            foreach (IEdge edge in laminarLoop1)
                tempFaceSet.AddRange(edge.Faces);
            foreach (IFace face in tempFaceSet)
                box1 += face.GetBoundingBox(Matrix.Identity);
            // An extension failure here is not fatal, because isSuccess is overwritten. Only on
            // success are the faces reported in extendedFaces deleted from the tool.
            isSuccess = ((IBodyWithFacesInternal)toolBody).ExtendEdgesUpToBox(CollectionHelper.Create(laminarLoop2), box1, tracker, out extendedFaces);
            if (isSuccess)
                ((IBodyWithFacesInternal)toolBody).DeleteFaces(extendedFaces, tracker);
            extendedFaces.Clear();
            // Repeats the same step for the other tool chain against the cap's box.
            isSuccess = ((IBodyWithFacesInternal)toolBody).ExtendEdgesUpToBox(CollectionHelper.Create(toolLoop1), capToolBody.GetBoundingBox(Matrix.Identity), tracker, out extendedFaces);
            if (isSuccess)
                ((IBodyWithFacesInternal)toolBody).DeleteFaces(extendedFaces, tracker);
            
            // Grows every edge of the cap by the tool's diameter so the cap can cut the tool in
            // the merge below. No tracker is given for this step.
            isSuccess = ((IBodyWithFacesInternal)capToolBody).Extend(((IBodyWithEdgesInternal)capToolBody).Edges, toolBody.GetBoundingBox(Matrix.Identity).Diameter, null  /*newEdges*/, null /*tracker*/);
            if (!isSuccess)
            {
                capToolBody.Dispose();
                return false;
            }
            // Removes the original cap face from the target now that its copy exists.
            if (!((IBodyWithFacesInternal)targetBody).DeleteFaces(depressionFaces, tracker))
            {
                capToolBody.Dispose();
                return false;
            }

            // Cap opening
            ILoop containingLoop = ((IBodyWithFacesInternal)targetBody).EdgeListIsInnerLoop(laminarLoop1);
            if (containingLoop != null)
            {
                isSuccess = containingLoop.Edges.GetFirstMember().Faces.GetFirstMember().RemoveInternalLoop(containingLoop, tracker);
                if (!isSuccess)
                {
                    capToolBody.Dispose();
                    return false;
                }
            }
            else
            {
                isSuccess = ((IBodyWithFacesInternal)targetBody).CapOpening(laminarLoop1, tracker, Box.Empty);
                if (!isSuccess)
                {
                    capToolBody.Dispose();
                    return false;
                }
            }

            // Merge with cap body
            {
                MergeBodiesOptions options = new MergeBodiesOptions();
                options.AllowNonManifold = true;// Let it be non-manifold
                options.CombineAsSheets = true; // Is a sheet-sheet union
                options.AllowDisjoint = true; // Force disjoint components to be combined
                TrackerOptions outerOptions = TrackerOptions.TrackFaces | TrackerOptions.TrackEdges;
                ICollection<ISolidBody> bodiesOuter = CollectionHelper.Create<ISolidBody>(capToolBody);
                SplitTargetToolTracker innerTracker = new SplitTargetToolTracker(outerOptions, toolBody, bodiesOuter);
                CompoundTracker outerTracker = new CompoundTracker(tracker, innerTracker);
                // Merges the extended cap into the tool sheet as non-manifold sheets.
                isSuccess = toolBody.Merge(bodiesOuter, options, outerTracker, null);
                if (!isSuccess)
                {
                    capToolBody.Dispose();
                    return false;
                }
            }

            // Delete duplicate faces from new body
            isSuccess = false;
            foreach (IEdge edge in toolBody.Edges)
            {
                if (edge.Type == EdgeType.Laminar)
                {
                    foreach (IFace face in edge.Faces)
                    {
                        if (GeometryComparisonHelper.CoincidentForms(face, capSurface)) // We thought the cap had the same underlying surface
                        {
                            ((IBodyWithFacesInternal)toolBody).DeleteFaces(CollectionHelper.Create(face), tracker);
                            isSuccess = true;
                            break;
                        }
                    }
                }
                if (isSuccess)
                    break;
            }

            // Merge with original body
            MergeBodiesOptions bOptions = new MergeBodiesOptions();
            bOptions.AllowNonManifold = true; // Let it be non-manifold
            bOptions.CombineAsSheets = true; // Is a sheet-sheet union
            bOptions.AllowDisjoint = true; // Force disjoint components to be combined
            TrackerOptions tOptions = TrackerOptions.TrackFaces | TrackerOptions.TrackEdges;
            ICollection<ISolidBody> bodies1 = CollectionHelper.Create<ISolidBody>(toolBody);
            SplitTargetToolTracker splitTracker = new SplitTargetToolTracker(tOptions, targetBody, bodies1);
            CompoundTracker compoundTracker = new CompoundTracker(tracker, splitTracker);
            // Joins the trimmed tool back into the target; a failure or a deleted target ends the
            // method.
            isSuccess = targetBody.Merge(bodies1, bOptions, compoundTracker, null);
            if (!isSuccess)
                return false;

            if (targetBody.IsDeleted)
                return false;

            // Delete overlapping faces
            Set<IFace> laminarFaces = new Set<IFace>();
            // For each edge still open after the merge, the first face on it is collected for
            // deletion.
            foreach (IEdge edge in targetBody.Edges)
            {
                if (edge.Type == EdgeType.Laminar)
                    laminarFaces.Add(edge.Faces.GetFirstMember());
            }
            isSuccess = ((IBodyWithFacesInternal)targetBody).DeleteFaces(laminarFaces, tracker);
            if (!isSuccess)
                return false;

            // Try deleting easily
            List<IFace> faceOuterList = new List<IFace>(((IBodyWithFacesInternal)targetBody).Faces.Count);
            faceOuterList.AddRange(((IBodyWithFaces)targetBody).Faces);
            List<ManifoldConnectedGroup> meshList = null;
            meshList = CombineHelper.ListManifoldConnectedGroups(faceOuterList);

            // A single manifold-connected group means the shell is complete, and only the normals
            // need fixing.
            if (meshList.Count == 1)
            {
                ((IBodyWithFacesInternal)targetBody).FixFaceNormals(tracker);
                return true;
            }

            // Otherwise only the first group with exactly one face is deleted. The method still
            // returns true when no such group exists, and returns false only if that deletion
            // fails.
            foreach (ManifoldConnectedGroup group in meshList)
            {
                if (group.GroupFaces.Count == 1)
                {
                    if (((IBodyWithFacesInternal)targetBody).DeleteFaces(group.GroupFaces, tracker))
                        break; // from the foreach, this thing met the criteria
                    else
                        return false; // from the whole method      
                }
            }
            ((IBodyWithFacesInternal)targetBody).FixFaceNormals(tracker);

            return true;
        }

        /// <summary>
        /// Finds laminar set and complement set.
        /// </summary>
        /// <param name="targetBody">Original body</param>
        /// <param name="laminarLoops">Set of laminar loops in the body</param>
        /// <param name="laminarSet">Out - set of laminar faces</param>
        /// <param name="innerSet">Out - complement set</param>
        private static void ClasifyFaces(ISolidBody targetBody, ICollection<IList<IEdge>> laminarLoops, out Set<IFace> laminarSet, out Set<IFace> innerSet)
        {
            laminarSet = new Set<IFace>();
            innerSet = new Set<IFace>();

            // Identify laminar faces
            foreach (IList<IEdge> loop in laminarLoops)
            {
                foreach (IEdge e in loop)
                {
                    // Every face on either side of an open chain edge counts as laminar. The inner
                    // set is exactly the remaining faces of the body.
                    laminarSet.AddRange(e.Faces);
                }
            }

            // Identify inner faces
            foreach (IFace face in ((IBodyWithFacesInternal)targetBody).Faces)
            {
                if (!laminarSet.Contains(face))
                {
                    innerSet.Add(face);
                }
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;


namespace OblaLio.Modeler
{
    #region CombineLaminarLoops Public Static Class.

    /// <summary>
    /// Collection of methods used to combine two laminar bodies
    /// by connecting their edges with matching loops.
    /// </summary>
    public static class CombineLaminarLoops
    {
        /// <summary>
        /// Adds matching laminar loops to two bodies to combine them into a
        /// manifold body again.
        /// </summary>
        /// <param name="targetBody">
        /// The body that will be modified based on the toolBody and loops.
        /// </param>
        /// <param name="toolBody">
        /// The body that will be added to the target.
        /// </param>
        /// <param name="targetLoop">
        /// The ordered cycle of edges that will be added to the target.
        /// </param>
        /// <param name="toolLoop">
        /// The ordered cycle of edges that will be added to the tool.
        /// </param>
        /// <param name="tracker">
        /// The <see cref="ITracker"/> will be updated to track changes
        /// that happen during this operation.
        /// Use one of the classes in the <see cref="OblaLio.Modeler"/>
        /// assembly to provide the tracker or pass <see langword="null"/>
        /// if tracking is not necessary.
        /// </param>
        /// <returns>
        /// This method returns <see langword="true"/> if the combine
        /// succeeds; otherwise, <see langword="false"/>.
        /// </returns>
        public static bool Combine(ISolidBody targetBody, ISolidBody toolBody, IList<IEdge> targetLoop, IList<IEdge> toolLoop, ITracker tracker)
        {
            // Only entry point that performs no null checks on its arguments; a null body or loop
            // surfaces as an exception inside the worker, which the driver turns into a false
            // result.
            return CombineDriver(targetBody, toolBody, targetLoop, toolLoop, tracker);
        }

        /// <summary>
        /// Runs the worker inside a modeler transaction and a buffered tracker block. Both are
        /// committed only on success, so a false result or an exception leaves the bodies and the
        /// caller's tracker as they were. The loop body always returns on its first pass.
        /// </summary>
        private static bool CombineDriver(ISolidBody targetBody, ISolidBody toolBody, IList<IEdge> targetLoop, IList<IEdge> toolLoop, ITracker tracker)
        {
            for (; ; )
            {
                bool succeeded;
                // The tracker block is created outside the transaction so it is disposed after the
                // transaction has either committed or rolled back; tracked changes reach the
                // caller only after the model change is final.
                using (BufferedTrackerBlock bufferedTrackerBlock = new BufferedTrackerBlock(tracker))
                {
                    using (ModelerTransaction modelerTransaction = new ModelerTransaction())
                    {
                        try
                        {
                            // The worker gets the buffered tracker, not the caller's, so its
                            // notifications stay pending until the block commits.
                            succeeded = CombineWorker(targetBody, toolBody, targetLoop, toolLoop, bufferedTrackerBlock.Tracker);
                        }
                        catch (Exception ex)
                        {
                            // Any exception counts as failure; only the message is written to the
                            // trace output and the stack is not kept.
                            Trace.WriteLine(ex.Message);
                            succeeded = false;
                        }
                        if (succeeded)
                        {
                            // Without this commit, disposing the transaction discards every change
                            // made by the worker.
                            modelerTransaction.Commit();
                        }
                    }
                    if (succeeded)
                    {
                        // Flushes buffered tracker events only after the model change was kept, so
                        // the tracker never reports changes that were rolled back.
                        bufferedTrackerBlock.Commit();
                    }
                }
                return succeeded;
            }
        }

        /// <summary>
        /// Fails on an empty loop before touching either body. When a tool body is given, it is
        /// first combined disjointly into the target so both loops belong to one body; the loop
        /// join then runs on the target alone. A null tool body means both loops are already on the
        /// target.
        /// </summary>
        private static bool CombineWorker(ISolidBody targetBody, ISolidBody toolBody, IList<IEdge> targetLoop, IList<IEdge> toolLoop, ITracker tracker)
        {
            for (; ; )
            {
                // An empty loop cannot be matched, so nothing is changed and the call fails.
                if (targetLoop.Count == 0)
                {
                    return false;
                }
                if (toolLoop.Count == 0)
                {
                    return false;
                }
                if (toolBody != null)
                {
                    List<ISolidBody> list = new List<ISolidBody>(1);
                    list.Add(toolBody);
                    // If the disjoint combine fails, the loop join is never attempted and the
                    // driver rolls back.
                    if (!targetBody.CombineDisjoint(list, false, null))
                    {
                        return false;
                    }
                }
                // The loops are passed in the order given; matching depends on both being ordered
                // cycles.
                return targetBody.CombineLaminarLoops(targetLoop, toolLoop, tracker);
            }
        }
    }

    #endregion

    #region CombineOpenBody Public Static Class.

    /// <summary>
    /// Collection of methods used to combine open bodies.
    /// </summary>
    public static class CombineOpenBody
    {
        /// <summary>
        /// Takes a body consisting of disjoint open simple sheets
        /// and combines one or more of the sheets to create a
        /// manifold body containing non-laminar loops.
        /// </summary>
        /// <param name="targetBody">
        /// The body that will be modified by the combine.
        /// </param>
        /// <param name="openFaces">
        /// The open simple sheets contained in the body to
        /// be combined.
        /// </param>
        /// <param name="tracker">
        /// The <see cref="ITracker"/> will be updated to track
        /// changes that happen during the combine operation.
        /// Use one of the classes in the <see cref="OblaLio.Modeler"/>
        /// assembly to provide the tracker or pass <see langword="null"/>
        /// if tracking is not necessary.
        /// </param>
        /// <returns>
        /// This method returns <see langword="true"/> if the combine
        /// succeeds; otherwise, <see langword="false"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The <paramref name="targetBody"/> or <paramref name="openFaces"/> is
        /// <see langword="null"/>.
        /// </exception>
        public static bool Combine(ISolidBody targetBody, ICollection<IFace> openFaces, ITracker tracker)
        {
            // The tracker is the only argument allowed to be null.
            Argument.IsNotNull("targetBody", targetBody);
            Argument.IsNotNull("openFaces", openFaces);
            return CombineDriver(targetBody, openFaces, tracker);
        }

        /// <summary>
        /// Same all-or-nothing pattern as the other drivers: transaction and buffered tracker are
        /// committed only when the worker returns true.
        /// </summary>
        private static bool CombineDriver(ISolidBody targetBody, ICollection<IFace> openFaces, ITracker tracker)
        {
            for (; ; )
            {
                bool succeeded;
                using (BufferedTrackerBlock bufferedTrackerBlock = new BufferedTrackerBlock(tracker))
                {
                    using (ModelerTransaction modelerTransaction = new ModelerTransaction())
                    {
                        try
                        {
                            succeeded = CombineWorker(targetBody, openFaces, bufferedTrackerBlock.Tracker);
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine(ex.Message);
                            succeeded = false;
                        }
                        if (succeeded)
                        {
                            modelerTransaction.Commit();
                        }
                    }
                    if (succeeded)
                    {
                        bufferedTrackerBlock.Commit();
                    }
                }
                return succeeded;
            }
        }

        /// <summary>
        /// Repairs self-intersections among the given sheets, then deletes every manifold-connected
        /// group that contains none of the body's other faces, and finally requires a manifold body
        /// with consistent normals.
        /// </summary>
        private static bool CombineWorker(ISolidBody targetBody, ICollection<IFace> repairFaces, ITracker tracker)
        {
            for (; ; )
            {
                int count = repairFaces.Count;
                // Fewer than two sheets leave nothing to combine, so this counts as success and
                // the body is not touched.
                if (count < 2)
                {
                    return true;
                }
                int faceCount = targetBody.Faces.Count;
                // When every face of the body is a repair face, no other face would remain to
                // choose which groups to keep, so the call fails.
                if (faceCount == count)
                {
                    return false;
                }
                // The non-repair faces are collected before the repair, because the repair
                // replaces the repair faces and they could no longer be told apart afterwards.
                Set<IFace> nonRepairFaces = new Set<IFace>(faceCount);
                nonRepairFaces.AddRange(targetBody.Faces);
                foreach (IFace face in repairFaces)
                {
                    nonRepairFaces.Remove(face);
                }
                if (!targetBody.RepairSelfIntersections(repairFaces, tracker))
                {
                    return false;
                }
                // The repair can delete the body itself; nothing further can be done on a deleted
                // body.
                if (((ITopology)targetBody).IsDeleted)
                {
                    return false;
                }
                List<IFace> faces = new List<IFace>(targetBody.Faces.Count);
                faces.AddRange(targetBody.Faces);
                // Groups are built from the faces present after the repair.
                List<ManifoldConnectedGroup> groups = CombineHelper.ListManifoldConnectedGroups(faces);
                int groupCount = groups.Count;
                List<ManifoldConnectedGroup> keptGroups = new List<ManifoldConnectedGroup>();
                List<ManifoldConnectedGroup> groupsToDelete = new List<ManifoldConnectedGroup>();
                foreach (ManifoldConnectedGroup manifoldConnectedGroup in groups)
                {
                    bool hasNonRepairFace = false;
                    Set<IFace> groupFaces = manifoldConnectedGroup.GroupFaces;
                    // A group is kept as soon as it contains one face that was not a repair face;
                    // groups made only of repaired sheet pieces go to the delete list.
                    foreach (IFace nonRepairFace in nonRepairFaces)
                    {
                        if (groupFaces.Contains(nonRepairFace))
                        {
                            hasNonRepairFace = true;
                            break;
                        }
                    }
                    if (hasNonRepairFace)
                    {
                        keptGroups.Add(manifoldConnectedGroup);
                    }
                    else
                    {
                        groupsToDelete.Add(manifoldConnectedGroup);
                    }
                }
                // Groups are deleted before the manifold check because the leftover pieces are
                // what would make the body non-manifold.
                if (!CombineHelper.DeleteBodyGroups(targetBody, groupsToDelete, tracker))
                {
                    return false;
                }
                if (!targetBody.IsManifold)
                {
                    return false;
                }
                // Run last so normals are made consistent over the final set of faces.
                return CombineHelper.FixBodyFaceNormals(targetBody, tracker);
            }
        }
    }

    #endregion


    #region ManifoldConnectedGroup Public Class.

    /// <summary>
    /// Class wrapper for a set of faces that are connected by manifold
    /// edges within a body.
    /// </summary>
    public class ManifoldConnectedGroup
    {
        /// <summary>
        /// The set of faces connected by manifold edges.
        /// </summary>
        public Set<IFace> GroupFaces
        {
            get
            {
                return this.groupFaces;
            }
        }

        /// <summary>
        /// The set of edges connected by general manifold edges.
        /// </summary>
        public Set<IEdge> GeneralEdges
        {
            get
            {
                return this.generalEdges;
            }
        }

        /// <summary>
        /// The set of edges connected by laminar manifold edges.
        /// </summary>
        public Set<IEdge> LaminarEdges
        {
            get
            {
                return this.laminarEdges;
            }
        }

        /// <summary>
        /// The set of edges connected by manifold edges.
        /// </summary>
        public Set<IEdge> ManifoldEdges
        {
            get
            {
                return this.manifoldEdges;
            }
        }

        /// <summary>
        /// Returns true if this group has any laminar edges.
        /// </summary>
        public bool HasLaminarEdges
        {
            get
            {
                return this.laminarEdges.Count > 0;
            }
        }

        /// <summary>
        /// The general faces in the group.  
        /// </summary>
        public Set<IFace> GeneralFaces
        {
            get
            {
                return this.generalFaces;
            }
        }

        /// <summary>
        /// The laminar faces in the group.
        /// </summary>
        public Set<IFace> LaminarFaces
        {
            get
            {
                return this.laminarFaces;
            }
        }

        /// <summary>
        /// Returns true if this group has any laminar faces.
        /// </summary>
        public bool HasLaminarFaces
        {
            get
            {
                return this.laminarFaces.Count > 0;
            }
        }

        /// <summary>
        /// Returns true if this group has tool faces.
        /// </summary>
        public bool HasToolFaces
        {
            get
            {
                // The two flags are independent bits in the same field, so a group can have both
                // tool and target faces.
                return ((this.groupType & GroupFaceType.HasToolFaces) != GroupFaceType.NotSet);
            }
            set
            {
                if (value == true)
                {
                    this.groupType = this.groupType | GroupFaceType.HasToolFaces;
                }
                else
                {
                    // Clears only the tool bit and leaves the target bit unchanged.
                    this.groupType = this.groupType & (~GroupFaceType.HasToolFaces);
                }
            }
        }

        /// <summary>
        /// Returns true if this group has target faces.
        /// </summary>
        public bool HasTargetFaces
        {
            get
            {
                return ((this.groupType & GroupFaceType.HasTargetFaces) != GroupFaceType.NotSet);
            }
            set
            {
                if (value == true)
                {
                    this.groupType = this.groupType | GroupFaceType.HasTargetFaces;
                }
                else
                {
                    // Clears only the target bit and leaves the tool bit unchanged.
                    this.groupType = this.groupType & (~GroupFaceType.HasTargetFaces);
                }
            }
        }

        /// <summary>
        /// The number of volume regions this group closes.
        /// </summary>
        public int UsageCount
        {
            get
            {
                return this.usageCount;
            }
            set
            {
                this.usageCount = value;
            }
        }

        /// <summary>
        /// The total area of all the faces in the group.
        /// </summary>
        public double GroupArea
        {
            get
            {
                return this.groupArea;
            }
            set
            {
                this.groupArea = value;
            }
        }


        private readonly Set<IFace> groupFaces;   // List of all connected faces
        private readonly Set<IEdge> generalEdges;    // List of all general edges
        private readonly Set<IEdge> laminarEdges; // List of all laminar edges
        private readonly Set<IFace> generalFaces; // List of all general faces within this group
        private readonly Set<IFace> laminarFaces;  // List of all laminar faces within this group.
        private readonly Set<IEdge> manifoldEdges; // List of all manifold edges connecting this group
        /// <summary>
        /// Only stored here; it is set through the GroupArea property.
        /// </summary>
        private double groupArea;                         // Area of the group.  Used for sorting.
        private GroupFaceType groupType;                      // Keeps a track of the type of faces in the group
        private int usageCount;                           // The number of volume regions this group closes.

        public ManifoldConnectedGroup(Set<IFace> groupFaces, Set<IEdge> generalEdges, Set<IFace> generalFaces,
            Set<IEdge> laminarEdges, Set<IFace> laminarFaces, Set<IEdge> manifoldEdges)
        {
            this.groupFaces = groupFaces;
            this.generalEdges = generalEdges;
            this.generalFaces = generalFaces;
            this.laminarEdges = laminarEdges;
            this.laminarFaces = laminarFaces;
            this.manifoldEdges = manifoldEdges;
        }

    }
    #endregion



    #region CombineOpenOpen Public static class. 

    /// <summary>
    /// This class contains combining open-open bodies
    /// </summary>
    public static class CombineOpenOpen
    {
        /// <summary>
        /// Takes a body consisting of disjoint open simple sheets
        /// and combines it with an open sheet body to create a  
        /// manifold body
        /// </summary>
        /// <param name="targetBody">
        /// The body that will be modified by the combine.
        /// </param>
        /// <param name="toolBody">
        /// The body that will be added to the target.
        /// </param>
        /// <param name="tracker">
        /// The <see cref="ITracker"/> will be updated to track
        /// changes that happen during the combine operation.
        /// Use one of the classes in the <see cref="OblaLio.Modeler"/>
        /// assembly to provide the tracker or pass <see langword="null"/>
        /// if tracking is not necessary.
        /// </param>
        /// <returns>
        /// This method returns <see langword="true"/> if the combine
        /// succeeds; otherwise, <see langword="false"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The <paramref name="targetBody"/> or <paramref name ="toolBody"/> is
        /// <see langword="null"/>.
        /// </exception>
        public static bool Combine(ISolidBody targetBody, ISolidBody toolBody, ITracker tracker)
        {
            Argument.IsNotNull("targetBody", targetBody);
            Argument.IsNotNull("toolBody", toolBody);
            return CombineDriver(targetBody, toolBody, tracker);
        }

        /// <summary>
        /// Same all-or-nothing pattern: the transaction and buffered tracker are committed only
        /// when the worker succeeds.
        /// </summary>
        private static bool CombineDriver(ISolidBody targetBody, ISolidBody toolBody, ITracker tracker)
        {
            for (; ; )
            {
                bool succeeded;
                using (BufferedTrackerBlock bufferedTrackerBlock = new BufferedTrackerBlock(tracker))
                {
                    using (ModelerTransaction modelerTransaction = new ModelerTransaction())
                    {
                        try
                        {
                            succeeded = CombineWorker(targetBody, toolBody, bufferedTrackerBlock.Tracker);
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine(ex.Message);
                            succeeded = false;
                        }
                        if (succeeded)
                        {
                            modelerTransaction.Commit();
                        }
                    }
                    if (succeeded)
                    {
                        bufferedTrackerBlock.Commit();
                    }
                }
                return succeeded;
            }
        }

        /// <summary>
        /// Merges the tool into the target as sheets and then splits the manifold groups by whether
        /// they have laminar edges. Which side is deleted depends on whether the groups without
        /// laminar edges enclose a volume.
        /// </summary>
        private static bool CombineWorker(ISolidBody targetBody, ISolidBody toolBody, ITracker tracker)
        {
            for (; ; )
            {
                IList<ISolidBody> list = new List<ISolidBody>(); // list of tools to pass to merge bodies
                list.Add(toolBody);

                // These counts are taken before the merge but are not read afterwards.
                int numfaces0 = targetBody.Faces.Count;
                int numEdges0 = targetBody.Edges.Count;
                int numfaces1 = toolBody.Faces.Count;
                int numEdges1 = toolBody.Edges.Count;

                // Do a merge of the target with tool bodies

                MergeBodiesOptions mergeOptions = new MergeBodiesOptions();
                // Non-manifold edges must be allowed because sheets meeting along a shared edge
                // give edges with more than two faces before the cleanup.
                mergeOptions.AllowNonManifold = true;  // Very important to be true.
                mergeOptions.CombineAsSheets = true;
                // A tool disjoint from the target makes the merge fail instead of leaving two
                // separate pieces.
                mergeOptions.AllowDisjoint = false;

                if (!targetBody.Merge(list, mergeOptions, tracker, null))
                    return false;
                // Make sure the target body is still valid. 
                if (targetBody.IsDeleted)
                {
                    return false;
                }

               


                List<IFace> allFaces = new List<IFace>(targetBody.Faces.Count);
                allFaces.AddRange(targetBody.Faces);
                List<ManifoldConnectedGroup> allGroups = CombineHelper.ListManifoldConnectedGroups(allFaces);
                int numGroups = allGroups.Count;

                List<ManifoldConnectedGroup> closedGroups = new List<ManifoldConnectedGroup>();
                List<ManifoldConnectedGroup> openGroups = new List<ManifoldConnectedGroup>();

                // Now we have a list of groups faces.
                foreach (ManifoldConnectedGroup group in allGroups)
                {
                    // Groups with laminar edges go to "closedGroups" and groups without them go to
                    // "openGroups". The code depends on this split, not on the list names.
                    if (group.HasLaminarEdges)
                    {
                        closedGroups.Add(group);
                    }
                    else
                    {
                        openGroups.Add(group);
                    }

                }

                // With no laminar-edge groups left, the merged body only needs to be manifold and
                // have consistent normals.
                if (closedGroups.Count == 0)
                {
                    if (!targetBody.IsManifold)  // It isn't expected to happen
                    {
                        return false;
                    }


                    // Fix normals
                    return CombineHelper.FixBodyFaceNormals(targetBody, tracker);
                }


                bool enclosesVolume = false;
                // With no groups lacking laminar edges, enclosesVolume stays false and the else
                // path below deletes nothing.
                if (openGroups.Count > 0)
                {
                    enclosesVolume = CombineHelper.ManifoldGroupsEncloseVolume(openGroups);
                }


                // The groups without laminar edges enclose a volume, so the laminar-edge groups
                // are surplus. Portal faces are then removed so internal faces do not split the
                // volume.
                if (enclosesVolume)   // Both sets of faces enclose volumes.  Delete the closed groups and check for portals
                {
                    if (!CombineHelper.DeleteBodyGroups(targetBody, closedGroups, tracker))
                    {
                        return false;
                    }
                    if (!CombineHelper.DeletePortalFaces(targetBody, tracker))
                    { return false; }

                    return CombineHelper.FixBodyFaceNormals(targetBody, tracker);

                }

                // One of the sets of groups seems to enclose volume but the other doesn't.
                // This can happen in both cases.  One such case is two parallelapipeds attached at one face.
                if (!enclosesVolume)
                {
                    if (!CombineHelper.DeleteBodyGroups(targetBody, openGroups, tracker))
                    {
                        return false;
                    }
                }


                // The body is checked after deletion because the deletions decide whether it ends
                // up manifold.
                if (!targetBody.IsManifold)  // It isn't expected to happen
                {
                    return false;
                }


                // Fix normals
                if (!CombineHelper.FixBodyFaceNormals(targetBody, tracker))
                {
                    return false;
                }

                return true;


            }
        }
    }



    #endregion


    #region CombineOpenPlane Public static class. 

    /// <summary>
    /// Collection of methods used to combine open body with a planar tip 
    /// </summary>
    public static class CombineOpenPlane
    {
        /// <summary>
        /// Adds matching laminar loops to two bodies to combine them into a
        /// Manifold body again, using the imprint curves on the face for target, 
        /// and the toolface, where the tool body is a single planar face body.
        /// </summary>
        /// <param name="targetBody">
        /// The body that will be modified based on the toolBody and loops.
        /// </param>
        /// <param name="toolBody">
        /// The body that will be added to the target.
        /// </param>
        /// <param name="tracker">
        /// The <see cref="ITracker"/> will be updated to track changes
        /// that happen during this operation.
        /// Use one of the classes in the <see cref="OblaLio.Modeler"/>
        /// assembly to provide the tracker or pass <see langword="null"/>
        /// if tracking is not necessary.
        /// </param>
        /// <returns>
        /// This method returns <see langword="true"/> if the combine
        /// succeeds; otherwise, <see langword="false"/>.
        /// </returns>
        public static bool Combine(ISolidBody targetBody, ISolidBody toolBody, ITracker tracker)
        {
            return CombineDriver(targetBody, toolBody, tracker);
        }

        /// <summary>
        /// Same all-or-nothing pattern: the transaction and buffered tracker are committed only
        /// when the worker succeeds.
        /// </summary>
        private static bool CombineDriver(ISolidBody targetBody, ISolidBody toolBody, ITracker tracker)
        {
            for (; ; )
            {
                bool succeeded;

                using (BufferedTrackerBlock bufferedTrackerBlock = new BufferedTrackerBlock(tracker))
                {
                    using (ModelerTransaction modelerTransaction = new ModelerTransaction())
                    {
                        try
                        {
                            succeeded = CombineWorker(targetBody, toolBody, bufferedTrackerBlock.Tracker);
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine(ex.Message);
                            succeeded = false;
                        }
                        if (succeeded)
                        {
                            modelerTransaction.Commit();
                        }
                    }
                    if (succeeded)
                    {
                        bufferedTrackerBlock.Commit();
                    }
                }
                return succeeded;
            }
        }

        /// <summary>
        /// The tool must be one face bounded by exactly four edges. It is merged into the target,
        /// open imprint chains on it are replaced by straight segments, and then each target group
        /// is copied together with the extra cap faces into a separate tool body, which is combined
        /// back disjointly.
        /// </summary>
        private static bool CombineWorker(ISolidBody targetBody, ISolidBody toolBody, ITracker tracker)
        {
            for (; ; )
            {
                if (toolBody.Faces.Count != 1)  // Tool body must be a single face body
                    return false;

                // The planar face must have 4 edges.
                if (toolBody.Edges.Count != 4)
                    return false;


                // Merge the faces 
                IList<ISolidBody> list = new List<ISolidBody>(); // list of tools to pass to merge bodies
                list.Add(toolBody);
                // Always 4 here because of the check above.
                int numEdges = toolBody.Edges.Count;
                List<IEdge> toolEdgesBeforeMerge = new List<IEdge>(numEdges); // list of edges we want
                IEdge theEdge = null;
                // Add the edges from the toolside
                toolEdgesBeforeMerge.AddRange(toolBody.Edges);  //dup for use after merge. 
                List<double> toolEdgeParams = new List<double>(numEdges);
                for (int iEdge = 0; iEdge < numEdges; iEdge++)
                {
                    theEdge = (toolEdgesBeforeMerge[iEdge]);
                    // The edge lengths are collected but never read. The loop also leaves theEdge
                    // set to the last tool edge, which the face count check below relies on.
                    double toolEdgeParam = theEdge.Length;
                    toolEdgeParams.Add(toolEdgeParam);
                }


                // Do a merge of the target with tool bodies
                SplitTargetToolTracker splitTracker = new SplitTargetToolTracker(TrackerOptions.TrackFaces | TrackerOptions.TrackEdges, targetBody, toolBody);

                CompoundTracker compoundTracker = new CompoundTracker(tracker, splitTracker);

                MergeBodiesOptions mergeOptions = new MergeBodiesOptions();
                mergeOptions.AllowNonManifold = true;  // Very important to be true.
                mergeOptions.CombineAsSheets = true;
                // Unlike the open-open combine, a disjoint tool is accepted here.
                mergeOptions.AllowDisjoint = true;

                if (!targetBody.Merge(list, mergeOptions, compoundTracker, null))
                {
                    return false;
                }

                // For simplicity, faces of the target body that were originally attached to the
                // tool body each become two faces.  One lies in the plane of the tool face
                // and the other is the original face. 
                // No tool faces from the target body should remain except for the one 
                // coplanar with the target plane.

                IList<IFace> originalBodyAttachedFaces;
                IList<IFace> toolBodyFaces;

                // Target faces are sorted into faces attached to the original body and faces from
                // the tool. Any edge that comes back unchanged means the tool did not split
                // against the target as required.
                IList<IFace> unchangedEdges = splitTracker.ClassifyFaces(targetBody.Faces,
                    out originalBodyAttachedFaces, out toolBodyFaces);

                // The unchanged edges are edges of the original body and of only one of its faces.
                // The edges of the tool were all split by edges on the target body.  So if an 
                // edge remains unchanged, it can only be an edge of the target body. 
                if (unchangedEdges.Count > 0)
                {
                    return false;
                }

                // Process the edges in the tool body faces and group them into
                // connected groups.
                List<IEdge> imprintEdges = new List<IEdge>();
                List<IEdge> toolEdges = new List<IEdge>();
                foreach (IFace face in toolBodyFaces)
                {
                    foreach (IEdge edge in face.Edges)
                    {
                        // The lookup is by reference into the list from before the merge, so a
                        // split tool edge comes back as a new edge and counts as an imprint.
                        int toolEdgeIndex = toolEdgesBeforeMerge.IndexOf(edge);
                        if (toolEdgeIndex < 0)
                        {
                            // This is not a tool edge before merge so it is an imprint
                            imprintEdges.Add(edge);
                        }
                        else
                        {
                            toolEdges.Add(edge);
                        }

                    }

                }
                // Assumes at least one tool-derived face exists; if the list is empty this throws,
                // and the driver turns that into a failure.
                IFace toolFace = toolBodyFaces[0];
                IList<ConnectedEdgeGroup> toolEdgeGroups = CombineHelper.FindConnectedEdgeGroups(imprintEdges);
                

                // Find the edge groups in the tool face that were not edges of the tool body

                foreach (ConnectedEdgeGroup group in toolEdgeGroups)
                {
                    // Closed imprint loops are skipped. Each open chain is replaced by one
                    // straight segment between its end vertices, so a curved chain is imprinted as
                    // its chord.
                    if (group.IsClosed)  // Only open chains are imprinted
                        continue;
                    // Make a linesegment for each chain 
                    Point3D p1 = group.StartVertex.Position;
                    Point3D p2 = group.EndVertex.Position;
                    ITrimmedCurve segment = new LineSegment(p1, p2);

                    // Imprinting goes through the compound tracker so the split tracker sees the
                    // new faces before the classification is repeated.
                    toolFace.ImprintCurve(segment, compoundTracker);

                }


                // The classification runs again because the imprints changed the faces. The out
                // lists are refreshed, and any unchanged edge is still a failure.
                if (splitTracker.ClassifyFaces(targetBody.Faces,
                    out originalBodyAttachedFaces, out toolBodyFaces).Count > 0)
                {
                    return false;
                }

                // Only the face coplanar to the tool body should remain.
                List<IFace> toolBodyFacesOfToolBodyFaces = new List<IFace>();

                // theEdge is the last tool edge from before the merge. Its faces identify the face
                // that still lies on the tool plane, and exactly one such face is required.
                foreach (IFace face in theEdge.Faces)
                    toolBodyFacesOfToolBodyFaces.Add(face);
                if (toolBodyFacesOfToolBodyFaces.Count != 1)
                {
                    return false;
                }


                // Now any additional faces in toolBodyFaces must be attached to the original body.
                List<IFace> additionalTargetFaces = new List<IFace>();

                foreach (IFace face in toolBodyFaces)
                {
                    // Every other tool-derived face is treated as attached to the original target
                    // body.
                    if (!toolBodyFacesOfToolBodyFaces.Contains(face))
                    {
                        additionalTargetFaces.Add(face);
                    }
                }

                // There are no target faces worth keeping unless there are additional ones at 
                // this time.
                if (additionalTargetFaces.Count == 0)
                    return false;

                List<IFace> allFaces = new List<IFace>(targetBody.Faces.Count);
                allFaces.AddRange(targetBody.Faces);
                List<ManifoldConnectedGroup> allGroups = CombineHelper.ListManifoldConnectedGroups(allFaces);

                List<ManifoldConnectedGroup> targetGroups = new List<ManifoldConnectedGroup>();
                List<ManifoldConnectedGroup> toolBodyFacesOfToolBodyFacesGroups = new List<ManifoldConnectedGroup>();

                // Now we have a list of groups faces.
                foreach (ManifoldConnectedGroup group in allGroups)
                {
                    // Sets the tool and target flags on the group. A group with both flags lands
                    // in both lists.
                    CombineHelper.ClasifyGroup(originalBodyAttachedFaces, toolBodyFaces, group);

                    bool hasToolFaces = group.HasToolFaces;
                    bool hasTargetFaces = group.HasTargetFaces;

                    if (hasToolFaces)
                    {
                        toolBodyFacesOfToolBodyFacesGroups.Add(group);
                    }
                    if (hasTargetFaces)
                    {
                        targetGroups.Add(group);
                    }
                }


                List<ISolidBody> tools = new List<ISolidBody>();
               
                foreach (ManifoldConnectedGroup group in targetGroups)
                {
                    // This is the group's own live set; it is deleted from the body below after
                    // being copied.
                    Set<IFace> groupAndAdjecentIntersections = group.GroupFaces;

                    List<IFace> facesToCopy = new List<IFace>();
                    facesToCopy.AddRange(groupAndAdjecentIntersections);
                    // Every copy receives all of the extra faces, so each new tool body closes its
                    // group with the same cap pieces.
                    facesToCopy.AddRange(additionalTargetFaces);

                    // Make  a copy 

                    ISolidBody newTool = null;
                    // A null result is the only failure checked here. The results of the normal
                    // fix and of the deletions below are not checked.
                    CombineHelper.CopyConnectedFaces(targetBody, facesToCopy, tracker, out newTool);
                    if (newTool == null)
                        return false;
                    CombineHelper.FixBodyFaceNormals(newTool, tracker);

                    tools.Add(newTool);

                    // The group is removed from the target only after it has been copied, so the
                    // copy still has its source faces.
                    CombineHelper.DeleteBodyFaces(targetBody, groupAndAdjecentIntersections, tracker);
                }

                // The coplanar tool face and the extra faces are removed only after all copies are
                // made, because every copy needed them.
                CombineHelper.DeleteBodyFaces(targetBody, toolBodyFacesOfToolBodyFaces, tracker);
                CombineHelper.DeleteBodyFaces(targetBody, additionalTargetFaces, tracker);


                // Do the combines
                return CombineHelper.CombineDisjoint(targetBody, tools);

            }
        }

    }

    #endregion

    #region ConnectedEdgeGroup Public Class 

    /// <summary>
    /// Class wrapper for connectivity 
    /// </summary>
    public class ConnectedEdgeGroup
    {


        /// <summary>
        /// The list of connected edges
        /// </summary>
        public IList<IEdge> GroupEdges
        {
            get
            {

                return this.groupEdges;
            }
        }

        /// <summary>
        /// StartVertex is the starting vertex of the chain. 
        /// Only valid for the open chains.
        /// </summary>
        public IVertex StartVertex
        {
            get
            {
                return startVertex;
            }
        }

        /// <summary>
        /// EndVertex is the ending vertex of a chain. 
        /// Only valid for the open chains
        /// </summary>
        public IVertex EndVertex
        {
            get
            {
                return endVertex;
            }
        }

        /// <summary>
        /// A closed chain if a chain is a closed loop.
        /// </summary>
        public bool IsClosed
        {
            get
            {
                return isClosed;
            }
        }

        /// <summary>
        /// Length of the chains. 
        /// </summary>
        public double Length
        {
            get
            {
                // Edges are skipped if they are null or deleted, so after topology changes the
                // length can be smaller than the chain's original length.
                double length = 0.0;
                foreach (IEdge edge in GroupEdges)
                {
                    // parameterized edge might get deleted during this process.
                    if (edge != null && ((ITopology)edge).IsDeleted == false)
                    {
                        length += ((ITrimmedCurve)edge).Length;
                    }
                }
                return length;
            }
        }


        readonly IList<IEdge> groupEdges;

        readonly IVertex startVertex;   // Only valid for open chains

        readonly IVertex endVertex;     // Only valid for open chains

        readonly bool isClosed;

        /// <summary>
        /// The chain is closed when it ends where it starts (or its one edge has no vertices).
        /// </summary>
        public ConnectedEdgeGroup(IList<IEdge> groupEdges, IVertex startVertex, IVertex endVertex)
        {
            this.groupEdges = groupEdges;
            this.startVertex = startVertex;
            this.endVertex = endVertex;
            isClosed = startVertex == endVertex;
        }
    }

    #endregion

    #region FaceChain public class 

    /// <summary>
    /// This class wraps a list of faces that all intersect 
    /// in a single chain or single ring.
    /// </summary>
    public class FaceChain
    {
        readonly IList<IFace> faces;
        readonly bool isClosed;
        /// <summary>
        /// A cache of common edges for each face pair, filled lazily by CommonEdges.
        /// </summary>
        readonly DoubleKeyDictionary<IFace, ICollection<IEdge>> edges = new DoubleKeyDictionary<IFace, ICollection<IEdge>>();

        /// <summary>
        /// The constructor does not check whether the faces are really connected
        /// to eachother in a chain or ring as given.  If the faces uses is not
        /// connected in a chain or ring as given, the results of the FaceChain
        /// will not be meaningful.
        /// </summary>
        /// <param name="faces">An ordered list of faces</param>
        /// <param name="isClosed">true if the faces are connected in a ring</param>
        public FaceChain(IList<IFace> faces, bool isClosed)
        {
            this.faces = faces;
            this.isClosed = isClosed;
        }

        /// <summary>
        /// An ordered list of faces
        /// </summary>
        public IList<IFace> Faces
        {
            get { return faces; }
        }

        /// <summary>
        /// Returns true if the faces are connected in a ring
        /// </summary>
        public bool IsClosed
        {
            get { return isClosed; }
        }

        /// <summary>
        /// The face count
        /// </summary>
        public int Count
        {
            get { return faces.Count; }
        }

        /// <summary>
        /// Returns the common edges of two faces
        /// </summary>
        public ICollection<IEdge> CommonEdges(IFace face1, IFace face2)
        {
            ICollection<IEdge> res;
            // The cache is keyed on the ordered pair, so (a, b) and (b, a) are computed and stored
            // separately.
            if (!edges.TryGetValue(face1, face2, out res))
            {
                res = face1.GetCommonEdges(face2);
                edges[face1, face2] = res;
            }
            return res;
        }

        /// <summary>
        /// Iterates over the faces in the chain and returned each pair of
        /// adjacent faces along with their index in the list.
        ///
        /// Enumerates the connected pairs in the chain, returns the indexes
        /// of the connected pairs.
        /// </summary>
        public IEnumerable<Pair<int, int>> WalkPairs()
        {
            // In a ring, index 0 is paired with the last face, which closes the loop; an open
            // chain starts at 1 so its ends are not joined. Example: 3 faces in a ring give
            // (2,0),(0,1),(1,2), and open they give (0,1),(1,2). One face in a ring gives (0,0).
            int startIndex = isClosed ? 0 : 1;
            for (int i = startIndex; i < faces.Count; i++)
            {
                int lastIndex = i == 0 ? faces.Count - 1 : i - 1;
                yield return new Pair<int, int>(lastIndex, i);
            }
        }

        /// <summary>
        /// Create a face chain of one face, not closed
        /// </summary>
        public static FaceChain Create(IFace singleFace)
        {
            return new FaceChain(ListHelper.Create(singleFace), false);
        }

        /// <summary>
        /// Asserts whether the list of faces is already connected in a closed or open
        /// chain.
        /// Returns true if the the faces are connected in a chain or ring as specified
        /// by the isClosed parameter.  (In other words whether the list of faces is already
        /// ordered as a chain or ring.)
        /// </summary>
        public static bool IsOrdered(IList<IFace> faces, bool isClosed)
        {
            // A single face counts only as an open chain. An empty list falls through the loop and
            // returns true.
            if (faces.Count == 1)
            {
                // A single face is an open chain but not a closed chain
                return isClosed ? false : true;
            }

            // For anything else, each face has exactly one neighbor in the list
            for (int i = 0; i < faces.Count; i++)
            {
                // Only adjacency to the listed neighbours is checked; extra neighbours that are
                // also in the list are not rejected.
                ICollection<IFace> neighbors = faces[i].AdjacentFaces;
                if (i == 0)
                {
                    // Its availability in the list after the open end of an open chain?
                    if (isClosed && !neighbors.Contains(faces[faces.Count - 1]))
                        return false;
                    // With exactly two faces, i+1 is also the last face, so the closed check
                    // repeats the same test.
                    if (!neighbors.Contains(faces[i + 1]))
                        return false;
                }
                else if (i == faces.Count - 1)
                {
                    // Its availability in the list before the open end of an open chain?
                    if (isClosed && !neighbors.Contains(faces[0]))
                        return false;
                    if (!neighbors.Contains(faces[i - 1]))
                        return false;
                }
                else
                {
                    if (!neighbors.Contains(faces[i - 1]))
                        return false;
                    if (!neighbors.Contains(faces[i + 1]))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Create a list of face chains out of an arbitrary list of faces.
        /// Open chains and isolated faces are found first, the remaining faces
        /// form closed rings.  Returns null if the faces branch.
        /// </summary>
        public static ICollection<FaceChain> Create(IList<IFace> faces)
        {
            int faceCount = faces.Count;
            // The n-by-n matrix uses quadratic memory, and IndexOf makes the scan quadratic in the
            // number of faces as well.
            bool[,] connectivity = new bool[faceCount, faceCount];
            int[] faceAdjacency = new int[faceCount];
            for (int i = 0; i < faceCount; i++)
            {
                foreach (IFace adjFace in faces[i].AdjacentFaces)
                {
                    int adjIndex = faces.IndexOf(adjFace);
                    if (adjIndex != -1)
                    {
                        // Each link is recorded in both directions once, so a neighbour listed
                        // twice is not counted twice.
                        if (!connectivity[i, adjIndex])
                        {
                            // dissallow branches
                            if (faceAdjacency[i] >= 2)
                                return null;
                            connectivity[i, adjIndex] = true;
                            faceAdjacency[i]++;
                        }
                        if (!connectivity[adjIndex, i])
                        {
                            // dissallow branches
                            if (faceAdjacency[adjIndex] >= 2)
                                return null;
                            connectivity[adjIndex, i] = true;
                            faceAdjacency[adjIndex]++;
                        }
                    }
                }
            }

            List<FaceChain> chains = new List<FaceChain>();
            Set<IFace> usedSet = new Set<IFace>();
            for (int pass = 0; pass < 2; pass++)
            {
                // The second pass is needed only when faces remain after the first.
                if (usedSet.Count == faceCount)
                    break;

                for (int i = 0; i < faceCount; i++)
                {
                    if (usedSet.Contains(faces[i]))
                        continue;

                    // in the first pass, only start from chain ends and isolated faces
                    if (pass == 0 && faceAdjacency[i] > 1)
                        continue;

                    bool closed;
                    // The walk starts at an unused face and continues through its neighbours, so
                    // every face it collects is marked used and is not started from again.
                    IList<int> chain = GetChain(connectivity, i, out closed);
                    IFace[] chainFaces = new IFace[chain.Count];
                    for (int j = 0; j < chain.Count; j++)
                    {
                        IFace chainFace = faces[chain[j]];
                        usedSet.Add(chainFace);
                        chainFaces[j] = chainFace;
                    }
                    chains.Add(new FaceChain(chainFaces, closed));
                }
            }

            return chains;
        }

        /// <summary>
        /// Follows the single path of links from startIndex until it ends or returns to the start.
        /// The result is closed only when the walk comes back to the start.
        /// </summary>
        static IList<int> GetChain(bool[,] conn, int startIndex, out bool closed)
        {
            List<int> chain = new List<int>();
            // Setting the previous index to the start means the first step never treats the start
            // itself as the next face.
            int lastIndex = startIndex; // pad last index so it counts as visited
            int index = startIndex;
            do
            {
                chain.Add(index);
                // Only the face just left is skipped. This works because no face has more than two
                // links, so the other link is always the way forward.
                int next = GetNextIndex(conn, index, lastIndex);
                lastIndex = index;
                index = next;
            } while (index != -1 && index != startIndex);

            // Example: a ring 0-1-2 started at 0 visits 0,1,2 and returns to 0, so it is closed; a
            // chain 0-1-2 ends at -1, so it is open.
            closed = index == startIndex;
            return chain;
        }

        /// <summary>
        /// Returns the first linked column other than skipCol, or -1 when there is none.
        /// </summary>
        static int GetNextIndex(bool[,] conn, int row, int skipCol)
        {
            for (int col = 0; col < conn.GetLength(1); col++)
            {
                if (col == skipCol)
                    continue;
                if (conn[row, col])
                    return col;
            }
            return -1;
        }
    }
    #endregion
}

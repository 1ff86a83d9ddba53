using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;
using System.Diagnostics;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Holds the four face sets that a merge fills in when GetBodyFacesTypes is set. The sets are
    /// kept by reference, not copied.
    /// </summary>
    public class BodyFaceSideTypes
    {
        private readonly Set<IFace> singleSidedBothOutside;
        private readonly Set<IFace> singleSidedBothInside;
        private readonly Set<IFace> doubleSidedBothOutside;
        private readonly Set<IFace> doubleSidedBothInside;

        public BodyFaceSideTypes(Set<IFace> singleSidedBothOutside, Set<IFace> singleSidedBothInside, Set<IFace> doubleSidedBothOutside, Set<IFace> doubleSidedBothInside)
        {
            this.singleSidedBothOutside = singleSidedBothOutside;
            this.singleSidedBothInside = singleSidedBothInside;
            this.doubleSidedBothOutside = doubleSidedBothOutside;
            this.doubleSidedBothInside = doubleSidedBothInside;
        }

        public Set<IFace> SingleSidedBothOutside
        {
            get
            {
                return singleSidedBothOutside;
            }
        }

        public Set<IFace> SingleSidedBothInside
        {
            get
            {
                return singleSidedBothInside;
            }
        }

        public Set<IFace> DoubleSidedBothOutside
        {
            get
            {
                return doubleSidedBothOutside;
            }
        }

        public Set<IFace> DoubleSidedBothInside
        {
            get
            {
                return doubleSidedBothInside;
            }
        }
    }

    public static class BooleanClosedClosed
    {
        public static bool Union(ISolidBody targetBody, ISolidBody toolBody, ITracker tracker)
        {
            Argument.IsNotNull("targetBody", targetBody);
            Argument.IsNotNull("toolBody", toolBody);

            return BooleanDriver(UnionWorker, targetBody, toolBody, tracker);
        }

        public static bool Intersect(ISolidBody targetBody, ISolidBody toolBody, ITracker tracker)
        {
            Argument.IsNotNull("targetBody", targetBody);
            Argument.IsNotNull("toolBody", toolBody);

            return BooleanDriver(IntersectWorker, targetBody, toolBody, tracker);
        }

        public static bool Subtract(ISolidBody targetBody, ISolidBody toolBody, ITracker tracker)
        {
            Argument.IsNotNull("targetBody", targetBody);
            Argument.IsNotNull("toolBody", toolBody);

            return BooleanDriver(SubtractWorker, targetBody, toolBody, tracker);
        }

        private delegate bool WorkerDelegate(ISolidBody targetBody, ISolidBody toolBody, ITracker tracker);

        /// <summary>
        /// The worker runs inside a buffered tracker block and a modeler transaction. Any exception
        /// is logged and counted as failure. On failure, neither the transaction nor the buffered
        /// events are committed, so disposal leaves both uncommitted.
        /// </summary>
        private static bool BooleanDriver(WorkerDelegate worker, ISolidBody targetBody, ISolidBody toolBody, ITracker tracker)
        {
            bool retVal;
            using (BufferedTrackerBlock block = new BufferedTrackerBlock(tracker))
            {
                using (ModelerTransaction trans = new ModelerTransaction())
                {
                    try
                    {
                        retVal = worker(targetBody, toolBody, block.Tracker);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(ex.Message);
                        retVal = false;
                    }

                    if (retVal)
                    {
                        // The transaction is committed before the buffered events are flushed, so
                        // tracker listeners only hear about changes that were kept.
                        trans.Commit();
                    }
                }

                if (retVal)
                {
                    block.Commit();
                }
            }
            return retVal;
        }

        /// <summary>
        /// Wraps the single tool body in a list because Merge takes a list of tool bodies.
        /// </summary>
        private static bool SubtractWorker(ISolidBody targetBody, ISolidBody toolBody, ITracker tracker)
        {
            List<ISolidBody> toolBodies = new List<ISolidBody>();
            toolBodies.Add(toolBody);

            // The split tracker records which target faces the merge splits. It is combined with
            // the caller's tracker so that both see the same events.
            SplitTargetToolTracker splitTracker = new SplitTargetToolTracker(TrackerOptions.TrackFaces | TrackerOptions.TrackEdges, targetBody, toolBodies);

            CompoundTracker compoundTracker = new CompoundTracker(new ITracker[] { tracker, splitTracker });

            MergeBodiesOptions mergeOptions = new MergeBodiesOptions();
            mergeOptions.AllowNonManifold = true;
            // Only subtract merges as sheets. Intersect and union leave CombineAsSheets unset.
            mergeOptions.CombineAsSheets = true;
            mergeOptions.AllowDisjoint = true;
            mergeOptions.GetBodyFacesTypes = true;

            //imprint the intersections on the target body
            if (!targetBody.Merge(toolBodies, mergeOptions, compoundTracker, null)) return false;
            // A successful merge can still delete the target body, and nothing is left to trim
            // after that.
            if (targetBody.IsDeleted) return false;

            //mergeOptions gets populated by merges
            BodyFaceSideTypes facesTypes1 = mergeOptions.BodyFacesTypes;
            Set<IFace> singleSidedBothOutsideTarget = facesTypes1.SingleSidedBothOutside;
            Set<IFace> singleSidedBothInsideTarget = facesTypes1.SingleSidedBothInside;
            Set<IFace> doubleSidedBothOutsideTarget = facesTypes1.DoubleSidedBothOutside;
            Set<IFace> doubleSidedBothInsideTarget = facesTypes1.DoubleSidedBothInside;

            Set<IFace> newInside;
            Set<IFace> newOutside;

            //separates the targets split faces as inside, outside
            //and unchnged body faces by the FaceSideType
            if (splitTracker.ClasifyFaces(targetBody.Faces, out newOutside, out newInside).Count > 0)
                return false;

            //faces from singleside body that are outside the tool and either outside the target
            //or inside the target
            List<IFace> deletedFaces = new List<IFace>(singleSidedBothOutsideTarget.Count);
            // Keeps the singly-sided, both-outside faces that classified as inside, and marks them
            // for deletion.
            foreach (IFace face in singleSidedBothOutsideTarget)
            {
                if (newInside.Contains(face))
                {
                    deletedFaces.Add(face);
                }
            }

            //faces from doubleside body that are inside the tool and either outside the target
            //or inside the target
            List<IFace> facesInsideToolButOutsideTarget = new List<IFace>(doubleSidedBothInsideTarget.Count);
            // Keeps the doubly-sided, both-inside faces that classified as outside, and marks them
            // for deletion.
            foreach (IFace face in doubleSidedBothInsideTarget)
            {
                if (newOutside.Contains(face))
                {
                    facesInsideToolButOutsideTarget.Add(face);
                }
            }

            // One list merges both selections. A face can be in it only once, because the two
            // source sets differ.
            List<IFace> deletedFaces2 = new List<IFace>(deletedFaces.Count + facesInsideToolButOutsideTarget.Count);
            deletedFaces2.AddRange(deletedFaces);
            deletedFaces2.AddRange(facesInsideToolButOutsideTarget);

            //remove necessary faces and separate remaining target body faces
            //at loop knots

            //since we can remove faces with more than one loop we need to handle loops
            //individually.  We cannot just remove the faces as a group.
            if (!CombineHelper.DeleteBodyFaces(targetBody, deletedFaces2, tracker)) return false;

            //if necessary the split at loop knot occurs here
            IList<ISolidBody> separatedBody = new List<ISolidBody>();
            // Pieces split off at loop knots go into separatedBody and are then merged back with
            // the target as disjoint lumps.
            if (!CombineHelper.SeparateClosedManifold(targetBody, tracker, separatedBody)) return false;

            return CombineHelper.CombineDisjoint(targetBody, separatedBody);
        }

        /// <summary>
        /// Follows the same steps as SubtractWorker, except that CombineAsSheets is left unset.
        /// </summary>
        private static bool IntersectWorker(ISolidBody targetBody, ISolidBody toolBody, ITracker tracker)
        {
            List<ISolidBody> toolBodies = new List<ISolidBody>();
            toolBodies.Add(toolBody);

            SplitTargetToolTracker splitTracker = new SplitTargetToolTracker(TrackerOptions.TrackFaces | TrackerOptions.TrackEdges, targetBody, toolBodies);

            CompoundTracker compoundTracker = new CompoundTracker(new ITracker[] { tracker, splitTracker });

            MergeBodiesOptions mergeOptions = new MergeBodiesOptions();
            mergeOptions.AllowNonManifold = true;
            mergeOptions.AllowDisjoint = true;
            mergeOptions.GetBodyFacesTypes = true;

            //imprint the intersections on the target body
            if (!targetBody.Merge(toolBodies, mergeOptions, compoundTracker, null)) return false;
            if (targetBody.IsDeleted) return false;

            //mergeOptions gets populated by merges
            BodyFaceSideTypes facesTypes1 = mergeOptions.BodyFacesTypes;
            Set<IFace> singleSidedBothOutsideTarget = facesTypes1.SingleSidedBothOutside;
            Set<IFace> singleSidedBothInsideTarget = facesTypes1.SingleSidedBothInside;
            Set<IFace> doubleSidedBothOutsideTarget = facesTypes1.DoubleSidedBothOutside;
            Set<IFace> doubleSidedBothInsideTarget = facesTypes1.DoubleSidedBothInside;

            Set<IFace> newInside;
            Set<IFace> newOutside;

            //separates the targets split faces as inside, outside
            //and unchanged body faces by the FaceSideType
            if (splitTracker.ClasifyFaces(targetBody.Faces, out newOutside, out newInside).Count > 0)
                return false;

            //faces from singleside body that are outside the tool and either outside the target
            //or inside the target
            List<IFace> deletedFaces = new List<IFace>(singleSidedBothOutsideTarget.Count);
            // Selects singly-sided, both-outside faces that classified as inside.
            foreach (IFace face in singleSidedBothOutsideTarget)
            {
                if (newInside.Contains(face))
                {
                    deletedFaces.Add(face);
                }
            }

            //faces from doubleside body that are inside the tool and either outside the target
            //or inside the target
            List<IFace> facesInsideToolButOutsideTarget = new List<IFace>(doubleSidedBothInsideTarget.Count);
            // This second pass reads the doubly-sided, both-inside set and keeps the faces
            // classified as outside.
            foreach (IFace face in doubleSidedBothInsideTarget)
            {
                if (newOutside.Contains(face))
                {
                    facesInsideToolButOutsideTarget.Add(face);
                }
            }

            List<IFace> deletedFaces2 = new List<IFace>(deletedFaces.Count + facesInsideToolButOutsideTarget.Count);
            deletedFaces2.AddRange(deletedFaces);
            deletedFaces2.AddRange(facesInsideToolButOutsideTarget);

            //remove necessary faces and separate remaining target body faces
            //at loop knots
            if (!CombineHelper.DeleteBodyFaces(targetBody, deletedFaces2, tracker)) return false;

            //if necessary the split at loop knot occurs here
            IList<ISolidBody> separatedBody = new List<ISolidBody>();
            if (!CombineHelper.SeparateClosedManifold(targetBody, tracker, separatedBody)) return false;

            return CombineHelper.CombineDisjoint(targetBody, separatedBody);
        }

        /// <summary>
        /// Follows the same steps as IntersectWorker, from the merge through to the final combine.
        /// </summary>
        private static bool UnionWorker(ISolidBody targetBody, ISolidBody toolBody, ITracker tracker)
        {
            List<ISolidBody> toolBodies = new List<ISolidBody>();
            toolBodies.Add(toolBody);

            SplitTargetToolTracker splitTracker = new SplitTargetToolTracker(TrackerOptions.TrackFaces | TrackerOptions.TrackEdges, targetBody, toolBodies);

            CompoundTracker compoundTracker = new CompoundTracker(new ITracker[] { tracker, splitTracker });

            MergeBodiesOptions mergeOptions = new MergeBodiesOptions();
            mergeOptions.AllowNonManifold = true;
            mergeOptions.AllowDisjoint = true;
            mergeOptions.GetBodyFacesTypes = true;

            //imprint the intersections on the target body
            if (!targetBody.Merge(toolBodies, mergeOptions, compoundTracker, null)) return false;
            if (targetBody.IsDeleted) return false;

            //mergeOptions gets populated by merges
            BodyFaceSideTypes facesTypes1 = mergeOptions.BodyFacesTypes;
            Set<IFace> singleSidedBothOutsideTarget = facesTypes1.SingleSidedBothOutside;
            Set<IFace> singleSidedBothInsideTarget = facesTypes1.SingleSidedBothInside;
            Set<IFace> doubleSidedBothOutsideTarget = facesTypes1.DoubleSidedBothOutside;
            Set<IFace> doubleSidedBothInsideTarget = facesTypes1.DoubleSidedBothInside;

            Set<IFace> newInside;
            Set<IFace> newOutside;

            //separates the targets split faces as inside, outside
            //and unchanged body faces by the FaceSideType
            if (splitTracker.ClasifyFaces(targetBody.Faces, out newOutside, out newInside).Count > 0)
                return false;

            //faces from singleside body that are outside the tool and either outside the target
            //or inside the target
            List<IFace> deletedFaces = new List<IFace>(singleSidedBothOutsideTarget.Count);
            foreach (IFace face in singleSidedBothOutsideTarget)
            {
                if (newInside.Contains(face))
                {
                    deletedFaces.Add(face);
                }
            }

            //faces from doubleside body that are inside the tool and either outside the target
            //or inside the target
            List<IFace> facesInsideToolButOutsideTarget = new List<IFace>(singleSidedBothOutsideTarget.Count);
            // Reads the same singly-sided, both-outside set as the pass above it and keeps the
            // faces classified as outside.
            foreach (IFace face in singleSidedBothOutsideTarget)
            {
                if (newOutside.Contains(face))
                {
                    facesInsideToolButOutsideTarget.Add(face);
                }
            }

            List<IFace> deletedFaces2 = new List<IFace>(deletedFaces.Count + facesInsideToolButOutsideTarget.Count);
            deletedFaces2.AddRange(deletedFaces);
            deletedFaces2.AddRange(facesInsideToolButOutsideTarget);

            //remove necessary faces and separate remaining target body faces
            //at loop knots
            if (!CombineHelper.DeleteBodyFaces(targetBody, deletedFaces2, tracker)) return false;

            //if necessary the split at loop knot occurs here
            IList<ISolidBody> separatedBody = new List<ISolidBody>();
            if (!CombineHelper.SeparateClosedManifold(targetBody, tracker, separatedBody)) return false;

            return CombineHelper.CombineDisjoint(targetBody, separatedBody);
        }
    }
}

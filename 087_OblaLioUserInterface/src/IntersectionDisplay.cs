/*
 * Keeps the face-to-face intersection polylines for pairs of bodies in a part and refreshes them
 * incrementally. Update compares each body's current update-state object with the one recorded
 * last time and drops state and pairs for bodies no longer in the part. BuildGraphics then
 * recomputes the pairs that involve a changed body. Each result is stored under its body pair,
 * either as polylines or as an empty collection when the bodies do not collide. BodyComparer
 * orders bodies by occurrence path and master id, so a pair of two changed bodies is computed from
 * one side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    class IntersectionDisplay
    {
        private IPart part;
        /// <summary>
        /// Maps a body pair to its polylines; BuildGraphics writes the entries and Update prunes
        /// them.
        /// </summary>
        private DoubleKeyDictionary<INominalBody, ICollection<Point3D[]>> renderingTable = new DoubleKeyDictionary<INominalBody, ICollection<Point3D[]>>(false);
        /// <summary>
        /// Records the update-state object last seen for each body; a body is rebuilt when its
        /// current object is a different reference.
        /// </summary>
        private Dictionary<INominalBody, IUpdateState> updateStateTable = new Dictionary<INominalBody, IUpdateState>();

        public IntersectionDisplay(IPart part)
        {
            this.part = part;
        }

        /// <summary>
        /// Returns false here whatever the tables hold.
        /// </summary>
        public bool IsOutOfDate
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// With both tables empty, the next Update treats every body with a non-null update state
        /// as changed and rebuilds its pairs.
        /// </summary>
        public void Clear()
        {
            this.renderingTable.Clear();
            this.updateStateTable.Clear();
        }

        public void Update(GraphicsScene scene)
        {
            while (true)
            {
                // This snapshot of the part's bodies serves both for membership tests and as the
                // partner list in BuildGraphics.
                List<INominalBody> occs = new List<INominalBody>(this.part.WalkAllBodies);
                Set<INominalBody> bodiesToBuild = new Set<INominalBody>();
                Dictionary<INominalBody, IUpdateState> newUpdateStates = new Dictionary<INominalBody, IUpdateState>();
                foreach (INominalBody body in occs)
                {
                    IUpdateState state;
                    // A body not seen before leaves state null, so it is rebuilt unless its own
                    // UpdateState is also null.
                    this.updateStateTable.TryGetValue(body, out state);
                    IUpdateState updateState = body.UpdateState;
                    if (!ReferenceEquals(state, updateState))
                    {
                        newUpdateStates[body] = updateState;
                        bodiesToBuild.Add(body);
                    }
                    else
                    {
                        newUpdateStates[body] = state;
                    }
                }
                // Replacing the table rather than editing it drops the entries for bodies that
                // left the part.
                this.updateStateTable = newUpdateStates;
                DoubleKeyDictionary<INominalBody, ICollection<Point3D[]>> newRenderingTable = new DoubleKeyDictionary<INominalBody, ICollection<Point3D[]>>(false);
                foreach (DoubleKeyValuePair<INominalBody, ICollection<Point3D[]>> pair in this.renderingTable)
                {
                    // A pair is kept only while both of its bodies are still in the part.
                    if (occs.Contains(pair.KeyA) && occs.Contains(pair.KeyB))
                    {
                        newRenderingTable[pair.KeyA, pair.KeyB] = pair.Value;
                    }
                }
                this.renderingTable = newRenderingTable;
                this.BuildGraphics(scene, occs, bodiesToBuild);
                break;
            }
        }

        private void BuildGraphics(GraphicsScene scene, ICollection<INominalBody> allBodyOccs, ICollection<INominalBody> bodiesToBuild)
        {
            while (true)
            {
                foreach (INominalBody body in bodiesToBuild)
                {
                    foreach (INominalBody otherBody in allBodyOccs)
                    {
                        // Self pairs are skipped, and a changed body is paired with every
                        // unchanged body. With another changed body it is paired only when
                        // BodyComparer places it at or after that body. So for changed A and B
                        // with A after B by path, the pair is built as [A, B] and not again from
                        // B.
                        if (!ReferenceEquals(body, otherBody) && (!bodiesToBuild.Contains(otherBody) || (BodyComparer.Default.Compare(body, otherBody) >= 0)))
                        {
                            // The intersection runs on the master solids, each placed by its
                            // occurrence's transform from master.
                            ISolidBody solidBody = ((IBodyForm)Occurrence.GetMaster<INominalBody>(body).Form).Body;
                            ISolidBody otherSolidBody = ((IBodyForm)Occurrence.GetMaster<INominalBody>(otherBody).Form).Body;
                            Matrix transformFromMaster = TransformOcc.GetTransformFromMaster(body);
                            Matrix otherTransformFromMaster = TransformOcc.GetTransformFromMaster(otherBody);
                            // Two occurrences of the same master solid get no entry written.
                            if (!ReferenceEquals(solidBody, otherSolidBody))
                            {
                                // Only contain, overlap and intersect results are intersected; any
                                // other collision type falls through to the empty collection
                                // below.
                                switch (solidBody.GetCollisionType(otherSolidBody))
                                {
                                    case CollisionType.Contain:
                                    case CollisionType.Overlap:
                                    case CollisionType.Intersect:
                                        {
                                            List<Point3D[]> list = new List<Point3D[]>();
                                            foreach (IBodyIntersectionResult result in solidBody.GetIntersections(transformFromMaster, null, otherSolidBody, otherTransformFromMaster, null, 0.0))
                                            {
                                                // A result counts only when both contributors are
                                                // faces.
                                                if ((result.TargetContributor is IFace) && (result.ToolContributor is IFace))
                                                {
                                                    Point3D[] points = result.Intersection.GetPolyline();
                                                    list.Add(points);
                                                }
                                            }
                                            this.renderingTable[body, otherBody] = list.ToArray();
                                            // The continue moves on to the next partner body and
                                            // so skips the empty-collection assignment.
                                            continue;
                                        }
                                }
                                this.renderingTable[body, otherBody] = EmptyCollection<Point3D[]>.Default;
                            }
                        }
                    }
                }
                break;
            }
        }

        /// <summary>
        /// A non-occurrence gets an empty path, which ComparePaths orders before any non-empty
        /// path.
        /// </summary>
        private static IList<IInstance> GetInstancePath(IEvaluation obj)
        {
            IOccurrence occurrence = obj as IOccurrence;
            return ((occurrence != null) ? occurrence.PathToMaster : EmptyList<IInstance>.Default);
        }

        /// <summary>
        /// Compares instance ids position by position; on a common prefix the shorter path comes
        /// first. For example, [3, 5] against [3, 7] gives -2, and [3] against [3, 5] gives -1.
        /// </summary>
        private static int ComparePaths(IList<IInstance> pathA, IList<IInstance> pathB)
        {
            while (true)
            {
                int count = Math.Min(pathA.Count, pathB.Count);
                for (int i = 0; i < count; i++)
                {
                    int difference = pathA[i].Id.Value - pathB[i].Id.Value;
                    if (difference != 0)
                    {
                        return difference;
                    }
                }
                return (pathA.Count - pathB.Count);
            }
        }

        /// <summary>
        /// Orders by occurrence path and then, on a tie, by master id; the same reference compares
        /// equal without looking further.
        /// </summary>
        private class BodyComparer : IComparer<IDesignBody>
        {
            public int Compare(IDesignBody bodyA, IDesignBody bodyB)
            {
                while (true)
                {
                    if (ReferenceEquals(bodyA, bodyB))
                    {
                        return 0;
                    }
                    int result = IntersectionDisplay.ComparePaths(IntersectionDisplay.GetInstancePath(bodyA), IntersectionDisplay.GetInstancePath(bodyB));
                    if (result == 0)
                    {
                        IDesignBody masterA = Occurrence.GetMaster<IDesignBody>(bodyA);
                        IDesignBody masterB = Occurrence.GetMaster<IDesignBody>(bodyB);
                        result = masterA.Id.CompareTo(masterB.Id);
                    }
                    return result;
                }
            }

            public static readonly IntersectionDisplay.BodyComparer Default = new IntersectionDisplay.BodyComparer();
        }
    }

}

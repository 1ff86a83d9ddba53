/*
 * Describes a group of nominal edges and beams that are treated as one shared edge, with per-edge
 * imprint flags and a distance tolerance, and creates a SharedTopologyEdgeGroup as its evaluation.
 * IsExpired decides whether the group still holds. The first call after creation, loading or
 * ClearCache checks that every member lies on the first member's end points or curve, and records
 * each member's update state and body transform. Later calls only compare against those records.
 * The monikers, flags and tolerance are serialized through the v1 proxy, while the three caches
 * are rebuilt at run time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Xml.Serialization;
#pragma warning disable 1591

namespace OblaLio
{
    [XmlIgnoredObsoleteField("objectParameterMap")]
    [Serializable]
    public class SharedTopologyEdgeGroupDef : Definition, ISharedTopologyEdgeGroupDef, IDefinition, ICloneable, IReplayCached, ISerializable
    {
        /// <summary>
        /// Resolved against the document's eval context in IsExpired; a moniker that no longer
        /// resolves makes the group expired.
        /// </summary>
        private List<IMoniker<INominalEdge>> edges = new List<IMoniker<INominalEdge>>();

        /// <summary>
        /// One flag per edge, parallel to edges by index. Loaded data may carry a different count,
        /// so the two lists can differ in length.
        /// </summary>
        private List<bool> imprintedEdgeInfo = new List<bool>();

        private List<IMoniker<IBeam>> beams = new List<IMoniker<IBeam>>();

        /// <summary>
        /// Distance used for end-point and length comparisons in IsExpired; the default 0.0001
        /// gives a squared tolerance of 1e-8.
        /// </summary>
        private double tolerance = 0.0001;
        
        #region Transient objects

        // Keep these around so that it doesnt need to be resolved every time a shared topology "IsExpired" checks
        [NonSerialized]
        private IDictionary<IMoniker<INominalEdge>, ObjectId> edgeToUpdateStates = new Dictionary<IMoniker<INominalEdge>, ObjectId>();

        /// <summary>
        /// Filled during the first full check with each beam master's update state, then compared
        /// on later calls.
        /// </summary>
        [NonSerialized]
        private IDictionary<IMoniker<IBeam>, IUpdateState> beamToUpdateStates = new Dictionary<IMoniker<IBeam>, IUpdateState>();

        /// <summary>
        /// Maps each edge's parent body to its transform from master at the time states were
        /// recorded, or identity for a body that is not an occurrence; CheckBodyAndTransform
        /// compares against it, so a moved occurrence expires the group.
        /// </summary>
        [NonSerialized]
        private IDictionary<INominalBody, Matrix> edgeBodyToTransformMap = new Dictionary<INominalBody, Matrix>();

        #endregion

        /// <summary>
        /// A null collection leaves the empty list from the field initializer; a non-null one is
        /// copied into a new list, so the caller's later edits to its own collection do not reach
        /// this definition.
        /// </summary>
        internal SharedTopologyEdgeGroupDef(IPartDef parent, ICollection<IMoniker<INominalEdge>> edges, ICollection<IMoniker<IBeam>> beams, ICollection<bool> imprintedEdgeInfo, double tol)
          : base((IDefinition) parent)
        {
            if (edges != null)
            {
                this.edges = new List<IMoniker<INominalEdge>>((IEnumerable<IMoniker<INominalEdge>>)edges);
            }
            if (imprintedEdgeInfo != null)
            {
                this.imprintedEdgeInfo = new List<bool>((IEnumerable<bool>)imprintedEdgeInfo);
            }
            if (beams != null)
            {
                this.beams = new List<IMoniker<IBeam>>((IEnumerable<IMoniker<IBeam>>)beams);
            }
            tolerance = tol;
        }
        
        protected SharedTopologyEdgeGroupDef(SharedTopologyEdgeGroupDef other)
            : base((Definition) other)
        {
            if (other.edges != null)
            {
                edges = new List<IMoniker<INominalEdge>>((IEnumerable<IMoniker<INominalEdge>>)other.edges);
            }
            if (imprintedEdgeInfo != null)
            {
                imprintedEdgeInfo = new List<bool>(other.imprintedEdgeInfo);
            }
            if (other.beams != null)
            {
                beams = new List<IMoniker<IBeam>>((IEnumerable<IMoniker<IBeam>>)other.beams);
            }
            
            // The clone gets the same cache dictionary instances as the original, not copies, so
            // states recorded or cleared through either one are seen by both.
            edgeToUpdateStates = other.edgeToUpdateStates;
            beamToUpdateStates = other.beamToUpdateStates;
            edgeBodyToTransformMap = other.edgeBodyToTransformMap;
            tolerance = other.tolerance;
        }
        
        public ISharedTopologyEdgeGroup GetEvaluation(IEvalContext context)
        {
            return (ISharedTopologyEdgeGroup)base.GetEvaluation(context);
        }

        public override sealed IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new SharedTopologyEdgeGroup(context, this);
        }
        
        public override sealed IDefinition Clone()
        {
            return new SharedTopologyEdgeGroupDef(this);
        }
        
        public bool IsExpired()
        {
            int totalCount = this.Edges.Count + this.Beams.Count;
            // Fewer than two members in total always counts as expired.
            if(totalCount < 2)
                return true;

            IDocument doc = this.Document;
            IEvalContext context = OblaLio.DocManager.Instance.GetContext(doc);
            // Resolving into hash sets drops both unresolved monikers and duplicates that resolve
            // to the same object, and either one makes the count differ from totalCount. Example:
            // three edge monikers where one fails to resolve give 2 plus the beams, against 3 plus
            // the beams, so the group is expired.
            HashSet<INominalEdge> edges = new HashSet<INominalEdge>();
            foreach (var item in this.Edges)
            {
                var nomEdge = item.Resolve(context);
                if (nomEdge != null)
                {
                    edges.Add(nomEdge);
                }
            }
            
            HashSet<IBeam> beams = new HashSet<IBeam>();
            foreach (var item in this.Beams)
            {
                var nomBody = item.Resolve(context);
                if (nomBody != null)
                    beams.Add(nomBody);
            }
            if(edges.Count + beams.Count != totalCount)
                return true;

            // Returns true when the two curves do not match: their lengths differ by at least the
            // field tolerance, or the modeler reports them as not coincident; both tests use
            // this.tolerance.
            var areModelerEdgesCoincident = new Func<ITrimmedCurve, ITrimmedCurve, double, bool>(delegate(ITrimmedCurve curEdge, ITrimmedCurve nextEdge, double curTolerance)
            {
                if (Math.Abs(curEdge.Length - nextEdge.Length) >= this.tolerance)
                    return true;
                var isCoincident = DefaultModeler.Modeler.IsEdgeCoincident(nextEdge, curEdge, this.tolerance);
                return !isCoincident;
            });
            
            // Scratch variables captured by the delegate below and overwritten for each member.
            ICollection<IEdgePoint> pointsOnCurrentEdge, pointsOnNextEdge;
            Point3D pointOnNextEdge;
            var checkIfTopologyIsChanged = new Func<HashSet<INominalEdge>, HashSet<IBeam>, double, bool>(delegate(HashSet<INominalEdge> curEdges, HashSet<IBeam> curBeams, double curTolerance)
            {
                #region nominal edge iteration

                // Empty caches mean nothing has been recorded yet, so the full geometric check
                // runs and fills them; once anything is recorded, later calls take the state
                // comparison further down instead.
                if (edgeToUpdateStates.IsEmpty() && beamToUpdateStates.IsEmpty())
                {
                    bool isFirstEdge = true;
                    Point3D pos1 = Point3D.Origin, pos2 = Point3D.Origin;

                    double toleranceSquared = curTolerance * curTolerance;
                    ITrimmedCurve referenceCurve = null;
                    // The first edge sets the reference end points pos1 and pos2 and the reference
                    // curve; every later edge is tested against them.
                    foreach (INominalEdge edge in curEdges)
                    {
                        if (isFirstEdge)
                        {
                            pointsOnCurrentEdge = (edge as IDesignEdge).GetEndPoints();
                            if (pointsOnCurrentEdge.Count > 0)
                            {
                                pos1 = (pointsOnCurrentEdge.FirstOrDefault<IEdgePoint>() as ICurveEvaluation).Point;
                                pos2 = (pointsOnCurrentEdge.LastOrDefault<IEdgePoint>() as ICurveEvaluation).Point;
                            }
                            referenceCurve = (edge as IDesignEdge).ModelerEdge;
                            // A tolerance under 1e-8 is replaced using the first member's span.
                            // End points 10 apart give 100 / 100 = 1, a distance tolerance of 1.
                            // The floor 1.1e-10 applies when the end points coincide or none were
                            // found, since both then stay at the origin.
                            if (toleranceSquared < 1e-16)
                            {
                                toleranceSquared = Math.Max(1.1E-10, Point3D.GetDistanceSquaredOfTwoPoints(pos1, pos2) / 100.0);
                            }
                            isFirstEdge = false;
                        }
                        else
                        {
                            pointsOnNextEdge = (edge as IDesignEdge).GetEndPoints();
                            if (pointsOnNextEdge.Count > 0)
                            {
                                foreach (IEdgePoint edgePoint in (IEnumerable<IEdgePoint>)pointsOnNextEdge)
                                {
                                    pointOnNextEdge = edgePoint.Point;
                                    // Each end point of a later edge must lie within tolerance of
                                    // one of the reference end points. Example: with
                                    // toleranceSquared 1e-8, a point 0.001 from pos2 (squared
                                    // 1e-6) that is also far from pos1 expires the group.
                                    if (Point3D.GetDistanceSquaredOfTwoPoints(pointOnNextEdge, pos2) > toleranceSquared &&
                                        (Point3D.GetDistanceSquaredOfTwoPoints(pointOnNextEdge, pos1) > toleranceSquared))
                                        return true;
                                }
                            }
                            else
                            {
                                // An edge without end points is compared as a whole curve with the
                                // reference curve instead.
                                var nextCurve = (edge as IDesignEdge).ModelerEdge;
                                if (areModelerEdgesCoincident(referenceCurve, nextCurve, curTolerance))
                                    return true;
                            }
                        }
                        // States are recorded only after a member passes its check. An early
                        // return leaves the caches partly filled, so the next call takes the state
                        // branch and reports expired on the missing entries.
                        edgeToUpdateStates.Add(edge.Moniker, edge.Master().Definition.UpdateState);
                        var parent = edge.Parent;
                        // Keyed by the parent body, so edges on the same body share one entry and
                        // the last write wins.
                        edgeBodyToTransformMap[edge.Parent] = parent is INominalBodyOcc ? ((ITransformOcc) parent).TransformFromMaster : Matrix.Identity;
                    }
                    #endregion

                    #region Beams
                    // Beams continue the same comparison; when there were no edges, the first
                    // usable beam becomes the reference.
                    foreach (IBeam beam in curBeams)
                    {
                        if (isFirstEdge)
                        {
                            var pointsOnCurrentBeam = beam.GetEndPoints();
                            if (pointsOnCurrentBeam.Count > 0)
                            {
                                pos1 = (pointsOnCurrentBeam.FirstOrDefault() as ICurveEvaluation).Point;
                                pos2 = (pointsOnCurrentBeam.LastOrDefault() as ICurveEvaluation).Point;
                                
                                // The beam's path becomes the reference curve used for later
                                // members without end points.
                                beam.TryGetPath(out referenceCurve);
                            }
                            else
                            {
                                // A first beam with neither end points nor a path is skipped
                                // without recording its state, so the next beam is tried as the
                                // reference, and the next call finds this beam missing from the
                                // cache.
                                if (!beam.TryGetPath(out referenceCurve))
                                    continue;
                            }

                            isFirstEdge = false;
                            if (toleranceSquared < 1e-16)
                            {
                                toleranceSquared = Math.Max(1.1E-10, Point3D.GetDistanceSquaredOfTwoPoints(pos1, pos2) / 100.0);
                            }
                        }
                        else
                        {
                            var pointsOnCurBeam = beam.GetEndPoints();
                            if (pointsOnCurBeam.Count > 0)
                            {
                                foreach (IBeamPoint beamPoint in (IEnumerable<IBeamPoint>)pointsOnCurBeam)
                                {
                                    pointOnNextEdge = beamPoint.Point;

                                    if (Point3D.GetDistanceSquaredOfTwoPoints(pointOnNextEdge, pos2) > toleranceSquared &&
                                        (Point3D.GetDistanceSquaredOfTwoPoints(pointOnNextEdge, pos1) > toleranceSquared))
                                        return true;
                                }
                            }
                            else
                            {
                                ITrimmedCurve nextCurve;
                                // A beam with no path is skipped and its state is not recorded, so
                                // the following call reports expired.
                                if (!beam.TryGetPath(out nextCurve))
                                    continue;
                                
                                if (areModelerEdgesCoincident(referenceCurve, nextCurve, curTolerance))
                                    return true;
                            }
                        }
                        // Beam states come from the beam master itself, whereas edge states come
                        // from the master's definition.
                        beamToUpdateStates.Add(beam.Moniker, beam.Master().UpdateState);
                    }
                    #endregion
                    
                    return false;
                }
                
                
                // non stale
                bool result = false;
                // In the state branch, each edge must have a recorded state equal to its master
                // definition's current one, and its parent body's transform must match the stored
                // one; the first mismatch ends the loop.
                foreach (INominalEdge edge in curEdges)
                {
                    ObjectId stateOnLastUpdate;
                    if (!edgeToUpdateStates.TryGetValue(edge.Moniker, out stateOnLastUpdate))
                    {
                        result = true;
                        break;
                    }

                    var currentState = edge.Master().Definition.UpdateState;
                    if (stateOnLastUpdate != currentState)
                    {
                        result = true;
                        break;
                    }

                    if (!CheckBodyAndTransform(edge.Parent))
                    {
                        result = true;
                        break;
                    }
                }

                if (result) return true;

                // Beams are checked only for a recorded and matching update state; no transform is
                // stored for them.
                foreach (var beam  in curBeams)
                {
                    IUpdateState stateOnLastUpdate;
                    if (!beamToUpdateStates.TryGetValue(beam.Moniker, out stateOnLastUpdate))
                    {
                        result = true;
                        break;
                    }

                    var currentState = beam.Master().UpdateState;
                    if (!stateOnLastUpdate.Equals(currentState, true))
                    {
                        result = true;
                        break;
                    }
                }
                return result;
            });
            return checkIfTopologyIsChanged(edges, beams, tolerance);
        }

        /// <summary>
        /// True only when a transform was stored for this body and equals its current transform
        /// from master (identity for a non-occurrence); a body never recorded counts as changed.
        /// </summary>
        private bool CheckBodyAndTransform(INominalBody curBody)
        {
            Matrix storedTransform;
            if (edgeBodyToTransformMap.TryGetValue(curBody, out storedTransform))
            {
                var transform = curBody is INominalBodyOcc ? ((ITransformOcc) curBody).TransformFromMaster : Matrix.Identity;
                if (storedTransform == transform)
                    return true;
            }

            return false;
        }
        
        /// <summary>
        /// Emptying both state maps sends the next IsExpired through the full geometric check,
        /// which re-records states and overwrites each body's transform entry. Because clones share
        /// these dictionaries, this also resets the original or its clones.
        /// </summary>
        public void ClearCache()
        {
            edgeToUpdateStates.Clear();
            beamToUpdateStates.Clear();
        }

        // Protected constructor for deserialization
        protected internal SharedTopologyEdgeGroupDef(OblaLio.Serialization.IDeserializationProxy proxy) : base(proxy)
        {
        }
        
        /// <summary>
        /// Writes the monikers and flags as arrays, plus the tolerance, under the names
        /// SetObjectData reads back; the caches are not written, so a loaded group starts with
        /// empty caches.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("edges", this.edges.ToArray());
            info.AddValue("beams", this.beams.ToArray());
            info.AddValue("imprintedEdgeInfo", this.imprintedEdgeInfo.ToArray());
            info.AddValue("tolerance", this.tolerance);
            OblaLio.Serialization.DeserializationProxy.SetType(info, typeof (OblaLio.Serialization.SharedTopologyEdgeGroupDef_v1));
        }
        
        internal void SetObjectData(OblaLio.Serialization.SharedTopologyEdgeGroupDef_v1 data)
        {
            edges = new List<IMoniker<INominalEdge>>();
            imprintedEdgeInfo = new List<bool>();
            // When the stored flag array is empty, one true flag is added per edge; otherwise the
            // stored flags are copied unchanged after the loops. Example: 3 edges with 0 flags
            // give [true, true, true]; 3 edges with 2 flags keep just those 2.
            int imprintedEdgeInfoCount = data.imprintedEdgeInfo.Length;
            for (int index = 0; index < (int)data.edges.Length; ++index)
            {
                edges.Add(data.edges[index]);
                if (imprintedEdgeInfoCount == 0)
                {
                    imprintedEdgeInfo.Add(true);
                }
            }
            
            beams = new List<IMoniker<IBeam>>();
            for (int i = 0; i < data.beams.Length; i++)
            {
                beams.Add(data.beams[i]);
            }

            for (int i = 0; i < imprintedEdgeInfoCount; i++)
            {
                imprintedEdgeInfo.Add(data.imprintedEdgeInfo[i]);
            }

            this.tolerance = data.tolerance;
        }
        
        /// <summary>
        /// Edges, EdgeImprintedFlags and Beams return the internal lists themselves, so changes
        /// made through them skip Backup and do not keep edges and flags aligned.
        /// </summary>
        public ICollection<IMoniker<INominalEdge>> Edges => (ICollection<IMoniker<INominalEdge>>) this.edges;

        public ICollection<bool> EdgeImprintedFlags => (ICollection<bool>)this.imprintedEdgeInfo;

        /// <summary>
        /// Removes the first occurrence of each given moniker, and the flag at the same index when
        /// the flag list is long enough; monikers not in the group are ignored. Backup runs once
        /// before any change, even if nothing is removed.
        /// </summary>
        public void RemoveEdges(ICollection<IMoniker<INominalEdge>> nomEdges)
        {
            Backup();
            foreach (var edge in nomEdges)
            {
                int index = edges.IndexOf(edge);
                if (index < 0)
                    continue;
                edges.RemoveAt(index);
                if (index < imprintedEdgeInfo.Count)
                    imprintedEdgeInfo.RemoveAt(index);
            }
        }
        
        public ICollection<IMoniker<IBeam>> Beams => (ICollection<IMoniker<IBeam>>)this.beams;

        public void RemoveBeams(ICollection<IMoniker<IBeam>> nomBeams)
        {
            Backup();
            foreach(var beam in nomBeams)
            {
                // List.Remove drops only the first matching moniker; the beam state cache keeps
                // its entry.
                beams.Remove(beam);
            }
        }

        public double Tolerance => this.tolerance;
    }
}

/*
 * WeldPointCache keeps one weld point for each end of each wire in a weld geometry, keyed by the
 * geometry object, the wire index and a start or end flag. Points are made on demand by Get or in
 * bulk by AddPoints. RefreshCache rebuilds every entry after the geometry changes and reuses any
 * old point that still sits within tolerance, so wire ends that meet share one point. Update moves
 * a stored point whose wire end has moved. WeldWire is an ordered list of trimmed curves whose
 * ends come from its first and last curve, with bounding boxes, transformed copies and deep
 * clones.
 */
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio;
using Geom = OblaLio.Geometry;

namespace OblaLio
{
    class WeldPointCache
    {
        /// <summary>
        /// One cache entry per wire end; Point is a field so that Update can swap in a new object
        /// without rebuilding the entry.
        /// </summary>
        private class FilletPointData 
        {
            internal FilletPointData(IWeldPoint p, IWeldGeometry g, int wn, bool s)
            {
                Point = p;
                Container = g;
                WireNumber = wn;
                IsStart = s;
            }
            internal IWeldPoint Point;
            internal IWeldGeometry Container;
            internal int WireNumber;
            internal bool IsStart;
        }
        private List<FilletPointData> _cache;
        private IWeldObject _owner;

        public WeldPointCache(IWeldObject owner)
        {
            _cache = new List<FilletPointData>();
            _owner = owner;
        }

        /// <summary>
        /// Looks for an entry with this container (compared by reference), wire index and end flag.
        /// On a miss it makes a WeldPoint owned by _owner at that wire end and appends it, so the
        /// same key returns the same object on later calls. An equal but different container object
        /// always misses.
        /// </summary>
        public IWeldPoint Get(IWeldGeometry container, int wire, bool isStart)
        {
            foreach (FilletPointData fpd in _cache)
            {
                if (ReferenceEquals(fpd.Container, container) &&
                    wire == fpd.WireNumber &&
                    isStart == fpd.IsStart)
                {
                    return fpd.Point;
                }
            }
            var w = container.Wires.GetMemberByIndex(wire);
            FilletPointData newPoint = new FilletPointData(new WeldPoint(_owner, isStart ? w.StartPoint : w.EndPoint), container, wire, isStart);
            _cache.Add(newPoint);
            return newPoint.Point;
        }

        /// <summary>
        /// Returns a new list in cache order; after RefreshCache, entries can share a point, so the
        /// same point may be listed more than once.
        /// </summary>
        public IList<IWeldPoint> GetPoints()
        {
            List<IWeldPoint> points = new List<IWeldPoint>();
            foreach (FilletPointData fpd in _cache)
            {
                points.Add(fpd.Point);
            }
            return points;
        }

        public void Clear()
        {
            _cache.Clear();
        }

        public void Update()
        {
            // Stops at the first entry whose stored position is farther than tolerance from its
            // wire's current end, so one call replaces at most one entry; distances are compared
            // squared.
            FilletPointData stateChanged = null;
            Point3D newPosition = Point3D.Origin;
            foreach (FilletPointData fpd in _cache)
            {
                IWeldPoint wp = fpd.Point;
                var w = fpd.Container.Wires.GetMemberByIndex(fpd.WireNumber);
                Point3D wwp = fpd.IsStart ? w.StartPoint : w.EndPoint;
                if ((Point3D.GetDistanceSquaredOfTwoPoints(wp.Position, wwp) > Accuracy.LengthAccuracySquared))
                {
                    stateChanged = fpd;
                    newPosition = wwp;
                    break;
                }
            }
            if (null != stateChanged)
            {
                // A new WeldPoint with the same weld replaces the entry's point, so callers still
                // holding the old object keep the old position, and Remove with that old object no
                // longer finds the entry.
                stateChanged.Point = new WeldPoint(stateChanged.Point.Weld, newPosition);
            }
        }

        /// <summary>
        /// Appends a start entry and then an end entry for each wire, with the index counted in
        /// enumeration order; points are owned by p0, not _owner. Existing entries are not checked,
        /// so calling this twice duplicates keys and Get returns the earlier one.
        /// </summary>
        public void AddPoints(FilletWeld p0, IWeldGeometry weldGeometry)
        {
            int index = 0;
            foreach(WeldWire w in weldGeometry.Wires)
            {
                FilletPointData newStart = new FilletPointData(new WeldPoint(p0, w.StartPoint), weldGeometry, index, true);
                _cache.Add(newStart);
                FilletPointData newEnd = new FilletPointData(new WeldPoint(p0, w.EndPoint), weldGeometry, index, false);
                _cache.Add(newEnd);
                index++;
            }
        }

        /// <summary>
        /// Matches by reference and removes only the first entry holding the point; other entries
        /// sharing it stay, and no match does nothing.
        /// </summary>
        public void Remove(IWeldPoint p0)
        {
            FilletPointData toRemove = null;
            foreach (FilletPointData fpd in _cache)
            {
                if (ReferenceEquals(fpd.Point, p0))
                {
                    toRemove = fpd;
                    break;
                }
            }
            if (null != toRemove)
            {
                _cache.Remove(toRemove);
            }
        }

        /// <summary>
        /// For every wire end, the first old entry in cache order whose point lies strictly within
        /// tolerance supplies the point; otherwise a new one owned by p0 is made. For example, if
        /// wire 0 ends and wire 1 starts at (10,0,0) and the old cache held a point there, both new
        /// entries refer to that one point. Only the old cache is searched, so two ends meeting
        /// where no old point existed get separate points, and old points that match nothing are
        /// dropped.
        /// </summary>
        public void RefreshCache(WeldObject p0, IWeldGeometry weldGeometry)
        {
            int index = 0;
            List<FilletPointData> newCache = new List<FilletPointData>();
            foreach (WeldWire w in weldGeometry.Wires)
            {
                // Check whether this is at a shared point
                IWeldPoint newFPStart = null;
                foreach (FilletPointData fpd in _cache)
                {
                    if (Geom.Point3D.GetDistanceSquaredOfTwoPoints(w.StartPoint, fpd.Point.Position) < Geom.Accuracy.LengthAccuracySquared)
                    {
                        newFPStart = fpd.Point;
                        break;
                    }
                }
                if (null == newFPStart)
                {
                    // Create a new point
                    newFPStart = new WeldPoint(p0, w.StartPoint);
                }
                FilletPointData newStart = new FilletPointData(newFPStart, weldGeometry, index, true);
                newCache.Add(newStart);

                IWeldPoint newFPEnd = null;
                foreach (FilletPointData fpd in _cache)
                {
                    if (Geom.Point3D.GetDistanceSquaredOfTwoPoints(w.EndPoint, fpd.Point.Position) < Geom.Accuracy.LengthAccuracySquared)
                    {
                        newFPEnd = fpd.Point;
                        break;
                    }
                }
                if (null == newFPEnd)
                {
                    // Create a new point
                    newFPEnd = new WeldPoint(p0, w.EndPoint);
                }
                FilletPointData newEnd = new FilletPointData(newFPEnd, weldGeometry, index, false);
                newCache.Add(newEnd);
                index++;
            }
            // The cache is replaced only after the whole new list is built, so every search above
            // reads the unchanged old entries.
            _cache.Clear();
            _cache.AddRange(newCache);
        }
    }
    [System.Serializable]
    public class WeldWire : IBounded
    {
        /// <summary>
        /// A null occurrence returns this same instance, not a copy. Otherwise each curve is mapped
        /// by the transform from the master and keeps its trim interval; curves whose creation
        /// returns null or throws are left out, so the copy can hold fewer curves than the
        /// original.
        /// </summary>
        public WeldWire CreateTransformedCopy(IOccurrence occ)
        {
            if (occ == null)
                return this;

            Occurrence.GetMaster((IEvaluation)occ);
            Matrix transfToMaster = TransformOcc.GetTransformFromMaster(occ);
            List<ITrimmedCurve> transformedCurves = new List<ITrimmedCurve>(_curves.Count);

            foreach (ITrimmedCurve tc in _curves)
            {
                // Copy geometry and trim: internal silently errors for some 
                // curve+pattern combinations.
                try
                {
                    ITrimmedCurve newtc = Geom.TrimmedCurve.Create(tc.CurveCreateTransformedCopy(transfToMaster), tc.Interval);
                    if (null != newtc)
                    {
                        transformedCurves.Add(newtc);
                    }
                }
                catch (Exception) { }
            }
            return new WeldWire(transformedCurves);
        }

        /// <summary>
        /// Curves are kept in order; the wire's start and end points are read from the first and
        /// last curve.
        /// </summary>
        readonly List<ITrimmedCurve> _curves;
        /// <summary>
        /// The segments go into a list owned by the wire, so later changes to the passed collection
        /// do not affect it.
        /// </summary>
        public WeldWire(System.Collections.Generic.ICollection<ITrimmedCurve> wireSegments)
        {
            _curves = new List<ITrimmedCurve>(wireSegments.Count);
            _curves.AddRange(wireSegments.ToList());
        }
        internal WeldWire()
        {
        }
        /// <summary>
        /// Start of the first curve only; nothing here checks that the curves join end to start.
        /// </summary>
        public Point3D StartPoint
        {
            get
            {
                return _curves.GetFirstMember<ITrimmedCurve>().StartPoint;
            }
        }
        public Point3D EndPoint
        {
            get
            {
                return _curves.GetLastMember<ITrimmedCurve>().EndPoint;
            }
        }



        public bool Equals(WeldWire other)
        {
            return false;
        }

        /// <summary>
        /// A null left operand is handled here because calling Equals on it would throw; two nulls
        /// are equal.
        /// </summary>
        public static bool operator ==(WeldWire a, WeldWire b)
        {
            if (ReferenceEquals(a, null))
                return ReferenceEquals(b, null);
            return a.Equals(b);
        }

        public static bool operator !=(WeldWire a, WeldWire b)
        {
            return !(a == b);
        }
        public override bool Equals(object obj)
        {
            if (obj is WeldWire)
            {
                return Equals((WeldWire)obj);
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Counts curves, one polyline each, which gives the valid index range for GetPolyline and
        /// GetCurve.
        /// </summary>
        public int NPolylines
        {
            get { return _curves.Count; }
        }

        /// <summary>
        /// The index must be from 0 to NPolylines minus one, or the list indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public Point3D[] GetPolyline(int i)
        {
            return _curves[i].GetPolyline(new PolylineAccuracy(0));
        }

        public ITrimmedCurve GetCurve(int i)
        {
            return _curves[i];
        }
        /// <summary>
        /// The first curve's box is taken as is and later boxes are merged with +=; a wire with no
        /// curves returns Box.Empty.
        /// </summary>
        public Box GetBoundingBox(Matrix transf)
        {
            Box ret = Box.Empty;
           foreach(ITrimmedCurve curve in _curves)
            {
                Box curveBoundingBox = ((IBounded)curve).GetBoundingBox(transf);
                if(ret.IsEmpty)
                    ret = curveBoundingBox;
                else
                    ret += curveBoundingBox;
            }
            return ret;
        }

        /// <summary>
        /// Each curve is copied with TrimmedCurve.Copy, so the clone shares no curve objects with
        /// this wire.
        /// </summary>
        public WeldWire Clone()
        {
            List<ITrimmedCurve> newcurves = new FastIndexList<ITrimmedCurve>();
            foreach (ITrimmedCurve tc in _curves)
            {
                newcurves.Add(Geom.TrimmedCurve.Copy(tc));
            }
            return new WeldWire(newcurves);
        }
    }
}

/*
 * Holds one spot-weld layout: an array of pairs that each join a first weld point to an optional
 * array of further points, plus the end points and directions of the dimension lines and the loop
 * spacings and point counts. The public constructor stores everything and counts the mates once,
 * so TotalMatesGenerated, Equals, GetHashCode and ToString all read a fixed value.
 * CreateTransformedCopy builds a new instance through that same constructor with each point and
 * direction moved by an occurrence transform. GetBoundingBox measures the weld locations under a
 * caller-supplied matrix. The fields are readonly and are set only in the constructor.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;
using OblaLio.Collections;
using IMatrix = OblaLio.Geometry.Matrix;

namespace OblaLio
{
    /// <summary>
    /// Data describing a spot welds
    /// </summary>
    [Serializable]
    public class SpotWeldGeometry : ExtensibleBase, ISpotWeldGeometry
    {
        /// <summary>
        /// The protected constructors set no fields, so weldPairs stays null and IsValid reports
        /// false for objects built through them.
        /// </summary>
        protected SpotWeldGeometry() { }
        protected SpotWeldGeometry(IHasXmlUnknownData other) : base(other) { }
        /// <summary>
        /// Each entry pairs a first point (First) with an array of further points (Second) that may
        /// be null or empty. Only the Second points are counted as mates.
        /// </summary>
        private readonly Pair<SpotWeldPoint, SpotWeldPoint[]>[] weldPairs;

        private readonly Point3D dimStartOffset_StartPt;
        private readonly Point3D dimStartOffset_EndPt;
        private readonly Point3D dimEndOffset_StartPt;
        private readonly Point3D dimEndOffset_EndPt;
        private readonly Point3D dimEdgeOffset_StartPt;
        private readonly Point3D dimEdgeOffset_EndPt;
        private readonly Point3D dimCount_StartPt;
        private readonly Point3D dimCount_EndPt;
        private readonly Point3D dimIncrement_StartPt;
        private readonly Point3D dimIncrement_EndPt;
        private readonly Direction dimStartOffset_Direction;
        private readonly Direction dimEndOffset_Direction;
        private readonly Direction dimIncrement_Direction;
        private readonly Direction dimEdgeOffset_Direction;
        private readonly double? increment;
        private readonly int? numberOfPointsPerLoop;
        /// <summary>
        /// Holds the sum of the lengths of all non-null Second arrays, worked out once in the
        /// constructor. TotalMatesGenerated, Equals, GetHashCode and ToString all read it.
        /// </summary>
        private readonly int totalMatesGeneratedCache;
        private readonly int? numberOfPointsForFirstLoop;
        private readonly double? incrementForFirstLoop;

        /// <summary>
        /// In this constructor the end-offset direction comes before the start-offset direction,
        /// unlike the point arguments, so callers must keep that order. The pair array is stored as
        /// given rather than copied, so later changes to inputWeldPairs show through WeldPairs.
        /// </summary>
        public SpotWeldGeometry(Pair<SpotWeldPoint, SpotWeldPoint[]>[] inputWeldPairs,
            Point3D dimStartOffset_StartPt,
            Point3D dimStartOffset_EndPt,
            Point3D dimEndOffset_StartPt,
            Point3D dimEndOffset_EndPt,
            Point3D dimEdgeOffset_StartPt,
            Point3D dimEdgeOffset_EndPt,
            Point3D dimCount_StartPt,
            Point3D dimCount_EndPt,
            Point3D dimIncrement_StartPt,
            Point3D dimIncrement_EndPt,
            Direction dimEndOffset_Direction,
            Direction dimStartOffset_Direction,
            Direction dimIncrement_Direction,
            Direction dimEdgeOffset_Direction,
            double? increment,
            int? numberofptsperloop, // Number of points per weldloop
            double? incrementforfirstloop,
            int? numberofptsforfirstloop) // The number of points in the first weld loop.
        {
            try
            {
                // Null and empty input both become the shared empty array, so later loops over
                // weldPairs need no null check and the two inputs compare equal.
                if (inputWeldPairs == null || inputWeldPairs.Length == 0)
                {
                    weldPairs = EmptyArray<Pair<SpotWeldPoint, SpotWeldPoint[]>>.Default;
                }
                else
                {
                    weldPairs = inputWeldPairs;
                }

                this.dimStartOffset_StartPt = dimStartOffset_StartPt;
                this.dimStartOffset_EndPt = dimStartOffset_EndPt;
                this.dimEndOffset_StartPt = dimEndOffset_StartPt;
                this.dimEndOffset_EndPt = dimEndOffset_EndPt;
                this.dimEdgeOffset_StartPt = dimEdgeOffset_StartPt;
                this.dimEdgeOffset_EndPt = dimEdgeOffset_EndPt;
                this.dimCount_StartPt = dimCount_StartPt;
                this.dimCount_EndPt = dimCount_EndPt;
                this.dimIncrement_StartPt = dimIncrement_StartPt;
                this.dimIncrement_EndPt = dimIncrement_EndPt;
                this.dimEndOffset_Direction = dimEndOffset_Direction;
                this.dimStartOffset_Direction = dimStartOffset_Direction;
                this.dimIncrement_Direction = dimIncrement_Direction;
                this.dimEdgeOffset_Direction = dimEdgeOffset_Direction;
                this.increment = increment;
                this.numberOfPointsPerLoop = numberofptsperloop;
                this.incrementForFirstLoop = incrementforfirstloop;
                this.numberOfPointsForFirstLoop = numberofptsforfirstloop;
                this.totalMatesGeneratedCache = 0;
                // Example: three pairs whose Second arrays hold 2 entries, null and 3 entries give
                // a cache of 5, since a null Second adds nothing.
                foreach (var curPair in weldPairs)
                {
                    if (curPair.Second != null)
                    {
                        totalMatesGeneratedCache += curPair.Second.Length;
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Only another SpotWeldGeometry can compare equal. Null or any other implementation,
        /// including the invalid placeholder, gives false.
        /// </summary>
        public bool Equals(ISpotWeldGeometry other) =>
            other is SpotWeldGeometry otherSPO ? Equals(otherSPO) : false;
        /// <summary>
        /// Null, or an object that is not spot-weld geometry, gives false; anything else goes
        /// through the interface overload above.
        /// </summary>
        public override bool Equals(object obj) => (obj is ISpotWeldGeometry) && Equals((ISpotWeldGeometry)obj);
        public override string ToString()
        {
            try
            {
                // Produces text such as "3, mates=5": the pair count followed by the cached mate
                // count. If weldPairs is null, reading Length throws and the exception message is
                // returned instead.
                return System.String.Format("{0}, mates={1}", weldPairs.Length, totalMatesGeneratedCache);
            }
            catch (Exception thisException)
            {
                return thisException.Message;
            }
        }

        /// <summary>
        /// Combines the fields by XOR, starting from the base class hash. A nullable value
        /// contributes only when present, so an absent count and a count of 0 hash alike, because
        /// 0.GetHashCode() is 0.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = base.GetHashCode();
            hash ^= dimStartOffset_StartPt.GetHashCode();
            hash ^= dimStartOffset_EndPt.GetHashCode();
            hash ^= dimEndOffset_StartPt.GetHashCode();
            hash ^= dimEndOffset_EndPt.GetHashCode();
            hash ^= dimEdgeOffset_StartPt.GetHashCode();
            hash ^= dimEdgeOffset_EndPt.GetHashCode();
            hash ^= dimCount_StartPt.GetHashCode();
            hash ^= dimCount_EndPt.GetHashCode();
            hash ^= dimIncrement_StartPt.GetHashCode();
            hash ^= dimIncrement_EndPt.GetHashCode();
            hash ^= dimEndOffset_Direction.GetHashCode();
            hash ^= dimStartOffset_Direction.GetHashCode();
            hash ^= dimIncrement_Direction.GetHashCode();
            hash ^= dimEdgeOffset_Direction.GetHashCode();
            if (increment.HasValue) hash ^= increment.Value.GetHashCode();
            if (incrementForFirstLoop.HasValue) hash ^= incrementForFirstLoop.Value.GetHashCode();
            if (numberOfPointsPerLoop.HasValue) hash ^= numberOfPointsPerLoop.Value.GetHashCode();
            if (numberOfPointsForFirstLoop.HasValue) hash ^= numberOfPointsForFirstLoop.Value.GetHashCode();
            hash ^= totalMatesGeneratedCache.GetHashCode();
            if (weldPairs != null)
                // if array is not null
            {
                // Because XOR ignores order, the same pairs in a different order give the same
                // contribution, while Equals still compares them position by position.
                for (int i = 0; i < weldPairs.Length; ++i)
                {
                    hash ^= weldPairs[i].GetHashCode();
                }
            }

            return hash;
        }

        /// <summary>
        /// Compares the fields in turn and returns false at the first difference. A null other
        /// makes the first member access throw, and the catch turns that, like any other exception,
        /// into false.
        /// </summary>
        public bool Equals(SpotWeldGeometry other)
        {
            try
            {
                // IsValid is weldPairs != null, so this check separates objects from the protected
                // constructors from fully built ones.
                if (IsValid != other.IsValid) return false;
                // Points and directions are compared through their != operators, with no tolerance
                // added here.
                if (dimStartOffset_StartPt != other.dimStartOffset_StartPt) return false;
                if (dimStartOffset_EndPt != other.dimStartOffset_EndPt) return false;
                if (dimEndOffset_StartPt != other.dimEndOffset_StartPt) return false;
                if (dimEndOffset_EndPt != other.dimEndOffset_EndPt) return false;
                if (dimEdgeOffset_StartPt != other.dimEdgeOffset_StartPt) return false;
                if (dimEdgeOffset_EndPt != other.dimEdgeOffset_EndPt) return false;
                if (dimCount_StartPt != other.dimCount_StartPt) return false;
                if (dimCount_EndPt != other.dimCount_EndPt) return false;
                if (dimIncrement_StartPt != other.dimIncrement_StartPt) return false;
                if (dimIncrement_EndPt != other.dimIncrement_EndPt) return false;
                if (dimEndOffset_Direction != other.dimEndOffset_Direction) return false;
                if (dimStartOffset_Direction != other.dimStartOffset_Direction) return false;
                if (dimIncrement_Direction != other.dimIncrement_Direction) return false;
                if (dimEdgeOffset_Direction != other.dimEdgeOffset_Direction) return false;
                // Each nullable is handled the same way: if both are present the values are
                // compared, if exactly one is present they are unequal, and if both are absent the
                // check moves on. The two increments use Accuracy.EqualLengths, so values that
                // differ only within that tolerance still match, while the point counts must match
                // exactly.
                if (this.increment.HasValue && other.increment.HasValue)
                {
                    if (!Accuracy.EqualLengths(this.increment.Value, other.increment.Value)) return false;
                }
                else if (this.increment.HasValue) return false;
                else if (other.increment.HasValue) return false;
                if (this.incrementForFirstLoop.HasValue && other.incrementForFirstLoop.HasValue)
                {
                    if (!Accuracy.EqualLengths(this.incrementForFirstLoop.Value, other.incrementForFirstLoop.Value))
                    {
                        return false;
                    }
                }
                else if (this.incrementForFirstLoop.HasValue) return false;
                else if (other.incrementForFirstLoop.HasValue) return false;
                if (this.numberOfPointsPerLoop.HasValue && other.numberOfPointsPerLoop.HasValue)
                {
                    if (this.numberOfPointsPerLoop.Value != other.numberOfPointsPerLoop.Value) return false;
                }
                else if (this.numberOfPointsPerLoop.HasValue) return false;
                else if (other.numberOfPointsPerLoop.HasValue) return false;
                // The cache is derived from weldPairs, so a mismatch here ends the test before the
                // per-pair loop runs.
                if (totalMatesGeneratedCache != other.totalMatesGeneratedCache) return false;
                if (this.numberOfPointsForFirstLoop.HasValue && other.numberOfPointsForFirstLoop.HasValue)
                {
                    if (this.numberOfPointsForFirstLoop.Value != other.numberOfPointsForFirstLoop.Value) return false;
                }
                else if (this.numberOfPointsForFirstLoop.HasValue) return false;
                else if (other.numberOfPointsForFirstLoop.HasValue) return false;
                // The same array, or both arrays null, skips the element check. Otherwise a single
                // null or a length difference gives false, and the pairs are compared in index
                // order with the Pair's own Equals.
                if (weldPairs != other.weldPairs)
                    // test for pointer-value equivalence
                {
                     if ((weldPairs == null) || (other.weldPairs == null))
                    {
                        return false;
                    }
                    else // two non-null lists, check each member
                    {
                        if (weldPairs.Length != other.weldPairs.Length)
                        {
                            return false;
                        }
                        for (int i = 0; i < weldPairs.Length; ++i)
                        {
                            if (!weldPairs[i].Equals(other.weldPairs[i]))
                            {
                                return false;
                            }
                        }
                    }
                }

                return true;
            }
            catch (Exception) { return false; }
        }

        #region ISpotWeldGeometry Members

        public int TotalMatesGenerated
        {
            get { return totalMatesGeneratedCache; }
        }

        public double? Increment
        {
            get { return increment; }
        }

        public int? NumberOfPointsPerLoop
        {
            get { return numberOfPointsPerLoop; }
        }

        public int? NumberOfPointsForFirstLoop
        {
            get { return numberOfPointsForFirstLoop; }
        }

        public double? IncrementForFirstLoop
        {
            get { return incrementForFirstLoop; }
        }

        public Pair<SpotWeldPoint, SpotWeldPoint[]>[] WeldPairs
        {
            get { return weldPairs; }
        }

        /// <summary>
        /// Example: an instance from the public constructor with no pairs still reports true,
        /// because it holds an empty array rather than null.
        /// </summary>
        public bool IsValid
        {
            get { return weldPairs != null; }
        }

        /// <summary>
        /// Weld points are moved by their own CreateTransformedCopy with the same occurrence. The
        /// dimension points and directions are multiplied by the matrix taken from TransformOcc,
        /// and the spacings and counts are copied unchanged.
        /// </summary>
        public ISpotWeldGeometry CreateTransformedCopy(IOccurrence occ)
        {
            // get a transform out of the current data
            IMatrix trans = TransformOcc.GetTransformFromMaster(occ);
            // transform the weld pair array
            List<Pair<SpotWeldPoint, SpotWeldPoint[]>> weldPairList = new List<Pair<SpotWeldPoint, SpotWeldPoint[]>>();
            foreach (var curPair in weldPairs)
            {
                SpotWeldPoint firstPt = curPair.First.CreateTransformedCopy(occ);
                SpotWeldPoint[] secondList = null;
                // A Second that is null or empty becomes null in the copy. The constructor counts
                // both as zero mates, so TotalMatesGenerated carries over unchanged.
                if (curPair.Second != null && curPair.Second.Length > 0)
                {
                    List<SpotWeldPoint> secondListBuilder = new List<SpotWeldPoint>();
                    foreach (SpotWeldPoint curWeld in curPair.Second)
                    {
                        secondListBuilder.Add(curWeld.CreateTransformedCopy(occ));
                    }
                    secondList = secondListBuilder.ToArray();

                }
                weldPairList.Add(new Pair<SpotWeldPoint, SpotWeldPoint[]>(firstPt, secondList));
            }
            // The arguments follow the constructor's order, in which the end-offset direction
            // precedes the start-offset direction; swapping them here would exchange those two
            // directions in the copy. Going through the constructor also recounts the mates.
            SpotWeldGeometry targetSPO = new SpotWeldGeometry(weldPairList.ToArray(),
                trans * dimStartOffset_StartPt,
                trans * dimStartOffset_EndPt,
                trans * dimEndOffset_StartPt,
                trans * dimEndOffset_EndPt,
                trans * dimEdgeOffset_StartPt,
                trans * dimEdgeOffset_EndPt,
                trans * dimCount_StartPt,
                trans * dimCount_EndPt,
                trans * dimIncrement_StartPt,
                trans * dimIncrement_EndPt,
                trans * dimEndOffset_Direction,
                trans * dimStartOffset_Direction,
                trans * dimIncrement_Direction,
                trans * dimEdgeOffset_Direction,
                increment,
                numberOfPointsPerLoop,
                incrementForFirstLoop,
                numberOfPointsForFirstLoop);
            return targetSPO;
        }

        public Direction DimEndOffset_Direction
        {
            get { return dimEndOffset_Direction; }
        }

        public Direction DimStartOffset_Direction
        {
            get { return dimStartOffset_Direction; }
        }

        public Direction DimIncrement_Direction
        {
            get { return dimIncrement_Direction; }
        }

        public Direction DimEdgeOffset_Direction
        {
            get { return dimEdgeOffset_Direction; }
        }

        public Point3D DimStartOffset_StartPt
        {
            get { return dimStartOffset_StartPt; }
        }

        public Point3D DimStartOffset_EndPt
        {
            get { return dimStartOffset_EndPt; }
        }

        public Point3D DimEndOffset_StartPt
        {
            get { return dimEndOffset_StartPt; }
        }

        public Point3D DimEndOffset_EndPt
        {
            get { return dimEndOffset_EndPt; }
        }

        public Point3D DimEdgeOffset_StartPt
        {
            get { return dimEdgeOffset_StartPt; }
        }

        public Point3D DimEdgeOffset_EndPt
        {
            get { return dimEdgeOffset_EndPt; }
        }

        public Point3D DimCount_StartPt
        {
            get { return dimCount_StartPt; }
        }

        public Point3D DimCount_EndPt
        {
            get { return dimCount_EndPt; }
        }

        public Point3D DimIncrement_StartPt
        {
            get { return dimIncrement_StartPt; }
        }

        public Point3D DimIncrement_EndPt
        {
            get { return dimIncrement_EndPt; }
        }

        /// <summary>
        /// Grows a box from Box.Empty to cover the First location and every Second location of each
        /// pair after applying transf. The dimension points are not included, and with no pairs the
        /// result stays Box.Empty. The result of each Include call is reassigned, so the box is
        /// built up as a value.
        /// </summary>
        public Box GetBoundingBox(IMatrix transf)
        {

            Box bbox = Box.Empty;
            // enumerate the pairs
            foreach (Pair<SpotWeldPoint, SpotWeldPoint[]> curPair in weldPairs)
            {
                // include the first point
                bbox = bbox.Include(transf * curPair.First.Location);
                // if there is a weld list
                if (curPair.Second != null)
                {
                    // Second points are added only when the array exists; an empty array adds
                    // nothing.
                    foreach (SpotWeldPoint curPt in curPair.Second)
                    {
                        bbox = bbox.Include(transf * curPt.Location);
                    }
                }
            }
            return bbox;
        }
        #endregion

    }
}

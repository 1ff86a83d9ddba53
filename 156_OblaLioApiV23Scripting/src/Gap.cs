/*
 * Represents the separation between two points as a fixed record: both points, the distance taken
 * from a Separation, the vector from PointA to PointB, and that vector's three components. The
 * deltas are either the raw vector components or, when a coordinate system is available, the
 * vector's projections onto that system's unit axes. Factory overloads build a Gap from two points
 * or from a minimum-distance derived value evaluated in an evaluation's context. They fall back to
 * the raw-component constructor whenever the coordinate system passed in is null.
 */
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Geometry;
using System.Linq;
using Vector = OblaLio.Api.V23.Geometry.Vector;
using DocumentHelper = OblaLio.Api.V23.Scripting.Helpers.DocumentHelper;

namespace OblaLio.Api.V23.Scripting
{
    public class Gap
    {
        private readonly Point _pointA;

        private readonly Point _pointB;

        private readonly Vector _gapVector;

        /// <summary>
        /// Null when the Gap was built without a coordinate system; Reverse passes it on so a
        /// reversed gap is measured in the same axes.
        /// </summary>
        private readonly ICoordinateSystem coordinateSystem;

        /// <summary>
        /// Copied from the Separation rather than computed from the gap vector.
        /// </summary>
        private readonly double _distance;

        private readonly double _deltaX;

        private readonly double _deltaY;

        private readonly double _deltaZ;

        public static Gap Create(Point pointA, Point pointB)
        {
            return new Gap(new Separation(pointA, pointB));
        }

        public static Gap Create(Point pointA, Point pointB, ICoordinateSystem coordinateSystem)
        {
            if (coordinateSystem != null)
                return new Gap(new Separation(pointA, pointB), coordinateSystem);
            return Create(pointA, pointB);
        }

        internal static Gap Create(MinDistanceBetweenObjectsDerivedValue minDistanceObj, IEvaluation eval)
        {
            // A null derived value yields a null Gap rather than an exception.
            if (minDistanceObj == null)
                return null;
            // Item3 of the tuple becomes PointA and Item2 becomes PointB, so the gap vector runs
            // from Item3 to Item2.
            var tuple = minDistanceObj.GetValueWithPoints(eval.Context);
            var point = Point.Wrap(tuple.Item2);
            return new Gap(new Separation(Point.Wrap(tuple.Item3), point));
        }

        internal static Gap Create(MinDistanceBetweenObjectsDerivedValue minDistanceObj, IEvaluation eval, ICoordinateSystem coordinateSystem)
        {
            if (minDistanceObj == null)
                return null;
            if (coordinateSystem == null)
                return Create(minDistanceObj, eval);
            var tuple = minDistanceObj.GetValueWithPoints(eval.Context);
            var point = Point.Wrap(tuple.Item2);
            return new Gap(new Separation(Point.Wrap(tuple.Item3), point), coordinateSystem);
        }

        internal Gap(Separation separation)
        {
            _pointA = separation.PointA;
            _pointB = separation.PointB;
            _distance = separation.Distance;
            // Points from A to B: for A at (0,0,0) and B at (1,2,3) the vector is (1,2,3).
            _gapVector = separation.PointB.Vector - separation.PointA.Vector;
            _deltaX = _gapVector.X;
            _deltaY = _gapVector.Y;
            _deltaZ = _gapVector.Z;
        }

        internal Gap(Separation separation, ICoordinateSystem system)
        {
            _pointA = separation.PointA;
            _pointB = separation.PointB;
            _distance = separation.Distance;
            _gapVector = separation.PointB.Vector - separation.PointA.Vector;
            // A null system falls back to the master of the active part's first coordinate system,
            // and stays null if the part has none.
            coordinateSystem = system ?? DocumentHelper.GetActivePart().CoordinateSystems.FirstOrDefault()?.Master;
            if (coordinateSystem == null)
            {
                _deltaX = _gapVector.X;
                _deltaY = _gapVector.Y;
                _deltaZ = _gapVector.Z;
                return;
            }
            // Each delta is the dot product with a unit axis, i.e. the component along that axis;
            // with DirX along world Y, a gap vector (1,2,3) gives DeltaX 2.
            _deltaX = Vector.Dot(_gapVector, coordinateSystem.Frame.DirX.UnitVector);
            _deltaY = Vector.Dot(_gapVector, coordinateSystem.Frame.DirY.UnitVector);
            _deltaZ = Vector.Dot(_gapVector, coordinateSystem.Frame.DirZ.UnitVector);
        }

        /// <summary>
        /// Swaps the points and keeps the coordinate system, so the gap vector and every delta
        /// change sign: (1,2,3) becomes (-1,-2,-3).
        /// </summary>
        public Gap Reverse()
        {
            return Create(PointB, PointA, this.CoordinateSystem);
        }
        public ICoordinateSystem CoordinateSystem
        {
            get
            {
                return coordinateSystem;
            }
        }
        public Point PointA
        {
            get
            {
                return _pointA;
            }
        }

        public Point PointB
        {
            get
            {
                return _pointB;
            }
        }

        public double Distance
        {
            get
            {
                return _distance;
            }
        }

        public Vector GapVector
        {
            get
            {
                return _gapVector;
            }
        }

        public double DeltaX
        {
            get
            {
                return _deltaX;
            }
        }

        public double DeltaY
        {
            get
            {
                return _deltaY;
            }
        }

        public double DeltaZ
        {
            get
            {
                return _deltaZ;
            }
        }
    }
}

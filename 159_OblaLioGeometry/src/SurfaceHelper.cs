/*
 * Holds plane utilities: a transform onto the XY plane and a plane–plane intersection. It also
 * finds knot insertion indexes in grids ordered either way. Result and classification enums are
 * nested in the class. The methods only read their inputs and keep no state.
 */
namespace OblaLio.Geometry
{
    using OblaLio.Collections;
    using System;
    using System.Collections.Generic;

    public static class SurfaceHelper
    {
        /// <summary>
        /// The matrix that carries the plane onto the XY plane at the origin (DirX onto +X).
        /// </summary>
        public static Matrix TransformToPlaneXY(this IPlane plane)
        {
            // Translate-then-rotate builds the plane's frame (columns DirX, DirY, DirZ); its
            // inverse carries the plane origin to (0,0,0), as the sketch proxy helper computes it.
            Vector vec0 = plane.DirX.UnitVector;
            Vector vec1 = plane.DirY.UnitVector;
            Vector vec2 = plane.DirZ.UnitVector;
            Matrix rotationMatrix = Matrix.Create(new[] { vec0.X, vec1.X, vec2.X, 0, vec0.Y, vec1.Y, vec2.Y, 0, vec0.Z, vec1.Z, vec2.Z, 0, 0, 0, 0, 1 });
            return (Matrix.CreateTranslation(plane.Origin - Point3D.Origin) * rotationMatrix).Inverse;
        }

        /// <summary>
        /// Returns 0 when either plane is null, or when the planes are parallel and distinct.
        /// Returns 1 with a line when they cross. Returns int.MaxValue (0x7fffffff) with no line
        /// when CompareTo reports them coincident as Equal, SameForm or OppositeForm.
        /// </summary>
        public static int TryIntersectPlanes(this IPlane plane1, IPlane plane2, out ILine intersectionLine)
        {
            intersectionLine = null;
            if ((plane1 == null) || (plane2 == null))
            {
                return 0;
            }
            Vector vector = Vector.Cross(plane1.DirZ, plane2.DirZ);
            // Parallelism is tested by exact equality with the zero vector, not within a
            // tolerance.
            if (vector.Equals(Vector.Zero))
            {
                switch (plane1.CompareTo(plane2))
                {
                    case GeometryComparison.Equal:
                    case GeometryComparison.SameForm:
                    case GeometryComparison.OppositeForm:
                        return 0x7fffffff;
                }
                return 0;
            }
            Direction direction = Direction.Cross(plane2.DirZ, vector.Direction);
            // Walks from plane2's origin along d, a direction lying in plane2 and perpendicular to
            // the line, until plane1 is met: t = (O2 − O1)·n1 / (d·n1). For plane1 z = 0 and
            // plane2 x = 1 with origin (1, 0, 5), the line runs along +Y, d = Z, t = 5, and the
            // point is (1, 0, 0).
            Vector vec = (Vector.Dot(plane2.Origin - plane1.Origin, plane1.DirZ) / Vector.Dot(direction, plane1.DirZ)) * direction;
            Point3D point = plane2.Origin - vec;
            intersectionLine = new Line(point, vector.Direction);
            return 1;
        }

        /// <summary>
        /// Treats the knots as sorted either way, with firstToLast holding how the first knot
        /// compares to the last. The scan stops at the first knot that newKnot compares to in that
        /// same way. For knots 0, 1, 2 and newKnot 1.5 it stops at 2 and returns 2. A knot equal
        /// within tolerance is passed over, unless first and last are themselves equal, in which
        /// case the scan stops there. Count is returned when nothing matches. An empty list fails
        /// on the first index.
        /// </summary>
        public static int GetKnotInsertionIndex(double newKnot, IList<Pair<double, ITrimmedCurve>> knotsAndGrids, double tolerance)
        {
            double first = knotsAndGrids[0].First;
            double last = knotsAndGrids[knotsAndGrids.Count - 1].First;
            int firstToLast = Accuracy.CompareWithTolerance(first, last, tolerance, tolerance);
            int index = 0;
            while (index < knotsAndGrids.Count)
            {
                if (Accuracy.CompareWithTolerance(newKnot, knotsAndGrids[index].First, tolerance, tolerance) == firstToLast)
                {
                    break;
                }
                index++;
            }
            return index;
        }

        public enum CurveInGridRank
        {
            shortest,
            average,
            longest,
            NearestCurveInGrid = shortest,
            MedianDistance = average,
            FarestCurveInGrid = longest
        }

        public enum TangencyCondition
        {
            normal,
            tangent,
            inclined,
            unknown
        }

        /// <summary>
        /// Several names alias success or failure, so neither ToString nor a switch can tell those
        /// aliases apart.
        /// </summary>
        public enum uvGridRes
        {
            success,
            failure,
            unwieldySurface,
            uvGrid_TO_BE_CHECKED,
            OneEdgeOfFaceOnGrid,
            uvGrid_CONDITION_MET_UPON_AND_SUCCEEDED = success,
            uvGrid_CONDITION_MET_UPON_BUT_FAILED = failure,
            Success = success,
            MasterData = success,
            Error = failure,
            REQ_INVALID = failure
        }

        public enum AdvancedCoveringFailureType
        {
            UNKNOWN,
            FLATTENING,
            POSITION_TOLERANCE,
            GUIDE_TOLERANCE
        }
    }
}

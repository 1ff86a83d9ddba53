namespace OblaLio.Api.V11.Geometry
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Collections;

    /// <summary>
    /// Represents a polygonal profile.
    /// </summary>
    [CLSCompliant(false)]
    [Serializable]
    public class PolygonProfile : Profile, IPolygon
    {
        /// <summary>
        /// The fields are filled lazily. Either vertex array may be set first, and the other is
        /// derived from it through the plane frame.
        /// </summary>
        private Cache cache;

        /// <summary>
        /// Creates a <see cref="PolygonProfile"/> centered on the specified <see cref="Plane"/> with the specified <see cref="Point"/> vertices.
        /// </summary>
        /// <param name="plane">The <see cref="Plane"/> which the <see cref="PolygonProfile"/> is based on.</param>
        /// <param name="points">The <see cref="IList{T}"/> of <see cref="Point"/>s.</param>
        public PolygonProfile(Plane plane, IList<Point> points) : base(plane)
        {
            // The points are copied, so later changes to the caller's list have no effect here.
            cache.Points = points.ToArray();
        }

        /// <summary>
        /// Creates a <see cref="PolygonProfile"/> centered on the specified <see cref="Plane"/> with the specified <see cref="PointUV"/> vertices.
        /// </summary>
        /// <param name="plane">The <see cref="Plane"/> which the <see cref="PolygonProfile"/> is based on.</param>
        /// <param name="pointsUV">The <see cref="IList{T}"/> of <see cref="PointUV"/>s.</param>
        public PolygonProfile(Plane plane, IList<PointUV> pointsUV) : base(plane)
        {
            // The UV points are copied. A null list throws when ToArray is called.
            cache.PointsUV = pointsUV.ToArray();
        }

        /// <summary>
        /// Creates a <see cref="PolygonProfile"/> based on the specified <see cref="Plane"/>, whose vertices are created on demand.
        /// </summary>
        /// <param name="plane">The <see cref="Plane"/> which the <see cref="PolygonProfile"/> is based on.</param>
        protected PolygonProfile(Plane plane) : base(plane)
        {
        }

        /// <summary>
        /// Transforms a <see cref="PolygonProfile"/> by the specified transformation matrix.
        /// </summary>
        /// <param name="trans">A transformation <see cref="Matrix"/>.</param>
        /// <param name="profile">The <see cref="Profile"/> to transform.</param>
        /// <returns>A new <see cref="PolygonProfile"/>.</returns>
        public static PolygonProfile operator *(Matrix trans, PolygonProfile profile)
        {
            // A null profile gives null. The runtime type is kept through the virtual
            // CreateTransformedCopy.
            return profile == null ? null : (PolygonProfile) profile.CreateTransformedCopy(trans);
        }

        /// <summary>
        /// Copies the <see cref="PolygonProfile"/> with the specified transformation applied.
        /// </summary>
        /// <param name="trans">A transformation <see cref="Matrix"/>.</param>
        /// <returns>The transformed copy of the <see cref="PolygonProfile"/>.</returns>
        protected override Profile CreateTransformedCopy(Matrix trans)
        {
            // The plane is mapped once. It is used by both branches below.
            Plane transPlane = trans * Plane;
            // UV vertices are relative to the plane, so they carry over unchanged. Absolute points
            // must be mapped by trans themselves.
            if (cache.PointsUV == null)
            {
                Point[] points = Points.Select(point => trans * point).ToArray();
                return new PolygonProfile(transPlane, points);
            }

            return new PolygonProfile(transPlane, cache.PointsUV);
        }

        /// <summary>
        /// Checks if the point with the specified <see cref="PointUV"/> parameters is within the polygon bounds.
        /// </summary>
        /// <param name="param">The <see cref="PointUV"/> to check.</param>
        /// <returns><see langword="true"/> if the point is contained within the polygon; otherwise, <see langword="false"/>.</returns>
        public override bool ContainsParam(PointUV param)
        {
            // A quick reject by the UV box is done before the edge scan.
            if (!BoxUV.ContainsParam(param))
                return false;

            // This is a ray cast toward +U. The nearest edge crossing to the right decides the
            // result. An edge rising in V there means the point lies inside a counterclockwise
            // polygon. For example, with the unit square and param (0,0), the nearest crossing is
            // on the right edge at U=0.5, which rises, so the point is inside.
            double bestDistance = -1;
            bool containsParam = false;

            var points = PointsUV;
            int count = points.Count;

            for (int ii = 0; ii < count; ii++)
            {
                int jj = (ii + 1) % count;

                PointUV st = points[ii];
                PointUV en = points[jj];

                double u;
                if (TryGetIntersection(st, en, param.V, out u))
                {
                    double distance = u - param.U;
                    // A crossing at the point itself means it lies on the boundary, and boundary
                    // points count as inside.
                    if (Accuracy.LengthIsZero(distance))
                        return true;

                    if (distance >= 0)
                    {
                        if (bestDistance < 0 || distance < bestDistance)
                        {
                            bestDistance = distance;
                            // The nearest crossing wins; later, farther crossings are ignored.
                            containsParam = st.V < en.V;
                        }
                    }
                }
            }

            return containsParam;
        }

        /// <summary>
        /// Gives the U at which the edge crosses the horizontal line v. Horizontal edges never
        /// count as crossings. The V ends are inclusive within tolerance.
        /// </summary>
        private static bool TryGetIntersection(PointUV st, PointUV en, double v, out double u)
        {
            if (Accuracy.EqualLengths(st.V, en.V))
                return TryGetHelper.Failed(out u);

            double minV = Math.Min(st.V, en.V);
            double maxV = Math.Max(st.V, en.V);
            if (Accuracy.CompareLengths(v, minV) < 0 || Accuracy.CompareLengths(v, maxV) > 0)
                return TryGetHelper.Failed(out u);

            // Linear interpolation along the edge. For example, st (0,0), en (2,2) and v 1 give t
            // 0.5 and u 1.
            double t = (v - st.V) / (en.V - st.V);
            u = st.U + t * (en.U - st.U);
            return true;
        }

        /// <summary>
        /// Gets the area of the profile.
        /// </summary>
        public override double Area
        {
            // The shoelace sum gives a signed area: positive for counterclockwise vertices and
            // negative for clockwise ones. For the unit square from (0,0) counterclockwise, the
            // area is 1.
            get
            {
                var points = PointsUV;
                int count = points.Count;

                double area = 0;
                for (int ii = 0; ii < count; ii++)
                {
                    // The modulo wraps the last vertex back to the first, which closes the
                    // polygon.
                    int jj = (ii + 1) % count;
                    area += points[ii].U * points[jj].V - points[ii].V * points[jj].U;
                }

                return area / 2;
            }
        }

        /// <summary>
        /// Gets the perimeter of the profile.
        /// </summary>
        public override double Perimeter
        {
            get
            {
                // Measured on the 3D points, so lengths follow the actual plane points rather than
                // the UV values.
                var points = Points;
                int count = points.Count;

                double perimeter = 0;
                for (int ii = 0; ii < count; ii++)
                {
                    int jj = (ii + 1) % count;
                    perimeter += (points[ii] - points[jj]).Magnitude;
                }

                return perimeter;
            }
        }

        /// <summary>
        /// Creates and returns the boundary geometry of the <see cref="PolygonProfile"/>, ordered counter-clockwise relative to the boundary plane.
        /// </summary>
        /// <returns></returns>
        protected override ITrimmedCurve[] CreateBoundary()
        {
            var points = Points;
            int count = points.Count;

            // One straight segment per vertex, closing back to the first vertex. The boundary runs
            // in the same order as the vertices.
            var boundary = new ITrimmedCurve[count];
            for (int ii = 0; ii < count; ii++)
            {
                int jj = (ii + 1) % count;
                boundary[ii] = CurveSegment.Create(points[ii], points[jj]);
            }

            return boundary;
        }

        /// <summary>
        /// Gets a bounding <see cref="BoxUV"/> that exactly contains the polygon, in terms of its parameterisation
        /// </summary>
        public override BoxUV BoxUV
        {
            // An empty BoxUV means the box has not been computed yet. It is then built once from
            // the vertices and cached.
            get { return cache.BoxUV.IsEmpty ? cache.BoxUV = BoxUV.Create(PointsUV) : cache.BoxUV; }
        }

        /// <summary>
        /// Gets a <see cref="Box"/> that contains the polygon.
        /// </summary>
        /// <param name="trans">A transformation matrix.</param>
        /// <param name="tight">Returns the smallest possible Box if <see langword="true"/>, otherwise returns an estimation.</param>
        /// <returns>The bounding box.</returns>
        public override Box GetBoundingBox(Matrix trans, bool tight)
        {
            // Built from the transformed vertices only; tight is not used here.
            return Box.Create(Points.Select(point => trans * point).ToArray());
        }

        /// <summary>
        /// Gets an extreme point of the polygon in the specified directions.
        /// </summary>
        /// <param name="dirA">The first axial direction.</param>
        /// <param name="dirB">The second axial direction.</param>
        /// <param name="dirC">The third axial direction.</param>
        /// <returns>An extreme point on the polygon.</returns>
        public override Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC)
        {
            var points = Points;

            // Points are ranked by projection on dirA. Points that tie within length tolerance go
            // on to dirB, and then to dirC.
            var vecA = dirA.UnitVector;
            var pointsA = points.OrderByDescending(point => Vector.Dot(vecA, point.Vector));
            double distA = Vector.Dot(vecA, pointsA.First().Vector);

            points = pointsA.TakeWhile(point => Accuracy.EqualLengths(distA, Vector.Dot(vecA, point.Vector))).ToArray();
            if (points.Count == 1)            
                return points[0];

            var vecB = dirB.UnitVector;
            var pointsB = points.OrderByDescending(point => Vector.Dot(vecB, point.Vector));
            double distB = Vector.Dot(vecB, pointsB.First().Vector);

            points = pointsB.TakeWhile(point => Accuracy.EqualLengths(distB, Vector.Dot(vecB, point.Vector))).ToArray();
            if (points.Count == 1)            
                return points[0];

            var vecC = dirC.UnitVector;
            return points.OrderByDescending(point => Vector.Dot(vecC, point.Vector)).First();
        }

        /// <summary>
        /// Gets the list of <see cref="Point"/>s that define the vertices of the <see cref="PolygonProfile"/>, expressed in the <see cref="Plane"/> base frame.
        /// </summary>
        public IList<Point> Points
        {
            get
            {
                // The derived class supplies absolute points, UV points, or neither. If it
                // supplies neither, the other branch fails on a null array.
                if (cache.Points == null)
                {
                    cache.Points = CreatePoints();
                    if (cache.Points == null)
                    {
                        // Creating the points from the PointUVs
                        var trans = Matrix.CreateMapping(Plane.Frame);
                        if (cache.PointsUV == null)
                        {
                            cache.PointsUV = CreatePointsUV();
                        }

                        cache.Points = Array.ConvertAll(cache.PointsUV, point => trans * point.To3D());
                    }
                }

                return cache.Points;
            }
        }

        /// <summary>
        /// Creates and returns an array of the <see cref="Point"/>s that make up the <see cref="PolygonProfile"/>
        /// </summary>
        /// <returns></returns>
        protected virtual Point[] CreatePoints()
        {
            return null;
        }

        /// <summary>
        /// Gets the list of <see cref="PointUV"/>s that define the vertices of the <see cref="PolygonProfile"/>, in terms of its parameterisation.
        /// </summary>
        public IList<PointUV> PointsUV
        {
            get
            {
                // Mirrors the Points getter. CreatePointsUV is tried first, and only then are UVs
                // derived from the 3D points.
                if (cache.PointsUV == null)
                {
                    cache.PointsUV = CreatePointsUV();
                    if (cache.PointsUV == null)
                    {
                        // Creating the PointUVs from the Points
                        var trans = Matrix.CreateMapping(Plane.Frame).Inverse;
                        if (cache.Points == null)
                        {
                            cache.Points = CreatePoints();
                        }

                        cache.PointsUV = Array.ConvertAll(cache.Points, point => (trans * point).To2D());
                    }
                }

                return cache.PointsUV;
            }
        }

        /// <summary>
        /// Creates and returns an array of the <see cref="PointUV"/>s that make up the <see cref="PolygonProfile"/>, in terms of its parameterisation
        /// </summary>
        /// <returns></returns>
        protected virtual PointUV[] CreatePointsUV()
        {
            return null;
        }

        #region Nested Structures

        /// <summary>
        /// A struct holding default nulls and an empty BoxUV. Each field marks its own "not yet
        /// computed" state.
        /// </summary>
        [Serializable]
        private struct Cache
        {
            public Point[] Points;
            public PointUV[] PointsUV;

            public BoxUV BoxUV;
        }

        #endregion
    }
}

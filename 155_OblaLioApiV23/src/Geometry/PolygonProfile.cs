using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Hatching;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// A polygon stored as 3D points or as UV points in its plane. The other form is derived lazily
    /// and cached.
    /// </summary>
    [Serializable]
    public class PolygonProfile : Profile, IPolygon
    {
        /// <summary>
        /// Created on first use. The unsynchronized check may create more than one helper if
        /// threads race.
        /// </summary>
        static PolygonProfileHelper factory = null;
        static PolygonProfileHelper Static
        {
            get { return factory ?? (factory = SingleCall.Create<PolygonProfileHelper>()); }
        }

        [Serializable]
        struct Cache
        {
            public Point[] Points;
            public PointUV[] PointsUV;
            public BoxUV BoxUV;
        }
        Cache cache;

        /// <summary>
        /// Throws if there are fewer than three points or the points do not lie on the given plane.
        /// </summary>
        public PolygonProfile(Plane plane, IList<Point> points) : base(plane)
        {
            PolygonProfile.Static.TestPointPlanarity(plane, points);
            this.cache.Points = points.ToArray();
        }

        /// <summary>
        /// UV points are not checked here for count or planarity.
        /// </summary>
        public PolygonProfile(Plane plane, IList<PointUV> pointsUV) : base(plane)
        {
            this.cache.PointsUV = pointsUV.ToArray();
        }

        protected PolygonProfile(Plane plane) : base(plane)
        {
        }

        public static PolygonProfile operator *(Matrix trans, PolygonProfile profile)
        {
            if (profile == null)
                return null;
            return (PolygonProfile)profile.CreateTransformedCopy(trans);
        }

        /// <summary>
        /// UV points are plane-relative, so they are reused as-is under the new plane. Only 3D
        /// points need mapping.
        /// </summary>
        protected override Profile CreateTransformedCopy(Matrix trans)
        {
            var plane = trans * this.Plane;
            if (this.cache.PointsUV == null)
            {
                return new PolygonProfile(plane, this.Points.Select(point => trans * point).ToArray());
            }
            else
            {
                return new PolygonProfile(plane, this.cache.PointsUV);
            }
        }

        internal override IEnumerable<OblaLio.Hatching.Loop> GetLoops(PolylineOptions options)
        {
            // The loop is closed by repeating the first point at the end.
            var points = this.PointsUV.Select(point => HatchingHelper.To2D(PointUV.Unwrap(string.Empty, point))).ToList();

            points.Add(points[0]);
            var outerloop = new OblaLio.Hatching.Loop(new OblaLio.Hatching.Polyline(points));
            yield return outerloop;
        }

        /// <summary>
        /// Casts a ray in +U from the parameter point and uses the nearest edge it crosses. The
        /// crossing edge's V direction decides inside or outside, which suits counter-clockwise
        /// point order.
        /// </summary>
        public override bool ContainsParam(PointUV param)
        {
            if (!this.BoxUV.ContainsParam(param))
                return false;
            var hit = -1.0;
            var inout = false;
            var points = this.PointsUV;
            var n = points.Count;
            for (var i = 0; i < n; ++i)
            {
                var i1 = (i + 1) % n;
                var st = points[i];
                var en = points[i1];
                if (PolygonProfile.TryGetIntersection(st, en, param.V, out var u))
                {
                    var dist = u - param.U;
                    // A point lying on an edge counts as inside.
                    if (Accuracy.LengthIsZero(dist))
                        return true;
                    if (dist < 0)
                        continue;
                    if (hit < 0 || dist < hit)
                    {
                        hit = dist;
                        inout = st.V < en.V;
                    }
                }
            }
            return inout;
        }
        static bool TryGetIntersection(PointUV st, PointUV en, double v, out double u)
        {
            // Horizontal edges are skipped because the ray runs along them, so they yield no
            // single crossing.
            if (Accuracy.EqualLengths(st.V, en.V))
                return TryGetHelper.Failed(out u);
            var minV = Math.Min(st.V, en.V);
            var maxV = Math.Max(st.V, en.V);
            if (Accuracy.CompareLengths(v, minV) < 0 || Accuracy.CompareLengths(v, maxV) > 0)
                return TryGetHelper.Failed(out u);
            var t = (v - st.V) / (en.V - st.V);
            u = st.U + t * (en.U - st.U);
            return true;
        }

        /// <summary>
        /// Shoelace formula, signed: positive for counter-clockwise UV order. A unit square
        /// (0,0),(1,0),(1,1),(0,1) gives 1.
        /// </summary>
        public override double Area
        {
            get
            {
                var points = this.PointsUV;
                var count = points.Count;
                var area = 0.0;
                for (var i = 0; i < count; ++i)
                {
                    var i1 = (i + 1) % count;
                    area += (points[i].U * points[i1].V - points[i].V * points[i1].U);
                }
                return area / 2;
            }
        }

        public override double Perimeter
        {
            get
            {
                // Measured on the 3D points, closing back from the last point to the first.
                var points = this.Points;
                var count = points.Count;
                var length = 0.0;
                for (var i = 0; i < count; ++i)
                {
                    var i1 = (i + 1) % count;
                    length += (points[i] - points[i1]).Magnitude;
                }
                return length;
            }
        }

        protected override ITrimmedCurve[] CreateBoundary()
        {
            var points = this.Points;
            var count = points.Count;
            var edges = new ITrimmedCurve[count];
            for (var i = 0; i < count; ++i)
            {
                var i1 = (i + 1) % count;
                edges[i] = CurveSegment.Create(points[i], points[i1]);
            }
            return edges;
        }

        public override BoxUV BoxUV
        {
            get
            {
                // An empty box marks the cache as unset.
                if (this.cache.BoxUV.IsEmpty)
                {
                    this.cache.BoxUV = BoxUV.Create(this.PointsUV);
                }
                return this.cache.BoxUV;
            }
        }

        /// <summary>
        /// The tight flag is not applied; the box covers the points mapped by the transform.
        /// </summary>
        public override Box GetBoundingBox(Matrix trans, bool tight)
        {
            return Box.Create(this.Points.Select(point => trans * point).ToArray());
        }

        /// <summary>
        /// Keeps the points furthest along dirA. Ties within length tolerance are broken by dirB
        /// and then by dirC.
        /// </summary>
        public override Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC)
        {
            var points = this.Points;

            var vecA = dirA.UnitVector;
            var orderedPointsA = points.OrderByDescending(point => Vector.Dot(vecA, point.Vector));
            var distA = Vector.Dot(vecA, orderedPointsA.First().Vector);
            points = orderedPointsA.TakeWhile(point => Accuracy.EqualLengths(distA, Vector.Dot(vecA, point.Vector))).ToArray();

            if (points.Count == 1)
            {
                return points[0];
            }

            var vecB = dirB.UnitVector;
            var orderedPointsB = points.OrderByDescending(point => Vector.Dot(vecB, point.Vector));
            var distB = Vector.Dot(vecB, orderedPointsB.First().Vector);
            points = orderedPointsB.TakeWhile(point => Accuracy.EqualLengths(distB, Vector.Dot(vecB, point.Vector))).ToArray();

            if (points.Count == 1)
            {
                return points[0];
            }

            var vecC = dirC.UnitVector;
            return points.OrderByDescending(point => Vector.Dot(vecC, point.Vector)).First();
        }

        public IList<Point> Points
        {
            get
            {
                // CreatePoints is tried first. If it returns null, the points are mapped from UV
                // through the plane frame.
                if (this.cache.Points == null)
                {
                    this.cache.Points = CreatePoints();
                    if (this.cache.Points == null)
                    {
                        var trans = Matrix.CreateMapping(this.Plane.Frame);
                        if (this.cache.PointsUV == null)
                        {
                            this.cache.PointsUV = CreatePointsUV();
                        }
                        this.cache.Points = Array.ConvertAll(this.cache.PointsUV, (PointUV point) => trans * point.To3D());
                    }
                }
                return this.cache.Points;
            }
        }

        protected virtual Point[] CreatePoints()
        {
            return null;
        }

        public IList<PointUV> PointsUV
        {
            get
            {
                if (this.cache.PointsUV == null)
                {
                    this.cache.PointsUV = CreatePointsUV();
                    if (this.cache.PointsUV == null)
                    {
                        // Mirrors Points, using the inverse frame mapping to drop from 3D into the
                        // plane.
                        var trans = Matrix.CreateMapping(this.Plane.Frame).Inverse;
                        if (this.cache.Points == null)
                        {
                            this.cache.Points = CreatePoints();
                        }
                        this.cache.PointsUV = Array.ConvertAll(this.cache.Points, (Point point) => (trans * point).To2D());
                    }
                }
                return this.cache.PointsUV;
            }
        }

        protected virtual PointUV[] CreatePointsUV()
        {
            return null;
        }
    }
}

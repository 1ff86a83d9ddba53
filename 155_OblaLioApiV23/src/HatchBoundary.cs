using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Geometry;
using OblaLio.Hatching;
using Curve = OblaLio.Api.V23.Geometry.Curve;
using Point = OblaLio.Api.V23.Geometry.Point;
using Plane = OblaLio.Api.V23.Geometry.Plane;
using Direction = OblaLio.Hatching.Direction;
using Matrix = OblaLio.Hatching.Matrix;
using Loop = OblaLio.Hatching.Loop;
using Polyline = OblaLio.Hatching.Polyline;

namespace OblaLio.Api.V23
{
    using Face = OblaLio.Api.V23.Modeler.Face;

    /// <summary>
    /// A planar hatch region kept as 2D loops in a plane's coordinates. Every result is mapped back
    /// to 3D through that same plane.
    /// </summary>
    public class HatchBoundary : RemoteObject
    {
        private readonly IPlane plane;
        private readonly Boundary boundary;

        private static HatchBoundaryStatic Static
        {
            get { return HatchBoundaryStatic.Instance; }
        }

        private HatchBoundary(IPlane plane, Boundary boundary)
        {
            this.plane = plane;
            this.boundary = boundary;
        }

        internal HatchBoundary(ICollection<Profile> profiles, PolylineOptions options)
        {
            // The first profile's plane is taken for all of them, so the profiles are expected to
            // lie in one plane.
            this.plane = Plane.Unwrap(string.Empty, profiles.First().Plane);
            var loops = profiles.SelectMany(profile => profile.GetLoops(options)).ToList();
            this.boundary = new Boundary(loops);
        }

        internal HatchBoundary(IHasText text, double curveDeviation, double angleDeviation)
        {
            this.plane = Plane.Unwrap(string.Empty, text.Plane);
            var loops = text.GetTextPolylines(curveDeviation, angleDeviation).Select(points => new Polyline(HatchingHelper.To2D(Point.Unwrap(string.Empty, points), plane))).Select(poly => new Loop(poly)).ToList();
            this.boundary = new Boundary(loops);
        }
        
        internal HatchBoundary(ICollection<Face> planarFaces, PolylineOptions options)
        {
            var facesList = Face.Unwrap("planarFaces", planarFaces);
            var firstFace = facesList.First();
            this.plane = firstFace.GetGeometry<IPlane>();
            // A reversed face has its plane flipped, so the normal matches the face's outward side
            // and the 2D loop orientation is consistent.
            if (firstFace.IsReversed && this.plane != null)
                this.plane = this.plane.Reverse();
            // Only the first face's plane is checked for null; every other face must be coincident
            // with it or an ArgumentException is thrown.
            if (this.plane == null || facesList.Skip(1).Select(face => face.GetGeometry<IPlane>()).Any(facePlane => !global::OblaLio.Geometry.Plane.Coincident(this.plane, facePlane)))
                throw new ArgumentException("All faces must be planar and coplanar", "planarFaces");

            var accuracy = PolylineOptionsHelper.ToInternal(options);
            var loops = facesList.SelectMany(face => face.Loops.Select(loop => GetPolyline(loop, accuracy))).Select(points => new Polyline(points.Select(point => HatchingHelper.To2D(point, plane)))).Select(poly => new Loop(poly)).ToList();
            this.boundary = new Boundary(loops);
        }

        private static IEnumerable<Point3D> GetPolyline(global::OblaLio.Modeler.ILoop loop, PolylineAccuracy accuracy)
        {
            // Each fin after the first drops its first point, because it repeats the last point of
            // the previous fin.
            return loop.Fins.SelectMany((fin, i) => GetPolyline(fin, accuracy).Skip(i == 0 ? 0 : 1));
        }

        private static IEnumerable<Point3D> GetPolyline(global::OblaLio.Modeler.IFin fin, PolylineAccuracy accuracy)
        {
            var points = fin.Edge.GetPolyline(accuracy);
            // The edge's points are reversed in place to follow the fin's direction; without this,
            // reversed fins would break the loop's continuity.
            if (fin.IsReversed)
                Array.Reverse(points);
            return points;
        }

        public static HatchBoundary Create(ICollection<Profile> profiles, PolylineOptions options)
        {
            return Static.Create(profiles, options);
        }

        public static HatchBoundary Create(IHasText text, double curveDeviation, double angleDeviation)
        {
            return Static.Create(text, curveDeviation, angleDeviation);
        }

        public static HatchBoundary Create(ICollection<Face> planarFaces, PolylineOptions options)
        {
            return Static.Create(planarFaces, options);
        }

        public Plane Plane
        {
            get { return Plane.Wrap(this.plane); }
        }

        public ICollection<HatchLoop> Loops
        {
            get { return this.boundary.Loops.Select(loop => new HatchLoop(this.plane, loop)).ToList(); }
        }

        public ICollection<HatchBoundary> Separate()
        {
            return this.boundary.Separate().Select(piece => new HatchBoundary(this.plane, piece)).ToList();
        }

        /// <summary>
        /// Reverses every loop; with a sense tied to orientation, this swaps which side gets
        /// filled.
        /// </summary>
        public HatchBoundary Reverse()
        {
            var loops = new List<Loop>();
            foreach (var loop in this.boundary.Loops)
                loops.Add(loop.GetReverse());
            var boundary = new Boundary(loops);
            return new HatchBoundary(this.plane, boundary);
        }

        public HatchBoundary Offset(double distance)
        {
            // Distances are narrowed to float for the hatching engine, so precision below float
            // resolution is lost.
            var boundary = this.boundary.Offset((float)distance);
            return new HatchBoundary(this.plane, boundary);
        }

        public ICollection<HatchBoundary> HatchConcentric(double spacing)
        {
            return this.boundary.HatchConcentric((float)spacing).Select(piece => new HatchBoundary(this.plane, piece)).ToList();
        }

        public ICollection<IList<HatchLine>> HatchParallel(PointUV origin, double angle, double spacing)
        {
            return this.boundary.HatchParallel(HatchingHelper.To2D(PointUV.Unwrap("origin", origin)), new Direction((float)angle), (float)spacing).Select(list => (IList<HatchLine>)list.Select(line => HatchingHelper.To3D(line, this.plane)).ToList()).ToList();
        }

        public ICollection<IList<Point>> HatchPoints(PointUV origin, double angle, double spacingX, double spacingY, HatchPattern pattern)
        {
            // Any pattern other than Rectangular falls through to the triangular layout.
            if (pattern == HatchPattern.Rectangular)
                return this.boundary.HatchRectangularPoints(HatchingHelper.To2D(PointUV.Unwrap("origin", origin)), new Direction((float)angle), (float)spacingX, (float)spacingY).Select(point => Point.Wrap(HatchingHelper.To3D(point, this.plane))).ToList();
            return this.boundary.HatchTriangularPoints(HatchingHelper.To2D(PointUV.Unwrap("origin", origin)), new Direction((float)angle), (float)spacingX, (float)spacingY).Select(point => Point.Wrap(HatchingHelper.To3D(point, this.plane))).ToList();
        }

        public ICollection<IList<Point>> HatchSymbol(ICollection<IList<Point>> symbol, PointUV origin, double angle, double spacingX, double spacingY, HatchPattern pattern)
        {
            var polylines = symbol.Select(points => HatchingHelper.To2D(Point.Unwrap("symbol", points), this.plane)).Select(points => new Polyline(points)).ToList();
            var matrix = new Matrix(HatchingHelper.To2D(PointUV.Unwrap("origin", origin)), new Direction((float)angle));
            // Spacing signs are dropped here for symbols only; the point and line variants pass
            // spacing through unchanged.
            spacingX = Math.Abs(spacingX);
            spacingY = Math.Abs(spacingY);
            ICollection<Polyline> result = null;
            if (pattern == HatchPattern.Rectangular)
                result = this.boundary.HatchRectangular(new OblaLio.Hatching.Symbol(polylines), matrix, (float)spacingX, (float)spacingY);
            else
                result = this.boundary.HatchTriangular(new OblaLio.Hatching.Symbol(polylines), matrix, (float)spacingX, (float)spacingY);
            return result.Select(poly => HatchingHelper.To3D(poly.Points, this.plane)).Select(Point.Wrap).ToList();
        }

        public ICollection<IList<Point>> HatchSpiral(double spacing)
        {
            return this.boundary.HatchSpiral((float)spacing).Select(poly => HatchingHelper.To3D(poly.Points, this.plane)).Select(Point.Wrap).ToList();
        }
    }
}

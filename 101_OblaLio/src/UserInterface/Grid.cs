/*
 * Snaps points to a square lattice, with spacing minorGridSize, laid over a plane's UV parameters.
 * ProjectPoint projects a point onto the plane, rounds U and V to the nearest multiple of the
 * spacing and evaluates the result back on the plane. ContainsPoint counts a point as on the grid
 * only when that round trip returns exactly the same point. TrySnapToGridAlongTrack instead keeps
 * the result on a given curve by intersecting the curve with the grid lines through the point.
 * minorsInMajor is only stored and carried into transformed copies.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	public class Grid : ISpatial
	{
		private readonly IPlane plane;
		private readonly double minorGridSize;
		private readonly int minorsInMajor;

		public Grid(int minorsInMajor, double minorGridSize, IPlane plane)
		{
			this.minorsInMajor = minorsInMajor;
			this.minorGridSize = minorGridSize;
			this.plane = plane;

		}

		public double MinorGridSize
		{
			get { return this.minorGridSize; }
		}

		public Grid CreateTransformedCopy(Matrix transform)
		{
			// The copy keeps minorsInMajor, takes the transformed plane and passes the spacing
			// through the matrix's product with a scalar.
			IPlane plane = this.plane.CreateTransformedCopy(transform);
			return new Grid(this.minorsInMajor, transform*this.minorGridSize, plane);
		}

		public ISurfaceEvaluation ProjectPoint(Point3D point)
		{
			ParamUV projected = this.plane.ProjectPoint(point).Param;
			double u = projected.U, v = projected.V;
            // Example with spacing 0.5: u = 1.3 gives 2.6, rounds to 3, then 1.5; v = -0.2 gives
            // -0.4, rounds to 0. Math.Round rounds halves to even, so u = 1.25 gives 2.5, then 2,
            // then 1.0.
            projected = new ParamUV(Math.Round(u/minorGridSize)*minorGridSize, Math.Round(v/minorGridSize)*minorGridSize);
            return this.plane.Evaluate(projected);
        }

        public bool TrySnapToGridAlongTrack(Point3D point, IHasCurve track, out Point3D snappedPoint)
        {
            ParamUV projected = this.plane.ProjectPoint(point).Param;
            double u = projected.U, v = projected.V;
            // pUV snaps only U and qUV snaps only V; the lines built through them run along DirY
            // and DirX.
            ParamUV pUV = new ParamUV(Math.Round(u / minorGridSize) * minorGridSize, v);
            ParamUV qUV = new ParamUV(u, Math.Round(v / minorGridSize) * minorGridSize);
            Point3D pPoint = plane.Evaluate(pUV).Point;
            Point3D qPoint = plane.Evaluate(qUV).Point;
            Line pLine = new Line(pPoint, plane.DirY);
            Line qLine = new Line(qPoint, plane.DirX);
            List<ICurveCurveIntPoint> intPoints = new List<ICurveCurveIntPoint>();
            // A line the track coincides with is not intersected, so only the other line can
            // supply candidates.
            if (!GeometryComparisonHelper.CoincidentForms(pLine, track))
            {
                intPoints.AddRange(TrimHelper.IntersectCurves(track, pLine));
            }
            if (!GeometryComparisonHelper.CoincidentForms(qLine, track))
            {
                intPoints.AddRange(TrimHelper.IntersectCurves(track, qLine));
            }
            // Orders candidates by squared distance to the unsnapped point, so the nearest
            // intersection comes first; squaring keeps the order and avoids a square root.
            intPoints.Sort((ICurveCurveIntPoint a, ICurveCurveIntPoint b) =>
            {
                Vector vecA = a.Point - point;
                double magA = vecA.MagnitudeSquared;
                return magA.CompareTo((b.Point - point).MagnitudeSquared);
            });
            if (intPoints.Count > 0)
            {
                snappedPoint = intPoints[0].Point;
                return true;
            }
            // Origin is only a placeholder for the out value and means nothing when false is
            // returned.
            snappedPoint = Point3D.Origin;
            return false;
        }

		// Explicit interface implementation
		Point3D ISpatial.ProjectPoint(Point3D point) { return ProjectPoint(point).Point; }
		public bool ContainsPoint(Point3D point) { return ProjectPoint(point).Point == point; }
	}
}

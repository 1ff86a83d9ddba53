/*
 * Cuts a planar face with lines parallel to the start bounding cut, slid from the start top to the
 * end top. A point's proportion is its distance across the cut direction divided by that of the
 * end top.
 */
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;

namespace OblaLio.Api.V19.Unsupported.RuledCutting
{
	using OblaLio.Api.V19.Modeler;

	internal class PlanarParallelCutter : Cutter
	{
		readonly Point startTop;
		readonly Point endTop;
		readonly Direction down;
		readonly Direction across;
		readonly double totalDistance;

		public PlanarParallelCutter(Bounds<CutLine> cutBounds, Face face, Plane plane)
			: base(face)
		{
			this.startTop = plane.ProjectPoint(cutBounds.Start.Top).Point;
			this.endTop = plane.ProjectPoint(cutBounds.End.Top).Point;

			Point start = plane.ProjectPoint(cutBounds.Start.Bottom).Point;

			this.down = (start - this.startTop).Direction;
			Direction faceNormal = plane.Frame.DirZ;
			if (face.IsReversed)
				faceNormal = -faceNormal;
			// across is perpendicular to the normal, so it lies in the plane at right angles to
			// down; distances along it ignore any offset off the plane, and the unprojected end
			// top still measures correctly.
			this.across = Direction.Cross(faceNormal, this.down);

			this.totalDistance = this.GetDistance(cutBounds.End.Top);
		}

		private double GetDistance(Point point)
		{
			return Vector.Dot(point - this.startTop, this.across.UnitVector);
		}

		public override bool IsPeriodic { get { return false; } }
		public override bool IsClosed { get { return false; } }
		
		public override Line GetCutLine(double proportion)
		{
			Vector translate = this.endTop - this.startTop;
			return Line.Create(this.startTop + proportion * translate, this.down);
		}

		public override Direction GetCutDirection(Point point)
		{
			return this.down;
		}

		public override double GetProportion(Point point)
		{
			// Not clamped: with a total distance of 10, a point 2.5 across gives 0.25, and points
			// beyond the end exceed 1.
			return this.GetDistance(point) / this.totalDistance;
		}
	}
}

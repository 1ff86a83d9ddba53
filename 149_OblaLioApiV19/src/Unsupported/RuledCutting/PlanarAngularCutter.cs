/*
 * Cuts a planar face with lines that fan between two bounding cut lines. The projected tops and
 * bottoms of the bounds form a top track and a bottom track, and a proportion joins matching
 * points on the two. When the bounding lines meet, a point's proportion is its angle about the
 * meeting point over the total angle. Otherwise the top track's along-track fraction is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;

namespace OblaLio.Api.V19.Unsupported.RuledCutting
{
	using OblaLio.Api.V19.Modeler;

	internal class PlanarAngularCutter : Cutter
	{
		/// <summary>
		/// A path set by a 0..1 proportion, either a single point or a straight segment.
		/// </summary>
		abstract class CutterTrack
		{
			internal abstract double Proportion(Point p);
			internal abstract Point GetPoint(double proportion);
			internal abstract Point Start { get; }
			internal abstract Point End { get; }

            public static CutterTrack Create(Point p1, Point p2)
            {
                // Coincident ends give a PointTrack, so LineTrack never divides by a zero length.
                if (p1 == p2)
                    return new PointTrack(p1 + 0.5 * (p2 - p1));
                else
                    return new LineTrack(p1, p2);
            }
        }

		class PointTrack : CutterTrack
		{
			private readonly Point point;
			internal PointTrack(Point p) { this.point = p; }
			/// <summary>
			/// Every point maps to the middle, and every proportion maps back to the single point.
			/// </summary>
			internal override double Proportion(Point p) { return 0.5; }
			internal override Point GetPoint(double proportion) { return this.point; }
			internal override Point Start { get { return this.point; } }
			internal override Point End { get { return this.point; } }
		}

		class LineTrack : CutterTrack
		{
			private readonly Point start;
			private readonly Point end;
			private readonly double length;
			private readonly Direction dir;
			
			internal LineTrack(Point p1, Point p2)
			{
				this.start = p1;
				this.end = p2;
				Vector v = p2 - p1;
				this.length = v.Magnitude;
				this.dir = v.Direction;
			}
			
			/// <summary>
			/// Points before the start along the track clamp to 0 and points past the end clamp to
			/// 1; otherwise the distance from the start along the track is divided by the length,
			/// so only the along-track part counts for off-track points.
			/// </summary>
			internal override double Proportion(Point p)
			{
				Vector v = p - this.start;
				if (Vector.Dot(v, this.dir.UnitVector) < 0)
					return 0;
				if (Vector.Dot(p - this.end, this.dir.UnitVector) > 0)
					return 1;
				return Vector.Dot(v, this.dir.UnitVector) / this.length;
			}

			/// <summary>
			/// Proportions outside 0..1 clamp to the track ends; 0.25 on a track of length 8 gives
			/// start plus 2 along it.
			/// </summary>
			internal override Point GetPoint(double proportion)
			{
				if (proportion <= 0) return this.start;
				if (proportion >= 1) return this.end;
				return this.start + this.length * proportion * this.dir;
			}

			internal override Point Start { get { return this.start; } }
			internal override Point End { get { return this.end; } }
		}

		readonly CutterTrack topTrack;
		readonly CutterTrack bottomTrack;

		readonly Direction stDir;
		readonly Direction stPerp;
		/// <summary>
		/// Meeting point of the two bounding cut lines; null when no intersection is found, which
		/// switches the cutter to track proportions.
		/// </summary>
		readonly Point? intersectionPt;

		readonly double totalAngle;
		readonly Plane facePlane;

		public PlanarAngularCutter(Bounds<CutLine> cutBounds, Face face, Plane plane)
			: base(face)
		{
			// Negating DirY while keeping DirX reverses the plane normal, so facePlane's DirZ
			// follows the face orientation.
			this.facePlane = Plane.Create(Frame.Create(plane.Frame.Origin,
				plane.Frame.DirX,
				face.IsReversed ? -plane.Frame.DirY : plane.Frame.DirY));

			this.topTrack = CutterTrack.Create(
				plane.ProjectPoint(cutBounds.Start.Top).Point,
				plane.ProjectPoint(cutBounds.End.Top).Point);
			this.bottomTrack = CutterTrack.Create(
				plane.ProjectPoint(cutBounds.Start.Bottom).Point,
				plane.ProjectPoint(cutBounds.End.Bottom).Point);

			// Each bounding cut line runs from a top track end to the matching bottom track end.
			Line ln1 = Line.Create(this.topTrack.Start, (this.bottomTrack.Start - this.topTrack.Start).Direction);
			Line ln2 = Line.Create(this.topTrack.End, (this.bottomTrack.End - this.topTrack.End).Direction);

			this.stDir = ln1.Direction;
			// stPerp lies in the plane at right angles to the start cut, and it gives GetAngle its
			// second axis.
			this.stPerp = Direction.Cross(this.facePlane.Frame.DirZ, this.stDir);
			this.totalAngle = 0;

			ICollection<IntPoint<CurveEvaluation, CurveEvaluation>> intersections = ln1.IntersectCurve(ln2);
			if (intersections.Count > 0)
			{
				// Single throws if the lines report more than one intersection.
				this.intersectionPt = intersections.Single().Point;
				this.totalAngle = DirectionMethods.GetAngle(ln1.Direction, ln2.Direction);
			}
		}

		public override bool IsPeriodic { get { return false; } }
		public override bool IsClosed { get { return false; } }
		
		public override Line GetCutLine(double proportion)
		{
			Point start = this.topTrack.GetPoint(proportion);
			Direction dir = (this.bottomTrack.GetPoint(proportion) - start).Direction;
			return Line.Create(start, dir);
		}

		public override Direction GetCutDirection(Point point)
		{
			if (!this.intersectionPt.HasValue)
				return (this.bottomTrack.Start - this.topTrack.Start).Direction;

			// A top track that is a single point is the apex, so the direction runs from it
			// through the projected point.
			if (this.topTrack is PointTrack)
				return (this.facePlane.ProjectPoint(point).Point - this.topTrack.GetPoint(0.5)).Direction;

			Direction dir = (this.facePlane.ProjectPoint(point).Point - this.intersectionPt.Value).Direction;
			// Turns the ray from the meeting point toward the side the start cut points to, so
			// points on either side of the meeting point measure from the same side.
			if (Vector.Dot(this.stDir.UnitVector, dir.UnitVector) < 0)
				dir = -dir;
			return dir;
		}

		public override double GetProportion(Point point)
		{
			Point projectedPt = this.facePlane.ProjectPoint(point).Point;

			if (!this.intersectionPt.HasValue)
				return this.topTrack.Proportion(projectedPt);

			Direction dir = this.GetCutDirection(projectedPt);
			// With a total angle of 0.6 rad, a direction 0.15 rad off the start cut gives 0.25;
			// larger angles clamp to 1.
			double result = GetAngle(dir) / this.totalAngle;
			if (result < 0) return 0;
			if (result > 1) return 1;
			return result;
		}

		private double GetAngle(Direction dir)
		{
			if (dir.IsParallel(this.stDir))
				return 0;
			// The absolute perpendicular part keeps Atan2 in 0..π, so directions mirrored across
			// the start cut get equal angles; a direction parallel to the start cut returns 0 at
			// once.
			double n = Math.Abs(Vector.Dot(dir.UnitVector, this.stPerp.UnitVector));
			double p = Vector.Dot(dir.UnitVector, this.stDir.UnitVector);
			return Math.Atan2(n, p);
		}
	}
}

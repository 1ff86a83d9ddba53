using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Xml.Serialization;

namespace OblaLio.Geometry
{
    /// <summary>
    /// Describes a line segment, or a bounded portion of a 3D line.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Each LineSegment is defined by two points in 3D space. Although the coordinates of the
    /// points are fixed, the LineSegment is still mutable. Any properties of the LineSegment
    /// which depend upon the coordinates of the points are recalculated each time they are
    /// requested.
    /// </para>
    /// <para>
    /// The LineSegment class is used to represent straight line segments and straight edges.
    /// </para>
    /// </remarks>
    [Serializable]
    public sealed class LineSegment : Base, ITrimmedCurve, ICloneable
    {
        /// <summary>
        /// The segment is stored as a start point, a unit direction and a length rather than two
        /// end points, so EndPoint and MidPoint are derived on every request.
        /// </summary>
        private Direction dir;
        private double length;

        /// <summary>
        /// Creates a new LineSegment with the specified start and end points.
        /// </summary>
        /// <param name="start">The first point in the LineSegment</param>
        /// <param name="end">The second point in the LineSegment</param>
		public LineSegment(Point3D start, Point3D end)
        {
            // Decompose splits end - start into a unit direction and its magnitude; for (0,0,0) to
            // (3,4,0) dir is (0.6,0.8,0) and length is 5.
            this.start = start;
            (end - start).Decompose(out dir, out this.length);
        }

        /// <summary>
        /// Creates a new LineSegment as a transformed copy of an existing LineSegment
        /// </summary>
		/// <param name="other">The LineSegment to copy from</param>
		/// <param name="trans">The Transformation to apply</param>
		public LineSegment(LineSegment other, Matrix trans)
		{
			// The transformed copy maps start, dir and length separately, and so skips the
			// Decompose done by the point-pair constructor.
			start = trans*other.start;
			dir = trans*other.dir;
			length = trans * other.length;
		}

        private Point3D start = Point3D.Origin;

        private
        LineSegment()
        {
            this.start = Point3D.Origin;
        }
        /// <summary>
        /// Determines whether the given start and end points would make a valid LineSegment.
        /// </summary>
        /// <param name="start">The first point in the LineSegment</param>
        /// <param name="end">The second point in the LineSegment</param>
        /// <returns>true if the points describe a valid LineSegment, false otherwise</returns>
        public static bool IsValidLine(Point3D start, Point3D end)
        {
            // Coincident points, or points so close that their difference has no usable direction,
            // cannot define dir and length.
            if (start == end || (start - end).Direction.IsZero)
                return false;
            return true;
        }
        //============================================================================
        // General public properties
        //---------------------------------------------------------------------------

        /// <summary>
        /// The Line that contains the points of this LineSegment
        /// </summary>
        public Line Line => new Line(start, dir);

        /// <summary>
        /// Gets the infinite Line containing this LineSegment.
        /// </summary>
        public ICurve Curve => this.Line;
        
	    /// <summary>
	    /// Gets the infinite Curve cast as a subtype
	    /// </summary>
	    /// <typeparam name="TCurve">The subtype to cast to, for example Line</typeparam>
	    /// <returns>The Curve cast to the specified type, or null if the cast fails</returns>
	    public TCurve GetCurve<TCurve>() where TCurve : class, ICurve
		{
			return this.GetGeometry<TCurve>();
		}

        /// <summary>
        /// Gets the parameterizationon interval of the LineSegment.
        /// </summary>
	    public Interval Interval => new Interval(0, length);

	    /// <summary>
        /// Returns the length of this LineSegment.
        /// </summary>
        public double Length => this.length;

	    /// <summary>
        /// Projects a Point3D onto the LineSegment, and create a corresponding Param with the
        /// nearest Point3D and the correct param value.
        /// </summary>
        /// <param name="point">The Point3D to project onto the line</param>
        /// <returns>the results of the Line Projection in a Param.</returns>
		public ICurveEvaluation ProjectPoint(Point3D point)
	    {
		    // Because dir is a unit vector, the dot product is the signed distance from start
		    // along the segment, which is also the parameter.
		    double t = Vector.Dot(point - start, dir);
		    // Clamping uses length tolerance, so a point just before start or just past the end
		    // keeps its unclamped parameter instead of being snapped.
		    if (Accuracy.LengthIsNegative(t)) {
			    t = 0;
		    } else if (Accuracy.LengthIsPositive(t - length)) {
			    t = length;
		    }
		    return new LineEvaluation(start, t, dir);
	    }

		/// <summary>
		/// Create a curve that is a Copy of this curve with a Transformation applied.
		/// </summary>
		/// <param name="trans">The matrix containing the Transformation to apply</param>
		/// <returns>The new, transformed curve</returns>
		public ICurve CurveCreateTransformedCopy(Matrix trans)
	    {
	        return Line.CreateTransformedCopy(trans);
	    }

	    /// <summary>
        /// Projects a Point3D onto the infinite Line, and create a corresponding Param with the
        /// nearest Point3D and the correct param value.
        /// </summary>
        /// <param name="point">The Point3D to project onto the line</param>
        /// <returns>the results of the Line Projection in a Param.</returns>
		public ICurveEvaluation ProjectPointToCurve(Point3D point)
	    {
	        // Unlike ProjectPoint, the parameter is not clamped, so the result may lie before
	        // start or beyond EndPoint.
	        return new LineEvaluation(start, Vector.Dot(point - start, dir), dir);
	    }

	    /// <summary>
        /// Determines the set of segments that represent the line.
        /// </summary>
        /// <param name="quality">The required quality of the polyline.
        /// Since a Line is represented by a single line segment we can ignore the quality.</param>
        /// <returns>A list containing two points.</returns>
		public Point3D[] GetPolyline(PolylineAccuracy quality = default(PolylineAccuracy))
		{
			// A straight segment is exactly its two end points, so quality has no effect.
			return new []{StartPoint,EndPoint};
		}

        /// <summary>
        /// Gets one of the end points (the start) of the LineSegment.
        /// </summary>
        public Point3D StartPoint => start;

	    /// <summary>
        /// Gets one of the end points (the end) of the LineSegment.
        /// </summary>
        public Point3D EndPoint => this.start + this.dir * this.length;

	    /// <summary>
        /// Gets the midpoint of the LineSegment.
        /// </summary>
        public Point3D MidPoint => this.start + this.dir * (this.length / 2);

	    /// <summary>
        /// Gets the set of sub-curves that make up the (sub-divided) LineSegment.
        /// </summary>
        public IList<ITrimmedCurve> SubCurves => EmptyList<ITrimmedCurve>.Default;

	    /// <summary>
        /// Evaluates point on Line at the proporty.
        /// </summary>
        /// <param name="proportion">The proprtion go the way along the LineSegment.
        /// For example a proportion of 0.5 represents the midpoint of the LineSegment.</param>
        /// <returns>The information about the evaluation of the Line in a Param</returns>
        public ICurveEvaluation EvalProportion(double proportion)
        {
            // Proportion is scaled by length to get the parameter; with length 10, a proportion of
            // 0.25 gives parameter 2.5. Values outside 0 to 1 are not clamped.
            return new LineEvaluation(this.start, proportion * this.length, dir);
        }

	    /// <summary>
	    /// Gets the CurveType of the Curve.
	    /// </summary>
	    public CurveType CurveType => CurveType.Line;

        #region Implemented Interfaces
        //============================================================================
        // IBoundedGeometry Interface Implementation
        //---------------------------------------------------------------------------

        // compute bounding box from end points
        public Box GetBoundingBox(Matrix trans)
        {
            // A straight segment's extent is reached at its ends, so boxing the two transformed
            // end points covers the whole segment.
            return new Box(new[] { trans*StartPoint, trans*EndPoint });
        }

        //============================================================================
        // ISpatial Interface Implementation
        //---------------------------------------------------------------------------
	    /// <summary>
	    /// Project a point onto a LineSegment and find the closest Point3D to that point.
	    /// </summary>
	    /// <param name="point">The point to project</param>
	    /// <returns>The closest point to the input point that lies on the segment</returns>
	    Point3D ISpatial.ProjectPoint(Point3D point)
        {
            double t = Vector.Dot(point - start, dir);
            // CompareLength returns -1 or 1 only when the difference exceeds length tolerance, so
            // parameters within tolerance of either end are left unclamped.
            if (Accuracy.CompareLength(t, 0) == -1)
            {
                t = 0;
            }
            else if (Accuracy.CompareLength(t, this.length) == 1)
            {
                t = this.length;
            }
            return start + t * dir;
        }

        /// <summary>
        /// Determines if a given Point3D is within the space that makes up the LineSegment.
        /// </summary>
        /// <param name="point">The point to test for membership in this Model</param>
        /// <returns>true if the point is in the space described by this segment, false otherwise.</returns>
        public bool ContainsPoint(Point3D point)
        {
            double t = Vector.Dot(point - this.start, this.dir);
            // A parameter outside the interval widened by LengthAccuracy at each end means the
            // point cannot be on the segment.
            if (t < -Accuracy.LengthAccuracy || t > this.length + Accuracy.LengthAccuracy) return false;
            // Within range, the point must also coincide with its foot on the line; this rejects
            // points off to the side of the segment.
            return start + t * this.dir == point;
        }

        //============================================================================
        // Overrides
        //---------------------------------------------------------------------------
        /// <summary>
        /// Returns a string representation of the object for use in debugging.
        /// </summary>
        /// <returns>A string describing the LineSegment</returns>
        public override string ToString()
        {
            return this.ToString("0.#####");
        }

        /// <summary>
        /// Returns a string representation of the object for use in debugging, formatted to the
        /// specified numeric precision.
        /// </summary>
        /// <param name="format">The numeric precision</param>
        /// <returns>A string describing the LineSegment, formatted</returns>
        public string ToString(string format)
        {
            return "LineSegment ("
                + this.length.ToString(format) + "): "
                + this.StartPoint .ToString(format) + ", "
                + this.EndPoint .ToString(format);
        }

        /// <summary>
        /// Computes a new LineSegment, which is a copy of this LineSegment.
        /// </summary>
        /// <returns>A new LineSegment</returns>
        public LineSegment Clone()
        {
            return new LineSegment(this.StartPoint, this.EndPoint);
        }
        /// <summary>
        /// Computes a copy of this LineSegment, which has been translated, rotated, and
        /// reflected by the given Transformation.
        /// </summary>
        /// <param name="trans">The Transformation Matrix to apply to create the copy.</param>
        /// <returns>A translated, rotated, and reflected copy of this LineSegment.</returns>
        public LineSegment CreateTransformedCopy(Matrix trans)
        {
            // The identity check compares references, so an identity matrix built separately still
            // produces a new segment.
            if ((object)trans == (object)Matrix.Identity) return this;
            return new LineSegment(trans * this.StartPoint, trans * this.EndPoint);
        }
        /// <summary>
        /// Computes the results of scaling this LineSegment by a given factor, which is
        /// the scaled copy of this LineSegment.
        /// </summary>
        /// <param name="scale">The factor to scale the segment by.</param>
        /// <returns>A scaled copy of this LineSegment, or null if the scaled end points coincide.</returns>
        public LineSegment CreateScaledCopy(NonUniformScale scale)
        {
            // Goes through Create so that end points collapsing onto each other under the scale
            // yield null instead of a segment.
            return Create(scale * this.StartPoint, scale * this.EndPoint);
        }

        /// <summary>
        /// Computes the results of Mirroring this LineSegment through a Plane, which
        /// is the mirrored copy of this LineSegment.
        /// </summary>
        /// <param name="plane">The Plane through which to reflect.</param>
        /// <returns>A mirrored copy of this LineSegment.</returns>
        public LineSegment Mirror(IPlane plane)
        {
            return new LineSegment(
                this.StartPoint.Mirror(plane),
                this.EndPoint.Mirror(plane)
                );
        }

        /// <summary>
        /// Computes the results of reversing direction along this LineSegment, which
        /// is the reversed LineSegment.
        /// </summary>
        /// <returns>A reversed LineSegment.</returns>
        public LineSegment Reverse => new LineSegment(this.EndPoint, StartPoint);

	    /// <summary>
        /// Evaluates points and directions at the given parameter along the LineSegment.
        /// </summary>
        /// <param name="parameter">The parameter to evaluate the LineSegment at</param>
        /// <returns>A list containing all the information that can be gathered when evaluating a LineSegment.</returns>
		public ICurveEvaluation Evaluate(double parameter)
        {
            return new LineEvaluation(start, parameter, dir);
        }

		/// <summary>
		/// Gets the Parameterization of the LineSegment, which is how the segment is dealt with in terms of parameter.
		/// </summary>
		public IParameterization Parameterization => Line.LineParameterization;

	    /// <summary>
        /// Finds the param of maximum curvature.
        /// </summary>
        /// <param name="param">Where to write the param of maximum curvature.</param>
        /// <returns>A boolean indicating success.</returns>
        [SuppressMessage("SC.Design", "AV1300:Method should not use 'out' parameter.")]
        public bool TryFindMaximumCurvature(out double param)
        {
            // A line has zero curvature everywhere, so any parameter qualifies and 0 is reported.
            param = 0;
            return true;
        }
        public GeometryComparison CompareGeometry(IHasGeometry otherGeom)
        {
            if (otherGeom == null)
                return GeometryComparison.DifferentType;
            // Comparison is made on the infinite lines, so two different segments lying on the
            // same line can compare as equal.
            return Line.CompareLines(Line, otherGeom.GetGeometry<ILine>());
        }

		Object ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Start, dir and length are recomputed from the transformed end points.
		/// </summary>
		public void Transform(Matrix trans)
		{
			Point3D end = trans*EndPoint;
			start = trans*start;
			(end - start).Decompose(out dir, out length);
		}
		#endregion
		#region Internal Things

		public ILine Axis => Line;

		public Point3D Origin => start;

		public Direction Direction => dir;

        public bool TryGetExtremePoint(Interval interval, Direction dir1, Direction dir2,
            Direction dir3, out Point3D extremePoint)
        {
            return Line.TryGetLineExtremePoint(Line, interval, dir1, dir2, dir3, out extremePoint);
        }


        /// <summary>
        /// modelerBehavior is not used; the result matches the overload without it.
        /// </summary>
        public bool TryGetExtremePoint(Interval interval, Direction dir1, Direction dir2,
            Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            return Line.TryGetLineExtremePoint(Line, interval, dir1, dir2, dir3, out extremePoint);
        }

		public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
		{
			return Line.TryGetLineExtremePoint(Line, Interval, dir1, dir2, dir3, out extremePoint);
		}

		public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
		{
			return Line.TryGetLineExtremePoint(Line, Interval, dir1, dir2, dir3, out extremePoint);
		}

		/// <summary>
		/// Returns null instead of creating a segment when the two points are equal.
		/// </summary>
		public static LineSegment Create(Point3D point1, Point3D point2)
		{
			if (point1 == point2)
				return null;
			return new LineSegment(point1, point2);
		}

		/// <summary>
		/// Needs at least two points, and returns null unless all points lie on one line.
		/// </summary>
		public static LineSegment Create(IList<Point3D> points)
		{
			if (points == null || points.Count < 2)
				return null;

			Point3D start = points[0];
			Point3D end;
			// Walks back from the last point to find the farthest-listed point that differs from
			// the first; if every point equals the first, index reaches 0 and null is returned.
			int index = points.Count;
			do
			{
				--index;
				end = points[index];
			}
			while (index > 0 && end == start);
			if (index == 0)
				return null;

			// optimization that avoids constructing a line until we're fairly confident
			// we we'll be able to... we don't want to pay an extra cross product
			Vector dir = end - start;
			for (int i = 0 ; i < points.Count ; ++i)
			{
				Vector delta = points[i] - start;
				// |dir|·|delta| equals |dir·delta| only when the two vectors are parallel or
				// antiparallel, so any point off the line through start and end fails. A point
				// equal to start gives 0 on both sides and passes.
				if (!Accuracy.EqualDoubles(dir.Magnitude * delta.Magnitude, Math.Abs(Vector.Dot(dir, delta))))
				{
					return null;
				}
			}
			return new LineSegment(start, end);
		}

        /// <summary>
        /// Gets the GeomBase for this object.
        /// </summary>
        IGeometry IHasGeometry.Geometry => Line;

	    /// <summary>
		/// Gets the Geometry, which is the object the IHasGeometry is backed by.
		/// </summary>
		/// <typeparam name="TGeometry">The subtype to cast to, for example Curve.</typeparam>
		/// <returns>The Geometry cast to the specified type, or null if the cast fails</returns>
		public TGeometry GetGeometry<TGeometry>() where TGeometry: class, IGeometry
		{
			return Line as TGeometry;
		}

		/// <summary>
		/// Return true if the Geometry, which is the object the IHasGeometry is backed by, is of the given type.
		/// </summary>
		/// <typeparam name="TGeometry">The subtype to asses, for example Curve.</typeparam>
		/// <returns>true if the Geometry is of the given type, false otherwise</returns>
		public bool IsGeometry<TGeometry>() where TGeometry: class, IGeometry
		{
			return Line is TGeometry;
		}

		public PITrimmedCurve GetTransferObject()
		{
			return new PITrimmedCurve(this);
		}
		#endregion
	}
}

/*
 * Derives a line segment lying midway between two projected straight curves, or between a line and
 * a point, on a given plane. TryCreate checks that the two current trimmed curves are parallel
 * lines with no point input. It then records a relation bit from TryGetRelationBit and stores the
 * two source references with it. Later, GetProjectedGeometry projects both references onto the
 * plane and passes the results and the stored bit to TryGetMidSegment. That method builds the
 * middle line and trims it to cover every input endpoint. Dependency, validity, equality and
 * remapping calls are forwarded to both references or rebuilt from them.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
	/// <summary>
	/// MidPlaneSegment
	/// Calculates a midplane segment between 2 segments or lines
	/// </summary>
	[Serializable]
	public class DerivedMidPlaneSegment : DerivedGeometryBase, IDerivedProjectedTrimmedCurve
	{
		/// <summary>
		/// The two source curves. Dependency checks, projection and remapping run on both, but
		/// GetDerivedGeometry and TryGetProjectionReferenceHeight use refA alone.
		/// </summary>
		readonly IDerivedProjectedTrimmedCurve refA, refB;
		/// <summary>
		/// Result of TryGetRelationBit at creation: true when the two parallel lines point the same
		/// way, false when they point opposite ways. It is passed as bitA to TryGetMidSegment on
		/// every projection.
		/// </summary>
		readonly bool relationBit;

		/// <summary>
		/// Returns a reversed copy
		/// </summary>
		/// <returns></returns>
		public IDerivedGeometry GetReversedCopy()
		{
			// MemberwiseClone makes a shallow copy, so the clone shares refA and refB with this
			// instance and keeps relationBit unchanged.
			return (IDerivedGeometry)this.MemberwiseClone();
		}
		IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
		{
			return this.GetReversedCopy();
		}
		/// <summary>
		/// Returns a snapshot copy
		/// </summary>
		/// <param name="context"></param>
		/// <param name="freezePredicate"></param>
		/// <returns></returns>
		public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			// Same shallow clone as GetReversedCopy, sharing both references.
			return (IDerivedGeometry)this.MemberwiseClone();
		}
		IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			return this.GetFrozenCopy(context, freezePredicate);
		}

		/// <summary>
		/// Factory creator
		/// </summary>
		/// <param name="refA"></param>
		/// <param name="dir"></param>
		/// <returns></returns>
		public static bool TryCreate(
            IPlane plane,
			IDerivedProjectedTrimmedCurve refA,
			IDerivedProjectedTrimmedCurve refB,
            ITrimmedCurve[] trimCurves,
			out DerivedMidPlaneSegment result,
			out LineSegment segment,
			out Boolean relationBit)
		{
            // Outputs are reset first, so every false return leaves a null segment, a null result
            // and a false bit.
            segment = null;
            result = null;
            relationBit = false;
            if (refA == null || refB == null || plane == null)
                return false;

            // Exactly two trimmed curves are required. They are the geometry the checks run on,
            // while refA and refB are what gets stored.
            if (trimCurves == null || trimCurves.Length != 2)
                return false;

			Boolean parallelLines;
			// acceptLinesOnly true rejects point curves and zero-length lines. bitA false is
			// enough because the bit only matters in the crossing-lines branch. The computed
			// segment is handed out to the caller through the out parameter.
			if (!(TryGetMidSegment(true, plane, false, trimCurves[0], trimCurves[1], out parallelLines, out segment)))
				return false;
			// Crossing lines are refused here, so instances made by TryCreate always start from
			// parallel lines.
			if (!parallelLines)
				return false;

            // Point inputs were already rejected, so both curves are lines here and
            // GetCurve<ILine> yields non-null values for the bit test.
            if (!(TryGetRelationBit(plane, trimCurves[0].GetCurve<ILine>(), trimCurves[1].GetCurve<ILine>(), out relationBit)))
                return false;

			result = new DerivedMidPlaneSegment(refA, refB, relationBit);
			return true;
		}
		/// <summary>
		/// Public ctor
		/// </summary>
		/// <param name="refA"></param>
		/// <param name="dir"></param>
		public DerivedMidPlaneSegment(
			IDerivedProjectedTrimmedCurve refA,
			IDerivedProjectedTrimmedCurve refB,
			Boolean relationBit)
		{
			this.refA = refA;
			this.refB = refB;
			this.relationBit = relationBit;
		}

		/// <summary>
		/// Deserialization ctor
		/// </summary>
		protected DerivedMidPlaneSegment()
		{ }
		object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
		{
			return this.GetDerivedGeometry(context, forcePaperSpace);
		}
		/// <summary>
		/// Collects all dependencies
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public ICollection<IEvaluation> Determinants(IEvalContext context)
		{
			// Dependencies of refA come first, then those of refB. List.AddRange keeps duplicates
			// when both references depend on the same evaluation.
			List<IEvaluation> list = new List<IEvaluation>();
			list.AddRange(refA.Determinants(context));
			list.AddRange(refB.Determinants(context));
			return list;
		}
		public bool IsValid(IDocument doc)
		{
			// Valid only while both references are valid.
			return refA.IsValid(doc) && refB.IsValid(doc);
		}
		public bool IsDependentOn(IEvaluation eval)
		{
			// Depends on eval if either reference does.
			return refA.IsDependentOn(eval) || refB.IsDependentOn(eval);
		}
        protected override bool EqualData(IDerivedGeometry other)
        {
			DerivedMidPlaneSegment o = other as DerivedMidPlaneSegment;
			if (o == null)
				return false;

			// The relation bit is compared too, since it chooses the bisector when the projected
			// lines cross.
			return refA.Equals(o.refA) && refB.Equals(o.refB) && relationBit == o.relationBit;
        }
		public OblaLio.Geometry.IGeometry GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			// The unprojected geometry is taken from refA alone; the mid segment itself only
			// exists after projection onto a plane.
			return refA.GetDerivedGeometry(context, forcePaperSpace);
		}
		public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
		{
			// The bounded form is the projected mid segment itself.
			return this.GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
		}
        /// <summary>
        /// Tries to compute the relation bit of two parallel lines.
        /// </summary>
        /// <param name="plane"></param>
        public static bool TryGetRelationBit(
            IPlane plane,
            ILine line0,
            ILine line1,
            out Boolean relationBit)
        {
            // The bit compares the sense in which each line turns toward the gap between them.
            // Example: line0 through (0,0,0) along +X and line1 through (0,1,0) along +X give
            // p1=(0,1,0), mid=(0,0.5,0), dir0=+Y and dir1=-Y. Then dir00=+Z and dir11=-Z differ,
            // so the bit is true. With line1 along -X instead, dir11=+Z matches dir00 and the bit
            // is false.
            relationBit = false;
            if (line0 == null || line1 == null || plane == null)
                return false;

            // Non-parallel lines are refused.
            if (!line0.Direction.IsParallelTo(line1.Direction))
                return false;

            Point3D p0 = line0.Origin;
            // p1 is the foot of the perpendicular from line0's origin onto line1, so p0 to p1
            // spans the gap between the lines.
            Point3D p1 = line1.ProjectPoint(line0.Origin).Point;
            Point3D mid = Point3D.GetMidPoint(p0, p1);
            Direction dir0 = (mid - p0).Direction;
            // dir0 and dir1 each point from their line toward the midpoint, so they are opposite
            // to each other.
            Direction dir1 = (mid - p1).Direction;
            // bit-bearing lines should not be super short!
            if (dir0.IsZero || dir1.IsZero)
                return false;

            // Crossing each line's direction with its direction toward the midpoint gives a normal
            // whose sign shows which way that line runs relative to the gap.
            Direction dir00 = Direction.Cross(line0.Direction, dir0);
            Direction dir11 = Direction.Cross(line1.Direction, dir1);
            if (dir00.IsZero || dir11.IsZero)
                return false;

            // Because dir1 is -dir0, the normals differ exactly when the two line directions
            // agree. So the bit is true for same-direction lines and false for opposite ones.
            relationBit = !(dir00.IsSameAs(dir11));

            return true;
        }
        /// <summary>
        /// Tries to return mid segmnet using default settings.
        /// </summary>
        /// <param name="plane"></param>
        public static bool TryGetMidSegment(
            Boolean acceptLinesOnly,
            IPlane plane,
            bool bitA,
            ITrimmedCurve trimCurve0,
            ITrimmedCurve trimCurve1,
            out Boolean parallelLines,
            out LineSegment midSegment)
        {
            // The result is a straight line midway between the two inputs, trimmed so that all
            // four input endpoints project within it. Any failure leaves midSegment null and
            // returns false.
            midSegment = null;
            parallelLines = false;
            if (trimCurve0 == null || trimCurve1 == null || plane == null)
                return false;
            // Two zero-length inputs are refused up front; a single zero-length input is handled
            // as a point further down.
            if (trimCurve0.Interval.IsZero && trimCurve1.Interval.IsZero)
                return false;

            Boolean hasPoint0 = false;
            Boolean hasPoint1 = false;
            // p0 and p1 serve as the point locations when an input is a point curve or a
            // degenerate line.
            Point3D p0 = trimCurve0.StartPoint;
            Point3D p1 = trimCurve1.StartPoint;
            ILine line0 = trimCurve0.GetCurve<ILine>();
            IPointCurve point0 = trimCurve0.GetCurve<IPointCurve>();
            if (line0 == null && point0 == null)
                return false;
            ILine line1 = trimCurve1.GetCurve<ILine>();
            IPointCurve point1 = trimCurve1.GetCurve<IPointCurve>();
            if (line1 == null && point1 == null)
                return false;
            // A line whose start equals its end counts as a point, just like an IPointCurve.
            hasPoint0 = point0 != null || (line0 != null && trimCurve0.StartPoint == trimCurve0.EndPoint);
            hasPoint1 = point1 != null || (line1 != null && trimCurve1.StartPoint == trimCurve1.EndPoint);
            // With acceptLinesOnly set, any point input fails.
            if (acceptLinesOnly && (hasPoint0 || hasPoint1))
                return false;
            // pt00 anchors the mid line and line00 is the mid line itself. line00 stays null when
            // both inputs are points, and that case then fails below.
            Point3D pt00 = Point3D.Origin;


            ILine line00 = null;
            if (!hasPoint0 && !hasPoint1)
            {
                Direction dir0 = line0.Direction;
                Direction dir1 = line1.Direction;

                if (dir0.IsParallelTo(dir1))
                {
                    // For parallel lines, the mid line runs in line0's direction through the
                    // midpoint between line0's origin and its foot on line1. Example: line0 along
                    // +X through (0,0,0) and line1 along +X through (3,2,0) give the foot (0,2,0)
                    // and the anchor (0,1,0).
                    Point3D pt11 = line1.ProjectPoint(line0.Origin).Point;
                    pt00 = Point3D.GetMidPoint(line0.Origin, pt11);
                    line00 = new Line(pt00, dir0);
                    parallelLines = true;
                }
                else
                {
                    // Crossing lines must meet in a point. Any result other than
                    // LineIntersection.OK fails; otherwise pt00 becomes the intersection.
                    LineIntersection intersection = CurvesHelper.TryIntersectLines(line0, line1, out pt00);
                    if (intersection != LineIntersection.OK)
                        return false;

                    // bitA flips line0's direction, which selects the other of the two angle
                    // bisectors below.
                    if (bitA)
                        dir0 = -dir0;

                    // For unit directions, the difference bisects the angle between dir0 and
                    // -dir1. Example: dir0=+X and dir1=+Y give (1,-1)/√2. With bitA set, dir0
                    // becomes -X and the result is (-1,-1)/√2.
                    Direction dir = (dir0 - dir1).Direction;
                    if (dir.IsZero)
                        return false;
                    // Projecting line0's original unit direction onto dir orients the bisector so
                    // that it has a positive component along line0. In the bitA example, this
                    // turns (-1,-1)/√2 into (1,1)/√2. If the component has no positive length,
                    // line00 stays null and the method fails.
                    Vector vec = line0.Direction.UnitVector.GetComponent(dir);
                    if (Accuracy.LengthIsPositive(vec.Magnitude))
                        line00 = new Line(pt00, vec.Direction);
                }
            }
            else if (hasPoint0 && !hasPoint1)
            {
                // A point and a line: the mid line passes halfway between the point and its foot
                // on the line, parallel to the line. Example: the point (0,4,0) and a line along
                // +X through the origin give the anchor (0,2,0).
                pt00 = Point3D.GetMidPoint(p0, line1.ProjectPoint(p0).Point);
                line00 = new Line(pt00, line1.Direction);
            }
            else if (!hasPoint0 && hasPoint1)
            {
                // Mirror case, with the point taken from trimCurve1 and the line from trimCurve0.
                pt00 = Point3D.GetMidPoint(p1, line0.ProjectPoint(p1).Point);
                line00 = new Line(pt00, line0.Direction);
            }
            if (line00 == null)
                return false;

            Interval int0 = Interval.Empty;
            // The trim range is the smallest interval of mid-line parameters that holds the
            // projections of all four input endpoints, so the segment spans the combined shadow of
            // both inputs. Example: parallel inputs along y=0 from x=0 to 4 and along y=2 from x=1
            // to 6 give a mid segment on y=1 from x=0 to 6.
            int0 = Interval.Include(int0, line00.ProjectPoint(trimCurve0.StartPoint).Param);
            int0 = Interval.Include(int0, line00.ProjectPoint(trimCurve0.EndPoint).Param);
            int0 = Interval.Include(int0, line00.ProjectPoint(trimCurve1.StartPoint).Param);
            int0 = Interval.Include(int0, line00.ProjectPoint(trimCurve1.EndPoint).Param);
            if (int0.IsEmpty)
                return false;

            // A null trimmed curve from TrimmedCurve.Create fails the call; otherwise its end
            // points become the returned LineSegment.
            ITrimmedCurve tc00 = TrimmedCurve.Create(line00, int0);
            if (tc00 == null)
                return false;

            midSegment = new LineSegment(tc00.StartPoint, tc00.EndPoint);
            return true;
        }
        /// <summary>
        /// Projects the geometry onto a plane
        /// </summary>
        public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
			// The mid segment is built inside a delegate that is handed to the inherited
			// GetProjectedGeometry overload.
			return GetProjectedGeometry(context, plane, forcePaperSpace, delegate
			{
				if (plane == null || context == null)
					return null;
				// projecting these bound geometries first gives us valid parameters for the results
				var trimCurve0 = refA.GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
				var trimCurve1 = refB.GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
				// Only when both projections are missing does this return early. A single missing
				// projection still reaches TryGetMidSegment, which then fails and leaves the
				// result null.
				if (trimCurve0 == null && trimCurve1 == null)
					return null;
				LineSegment midSegment;
				Boolean parallelLines;
                // acceptLinesOnly false lets a point input produce a mid segment, and the stored
                // relationBit picks the bisector if the projected lines cross. The bool result can
                // be ignored because midSegment is null whenever it is false.
                TryGetMidSegment(false, plane, relationBit, trimCurve0, trimCurve1, out parallelLines, out midSegment);
				return midSegment;
			});
        }
		public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
		{
			// The reference height comes from refA only.
			return refA.TryGetProjectionReferenceHeight(context, plane, forcePaperSpace, out heightRange, out defaultHeight);
		}
		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
		{
			IDerivedGeometry res;
			// Runs the IDerivedGeometry overload and only widens the output type.
			bool ok = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out res);
			copy = res;
			return ok;
		}
		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
		{
			IDerivedProjectedTrimmedCurve ptcA = null;
			IDerivedProjectedTrimmedCurve ptcB = null;

			copy = null;
			if (refA == null || refB == null)
				return false;

			IDerivedGeometry copyA;
			// Each reference is remapped into the new context. If either remap fails, or a copy is
			// no longer a projected trimmed curve, no copy is made.
			if (!refA.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out copyA))
				return false;
			IDerivedGeometry copyB;
			if (!refB.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out copyB))
				return false;

			ptcA = copyA as IDerivedProjectedTrimmedCurve;
			ptcB = copyB as IDerivedProjectedTrimmedCurve;
			if (ptcA == null || ptcB == null)
				return false;

			// relationBit is carried over unchanged into the remapped instance.
			copy = new DerivedMidPlaneSegment(ptcA, ptcB, relationBit);
			return true;
		}

		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
		{
			IDerivedGeometry res;
			bool ok = TryCreateRemappedCopy(remapDelegate, out res);
			copy = res;
			return ok;
		}
		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
		{
			copy = null;

			IDerivedGeometry copyA;
			// Moniker-driven counterpart of the context remap; both references must remap
			// successfully and stay projected trimmed curves.
			if (!refA.TryCreateRemappedCopy(remapDelegate, out copyA))
				return false;
			IDerivedGeometry copyB;
			if (!refB.TryCreateRemappedCopy(remapDelegate, out copyB))
				return false;

			IDerivedProjectedTrimmedCurve ptcA = copyA as IDerivedProjectedTrimmedCurve;
			IDerivedProjectedTrimmedCurve ptcB = copyB as IDerivedProjectedTrimmedCurve;
			if (ptcA == null || ptcB == null)
				return false;

			copy = new DerivedMidPlaneSegment(ptcA, ptcB, relationBit);
			return true;
		}

		/// <summary>
		/// Array of sub items
		/// </summary>
		public IDerivedGeometry[] Items
		{
			get
			{
				// Each access builds a new array holding refA, then refB.
				return new IDerivedGeometry[] { refA, refB };
			}
		}
	}
}

/*
 * Turns a point-like projected curve into a zero-length line that carries a chosen orientation on
 * the projection plane. GetProjectedGeometry projects the wrapped pointA and keeps it only when
 * its trim interval is zero. It then returns a line through the projected point along the plane's
 * DirX when isHorizontal is set, or DirY otherwise. Dependencies, validity, reference height and
 * unprojected geometry all come from pointA. Remapped and opposite copies keep the same source,
 * each with its chosen orientation.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
	[Serializable]
	public class DerivedOrientedPoint : DerivedGeometryBase, IDerivedProjectedTrimmedCurve, ICopyReorientable<IDerivedGeometry>
	{
		/// <summary>
		/// The wrapped source; it must project to a zero-length curve for this class to yield any
		/// geometry.
		/// </summary>
		readonly IDerivedProjectedTrimmedCurve pointA;
		/// <summary>
		/// Selects the plane axis of the result: true for DirX, false for DirY.
		/// </summary>
		bool isHorizontal;

		/// <summary>
		/// Returns the opposite orientation
		/// </summary>
		/// <returns></returns>
		public IDerivedGeometry GetOppositeCopy()
		{
			// The copy constructor keeps pointA and the inherited state and flips the axis, so
			// calling this twice gives back the original orientation.
			return new DerivedOrientedPoint(this, !isHorizontal);
		}
		/// <summary>
		/// Returns a reversed copy
		/// </summary>
		/// <returns></returns>
		public IDerivedGeometry GetReversedCopy()
		{
			// Shallow MemberwiseClone that shares pointA and keeps isHorizontal.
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
			// Same shallow clone as GetReversedCopy.
			return (IDerivedGeometry)this.MemberwiseClone();
		}
		IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			return this.GetFrozenCopy(context, freezePredicate);
		}

		/// <summary>
		/// Factory creator
		/// </summary>
		/// <param name="pointA"></param>
		/// <param name="isHorizontal"></param>
		/// <returns></returns>
		public static DerivedOrientedPoint TryCreate(IDerivedProjectedTrimmedCurve pointA, bool isHorizontal)
		{
			// Returns null when there is no source; the public constructor itself accepts a null
			// pointA.
			if (pointA == null)
				return null;

			return new DerivedOrientedPoint(pointA, isHorizontal);
		}
		/// <summary>
		/// Public ctor
		/// </summary>
		/// <param name="pointA"></param>
		/// <param name="isHorizontal"></param>
		public DerivedOrientedPoint(IDerivedProjectedTrimmedCurve pointA, bool isHorizontal)
		{
			this.pointA = pointA;
			this.isHorizontal = isHorizontal;
		}
		/// <summary>
		/// Protected copy ctor
		/// </summary>
		/// <param name="other"></param>
		/// <param name="isHorizontal"></param>
		protected DerivedOrientedPoint(DerivedOrientedPoint other, bool isHorizontal) : base(other)
		{
			// base(other) carries the inherited state over from the source instance.
			this.pointA = other.pointA;
			this.isHorizontal = isHorizontal;
		}
		/// <summary>
		/// Deserialization ctor
		/// </summary>
		protected DerivedOrientedPoint()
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
			List<IEvaluation> list = new List<IEvaluation>();
			list.AddRange(pointA.Determinants(context));
			return list;
		}
		public bool IsValid(IDocument doc)
		{
			return pointA.IsValid(doc);
		}
		public bool IsDependentOn(IEvaluation eval)
		{
			return pointA.IsDependentOn(eval);
		}
		protected override bool EqualData(IDerivedGeometry other)
		{
			DerivedOrientedPoint o = other as DerivedOrientedPoint;
			if (o == null)
				return false;
			// Equality needs equal sources and the same orientation, so a copy and its opposite
			// compare unequal.
			return pointA.Equals(o.pointA) && isHorizontal.Equals(o.isHorizontal);
		}
		public OblaLio.Geometry.IGeometry GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			// The unprojected geometry is the source's own; orientation applies only after
			// projection.
			return pointA.GetDerivedGeometry(context, forcePaperSpace);
		}
		public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
		{
			return this.GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
		}
		/// <summary>
		/// Projects the geometry onto a plane
		/// </summary>
		public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
		{
			return GetProjectedGeometry(context, plane, forcePaperSpace, delegate
			{
				if (plane == null || context == null)
					return null;
				// A null projection, or any projection with a non-zero interval, yields null.
				ITrimmedCurve tc = pointA.GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
				if (tc == null || !tc.Interval.IsZero)
					return null;
				// isHorizontal true gives a line along plane.DirX; false gives plane.DirY.
				Direction dir = this.isHorizontal ? plane.DirX : plane.DirY;
				// The start point is projected onto the plane once more. Interval(0,0) keeps the
				// result a single point that still carries a direction.
				return new TrimmedCurve(new Line(plane.ProjectPoint(tc.StartPoint).Point, dir), new Interval(0, 0));
			});
		}
		public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
		{
			// The reference height is taken straight from the source.
			return pointA.TryGetProjectionReferenceHeight(context, plane, forcePaperSpace, out heightRange, out defaultHeight);
		}
		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
		{
			IDerivedGeometry res;
			bool ok = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out res);
			copy = res;
			return ok;
		}
		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
		{
			IDerivedProjectedTrimmedCurve ptc = null;

			copy = null;
			if (pointA == null)
				return false;

			IDerivedGeometry geo;
			// The source is remapped first and must stay an IDerivedProjectedTrimmedCurve;
			// isHorizontal is carried over.
			if (!pointA.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out geo))
				return false;

			ptc = geo as IDerivedProjectedTrimmedCurve;
			if (ptc == null)
				return false;

			copy = new DerivedOrientedPoint(ptc, isHorizontal);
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
			IDerivedGeometry geo;
			// Moniker-driven remap of the source, with the same type requirement and the same
			// orientation carried over.
			if (!pointA.TryCreateRemappedCopy(remapDelegate, out geo))
				return false;

			IDerivedProjectedTrimmedCurve ptc = geo as IDerivedProjectedTrimmedCurve;
			if (ptc == null)
				return false;

			copy = new DerivedOrientedPoint(ptc, isHorizontal);
			return true;
		}
		/// <summary>
		/// Array of sub items
		/// </summary>
		public IDerivedGeometry[] Items
		{
			get
			{
				// Each access builds a new single-element array.
				return new IDerivedGeometry[] { pointA };
			}
		}
	}
}

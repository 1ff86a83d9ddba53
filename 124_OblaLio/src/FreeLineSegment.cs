/*
 * Represents a fixed line segment between two points as a derived geometry with no dependencies,
 * so it is always valid and each copy or query is computed from the stored segment alone. Reversed
 * and remapped copies are rebuilt from the end points, while the frozen copy is a shallow clone.
 * GetDerivedGeometry exposes the unbounded line through the segment, whereas the trimmed-curve
 * view returns the segment itself, and projection onto a plane maps each end point separately.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Xml.Serialization;
using System;
using System.Collections.Generic;

namespace OblaLio
{
	[Serializable]
	public class FreeLineSegment : DerivedGeometryBase, IDerivedAxisGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>, IDerivedTrimmedCurveGeometry, IHasExtremes, IDerivedProjectedTrimmedCurve, IDerivedBoundedGeometry, IHasProjectedExtremes, IStaticDerivedGeometry
	{
		/// <summary>
		/// Set once by the public constructor and left at its default by the protected one.
		/// </summary>
		private LineSegment lineSegment;

		/// <summary>
		/// The copy is rebuilt from the two end points in swapped order, so it runs the other way.
		/// </summary>
		public IDerivedGeometry GetReversedCopy()
		{
			return new FreeLineSegment(lineSegment.EndPoint, lineSegment.StartPoint);
		}

		IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
		{
			return GetReversedCopy();
		}

		/// <summary>
		/// Shallow copy; context and predicate go unused because the segment has no determinants to
		/// freeze.
		/// </summary>
		public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			return (IDerivedGeometry)MemberwiseClone();
		}

		IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			return GetFrozenCopy(context, freezePredicate);
		}

		public FreeLineSegment(Point3D startPoint, Point3D endPoint)
		{
			lineSegment = new LineSegment(startPoint, endPoint);
		}

		protected FreeLineSegment()
		{
		}

		object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
		{
			return GetDerivedGeometry(context, forcePaperSpace);
		}

		public ICollection<IEvaluation> Determinants(IEvalContext context)
		{
			return EmptyCollection<IEvaluation>.Default;
		}

		/// <summary>
		/// Validity never depends on the document; the survivors overload below also always returns
		/// true with an empty collection.
		/// </summary>
		public bool IsValid(IDocument? doc)
		{
			return true;
		}

		public bool IsValidOrGetSurvivors(IDocument? doc, out ICollection<IDerivedTrimmedCurveGeometry> survivors)
		{
			survivors = EmptyCollection<IDerivedTrimmedCurveGeometry>.Default;
			return true;
		}

		public bool IsDependentOn(IEvaluation eval)
		{
			return false;
		}

		IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			return GetDerivedGeometry(context, forcePaperSpace);
		}

		/// <summary>
		/// This compares end points, not references. Two segments built separately from the same
		/// points compare equal. Shallow clones share the field and so compare equal.
		/// </summary>
		protected override bool EqualData(IDerivedGeometry other)
		{
			if (other is FreeLineSegment freeLineSegment)
			{
				return lineSegment.StartPoint.Equals(freeLineSegment.lineSegment.StartPoint) && lineSegment.EndPoint.Equals(freeLineSegment.lineSegment.EndPoint);
			}
			return false;
		}

		/// <summary>
		/// Builds a new unbounded Line from the segment's Origin and Direction, so this view drops
		/// the end points that the trimmed-curve overload keeps.
		/// </summary>
		public ILine GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			return new Line(lineSegment.Origin, lineSegment.Direction);
		}

		ITrimmedCurve IDerivedTrimmedCurveGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			// Returns the stored segment itself, cast to ITrimmedCurve, so callers receive the
			// shared instance.
			return (ITrimmedCurve)lineSegment;
		}

		public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
		{
			// The helper finds the extreme point on the segment itself; the context and flag are
			// not used.
			return BoundedSpatialHelper.TryGetExtremePoint((IHasExtremePoints)lineSegment, dir1, dir2, dir3, out extremePoint);
		}

		public IBoundedSpatial? GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
		{
			return GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
		}

		/// <summary>
		/// Each end point goes through the plane's ProjectPoint and a new segment joins the
		/// results, so a segment from A to B projects to one from A's image to B's image, keeping
		/// its direction. The work sits in a delegate passed to the inherited overload with
		/// forcePaperSpace.
		/// </summary>
		public ITrimmedCurve? GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
		{
			return GetProjectedGeometry(context, plane, forcePaperSpace, delegate
			{
				Point3D val = ((IHasSurface)plane).ProjectPoint(lineSegment.StartPoint).Point;
				Point3D val2 = ((IHasSurface)plane).ProjectPoint(lineSegment.EndPoint).Point;
				return (ITrimmedCurve)new LineSegment(val, val2);
			});
		}

		public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
		{
			return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight((ITrimmedCurve)lineSegment, plane, out heightRange, out defaultHeight);
		}

		/// <summary>
		/// Forwards to the IDerivedGeometry overload and hands its copy out through the wider
		/// interface.
		/// </summary>
		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
		{
			bool result = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out IDerivedGeometry copy2);
			copy = copy2;
			return result;
		}

		/// <summary>
		/// The copy is rebuilt from the end points, so it is a new segment object. Because
		/// EqualData compares end points, the copy compares equal to the source.
		/// </summary>
		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
		{
			copy = new FreeLineSegment(lineSegment.StartPoint, lineSegment.EndPoint);
			return true;
		}

		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
		{
			bool result = TryCreateRemappedCopy(remapDelegate, out IDerivedGeometry copy2);
			copy = copy2;
			return result;
		}

		/// <summary>
		/// Same as the context overload: a copy rebuilt from the end points and always true; the
		/// moniker delegate is never called.
		/// </summary>
		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
		{
			copy = null;
			copy = new FreeLineSegment(lineSegment.StartPoint, lineSegment.EndPoint);
			return true;
		}
	}
}

/*
 * Holds one fixed 3D point as a derived geometry without dependencies, presenting it as a point
 * curve, as a trimmed curve and as its projection on a plane. Remapped copies go through the
 * virtual Clone, which runs the copy constructor, so a subclass keeps its runtime type; the
 * reversed and frozen copies use MemberwiseClone, which keeps the runtime type as well.
 * CopyAndSetForm is the one path that yields a copy with a different point, and it too is virtual.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	[Serializable]
	public class FreePoint : DerivedGeometryBase, IDerivedPointGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>, IHasExtremes, IDerivedTrimmedCurveGeometry, IDerivedProjectedTrimmedCurve, IDerivedBoundedGeometry, IHasProjectedExtremes, IStaticDerivedGeometry, ICloneable<FreePoint>, ICloneable
	{
		private readonly Point3D point;

		/// <summary>
		/// A point has no direction, so the reversed copy is a shallow clone with unchanged data;
		/// in a subclass, extra fields such as a tangent are copied unchanged too.
		/// </summary>
		public IDerivedGeometry GetReversedCopy()
		{
			return (IDerivedGeometry)MemberwiseClone();
		}

		IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
		{
			return GetReversedCopy();
		}

		public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			return (IDerivedGeometry)MemberwiseClone();
		}

		IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			return GetFrozenCopy(context, freezePredicate);
		}

		/// <summary>
		/// Copies the base state through DerivedGeometryBase, then the point.
		/// </summary>
		public FreePoint(FreePoint other)
			: base(other)
		{
			point = other.point;
		}

		public FreePoint(Point3D point)
		{
			this.point = point;
		}

		protected FreePoint()
		{
		}

		public Point3D Point => point;

		object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
		{
			return GetDerivedGeometry(context, forcePaperSpace);
		}

		public ICollection<IEvaluation> Determinants(IEvalContext context)
		{
			return EmptyCollection<IEvaluation>.Default;
		}

		public bool IsValid(IDocument? doc)
		{
			return true;
		}

		public bool IsValidOrGetSurvivors(IDocument? doc, out ICollection<IDerivedPointGeometry> survivors)
		{
			survivors = EmptyCollection<IDerivedPointGeometry>.Default;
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
		/// The is pattern also accepts subclass instances, so a FreePointAndTangent with the same
		/// point matches whatever its tangent.
		/// </summary>
		protected override bool EqualData(IDerivedGeometry other)
		{
			if (other is FreePoint freePoint)
			{
				return point == freePoint.point;
			}
			return false;
		}

		/// <summary>
		/// Each call wraps the point in a new PointGeometryCurve.
		/// </summary>
		public IPointCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			return new PointGeometryCurve(point);
		}

		/// <summary>
		/// Overridden in FreePointAndTangent to keep the tangent; here only the new point is used
		/// and the context is ignored.
		/// </summary>
		public virtual IDerivedPointGeometry CopyAndSetForm(IEvalContext context, Point3D newPoint)
		{
			return new FreePoint(newPoint);
		}

		ITrimmedCurve IDerivedTrimmedCurveGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			return TrimmedCurve.Create((ICurve)new PointGeometryCurve(point));
		}

		public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
		{
			return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(point, plane, out heightRange, out defaultHeight);
		}

		public IBoundedSpatial? GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
		{
			return GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
		}

		public ITrimmedCurve? GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
		{
			return GetProjectedGeometry(context, plane, forcePaperSpace, delegate
			{
				// Projects the point with the plane's ProjectPoint and wraps the result in a
				// trimmed point curve.
				Point3D point = ((IHasSurface)plane).ProjectPoint(this.point).Point;
				return TrimmedCurve.Create((ICurve)new PointGeometryCurve(point));
			});
		}

		/// <summary>
		/// The extreme of a single point in any direction is the point itself, so this always
		/// succeeds and ignores the directions.
		/// </summary>
		public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
		{
			extremePoint = point;
			return true;
		}

		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
		{
			bool result = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out IDerivedGeometry copy2);
			copy = copy2;
			return result;
		}

		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
		{
			// Calls the virtual Clone, so a FreePointAndTangent remaps to a FreePointAndTangent
			// with the same tangent.
			copy = Clone();
			return true;
		}

		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
		{
			bool result = TryCreateRemappedCopy(remapDelegate, out IDerivedGeometry copy2);
			copy = copy2;
			return result;
		}

		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
		{
			copy = null;
			copy = Clone();
			return true;
		}

		/// <summary>
		/// Overridden by FreePointAndTangent, so copies made through this method keep the subclass
		/// and its fields.
		/// </summary>
		public virtual FreePoint Clone()
		{
			return new FreePoint(this);
		}

		object ICloneable.Clone()
		{
			return Clone();
		}
	}
}

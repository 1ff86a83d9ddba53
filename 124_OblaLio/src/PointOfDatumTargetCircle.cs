/*
 * Exposes one of the points of a datum target circle as derived point geometry. Only a typed
 * moniker and an index are stored. Every query resolves the moniker in the caller's evaluation
 * context and asks the circle for the point at that index. It then wraps that point as a
 * PointGeometryCurve, a trimmed curve, or a projection onto a plane. The resolved circle is never
 * cached, so results follow the circle as the context changes.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

using System.Linq;

namespace OblaLio
{
	/// <summary>
	/// No member shown writes the fields after construction, so the shallow clones below can share
	/// them.
	/// </summary>
	[Serializable]
	public class PointOfDatumTargetCircle : DerivedGeometryBase, IDerivedPointGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>, IHasExtremes, IDerivedTrimmedCurveGeometry, IDerivedProjectedTrimmedCurve, IDerivedBoundedGeometry, IHasProjectedExtremes
	{
		#region Copier functions.

		/// <summary>
		/// A single point has no direction, so reversing is a plain shallow clone with the same
		/// moniker and index.
		/// </summary>
		public IDerivedGeometry GetReversedCopy()
		{
			return (IDerivedGeometry) base.MemberwiseClone();
		}
		IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
		{
			return this.GetReversedCopy();
		}

		/// <summary>
		/// Neither context nor freezePredicate is used; the clone shares the moniker and index and
		/// keeps resolving through them.
		/// </summary>
		public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			return (IDerivedGeometry) base.MemberwiseClone();
		}
		IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			return this.GetFrozenCopy(context, freezePredicate);
		}

		#endregion
		#region Creation

		/// <summary>
		/// Returns null for a null circle or an index outside 0 to 2; index 3, for example, yields
		/// null. The constructors check neither, and the first one throws on a null dt when it
		/// reads dt.Moniker.
		/// </summary>
		public static PointOfDatumTargetCircle TryCreate(IDatumTargetCircle datumTargetPoint, int index)
		{
			if (datumTargetPoint == null || index < 0 || index > 2)
			{
				return null;
			}
			return new PointOfDatumTargetCircle(datumTargetPoint, index);
		}

		public PointOfDatumTargetCircle(IDatumTargetCircle dt, int index)
		{
			this.datumTargetCircleMoniker = dt.Moniker;
			this.index = index;
		}

		public PointOfDatumTargetCircle(IMoniker<IDatumTargetCircle> dt, int index)
		{
			this.datumTargetCircleMoniker = dt;
			this.index = index;
		}

		/// <summary>
		/// Leaves the moniker null and the index 0; IsValid, IsDependentOn and the context-based
		/// remap treat a null moniker as failure.
		/// </summary>
		protected PointOfDatumTargetCircle()
		{
		}

		#endregion

		#region IDerivedObject
		object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
		{
			return this.GetDerivedGeometry(context, forcePaperSpace);
		}


		#endregion

		#region IHasDeterminants
		/// <summary>
		/// The referenced circle is the only determinant.
		/// </summary>
		public ICollection<IEvaluation> Determinants(IEvalContext context)
		{
			return DerivedGeometryHelper.CreateSingleDeterminantCollection(context, this.datumTargetCircleMoniker);
		}
		#endregion

		#region ICheckIsValid
		public bool IsValid(IDocument doc)
		{
			if (this.datumTargetCircleMoniker == null)
			{
				return false;
			}
			return this.datumTargetCircleMoniker.IsResolvable(doc, null);
		}
		/// <summary>
		/// A null moniker gives the helper's failed collection. A directly resolvable moniker gives
		/// true with no survivors. Otherwise each survivor of the moniker in doc becomes a new
		/// instance with this index, and false is returned.
		/// </summary>
		public bool IsValidOrGetSurvivors<T>(IDocument doc, out ICollection<T> survivors)
		{
			if (this.datumTargetCircleMoniker == null)
			{
				return TryGetHelper.FailedCollection<T>(out survivors);
			}
			if (this.datumTargetCircleMoniker.IsDirectlyResolvable(doc, null))
			{
				survivors = EmptyCollection<T>.Default;
				return true;
			}
			// ToArray materialises the survivors immediately, so any invalid cast to T is thrown
			// here rather than on later enumeration.
			survivors = doc.GetSurvivors(this.datumTargetCircleMoniker).Select(survivor => new PointOfDatumTargetCircle(survivor.ConvertToTypedMoniker<IDatumTargetCircle>(), index)).Cast<T>().ToArray();
			return false;
		}
		/// <summary>
		/// Both explicit forms call the generic method with T fixed to the interface type.
		/// </summary>
		bool IDerivedPointGeometry.IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedPointGeometry> survivors)
		{
			return IsValidOrGetSurvivors(doc, out survivors);
		}

		bool IDerivedTrimmedCurveGeometry.IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedTrimmedCurveGeometry> survivors)
		{
			return IsValidOrGetSurvivors(doc, out survivors);
		}

		#endregion
		#region IDependencyNode
		/// <summary>
		/// True only when eval is a datum target circle that this moniker resolves to.
		/// </summary>
		public bool IsDependentOn(IEvaluation eval)
		{
			if (this.datumTargetCircleMoniker == null)
			{
				return false;
			}
			IDatumTargetCircle circle = eval as IDatumTargetCircle;
			if (circle == null)
			{
				return false;
			}
			return this.datumTargetCircleMoniker.ResolvesTo(circle);
		}
		#endregion

		IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			return GetDerivedGeometry(context, forcePaperSpace);
		}

		#region IDerivedGeometry
		/// <summary>
		/// Equal only for the same type, equal monikers and the same index, so points 0 and 1 of
		/// one circle are different geometry.
		/// </summary>
		protected override bool EqualData(IDerivedGeometry other)
		{
			var p = other as PointOfDatumTargetCircle;
			if (p == null)
				return false;
			return Equals(datumTargetCircleMoniker, p.datumTargetCircleMoniker) && index == p.index;
		}

		/// <summary>
		/// Returns null when the circle does not resolve or has no point at the stored index; every
		/// geometry query below goes through here.
		/// </summary>
		Point3D? GetPoint(IEvalContext context)
		{
			IDatumTargetCircle dt = datumTargetCircleMoniker.Resolve(context);
			if (dt == null)
			{
				return null;
			}
			if (dt.TryGetPointByIndex(this.index, out Point3D result))
			{
				return result;
			}
			return null;
		}
		PointGeometryCurve GetDerivedPointGeometryCurve(IEvalContext context)
		{
			Point3D? point = GetPoint(context);
			if (point == null)
			{
				return null;
			}
			return new PointGeometryCurve(point.Value);
		}
		public IPointCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			return GetDerivedPointGeometryCurve(context);
		}
		/// <summary>
		/// The location comes from the circle, so newPoint is not stored; the copy keeps the same
		/// moniker and index.
		/// </summary>
		public IDerivedPointGeometry CopyAndSetForm(IEvalContext context, Point3D newPoint)
		{
			return new PointOfDatumTargetCircle(datumTargetCircleMoniker, index);
		}
		/// <summary>
		/// Null when context is null or no point was found; otherwise the point curve becomes a
		/// trimmed curve.
		/// </summary>
		ITrimmedCurve IDerivedTrimmedCurveGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			var curve = GetDerivedPointGeometryCurve(context);
			if (context == null || curve == null)
			{
				return null;
			}
			return TrimmedCurve.Create(curve);
		}

		#endregion

		#region IDerivedBoundedGeometry
		public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
		{
			return GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
		}

		#endregion

		#region IDerivedProjectedTrimmedCurve
		/// <summary>
		/// Hands the base overload a factory that projects the resolved point onto plane; the
		/// factory yields null when context, plane or the point is missing.
		/// </summary>
		public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
		{
			return GetProjectedGeometry(context, plane, forcePaperSpace, () =>
			{
				if (context == null || plane == null)
				{
					return null;
				}
				Point3D? testPoint = GetPoint(context);
				if (testPoint == null)
				{
					return null;
				}
				var testCurve = new PointGeometryCurve(plane.ProjectPoint(testPoint.Value).Point);
				return TrimmedCurve.Create(testCurve);
			});
		}

		#endregion

		#region IHasProjectedExtremes
		/// <summary>
		/// With no point, reports an empty range, zero height and false.
		/// </summary>
		public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
		{
			Point3D? point = GetPoint(context);
			if (point == null)
			{
				heightRange = Interval.Empty;
				defaultHeight = 0;
				return false;
			}
			return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(point.Value, plane, out heightRange, out defaultHeight);
		}
		#endregion
		#region IHasExtremes

		/// <summary>
		/// A point is its own extreme in every direction, so the three directions are ignored;
		/// failure returns the origin with false.
		/// </summary>
		public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
		{
			var point = GetPoint(context);
			if (point == null)
			{
				extremePoint = Point3D.Origin;
				return false;
			}
			extremePoint = point.Value;
			return true;
		}

		#endregion

		#region ICopyRemappable
		// Derived Geometry.
		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
		{
			bool returnResult = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out IDerivedGeometry resultGeometry);
			copy = resultGeometry;
			return returnResult;
		}
		/// <summary>
		/// Resolves the circle in myOldContext and maps it through remapDelegate; the copy keeps
		/// this index. A null moniker, an unresolved circle, or a result that is not a datum target
		/// circle gives false with a null copy.
		/// </summary>
		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
		{
			copy = null;
			if (this.datumTargetCircleMoniker == null)
			{
				return false;
			}
			IDatumTargetCircle datumTargetCircle = this.datumTargetCircleMoniker.Resolve(myOldContext);
			if (datumTargetCircle == null)
			{
				return false;
			}
			IDatumTargetCircle updatedDatum = remapDelegate(datumTargetCircle) as IDatumTargetCircle;
			if (updatedDatum == null)
			{
				return false;
			}
			copy = new PointOfDatumTargetCircle(updatedDatum, index);
			return true;
		}
		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
		{
			bool returnResult = TryCreateRemappedCopy(remapDelegate, out IDerivedGeometry resultGeometry);
			copy = resultGeometry;
			return returnResult;
		}
		/// <summary>
		/// Remaps the moniker without resolving it; the moniker reaches remapDelegate even when
		/// null, and a result that is not a typed circle moniker gives false.
		/// </summary>
		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
		{
			copy = null;
			IMoniker<IDatumTargetCircle> remap = remapDelegate(this.datumTargetCircleMoniker) as IMoniker<IDatumTargetCircle>;
			if (remap == null)
			{
				return false;
			}
			copy = new PointOfDatumTargetCircle(remap, this.index);
			return true;
		}
		#endregion

		private IMoniker<IDatumTargetCircle> datumTargetCircleMoniker;
		/// <summary>
		/// TryCreate limits this to 0, 1 or 2; whether an index yields a point is decided by
		/// TryGetPointByIndex.
		/// </summary>
		private int index;

	}
}

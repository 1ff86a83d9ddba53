/*
 * Presents a circular datum target as seen through a transform instance, reading its data from
 * Master or Original and mapping it into this occurrence's coordinate space. Geometry read from
 * Master is returned transformed by TransformFromMaster, and incoming points are mapped back with
 * TransformToMaster or the inverse of RootInstance.Transform before the underlying object is
 * queried. Point objects returned by Original are wrapped with GetOccurrence, so callers get
 * occurrence-level points. Property setters write straight through to Master. Each moniker member
 * delegates to GetMoniker, using base.Context unless a source context is given.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio
{
	internal class DatumTargetCircleOcc : DatumTargetOcc, IDatumTargetCircleOcc, IDatumTargetCircle, ISegment, IGeometric, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, IBoundedSpatial, IBounded, ISpatial, IHasExtremePoints, IHasMoniker<ISegment>, IDatumTarget, IHasMoniker<IDatumTarget>, IHasName, IHasLayer, IHasVisibility, IHasLocking, IHasMasterColor, IHasColor, IHasLineWeight, IHasOccurrenceVisibility, IUsesVisualOverrides, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IValidEvaluation, ITransformable, IDeleteParent, IHasMoniker<IDatumTargetCircle>, IOccurrence<IDatumTargetCircle>, IOccurrence, IHasMoniker<IOccurrence>, IOccurrence<ISegment>, ISegmentOcc, IBoundedGeometricOcc, IOccurrence<IBoundedGeometric>, IEvaluationOcc, IOccurrence<IEvaluation>, IGeometricOcc, IOccurrence<IGeometric>
	{
		/// <summary>
		/// Read from Master with no transform applied, so the flag is the same for every occurrence
		/// of one master.
		/// </summary>
		public bool IsReversed => ((IGeometric)Master).IsReversed;

		/// <summary>
		/// Always false, and the setter discards its value, so assigning it has no effect.
		/// </summary>
		public bool IsPathReversed
		{
			get
			{
				return false;
			}
			set
			{
				return;
			}
		}

		public IDatumTargetCirclePoint GetCurvePoint(Point3D point)
		{
			// The query point is in occurrence space, so it is mapped by the inverse of the root
			// instance transform before Original is searched; a null result returns null without
			// calling GetOccurrence.
			IDatumTargetCirclePoint curvePoint = Original.GetCurvePoint(RootInstance.Transform.Inverse * point);
			if (curvePoint == null)
			{
				return null;
			}
			return GetOccurrence<IDatumTargetCirclePoint>(curvePoint);
		}

		public IDatumTargetCirclePoint GetCurvePoint(ITrimmedCurveEvaluation curveEval)
		{
			// The evaluation is passed to Original unchanged, and whatever it returns goes
			// straight to GetOccurrence.
			return GetOccurrence<IDatumTargetCirclePoint>(Original.GetCurvePoint(curveEval));
		}

		public ICollection<IDatumTargetCirclePoint> GetEndPoints()
		{
			// Each end point from Original is replaced by its occurrence, keeping the order
			// ConvertAll produces.
			return CollectionHelper.ConvertAll(Original.GetEndPoints(), (IDatumTargetCirclePoint point) => GetOccurrence<IDatumTargetCirclePoint>(point));
		}

		public bool TryGetTrimmedCurve(out ITrimmedCurve trimmedCurve)
		{
			trimmedCurve = null;
			ITrimmedCurve masterCurve;
			if (((ISegment)Master).TryGetTrimmedCurve(out masterCurve))
			{
				// Returns true only when TrimmedCurve.Create yields a non-null curve for the
				// master curve and TransformFromMaster.
				trimmedCurve = TrimmedCurve.Create(masterCurve, TransformFromMaster);
				return trimmedCurve != null;
			}
			return false;
		}

		/// <summary>
		/// The explicit ISegment members repeat the public lookups above but are typed as
		/// ISegmentPoint, going through Original's ISegment view.
		/// </summary>
		ISegmentPoint ISegment.GetCurvePoint(Point3D point)
		{
			ISegmentPoint curvePoint = ((ISegment)Original).GetCurvePoint(RootInstance.Transform.Inverse * point);
			if (curvePoint == null)
			{
				return null;
			}
			return GetOccurrence<ISegmentPoint>(curvePoint);
		}

		ISegmentPoint ISegment.GetCurvePoint(ITrimmedCurveEvaluation curveEval)
		{
			return GetOccurrence<ISegmentPoint>(((ISegment)Original).GetCurvePoint(curveEval));
		}

		ICollection<ISegmentPoint> ISegment.GetEndPoints()
		{
			return CollectionHelper.ConvertAll(((ISegment)Original).GetEndPoints(), (ISegmentPoint point) => GetOccurrence<ISegmentPoint>(point));
		}

		public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
		{
			TGeometry val = ((IGeometric)Master).GetGeometry<TGeometry>();
			if (val != null)
			{
				// A geometry found on Master is returned as its transformed copy cast back to
				// TGeometry; a master with no such geometry gives default, which is null for this
				// class constraint.
				return (TGeometry)((IGeometry)val).CreateTransformedCopy(TransformFromMaster);
			}
			return default(TGeometry);
		}

		public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
		{
			// A type test needs no coordinates, so Master answers it directly.
			return ((IGeometric)Master).IsGeometry<TGeometry>();
		}

		/// <summary>
		/// Each explicit Original and Master view below returns the strongly typed properties
		/// declared further down.
		/// </summary>
		ISegment IOccurrence<ISegment>.Original => Original;

		ISegment IOccurrence<ISegment>.Master => Master;

		IMoniker<ISegment> ISegment.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<ISegment>(sourceContext);
		}

		IMoniker<ISegment> ISegment.Moniker => this.GetMoniker<ISegment>(base.Context);

		IMoniker<ISegment> IHasMoniker<ISegment>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<ISegment>(sourceContext);
		}

		IMoniker<ISegment> IHasMoniker<ISegment>.Moniker => this.GetMoniker<ISegment>(base.Context);

		ISegment ISegmentOcc.Original => Original;

		ISegment ISegmentOcc.Master => Master;

		IGeometric IOccurrence<IGeometric>.Original => Original;

		IGeometric IOccurrence<IGeometric>.Master => Master;

		IBoundedGeometric IBoundedGeometricOcc.Original => Original;

		IBoundedGeometric IBoundedGeometricOcc.Master => Master;

		IGeometric IGeometricOcc.Original => Original;

		IGeometric IGeometricOcc.Master => Master;

		IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IBoundedGeometric>(sourceContext);
		}

		IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker => this.GetMoniker<IBoundedGeometric>(base.Context);

		IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IBoundedGeometric>(sourceContext);
		}

		IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker => this.GetMoniker<IBoundedGeometric>(base.Context);

		/// <summary>
		/// Built on TryGetCircleAsTrimmedCurve, so the bounded geometry is already in occurrence
		/// space; it is false when no circle exists or the curve is null.
		/// </summary>
		public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedGeometry)
		{
			boundedGeometry = null;
			ITrimmedCurve circle;
			if (TryGetCircleAsTrimmedCurve(out circle))
			{
				boundedGeometry = circle;
			}
			return boundedGeometry != null;
		}

		public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
		{
			// The helper receives this object, so it works on the occurrence-space geometry
			// exposed here rather than on Master.
			return BoundedGeometricHelper.TryGetExtremePoint((IBoundedGeometric)this, dir1, dir2, dir3, out extremePoint);
		}

		public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
		{
			return BoundedGeometricHelper.TryGetExtremePoint((IBoundedGeometric)this, dir1, dir2, dir3, modelerBehavior, out extremePoint);
		}

		public Point3D ProjectPoint(Point3D point)
		{
			// Round trip: the point goes into master space, is projected there, and the result
			// comes back. For example, if TransformFromMaster shifts by (10,0,0), the point
			// (12,0,0) is projected as (2,0,0) and the projection is shifted back by 10.
			return TransformFromMaster * ((ISpatial)Master).ProjectPoint(TransformToMaster * point);
		}

		public bool ContainsPoint(Point3D point)
		{
			// Only the input needs mapping, because the answer is a boolean.
			return ((ISpatial)Master).ContainsPoint(TransformToMaster * point);
		}

		IBoundedGeometric IOccurrence<IBoundedGeometric>.Original => Original;

		IBoundedGeometric IOccurrence<IBoundedGeometric>.Master => Master;

		public bool TryGetGeometry(out IGeometry geometry)
		{
			if (((IGeometric)Master).TryGetGeometry(out geometry))
			{
				// A successful master lookup still returns false if the transformed copy is null.
				geometry = geometry.CreateTransformedCopy(TransformFromMaster);
				return geometry != null;
			}
			return false;
		}

		IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IGeometric>(sourceContext);
		}

		IMoniker<IGeometric> IGeometric.Moniker => this.GetMoniker<IGeometric>(base.Context);

		IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IGeometric>(sourceContext);
		}

		IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker => this.GetMoniker<IGeometric>(base.Context);

		public DatumTargetCircleOcc(ITransformInstance instance, IDatumTargetCircle original)
			: base(instance, original)
		{
		}

		/// <summary>
		/// Hides the base property with a cast, which throws if base.Master is not an
		/// IDatumTargetCircle.
		/// </summary>
		public new IDatumTargetCircle Master => (IDatumTargetCircle)base.Master;

		public new IDatumTargetCircle Original => (IDatumTargetCircle)base.Original;

		/// <summary>
		/// Reads and writes go to Master, so setting this through the occurrence changes the
		/// master.
		/// </summary>
		public bool ShowPoints
		{
			get
			{
				return Master.ShowPoints;
			}
			set
			{
				Master.ShowPoints = value;
			}
		}

		IMoniker<IDatumTargetCircle> IHasMoniker<IDatumTargetCircle>.Moniker => this.GetMoniker<IDatumTargetCircle>(base.Context);

		IMoniker<IDatumTargetCircle> IHasMoniker<IDatumTargetCircle>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IDatumTargetCircle>(sourceContext);
		}

		IMoniker<IDatumTargetCircle> IDatumTargetCircle.Moniker => this.GetMoniker<IDatumTargetCircle>(base.Context);

		IMoniker<IDatumTargetCircle> IDatumTargetCircle.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IDatumTargetCircle>(sourceContext);
		}

		public override IOccurrence CreateOccurrence(IInstance instance)
		{
			// This occurrence becomes the original of the new one, so occurrences can nest; the
			// cast throws if instance is not an ITransformInstance.
			return new DatumTargetCircleOcc((ITransformInstance)instance, this);
		}

		/// <summary>
		/// Always null for an occurrence.
		/// </summary>
		public IDatumTargetCircleDef Definition => null;

		public bool TryGetFaceSurfaceType(out SurfaceType type)
		{
			// A surface type has no coordinates, so Master's answer is passed through unchanged.
			return Master.TryGetFaceSurfaceType(out type);
		}

		public bool TryGetPointHandleLocation(IDatumTargetCirclePointHandle handle, out Point3D location)
		{
			if (Master.TryGetPointHandleLocation(handle, out location))
			{
				// The handle location is computed in master space and then mapped into occurrence
				// space.
				location = TransformFromMaster * location;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads and writes go to Master, like ShowPoints.
		/// </summary>
		public DatumTargetCircleType DatumTargetCircleType
		{
			get
			{
				return Master.DatumTargetCircleType;
			}
			set
			{
				Master.DatumTargetCircleType = value;
			}
		}

		public bool TryGetCircleAsTrimmedCurve(out ITrimmedCurve circle)
		{
			if (Master.TryGetCircleAsTrimmedCurve(out circle))
			{
				// Returns true once Master succeeds, whatever TrimmedCurve.Create then returns.
				circle = TrimmedCurve.Create(circle, TransformFromMaster);
				return true;
			}
			return false;
		}

		public bool TryGetCircle(out ICircle circle)
		{
			if (Master.TryGetCircle(out circle))
			{
				circle = circle.CreateTransformedCopy(TransformFromMaster);
				return true;
			}
			return false;
		}

		public bool TryGetThreePoints(out Point3D center, out Point3D left, out Point3D right)
		{
			if (Master.TryGetThreePoints(out center, out left, out right))
			{
				// The matrix is read once and applied to all three points, so they stay in one
				// consistent space.
				Matrix transformFromMaster = TransformFromMaster;
				center = transformFromMaster * center;
				left = transformFromMaster * left;
				right = transformFromMaster * right;
				return true;
			}
			return false;
		}

		public bool TryGetPointByIndex(int index, out Point3D pt)
		{
			// The index goes to Master unchanged, so Master sets its valid range and what happens
			// when it is out of range.
			if (Master.TryGetPointByIndex(index, out pt))
			{
				pt = TransformFromMaster * pt;
				return true;
			}
			return false;
		}
	}
}

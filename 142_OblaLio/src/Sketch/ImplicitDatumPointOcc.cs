/*
 * Represents an implicit datum point placed through a transform instance, and forwards nearly
 * every query and edit to the master point. Inputs cross into master space through the inverse of
 * TransformFromMaster, and the points, frames and geometry that come back are mapped out through
 * TransformFromMaster itself. Setters for pinning, layer, lock, line style and line weight write
 * straight to the master, so they change the master rather than only this occurrence. Pin
 * references are taken from the original instead and converted to occurrences.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Modeler;

namespace OblaLio.Sketch
{
	public class ImplicitDatumPointOcc : TransformOcc, IImplicitDatumPointOcc, IOccurrence<IImplicitDatumPoint>, IOccurrence, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IOccurrence>, IImplicitDatumPoint, IDatumPoint, IHasLayer, IHasVisibility, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasSuppressState, IDatumBase, IGeometric, IHasMoniker<IGeometric>, OblaLio.Geometry.IBounded, OblaLio.Geometry.ITransformable, OblaLio.Geometry.IScalable, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, OblaLio.Geometry.IBoundedSpatial, OblaLio.Geometry.ISpatial, OblaLio.Geometry.IHasExtremePoints, IPinnedDatum, IHasMoniker<IDatumPoint>, IHasCurveProxy, IHasMoniker<IHasCurveProxy>, IDatumPointOcc, IOccurrence<IDatumPoint>, IOccurrence<IHasCurveProxy>, IOccurrence<IHasLayer>, IDatumBaseOcc, IOccurrence<IDatumBase>, IGeometricOcc, IOccurrence<IGeometric>, IEvaluationOcc, IOccurrence<IEvaluation>, ITransformOcc
	{
		public IImplicitDatumPoint Original => (IImplicitDatumPoint)base.Original;
		IDatumPoint IDatumPointOcc.Master => Master;
		IDatumPoint IDatumPointOcc.Original => Original;
		IGeometric IGeometricOcc.Master => Master;
		IGeometric IGeometricOcc.Original => Original;
		IGeometric IOccurrence<IGeometric>.Master => Master;
		IGeometric IOccurrence<IGeometric>.Original => Original;
		IDatumBase IOccurrence<IDatumBase>.Master => Master;
		IDatumBase IOccurrence<IDatumBase>.Original => Original;
		IHasLayer IOccurrence<IHasLayer>.Master => Master;
		IHasLayer IOccurrence<IHasLayer>.Original => Original;
		IDatumPoint IOccurrence<IDatumPoint>.Master => Master;
		IDatumPoint IOccurrence<IDatumPoint>.Original => Original;
		IHasCurveProxy IOccurrence<IHasCurveProxy>.Original => Original;
		IHasCurveProxy IOccurrence<IHasCurveProxy>.Master => Master;
		public IImplicitDatumPoint Master => (IImplicitDatumPoint)base.Master;

		public IDatumPointDef Definition => null;
		/// <summary>
		/// Worked example: if TransformFromMaster is a translation by (10, 0, 0), a master point at
		/// (1, 2, 3) reads here as (11, 2, 3).
		/// </summary>
		public Point3D Point => base.TransformFromMaster * ((IDatumPoint)this.Master).Point;

		public bool IsReversed => ((IGeometric)this.Master).IsReversed;
		/// <summary>
		/// If the master has geometry but the transformed copy comes back null, geometry is left
		/// null and false is returned.
		/// </summary>
		public bool TryGetGeometry(out IGeometry geometry)
		{
			if (((IGeometric)this.Master).TryGetGeometry(out geometry))
			{
				geometry = geometry.CreateTransformedCopy(base.TransformFromMaster);
				return geometry != null;
			}

			return false;
		}

		public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
		{
			if (TryGetGeometry(out IGeometry geometry)) return geometry as TGeometry; else return null;
		}

		public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
		{
			// Asks the master directly instead of using the transformed copy, so it can answer
			// true even when GetGeometry returns null because the copy failed.
			return ((IGeometric)this.Master).IsGeometry<TGeometry>();
		}

		/// <summary>
		/// Rebuilt from the master's proxy curve on every read and mapped into this occurrence's
		/// frame.
		/// </summary>
		public ITrimmedCurve ProxyTrimmedCurve => TrimmedCurve.Create(((IHasCurveProxy)this.Master).ProxyTrimmedCurve, base.TransformFromMaster);

		public override IOccurrence CreateOccurrence(IInstance instance)
		{
			return (IOccurrence)new ImplicitDatumPointOcc((ITransformInstance)instance, this);
		}

		public ImplicitDatumPointOcc(ITransformInstance instance, IEvaluation original) : base(instance, original)
		{
		}

		// The members below follow the master: positions through TransformFromMaster, edits
		// re-expressed in the master's frame, layer and pin settings shared with the master.

		IMoniker<IDatumPoint> IDatumPoint.Moniker => GetMoniker<IDatumPoint>(Context);
		/// <summary>
		/// Each moniker below is requested from this occurrence, not from the master: Moniker uses
		/// Context, and GetTargetMoniker uses the caller's context.
		/// </summary>
		IMoniker<IDatumPoint> IDatumPoint.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IDatumPoint>(sourceContext);
		IMoniker<IDatumPoint> IHasMoniker<IDatumPoint>.Moniker => GetMoniker<IDatumPoint>(Context);
		IMoniker<IDatumPoint> IHasMoniker<IDatumPoint>.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IDatumPoint>(sourceContext);
		IMoniker<IGeometric> IGeometric.Moniker => GetMoniker<IGeometric>(Context);
		IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IGeometric>(sourceContext);
		IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker => GetMoniker<IGeometric>(Context);
		IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IGeometric>(sourceContext);
		IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker => GetMoniker<IBoundedGeometric>(Context);
		IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IBoundedGeometric>(sourceContext);
		IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker => GetMoniker<IBoundedGeometric>(Context);
		IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IBoundedGeometric>(sourceContext);
		IMoniker<IHasCurveProxy> IHasCurveProxy.Moniker => GetMoniker<IHasCurveProxy>(Context);
		IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.Moniker => GetMoniker<IHasCurveProxy>(Context);
		IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IHasCurveProxy>(sourceContext);

		public IPinReferenceInfo PinReferenceInfo => ((IDatumPoint)this.Master).PinReferenceInfo;

		public bool TryGetFrame(out IFrame frame)
		{
			if (((IDatumPoint)this.Master).TryGetFrame(out IFrame masterFrame))
			{
				frame = masterFrame.CreateTransformedCopy(base.TransformFromMaster);
				return frame != null;
			}

			frame = null;
			return false;
		}

		/// <summary>
		/// Uses Original rather than Master, and passes the original's pin references through
		/// GetOccurrences.
		/// </summary>
		public ICollection<IEvaluation> PinReferences => GetOccurrences(((IPinnedDatum)this.Original).PinReferences);

		public bool Pinned
		{
			get => ((IPinnedDatum)this.Master).Pinned;
			set => ((IPinnedDatum)this.Master).Pinned = value;
		}

		public bool IsCoincidentWithPinReferences => ((IPinnedDatum)this.Master).IsCoincidentWithPinReferences;

		/// <summary>
		/// Curve proxies come from the master as they are and are not moved into this occurrence's
		/// frame, unlike ProxyTrimmedCurve.
		/// </summary>
		public IGenericCurveProxy CurveProxy(IDatum datum) => ((IHasCurveProxy)this.Master).CurveProxy(datum);

		public IList<IGenericCurveProxy> CurveProxies => ((IHasCurveProxy)this.Master).CurveProxies;

		public bool IsLayerReadOnly => ((IHasLayer)this.Master).IsLayerReadOnly;

		public ILayer Layer
		{
			get => ((IHasLayer)this.Master).Layer;
			set => ((IHasLayer)this.Master).Layer = value;
		}

		public bool IsLocked
		{
			get => ((IHasLayer)this.Master).IsLocked;
			set => ((IHasLayer)this.Master).IsLocked = value;
		}

		public ILineStyle LineStyle
		{
			get => ((IHasLayer)this.Master).LineStyle;
			set => ((IHasLayer)this.Master).LineStyle = value;
		}

		public LineWeight LineWeight
		{
			get => ((IHasLayer)this.Master).LineWeight;
			set => ((IHasLayer)this.Master).LineWeight = value;
		}

		public bool CanSuppress => ((IHasSuppressState)this.Master).CanSuppress;

		/// <summary>
		/// trans is applied after TransformFromMaster, so master geometry is first placed into this
		/// occurrence and then into trans's frame. An identity trans gives this occurrence's own
		/// box.
		/// </summary>
		public Box GetBoundingBox(Matrix trans) => ((IBounded)this.Master).GetBoundingBox(trans * base.TransformFromMaster);

		/// <summary>
		/// The conjugate Inverse * trans * TransformFromMaster re-expresses an occurrence-space
		/// move in master space. A master point is lifted out, moved by trans, and brought back, so
		/// the edit is stored on the master.
		/// </summary>
		public void Transform(Matrix trans)
		{
			((ITransformable)this.Master).Transform(base.TransformFromMaster.Inverse * trans * base.TransformFromMaster);
		}

		/// <summary>
		/// The scale is carried into master space with the inverse placement before the master
		/// applies it.
		/// </summary>
		public void Scale(NonUniformScale scale)
		{
			((IScalable)this.Master).Scale(base.TransformFromMaster.Inverse * scale);
		}

		public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedGeom)
		{
			// Reuses the transformed copy, so this succeeds only when that geometry also
			// implements IBoundedSpatialWithExtremePointsAndSpan.
			boundedGeom = TryGetGeometry(out IGeometry geometry) ? geometry as IBoundedSpatialWithExtremePointsAndSpan : null;
			return boundedGeom != null;
		}

		/// <summary>
		/// The query point is moved into master space, projected there, and mapped back. For
		/// example, with a translation by (10, 0, 0), (15, 1, 0) is projected as (5, 1, 0), and the
		/// result is shifted back by 10 in x.
		/// </summary>
		public Point3D ProjectPoint(Point3D point) => base.TransformFromMaster * ((ISpatial)this.Master).ProjectPoint(base.TransformFromMaster.Inverse * point);

		public bool ContainsPoint(Point3D point) => ((ISpatial)this.Master).ContainsPoint(base.TransformFromMaster.Inverse * point);

		public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
		{
			Matrix toMaster = base.TransformFromMaster.Inverse;
			// All three directions go through the same inverse matrix before the master search,
			// and the point it returns is mapped back out. The overload taking a ModelerBehavior
			// repeats these steps.
			bool found = ((IHasExtremePoints)this.Master).TryGetExtremePoint(toMaster * dir1, toMaster * dir2, toMaster * dir3, out extremePoint);
			extremePoint = base.TransformFromMaster * extremePoint;
			return found;
		}

		public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
		{
			Matrix toMaster = base.TransformFromMaster.Inverse;
			bool found = ((IHasExtremePoints)this.Master).TryGetExtremePoint(toMaster * dir1, toMaster * dir2, toMaster * dir3, modelerBehavior, out extremePoint);
			extremePoint = base.TransformFromMaster * extremePoint;
			return found;
		}
	}
}

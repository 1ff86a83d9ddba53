using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Modeler;

namespace OblaLio.Sketch
{
	/// <summary>
	/// Occurrence of an implicit datum point inside a transform instance; point, geometry and curve
	/// proxy are read from Master and mapped into instance space.
	/// </summary>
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

		/// <summary>
		/// An occurrence has no definition of its own, so this is always null.
		/// </summary>
		public IDatumPointDef Definition => null;
		/// <summary>
		/// Master's point is in master space, so TransformFromMaster carries it into instance
		/// space.
		/// </summary>
		public Point3D Point => base.TransformFromMaster * ((IDatumPoint)this.Master).Point;

		public bool IsReversed => ((IGeometric)this.Master).IsReversed;
		public bool TryGetGeometry(out IGeometry geometry)
		{
			if (((IGeometric)this.Master).TryGetGeometry(out geometry))
			{
				// Returns false if the master has no geometry or the transformed copy is null.
				geometry = geometry.CreateTransformedCopy(base.TransformFromMaster);
				return geometry != null;
			}

			return false;
		}

		public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
		{
			// Null when there is no geometry or it is not a TGeometry.
			if (TryGetGeometry(out IGeometry geometry)) return geometry as TGeometry; else return null;
		}

		public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
		{
			// Checks the master directly, so no transformed copy is built.
			return ((IGeometric)this.Master).IsGeometry<TGeometry>();
		}

		public ITrimmedCurve ProxyTrimmedCurve => TrimmedCurve.Create(((IHasCurveProxy)this.Master).ProxyTrimmedCurve, base.TransformFromMaster);

		/// <summary>
		/// The instance must be an ITransformInstance or the cast throws; this occurrence becomes
		/// the new Original.
		/// </summary>
		public override IOccurrence CreateOccurrence(IInstance instance)
		{
			return (IOccurrence)new ImplicitDatumPointOcc((ITransformInstance)instance, this);
		}

		public ImplicitDatumPointOcc(ITransformInstance instance, IEvaluation original) : base(instance, original)
		{
		}
	}
}

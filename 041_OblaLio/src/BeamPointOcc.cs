/*
 * BeamPointOcc presents a beam point as seen through a transformed instance, answering every
 * geometric question by asking the wrapped master point and mapping the answer into this
 * instance's frame. Positions and tangents are carried by TransformFromMaster, and queries given
 * in this frame are taken back with TransformToMaster first. Curve data such as parameter and
 * derivatives instead comes from the master's evaluation re-cloned onto the parent's trimmed
 * curve. Moniker requests for each interface go to the shared base with either the current context
 * or a supplied one, and the parent cannot be reassigned.
 */
namespace OblaLio
{
	using OblaLio.Geometry;

	public class BeamPointOcc : TransformOcc, IBeamPointOcc, IBeamPoint, ISegmentPoint, IGeometric, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, IBoundedSpatial, IBounded, ISpatial, IHasExtremePoints, IHasMoniker<ISegmentPoint>, ICurveEvaluation, IHasLinkedColor, IHasColor, IHasMoniker<IBeamPoint>, IClip, IOccurrence<IBeamPoint>, IOccurrence, IHasMoniker<IOccurrence>, ISegmentPointOcc, IOccurrence<ISegmentPoint>, IGeometricOcc, IOccurrence<IGeometric>, IEvaluationOcc, IOccurrence<IEvaluation>, IBoundedGeometricOcc, IOccurrence<IBoundedGeometric>
	{
		public BeamPointOcc(ITransformInstance instance, IBeamPoint eval) : base(instance, eval)
		{
		}

		/// <summary>
		/// Sealed so subclasses cannot alter it; it wraps this occurrence itself as the evaluation,
		/// so nesting builds an occurrence of an occurrence, and the cast throws
		/// InvalidCastException unless instance is an ITransformInstance.
		/// </summary>
		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new BeamPointOcc((ITransformInstance) instance, this);
		}

		/// <summary>
		/// Hides the base property with a typed view; the explicit interface versions further down
		/// return this and the Master property below.
		/// </summary>
		public new IBeamPoint Original
		{
			get
			{
				return (IBeamPoint) base.Original;
			}
		}

		public new IBeamPoint Master
		{
			get
			{
				return (IBeamPoint) base.Master;
			}
		}

		IMoniker<ISegmentPoint> ISegmentPoint.Moniker
		{
			get
			{
				return base.GetMoniker<ISegmentPoint>(base.Context);
			}
		}

		/// <summary>
		/// Every GetTargetMoniker here builds its moniker against the caller's sourceContext, while
		/// each Moniker property uses this occurrence's own base.Context.
		/// </summary>
		IMoniker<ISegmentPoint> ISegmentPoint.GetTargetMoniker(IEvalContext sourceContext)
		{
			return base.GetMoniker<ISegmentPoint>(sourceContext);
		}

		ISegment ISegmentPoint.Parent
		{
			get
			{
				return (ISegment) base.Parent;
			}
			// An occurrence's parent comes from its instance, so assigning it through
			// ISegmentPoint or IBeamPoint throws Occurrence.ErrorNotSupported.
			set
			{
				throw Occurrence.ErrorNotSupported;
			}
		}

		public bool IsType<TTrimmedCurveEvaluation>() where TTrimmedCurveEvaluation: ITrimmedCurveEvaluation
		{
			return ((ISegmentPoint) this.Master).IsType<TTrimmedCurveEvaluation>();
		}

		public bool IsOnCurve
		{
			get
			{
				return ((ISegmentPoint) this.Master).IsOnCurve;
			}
		}

		public PointOnTrimCurveState IsOnTrimCurve
		{
			get
			{
				return ((ISegmentPoint) this.Master).IsOnTrimCurve;
			}
		}

		IMoniker<ISegmentPoint> IHasMoniker<ISegmentPoint>.Moniker
		{
			get
			{
				return base.GetMoniker<ISegmentPoint>(base.Context);
			}
		}

		IMoniker<ISegmentPoint> IHasMoniker<ISegmentPoint>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return base.GetMoniker<ISegmentPoint>(sourceContext);
		}

		public IMoniker<IBeamPoint> Moniker
		{
			get
			{
				return base.GetMoniker<IBeamPoint>(base.Context);
			}
		}

		public IMoniker<IBeamPoint> GetTargetMoniker(IEvalContext sourceContext)
		{
			return base.GetMoniker<IBeamPoint>(sourceContext);
		}

		public IBeam Parent
		{
			get
			{
				return (IBeam) base.Parent;
			}
			set
			{
				throw Occurrence.ErrorNotSupported;
			}
		}

		/// <summary>
		/// Returns null when the parent segment has no trimmed curve; otherwise the master's
		/// evaluation is cloned onto this parent's trimmed curve, so it is not mapped through
		/// TransformFromMaster.
		/// </summary>
		public ITrimmedCurveEvaluation Evaluation
		{
			get
			{
				OblaLio.Geometry.ITrimmedCurve trimmedCurve;
				if (((ISegment) this.Parent).TryGetTrimmedCurve(out trimmedCurve))
				{
					return ((ISegmentPoint) this.Master).Evaluation.Clone(trimmedCurve);
				}

				return null;
			}
		}

		/// <summary>
		/// Reads Evaluation directly, so it relies on the parent having a trimmed curve.
		/// </summary>
		public ICurve Curve
		{
			get
			{
				return this.Evaluation.Curve;
			}
		}

		/// <summary>
		/// The master point is mapped into this frame; if TransformFromMaster shifts by (10,0,0), a
		/// master point at (2,1,0) is reported as (12,1,0).
		/// </summary>
		public Point3D Point
		{
			get
			{
				return (this.TransformFromMaster * ((ICurveEvaluation) this.Master).Point);
			}
		}

		public Direction Tangent
		{
			get
			{
				return (this.TransformFromMaster * ((ICurveEvaluation) this.Master).Tangent);
			}
		}

		/// <summary>
		/// Param, Derivative, Derivative2 and Curvature come from Evaluation, not from Master
		/// through the transform as Point and Tangent do.
		/// </summary>
		public double Param
		{
			get
			{
				return ((ICurveEvaluation) this.Evaluation).Param;
			}
		}

		public Vector Derivative
		{
			get
			{
				return ((ICurveEvaluation) this.Evaluation).Derivative;
			}
		}

		public Vector Derivative2
		{
			get
			{
				return ((ICurveEvaluation) this.Evaluation).Derivative2;
			}
		}

		public double Curvature
		{
			get
			{
				return ((ICurveEvaluation) this.Evaluation).Curvature;
			}
		}

		public ICurveEvaluation Clone(double newParam)
		{
			return null;
		}

		IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return base.GetMoniker<IBoundedGeometric>(sourceContext);
		}

		IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker
		{
			get
			{
				return base.GetMoniker<IBoundedGeometric>(base.Context);
			}
		}

		IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
		{
			return base.GetMoniker<IBoundedGeometric>(sourceContext);
		}

		IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker
		{
			get
			{
				return base.GetMoniker<IBoundedGeometric>(base.Context);
			}
		}

		/// <summary>
		/// A single point bounds itself, so the geometry is a PointGeometryCurve at the transformed
		/// point and the call reports success in every case.
		/// </summary>
		public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedSpatial)
		{
			boundedSpatial = new PointGeometryCurve(this.Point);
			return true;
		}

		/// <summary>
		/// Every direction has the same extreme for a lone point, so the directions, and in the
		/// overload the modeler behaviour, play no part.
		/// </summary>
		public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
		{
			extremePoint = this.Point;
			return true;
		}

		public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
		{
			extremePoint = this.Point;
			return true;
		}

		/// <summary>
		/// The query is moved into master space, projected there and moved back; with a shift of
		/// (10,0,0), a query at (12,1,0) is projected as (2,1,0) and the result gains 10 in x.
		/// </summary>
		public Point3D ProjectPoint(Point3D point)
		{
			return (this.TransformFromMaster * ((ISpatial) this.Master).ProjectPoint(this.TransformToMaster * point));
		}

		/// <summary>
		/// A yes/no answer needs no mapping back, so only the input is transformed.
		/// </summary>
		public bool ContainsPoint(Point3D point)
		{
			return ((ISpatial) this.Master).ContainsPoint(this.TransformToMaster * point);
		}

		IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return base.GetMoniker<IGeometric>(sourceContext);
		}

		IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
		{
			get
			{
				return base.GetMoniker<IGeometric>(base.Context);
			}
		}

		IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
		{
			return base.GetMoniker<IGeometric>(sourceContext);
		}

		IMoniker<IGeometric> IGeometric.Moniker
		{
			get
			{
				return base.GetMoniker<IGeometric>(base.Context);
			}
		}

		public bool TryGetGeometry(out IGeometry geometry)
		{
			geometry = new PointGeometryCurve(this.Point);
			return true;
		}

		/// <summary>
		/// TryGetGeometry here always succeeds, so a null result means the PointGeometryCurve is
		/// not a TGeometry.
		/// </summary>
		public TGeometry GetGeometry<TGeometry>() where TGeometry: class, IGeometry
		{
			IGeometry geometry;
			if (this.TryGetGeometry(out geometry))
			{
				return (geometry as TGeometry);
			}

			return default(TGeometry);
		}

		/// <summary>
		/// Asks the master's geometry, not the PointGeometryCurve that GetGeometry builds.
		/// </summary>
		public bool IsGeometry<TGeometry>() where TGeometry: class, IGeometry
		{
			return ((IGeometric) this.Master).IsGeometry<TGeometry>();
		}

		/// <summary>
		/// The direction sense belongs to the parent, so it is read there rather than from the
		/// master.
		/// </summary>
		public bool IsReversed
		{
			get
			{
				return ((IGeometric) this.Parent).IsReversed;
			}
		}

		/// <summary>
		/// trans is applied on top of TransformFromMaster, which Point already includes.
		/// </summary>
		public Box GetBoundingBox(Matrix trans)
		{
			// The box holds only this copy's point, mapped by trans.
			return new Box(trans * this.Point);
		}

		IBoundedGeometric IBoundedGeometricOcc.Original
		{
			get
			{
				return this.Original;
			}
		}

		IBoundedGeometric IBoundedGeometricOcc.Master
		{
			get
			{
				return this.Master;
			}
		}

		IGeometric IGeometricOcc.Original
		{
			get
			{
				return this.Original;
			}
		}

		IGeometric IGeometricOcc.Master
		{
			get
			{
				return this.Master;
			}
		}

		ISegmentPoint ISegmentPointOcc.Original
		{
			get
			{
				return this.Original;
			}
		}

		ISegmentPoint ISegmentPointOcc.Master
		{
			get
			{
				return this.Master;
			}
		}

		ISegmentPoint IOccurrence<ISegmentPoint>.Original
		{
			get
			{
				return this.Original;
			}
		}

		ISegmentPoint IOccurrence<ISegmentPoint>.Master
		{
			get
			{
				return this.Master;
			}
		}

		IBoundedGeometric IOccurrence<IBoundedGeometric>.Original
		{
			get
			{
				return this.Original;
			}
		}

		IBoundedGeometric IOccurrence<IBoundedGeometric>.Master
		{
			get
			{
				return this.Master;
			}
		}

		IGeometric IOccurrence<IGeometric>.Original
		{
			get
			{
				return this.Original;
			}
		}

		IGeometric IOccurrence<IGeometric>.Master
		{
			get
			{
				return this.Master;
			}
		}

		/// <summary>
		/// The original's colour source is turned into its occurrence within this same instance, so
		/// colour is looked up beside this point rather than in the master's space; the cast to
		/// IEvaluation picks the GetOccurrence overload.
		/// </summary>
		IHasColor IHasLinkedColor.ColorDeterminant
		{
			get
			{
				return (IHasColor) base.GetOccurrence<IEvaluation>((IEvaluation) ((IHasLinkedColor) this.Original).ColorDeterminant);
			}
		}

		/// <summary>
		/// Whether colour is written to the determinant is taken as the master's setting.
		/// </summary>
		bool IHasLinkedColor.SetColorOnDeterminant
		{
			get
			{
				return ((IHasLinkedColor) this.Master).SetColorOnDeterminant;
			}
		}
	}
}

using OblaLio.Geometry;

namespace OblaLio.Sketch
{
	/// <summary>
	/// Occurrence of a curve point inside a transformed instance. Point and Tangent are passed
	/// through TransformFromMaster. Param, derivatives, curvature and the on-curve states are read
	/// from the master unchanged.
	/// </summary>
	class CurvePointOcc : TransformOcc, ICurvePointOcc, ISegmentPoint
	{
		//--------------------------------------------
		// constructors
		//--------------------------------------------

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="instance">The instance.</param>
		/// <param name="eval">The eval.</param>
		public CurvePointOcc(ITransformInstance instance, ICurvePoint eval) : base(instance, eval)
		{
		}

		/// <summary>
		/// Creates the occurrence
		/// </summary>
		/// <param name="instance">The instance.</param>
		/// <returns></returns>
		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			// This occurrence, not its master, is passed as the evaluation, so the new occurrence
			// is built on top of this one.
			return new CurvePointOcc((ITransformInstance)instance, this);
		}

		/// <summary>
		/// The original
		/// </summary>
		public new ICurvePoint Original
		{
			get
			{
				// The cast requires the base original to be an ICurvePoint. Anything else throws
				// InvalidCastException.
				return (ICurvePoint)base.Original;
			}
		}

		/// <summary>
		/// The master
		/// </summary>
		public new ICurvePoint Master
		{
			get
			{
				return (ICurvePoint)base.Master;
			}
		}

		/// <summary>
		/// Gets the moniker.
		/// </summary>
		/// <value>
		/// The moniker.
		/// </value>
		IMoniker<ISegmentPoint> ISegmentPoint.Moniker
		{
			get
			{
				// Moniker uses this occurrence's own context, while GetTargetMoniker uses the
				// context supplied by the caller.
				return this.GetMoniker<ISegmentPoint>(this.Context);
			}
		}

		/// <summary>
		/// Gets the moniker to target.
		/// </summary>
		/// <param name="sourceContext">The source context.</param>
		/// <returns></returns>
		IMoniker<ISegmentPoint> ISegmentPoint.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<ISegmentPoint>(sourceContext);
		}

		/// <summary>
		/// Gets or sets the parent.
		/// </summary>
		/// <value>
		/// The parent.
		/// </value>
		ISegment ISegmentPoint.Parent
		{
			get
			{
				return (ISegment)base.Parent;
			}
			set
			{
				// The parent of an occurrence cannot be set through it; assigning always throws.
				throw Occurrence.ErrorNotSupported;
			}
		}

		/// <summary>
		/// Determines whether This instance is type.
		/// </summary>
		/// <typeparam name="TTrimmedCurveEvaluation">The type of the trimmed curve evaluation.</typeparam>
		/// <returns>
		///   <c>true</c> if [is type] [the specified type]; otherwise, <c>false</c>.
		/// </returns>
		public bool IsType<TTrimmedCurveEvaluation>() where TTrimmedCurveEvaluation : ITrimmedCurveEvaluation
		{
			// Answered by the master, because the transform does not change the evaluation type.
			return ((ISegmentPoint)this.Master).IsType<TTrimmedCurveEvaluation>();
		}

		/// <summary>
		/// Gets a value indicating whether this instance is on curve.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is on curve; otherwise, <c>false</c>.
		/// </value>
		public bool IsOnCurve
		{
			get
			{
				// The on-curve state comes from the master, because a transform does not change
				// it.
				return ((ISegmentPoint)this.Master).IsOnCurve;
			}
		}

		/// <summary>
		/// Gets the state of the is on trim curve.
		/// </summary>
		/// <value>
		/// The state of the is on trim curve.
		/// </value>
		public PointOnTrimCurveState IsOnTrimCurve
		{
			get
			{
				return ((ISegmentPoint)this.Master).IsOnTrimCurve;
			}
		}

		/// <summary>
		/// Gets the moniker.
		/// </summary>
		/// <value>
		/// The moniker.
		/// </value>
		public IMoniker<ICurvePoint> Moniker
		{
			get
			{
				return this.GetMoniker<ICurvePoint>(this.Context);
			}
		}

		/// <summary>
		/// Gets the moniker to target.
		/// </summary>
		/// <param name="sourceContext">The source context.</param>
		/// <returns></returns>
		public IMoniker<ICurvePoint> GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<ICurvePoint>(sourceContext);
		}

		/// <summary>
		/// Gets the parent.
		/// </summary>
		/// <value>
		/// The parent.
		/// </value>
		public new ISketchCurve Parent
		{
			get
			{
				return (ISketchCurve)base.Parent;
			}
			set
			{
				// Read-only like the ISegmentPoint parent above; assigning always throws.
				throw Occurrence.ErrorNotSupported;
			}
		}

		/// <summary>
		/// Gets the evaluation.
		/// </summary>
		/// <value>
		/// The evaluation.
		/// </value>
		public ITrimmedCurveEvaluation Evaluation
		{
			get
			{
				// we use the parent as a source of information, but we don't undergo occurrence mapping
				return this.Master.EvaluateForCurve(this.Parent.TrimmedCurve);
			}
		}

		/// <summary>
		/// Gets the evaluation data.
		/// </summary>
		/// <value>
		/// The evaluation data.
		/// </value>
		public ITrimmedCurveEvaluationData EvaluationData
		{
			get
			{
				return this.Master.EvaluationData;
			}
		}

		/// <summary>
		/// Evaluates for trim curve.
		/// </summary>
		/// <param name="curve">The curve.</param>
		/// <returns></returns>
		public ITrimmedCurveEvaluation EvaluateForCurve(ITrimmedCurve curve)
		{
			// The caller's curve is handed to the master as is, and no transform is applied to the
			// result.
			return this.Master.EvaluateForCurve(curve);
		}

		/// <summary>
		/// Determines whether this instance is tangent to the supplied curve evaluation.
		/// </summary>
		/// <param name="otherPoint">The other point.</param>
		/// <returns>
		///   <c>true</c> if [is tangent to] [the specified other point]; otherwise, <c>false</c>.
		/// </returns>
		public bool IsTangentTo(ICurveEvaluation otherPoint)
		{
			// A zero tangent has no direction. Either side being zero gives false instead of a
			// parallel test on a degenerate direction.
			if (!this.Tangent.IsZero)
			{
				if (!otherPoint.Tangent.IsZero)
				{
					return this.Tangent.IsParallelTo(otherPoint.Tangent);
				}
			}

			return false;
		}

		/// <summary>
		/// Determines whether this instance is tangent to the supplied curve.
		/// </summary>
		/// <param name="otherCurve">The other curve.</param>
		/// <returns>
		///   <c>true</c> if [is tangent to] [the specified other curve]; otherwise, <c>false</c>.
		/// </returns>
		public bool IsTangentTo(ISketchCurve otherCurve)
		{
			// Only a point lying on the other curve can be tangent to it. Without this check,
			// projection would return the nearest point of a curve that does not pass here.
			if (!otherCurve.TrimmedCurve.ContainsPoint(this.Point))
			{
				return false;
			}

			// project this point to the other curve
			ICurveEvaluation otherPoint = otherCurve.TrimmedCurve.ProjectPoint(this.Point);
			return this.IsTangentTo(otherPoint);
		}

		/// <summary>
		/// Determines whether this instance is perpendicular to the supplied curve evaluation.
		/// </summary>
		/// <param name="otherPoint">The other point.</param>
		/// <returns>
		///   <c>true</c> if [is perpendicular to] [the specified other point]; otherwise, <c>false</c>.
		/// </returns>
		public bool IsPerpendicularTo(ICurveEvaluation otherPoint)
		{
			// As with tangency, a zero tangent on either side gives false.
			if (!this.Tangent.IsZero)
			{
				if (!otherPoint.Tangent.IsZero)
				{
					return this.Tangent.IsPerpendicularTo(otherPoint.Tangent);
				}
			}

			return false;
		}

		/// <summary>
		/// Determines whether this instance is perpendicular to the supplied curve
		/// </summary>
		/// <param name="otherCurve">The other curve.</param>
		/// <returns>
		///   <c>true</c> if [is perpendicular to] [the specified other curve]; otherwise, <c>false</c>.
		/// </returns>
		public bool IsPerpendicularTo(ISketchCurve otherCurve)
		{
			// Same containment rule as for tangency. The projected evaluation is only meaningful
			// when this point lies on the other curve.
			if (!otherCurve.TrimmedCurve.ContainsPoint(this.Point))
			{
				return false;
			}

			// project this point to the other curve
			ICurveEvaluation otherPoint = otherCurve.TrimmedCurve.ProjectPoint(this.Point);
			return this.IsPerpendicularTo(otherPoint);
		}

		/// <summary>
		/// Gets the curve.
		/// </summary>
		/// <value>
		/// The curve.
		/// </value>
		public ICurve Curve
		{
			get
			{
				return this.Evaluation.Curve;
			}
		}

		/// <summary>
		/// Gets the point.
		/// </summary>
		/// <value>
		/// The point.
		/// </value>
		public Point3D Point
		{
			// The master's point is mapped on every read, so the result follows the current
			// transform.
			get
			{
				// even though we are a curve evaluation, we pretend to be a point and only return the point
				return this.TransformFromMaster * this.Master.Point;
			}
		}

		/// <summary>
		/// Gets the tangent.
		/// </summary>
		/// <value>
		/// The tangent.
		/// </value>
		public Direction Tangent
		{
			// Mapped by the same transform as Point, so tangency and perpendicularity tests
			// compare directions in the occurrence's space.
			get
			{
				// even though we are a curve evaluation, we pretend to be a point and only return the tangent
				return this.TransformFromMaster * this.Master.Tangent;
			}
		}

		/// <summary>
		/// Gets the param.
		/// </summary>
		/// <value>
		/// The param.
		/// </value>
		public double Param
		{
			get
			{
				// we use the parent as a source of information, but we don't undergo occurrence mapping
				return this.Evaluation.Param;
			}
		}

		/// <summary>
		/// Gets the derivative.
		/// </summary>
		/// <value>
		/// The derivative.
		/// </value>
		public Vector Derivative
		{
			// Unlike Tangent, this vector is not multiplied by TransformFromMaster. Transform it
			// before mixing it with Point or Tangent.
			get
			{
				// we use the parent as a source of information, but we don't undergo occurrence mapping
				return this.Evaluation.Derivative;
			}
		}

		/// <summary>
		/// Gets the derivative2.
		/// </summary>
		/// <value>
		/// The derivative2.
		/// </value>
		public Vector Derivative2
		{
			// Same as Derivative: not passed through TransformFromMaster.
			get
			{
				// we use the parent as a source of information, but we don't undergo occurrence mapping
				return this.Evaluation.Derivative2;
			}
		}

		/// <summary>
		/// Gets the curvature.
		/// </summary>
		/// <value>
		/// The curvature.
		/// </value>
		public double Curvature
		{
			get
			{
				// we use the parent as a source of information, but we don't undergo occurrence mapping
				return this.Evaluation.Curvature;
			}
		}

		/// <summary>
		/// Clones the specified new parameter.
		/// </summary>
		/// <param name="newParam">The new parameter.</param>
		/// <returns></returns>
		public ICurveEvaluation Clone(double newParam)
		{
			return null;
		}

		/// <summary>
		/// Gets the moniker to target.
		/// </summary>
		/// <param name="sourceContext">The source context.</param>
		/// <returns></returns>
		IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IGeometric>(sourceContext);
		}

		/// <summary>
		/// Gets the moniker.
		/// </summary>
		/// <value>
		/// The moniker.
		/// </value>
		IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
		{
			get
			{
				return this.GetMoniker<IGeometric>(this.Context);
			}
		}

		/// <summary>
		/// Gets the moniker to target.
		/// </summary>
		/// <param name="sourceContext">The source context.</param>
		/// <returns></returns>
		IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IGeometric>(sourceContext);
		}

		/// <summary>
		/// Gets the moniker.
		/// </summary>
		/// <value>
		/// The moniker.
		/// </value>
		IMoniker<IGeometric> IGeometric.Moniker
		{
			get
			{
				return this.GetMoniker<IGeometric>(this.Context);
			}
		}

		/// <summary>
		/// Tries to get geometry.
		/// </summary>
		/// <param name="geometry">The geometry.</param>
		/// <returns></returns>
		public bool TryGetGeometry(out IGeometry geometry)
		{
			// Always succeeds, with a single-point geometry at the mapped point.
			geometry = new PointGeometryCurve(this.Point);
			return true;
		}

		/// <summary>
		/// Gets the geometry.
		/// </summary>
		/// <value>
		/// The geometry.
		/// </value>
		private IPointCurve Geometry
		{
			get
			{
				// A new geometry is built on every access, at the currently mapped point.
				return new PointGeometryCurve(this.Point);
			}
		}

		/// <summary>
		/// Gets the geometry.
		/// </summary>
		/// <typeparam name="TGeometry">The type of the geometry.</typeparam>
		/// <returns></returns>
		public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
		{
			IGeometry geometry;
			if (this.TryGetGeometry(out geometry))
			{
				// The as-cast yields null when PointGeometryCurve is not a TGeometry. That is the
				// only way this method returns null.
				return geometry as TGeometry;
			}

			return null;
		}

		/// <summary>
		/// Determines whether This instance is geometry.
		/// </summary>
		/// <typeparam name="TGeometry">The type of the geometry.</typeparam>
		/// <returns>
		///   <c>true</c> if [is geometry] [the specified type]; otherwise, <c>false</c>.
		/// </returns>
		public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
		{
			// The type test is answered by the master, not by the point geometry built above.
			return this.Master.IsGeometry<TGeometry>();
		}

		/// <summary>
		/// Gets a value indicating whether this instance is reversed.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is reversed; otherwise, <c>false</c>.
		/// </value>
		public bool IsReversed
		{
			// Always false.
			get { return false; }
		}

		/// <summary>
		/// Gets the bounding box.
		/// </summary>
		/// <param name="trans">The trans.</param>
		/// <returns></returns>
		public Box GetBoundingBox(Matrix trans)
		{
			// The box holds only the mapped point, taken into the space of trans.
			return new Box(trans * this.Point);
		}

		#region ISegmentPoint implementation

		/// <summary>
		/// Gets the moniker.
		/// </summary>
		/// <value>
		/// The moniker.
		/// </value>
		IMoniker<ISegmentPoint> IHasMoniker<ISegmentPoint>.Moniker
		{
			get
			{
				return this.GetMoniker<ISegmentPoint>(this.Context);
			}
		}

		/// <summary>
		/// Gets the moniker to target.
		/// </summary>
		/// <param name="sourceContext">The source context.</param>
		/// <returns></returns>
		IMoniker<ISegmentPoint> IHasMoniker<ISegmentPoint>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<ISegmentPoint>(sourceContext);
		}

		#endregion

		#region IBoundedGeometric implementation
		/// <summary>
		/// Gets the moniker to target.
		/// </summary>
		/// <param name="sourceContext">The source context.</param>
		/// <returns></returns>
		IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IBoundedGeometric>(sourceContext);
		}

		/// <summary>
		/// Gets the moniker.
		/// </summary>
		/// <value>
		/// The moniker.
		/// </value>
		IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker
		{
			get
			{
				return this.GetMoniker<IBoundedGeometric>(this.Context);
			}
		}

		/// <summary>
		/// Gets the moniker to target.
		/// </summary>
		/// <param name="sourceContext">The source context.</param>
		/// <returns></returns>
		IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IBoundedGeometric>(sourceContext);
		}

		/// <summary>
		/// Gets the moniker.
		/// </summary>
		/// <value>
		/// The moniker.
		/// </value>
		IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker
		{
			get
			{
				return this.GetMoniker<IBoundedGeometric>(this.Context);
			}
		}

		/// <summary>
		/// Tries to get bounded geometry.
		/// </summary>
		/// <param name="boundedGeometry">The geometry.</param>
		/// <returns></returns>
		public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedGeometry)
		{
			boundedGeometry = this.Geometry;
			// Geometry always constructs an object, so this returns true.
			return (boundedGeometry != null);
		}

		/// <summary>
		/// Tries the get extreme point.
		/// </summary>
		/// <param name="dir1">The dir1.</param>
		/// <param name="dir2">The dir2.</param>
		/// <param name="dir3">The dir3.</param>
		/// <param name="extremePoint">The extreme point.</param>
		/// <returns></returns>
		public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
		{
			// The geometry is a single point, so it is the extreme point in every direction. The
			// directions do not affect the result.
			extremePoint = this.Point;
			return true;
		}

		/// <summary>
		/// Tries the get extreme point.
		/// </summary>
		/// <param name="dir1">The dir1.</param>
		/// <param name="dir2">The dir2.</param>
		/// <param name="dir3">The dir3.</param>
		/// <param name="modelerBehavior">The modeler behavior.</param>
		/// <param name="extremePoint">The extreme point.</param>
		/// <returns></returns>
		public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
		{
			// Same as the overload above; modeler behavior does not change a single-point result.
			extremePoint = this.Point;
			return true;
		}

		/// <summary>
		/// Projects the point.
		/// </summary>
		/// <param name="point">The point.</param>
		/// <returns></returns>
		public Point3D ProjectPoint(Point3D point)
		{
			// Every input projects onto this one point.
			return this.Point;
		}

		/// <summary>
		/// Determines whether This instance contains point.
		/// </summary>
		/// <param name="point">The point.</param>
		/// <returns>
		///   <c>true</c> if [contains point] [the specified point]; otherwise, <c>false</c>.
		/// </returns>
		public bool ContainsPoint(Point3D point)
		{
			// Containment is exactly what Point3D's == operator treats as equal.
			return this.Point == point;
		}
		#endregion

		#region ICurvePointOcc implementation
		/// <summary>
		/// Gets the original.
		/// </summary>
		/// <value>
		/// The original.
		/// </value>
		IBoundedGeometric IBoundedGeometricOcc.Original
		{
			get { return this.Original; }
		}

		/// <summary>
		/// Gets the master.
		/// </summary>
		/// <value>
		/// The master.
		/// </value>
		IBoundedGeometric IBoundedGeometricOcc.Master
		{
			get { return this.Master; }
		}

		/// <summary>
		/// Gets the original.
		/// </summary>
		/// <value>
		/// The original.
		/// </value>
		IGeometric IGeometricOcc.Original
		{
			get { return this.Original; }
		}

		/// <summary>
		/// Gets the master.
		/// </summary>
		/// <value>
		/// The master.
		/// </value>
		IGeometric IGeometricOcc.Master
		{
			get { return this.Master; }
		}

		/// <summary>
		/// Gets the original.
		/// </summary>
		/// <value>
		/// The original.
		/// </value>
		ISegmentPoint ISegmentPointOcc.Original
		{
			get { return this.Original; }
		}

		/// <summary>
		/// Gets the master.
		/// </summary>
		/// <value>
		/// The master.
		/// </value>
		ISegmentPoint ISegmentPointOcc.Master
		{
			get { return this.Master; }
		}

		/// <summary>
		/// Gets the original.
		/// </summary>
		/// <value>
		/// The original.
		/// </value>
		ISegmentPoint IOccurrence<ISegmentPoint>.Original
		{
			get { return this.Original; }
		}

		/// <summary>
		/// Gets the master.
		/// </summary>
		/// <value>
		/// The master.
		/// </value>
		ISegmentPoint IOccurrence<ISegmentPoint>.Master
		{
			get { return this.Master; }
		}

		/// <summary>
		/// Gets the original.
		/// </summary>
		/// <value>
		/// The original.
		/// </value>
		IBoundedGeometric IOccurrence<IBoundedGeometric>.Original
		{
			get { return this.Original; }
		}

		/// <summary>
		/// Gets the master.
		/// </summary>
		/// <value>
		/// The master.
		/// </value>
		IBoundedGeometric IOccurrence<IBoundedGeometric>.Master
		{
			get { return this.Master; }
		}

		/// <summary>
		/// Gets the original.
		/// </summary>
		/// <value>
		/// The original.
		/// </value>
		IGeometric IOccurrence<IGeometric>.Original
		{
			get { return this.Original; }
		}

		/// <summary>
		/// Gets the master.
		/// </summary>
		/// <value>
		/// The master.
		/// </value>
		IGeometric IOccurrence<IGeometric>.Master
		{
			get { return this.Master; }
		}

		IHasColor IHasLinkedColor.ColorDeterminant
		{
			// Takes the colour determinant of the original and maps it into this occurrence's
			// instance, so colour is reported from the matching occurrence. The casts require the
			// original to implement IHasLinkedColor, its determinant to be an IEvaluation, and the
			// mapped occurrence to implement IHasColor. Any other type throws
			// InvalidCastException.
			get { return (IHasColor)this.GetOccurrence<IEvaluation>((IEvaluation)((IHasLinkedColor)this.Original).ColorDeterminant); }
		}

		bool IHasLinkedColor.SetColorOnDeterminant
		{
			// The setting comes from the master, while the determinant above comes from the
			// original.
			get { return ((IHasLinkedColor)this.Master).SetColorOnDeterminant; }
		}
		#endregion ICurvePointOcc implementation
	}
}

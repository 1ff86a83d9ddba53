/*
 * Presents a fixed line with an axis type as a read-only datum line under a parent evaluation.
 * Geometry queries return the stored line. Deletion state and moniker identity both come from the
 * parent, and GetMoniker adds the line and axis type to the parent's moniker. The explicit
 * IHasLayer members return fixed defaults and ignore writes, while most editing members throw
 * ErrorNotSupported. CreateOccurrence wraps the datum for one instance.
 */
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
	public class ImplicitDatumLine : ImplicitEvaluationBase, IImplicitDatumLine, IHasMasterVisibility
	{
		/// <summary>
		/// Must implement IDeleteStateProvider for IsDeleted and IHasMoniker&lt;IEvaluation&gt; for
		/// GetMoniker; both members cast it without checking.
		/// </summary>
		private readonly IEvaluation parent;
		private readonly ILine line;
		private readonly AxisType axisType;

		public ImplicitDatumLine(IEvaluation parent, ILine line, AxisType axisType)
		{
			this.parent = parent;
			this.line = line;
			this.axisType = axisType;
		}

		public ILine Line => line;

		public AxisType AxisType
		{
			get => axisType;
			set => throw ErrorNotSupported;
		}

		public bool IsLocked
		{
			get => throw ErrorNotSupported;
			set => throw ErrorNotSupported;
		}

		public ILineStyle LineStyle
		{
			get => throw ErrorNotSupported;
			set => throw ErrorNotSupported;
		}

		public LineWeight LineWeight
		{
			get => throw ErrorNotSupported;
			set => throw ErrorNotSupported;
		}

		/// <summary>
		/// A new empty list is built on every read, so anything a caller adds to it is not kept.
		/// </summary>
		public System.Collections.Generic.ICollection<IEvaluation> PinReferences => new System.Collections.Generic.List<IEvaluation>();

		public bool Pinned
		{
			get => false;
			set => throw ErrorNotSupported;
		}

		public bool IsCoincidentWithPinReferences => throw ErrorNotSupported;

		public IGenericCurveProxy CurveProxy(IDatum datum)
		{
			throw ErrorNotSupported;
		}

		public System.Collections.Generic.IList<IGenericCurveProxy> CurveProxies => throw ErrorNotSupported;

		/// <summary>
		/// Built from the stored line on each read, so each caller gets its own trimmed curve.
		/// </summary>
		public ITrimmedCurve ProxyTrimmedCurve => TrimmedCurve.Create(line);

		IMoniker<IHasCurveProxy> IHasCurveProxy.Moniker => throw ErrorNotSupported;

		IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.GetTargetMoniker(IEvalContext sourceContext)
		{
			throw ErrorNotSupported;
		}

		IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.Moniker => throw ErrorNotSupported;

		IMoniker<IDatumLine> IDatumLine.Moniker => throw ErrorNotSupported;

		public bool IsDeleted
		{
			get
			{
				// The line is deleted exactly when its parent is; it has no deletion state of its
				// own.
				if (((IDeleteStateProvider)parent).IsDeleted)
					return true;

				return false;
			}
		}

		public bool IsLayerReadOnly => true;

		/// <summary>
		/// These explicit IHasLayer members return defaults and ignore writes, while the public
		/// IsLocked, LineStyle and LineWeight throw, so the result depends on the interface a
		/// caller goes through.
		/// </summary>
		ILayer IHasLayer.Layer
		{
			get => null;
			set { }
		}

		bool IHasLayer.IsLocked
		{
			get => false;
			set { }
		}

		ILineStyle IHasLayer.LineStyle
		{
			get => null;
			set { }
		}

		LineWeight IHasLayer.LineWeight
		{
			get => LineWeight.None;
			set { }
		}

		bool? IHasMasterVisibility.MasterOverrideVisibility => true;

		/// <summary>
		/// Uses the object's own Context; because GetMoniker ignores its context argument, the
		/// result is the same as from GetTargetMoniker with any context.
		/// </summary>
		IMoniker<IDatumLine> IHasMoniker<IDatumLine>.Moniker => GetMoniker<IDatumLine>(Context);

		IMoniker<IDatumLine> IDatumLine.GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IDatumLine>(sourceContext);
		}

		IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IGeometric>(sourceContext);
		}

		IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker => GetMoniker<IGeometric>(Context);

		IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IGeometric>(sourceContext);
		}

		IMoniker<IGeometric> IGeometric.Moniker => GetMoniker<IGeometric>(Context);

		public bool TryGetGeometry(out IGeometry geometry)
		{
			geometry = Line;
			// False only when the wrapped line is null.
			return geometry != null;
		}

		public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
		{
			// Returns null when the line is not a TGeometry.
			return Line as TGeometry;
		}

		public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
		{
			return Line is TGeometry;
		}

		public bool IsReversed => false;

		public IDatumLineDef Definition => null;

		public override IEvaluation Parent
		{
			get => parent;
			set => throw ErrorNotSupported;
		}

		/// <summary>
		/// The box holds the line's origin only, placed by the given transform. Line must implement
		/// IHasOrigin.
		/// </summary>
		public Box GetBoundingBox(Matrix transf)
		{
			return new Box(transf * ((IHasOrigin)Line).Origin);
		}

		public void Scale(NonUniformScale scale)
		{
			throw ErrorNotSupported;
		}

		public void Transform(Matrix transform)
		{
			throw ErrorNotSupported;
		}

		TGeometry IGeometric.GetGeometry<TGeometry>()
		{
			return Line as TGeometry;
		}

		IMoniker<IDatumLine> IHasMoniker<IDatumLine>.GetTargetMoniker(IEvalContext sourceContext)
		{
			throw ErrorNotSupported;
		}

		bool IGeometric.IsGeometry<TGeometry>()
		{
			throw ErrorNotSupported;
		}

		protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
		{
			// sourceContext is not used: two datum lines with the same parent moniker, line and
			// axis type get monikers built from the same three values.
			return new ImplicitDatumLineMoniker<TEvaluation>(((IHasMoniker<IEvaluation>)parent).Moniker, Line, AxisType);
		}

		public override IOccurrence CreateOccurrence(IInstance instance)
		{
			// The instance must be an ITransformInstance, or the cast throws InvalidCastException.
			return new ImplicitDatumLineOcc((ITransformInstance)instance, this);
		}
	}
}

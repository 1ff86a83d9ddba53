/*
 * Presents a single fixed point as a read-only datum point under a parent evaluation. Each
 * geometric query answers with the point itself or with a new PointGeometryCurve around it.
 * Extreme points, projection and the frame all return that point whatever the directions or
 * arguments passed. Deletion state comes from the parent. Every Moniker member goes through
 * GetMoniker, which adds the point to the parent's moniker, and ImplicitDatumPointMoniker.Resolve
 * turns that back into a new ImplicitDatumPoint.
 */
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
	public class ImplicitDatumPoint : ImplicitEvaluationBase, IImplicitDatumPoint, IHasMasterVisibility
	{
		/// <summary>
		/// Must implement IDeleteStateProvider and IHasMoniker&lt;IEvaluation&gt;; IsDeleted and
		/// GetMoniker cast it without checking.
		/// </summary>
		private readonly IEvaluation parent;
		private readonly Point3D point;

		public ImplicitDatumPoint(IEvaluation parent, Point3D point)
		{
			this.parent = parent;
			this.point = point;
		}

		public override IEvaluation Parent
		{
			get => parent;
			set => throw ErrorNotSupported;
		}

		public Point3D Point => point;

		public IPinReferenceInfo PinReferenceInfo => throw ErrorNotSupported;

		public bool IsReversed => false;

		/// <summary>
		/// A new empty list is built on every read, so additions are lost.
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
			// Returns null rather than throwing, so callers must handle a null proxy here and from
			// CurveProxies.
			return null;
		}

		public System.Collections.Generic.IList<IGenericCurveProxy> CurveProxies => null;

		/// <summary>
		/// Wraps the point in a PointGeometryCurve so that it can stand where a trimmed curve is
		/// expected.
		/// </summary>
		public ITrimmedCurve ProxyTrimmedCurve => TrimmedCurve.Create(new PointGeometryCurve(point));

		IMoniker<IHasCurveProxy> IHasCurveProxy.Moniker => throw ErrorNotSupported;

		IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.GetTargetMoniker(IEvalContext sourceContext)
		{
			throw ErrorNotSupported;
		}

		IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.Moniker => throw ErrorNotSupported;

		public bool IsDeleted
		{
			get
			{
				// Follows the parent's deletion state only.
				if (((IDeleteStateProvider)parent).IsDeleted)
					return true;

				return false;
			}
		}

		public bool IsLayerReadOnly => true;

		/// <summary>
		/// The getter always returns null and the setter discards its value.
		/// </summary>
		ILayer IHasLayer.Layer
		{
			get => null;
			set { }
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

		public bool CanSuppress => throw ErrorNotSupported;

		bool? IHasMasterVisibility.MasterOverrideVisibility => true;

		/// <summary>
		/// Each Moniker getter builds a new moniker in the object's own Context, while every
		/// GetTargetMoniker overload in this class throws.
		/// </summary>
		IMoniker<IDatumPoint> IDatumPoint.Moniker => GetMoniker<IDatumPoint>(Context);

		IMoniker<IGeometric> IGeometric.Moniker => GetMoniker<IGeometric>(Context);

		IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker => GetMoniker<IGeometric>(Context);

		IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker => GetMoniker<IBoundedGeometric>(Context);

		IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker => GetMoniker<IBoundedGeometric>(Context);

		IMoniker<IDatumPoint> IHasMoniker<IDatumPoint>.Moniker => GetMoniker<IDatumPoint>(Context);

		IDatumPointDef IDatumPoint.Definition => throw ErrorNotSupported;

		public bool ContainsPoint(Point3D point)
		{
			// The parameter hides the field of the same name, so Point, the property, is what
			// refers to the stored point.
			return point == Point;
		}

		public override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new ImplicitDatumPointOcc((ITransformInstance)instance, this);
		}

		public Box GetBoundingBox(Matrix matrix)
		{
			// The identity case skips the multiplication; both branches give a box around one
			// point.
			if (matrix.IsIdentity)
				return new Box(Point);

			return new Box(matrix * Point);
		}

		/// <summary>
		/// Returns the datum point, whatever the argument.
		/// </summary>
		public Point3D ProjectPoint(Point3D point)
		{
			return Point;
		}

		public void Scale(NonUniformScale scale)
		{
			throw ErrorNotSupported;
		}

		public void Transform(Matrix transform)
		{
			throw ErrorNotSupported;
		}

		public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedGeom)
		{
			boundedGeom = new PointGeometryCurve(Point);
			return true;
		}

		public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
		{
			// A point is its own extreme in every direction, so the three directions are ignored.
			extremePoint = point;
			return true;
		}

		public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
		{
			// modelerBehavior is ignored as well, so both overloads give the same point.
			extremePoint = point;
			return true;
		}

		public bool TryGetFrame(out IFrame frame)
		{
			// The frame sits at the point with the global X and Y directions, whatever the
			// parent's orientation.
			frame = new Frame(point, Direction.DirX, Direction.DirY);
			return true;
		}

		public bool TryGetGeometry(out IGeometry geometry)
		{
			// Always succeeds and builds a new curve on each call.
			geometry = new PointGeometryCurve(point);
			return true;
		}

		protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
		{
			// sourceContext is not used; the moniker comes only from the parent's moniker and the
			// point.
			return new ImplicitDatumPointMoniker<TEvaluation>(((IHasMoniker<IEvaluation>)parent).Moniker, Point);
		}

		TGeometry IGeometric.GetGeometry<TGeometry>()
		{
			// Returns null when TGeometry cannot hold a PointGeometryCurve.
			return new PointGeometryCurve(point) as TGeometry;
		}

		IMoniker<IDatumPoint> IDatumPoint.GetTargetMoniker(IEvalContext sourceContext)
		{
			throw ErrorNotSupported;
		}

		IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
		{
			throw ErrorNotSupported;
		}

		IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
		{
			throw ErrorNotSupported;
		}

		IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
		{
			throw ErrorNotSupported;
		}

		IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
		{
			throw ErrorNotSupported;
		}

		IMoniker<IDatumPoint> IHasMoniker<IDatumPoint>.GetTargetMoniker(IEvalContext sourceContext)
		{
			throw ErrorNotSupported;
		}

		/// <summary>
		/// Any type that can hold a PointGeometryCurve matches, like the cast in GetGeometry.
		/// </summary>
		bool IGeometric.IsGeometry<TGeometry>()
		{
			return typeof(TGeometry).IsAssignableFrom(typeof(PointGeometryCurve));
		}
	}
}

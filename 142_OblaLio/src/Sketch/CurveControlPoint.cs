/*
 * Represents the control point at a given index of a sketch curve's spline as an implicit
 * evaluation, together with a serializable moniker that finds it again. The moniker stores the
 * parent curve's moniker and the index, and resolves by asking the parent curve for
 * GetControlPoint(index). The evaluation reads its position from the parent's trimmed-curve spline
 * on each access. It answers the moniker requests of every interface it implements by building a
 * new moniker typed for the requested evaluation.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio.Sketch {
	[Serializable]
	class CurveControlPointMoniker<TEvaluation> : ImplicitEvalMonikerBase<ISketchCurve, int, TEvaluation>
		where TEvaluation : class, IEvaluation {
		public CurveControlPointMoniker() {
		}

		public CurveControlPointMoniker(ICurveControlPoint eval)
			: base(eval) {
		}

		public CurveControlPointMoniker(IMoniker<ISketchCurve> parentMoniker, int index)
			: base(parentMoniker, index) {
		}

		/// <summary>
		/// The point can be resolved directly exactly when its parent curve can, since it is
		/// reached only through the parent.
		/// </summary>
		public override bool IsDirectlyResolvable(IDocument doc, IDefinition def) =>
			ParentMoniker.IsDirectlyResolvable(doc, def);

		/// <summary>
		/// Keeps the same parent moniker and index, so the converted moniker finds the same control
		/// point but is typed as TOtherEvaluation.
		/// </summary>
		public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>() {
			return new CurveControlPointMoniker<TOtherEvaluation>(ParentMoniker, Index);
		}

		protected override IEvaluation GetObjectFromParent(ISketchCurve parent, int index) =>
			parent.GetControlPoint(index);
	}

	class CurveControlPoint : ImplicitEvaluation<ICurveControlPoint>, ICurveControlPoint {
		readonly int index;

		public CurveControlPoint(ISketchCurve parent, int index)
			: base(parent) {
			this.index = index;
		}

		protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext) =>
			new CurveControlPointMoniker<TEvaluation>(this);

		public sealed override IOccurrence CreateOccurrence(IInstance instance) =>
			new CurveControlPointOcc((ITransformInstance) instance, this);

		public Point3D Point {
			get {
				// The position is read from the spline on every call instead of being stored; an
				// InvalidOperationException is thrown when the parent's trimmed curve has no
				// spline geometry.
				var spline = this.Parent.TrimmedCurve.GetGeometry<ISpline>();
				if(spline is null)
					throw new InvalidOperationException();
				return spline.GetControlPoint(index).Position;
			}
		}

		public IMoniker<ICurveControlPoint> Moniker => GetMoniker<ICurveControlPoint>(Context);

		IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext) =>
			GetMoniker<IGeometric>(sourceContext);

		public override void Delete() {
		}

		public bool IsReversed => false;

		/// <summary>
		/// Returns true on every call, wrapping the current Point in a new PointGeometryCurve, but
		/// reading Point can still throw when the parent has no spline.
		/// </summary>
		public bool TryGetGeometry(out IGeometry geometry) {
			geometry = new PointGeometryCurve(Point);
			return true;
		}

		/// <summary>
		/// Yields null when the point geometry is not a TGeometry.
		/// </summary>
		public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry =>
			this.TryGetGeometry(out IGeometry geometry) ? geometry as TGeometry : default;

		public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry =>
			this.TryGetGeometry(out IGeometry geometry) && geometry is TGeometry;

		IMoniker<IGeometric> IGeometric.Moniker => GetMoniker<IGeometric>(Context);

		IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext) =>
			GetMoniker<IGeometric>(sourceContext);

		IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker => GetMoniker<IGeometric>(Context);

		public IMoniker<ICurveControlPoint> GetTargetMoniker(IEvalContext sourceContext) =>
			GetMoniker<ICurveControlPoint>(sourceContext);

		public int Index => index;

		public ISketchCurve Parent => (ISketchCurve) base.Parent;

		IMoniker<IControlPoint> IControlPoint.Moniker => GetMoniker<IControlPoint>(Context);

		IMoniker<ICurveControlPoint> IHasMoniker<ICurveControlPoint>.GetTargetMoniker(IEvalContext sourceContext) =>
			GetTargetMoniker(sourceContext);

		IMoniker<ICurveControlPoint> IHasMoniker<ICurveControlPoint>.Moniker => Moniker;

		IMoniker<IControlPoint> IControlPoint.GetTargetMoniker(IEvalContext sourceContext) =>
			GetMoniker<IControlPoint>(sourceContext);

		IMoniker<IControlPoint> IHasMoniker<IControlPoint>.Moniker => GetMoniker<IControlPoint>(Context);

		IMoniker<IControlPoint> IHasMoniker<IControlPoint>.GetTargetMoniker(IEvalContext sourceContext) =>
			GetMoniker<IControlPoint>(sourceContext);

		public int ImplicitEvalIndex => index;

		IComparable IHasImplicitEvalIndex.ImplicitEvalIndex => ImplicitEvalIndex;
	}
}

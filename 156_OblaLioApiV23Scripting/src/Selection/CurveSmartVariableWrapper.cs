/*
 * Presents a script smart variable as a trimmed curve for scripting. Every member resolves Curve,
 * the first selected item that carries a trimmed curve, and delegates to its Shape. The edge,
 * ellipse and helix wrappers derive from this class and share the same lookup.
 */
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Private;
using OblaLio.Api.V23.Private.Extensions;
using OblaLio.Api.V23.Scripting.Extensions;
using OblaLio.Api.V23.Unsupported;
using System;
using System.Linq;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public class CurveSmartVariableWrapper : SelectionSmartVariableWrapper, ICurveItem
    {
        internal CurveSmartVariableWrapper(IScriptSmartVariable smartVariable) : base(smartVariable)
        {
        }

        /// <summary>
        /// Recomputed on each access. When no item has a trimmed curve this is null, and every
        /// member below then throws NullReferenceException.
        /// </summary>
        public IHasTrimmedCurve Curve { get => this.Items.OfType<IHasTrimmedCurve>().FirstOrDefault(); }
        public ITrimmedCurve Shape { get => Curve.Shape; }
        public double Length { get => Curve.Shape.Length; }
        public Interval Bounds { get => Curve.Shape.Bounds; }

        public Point StartPoint { get => Curve.Shape.StartPoint; }

        public Point EndPoint { get => Curve.Shape.EndPoint; }

        public bool ContainsPoint(Point point)
        {
            return Curve.Shape.ContainsPoint(point);
        }

        public bool ContainsParam(double param)
        {
            return Curve.Shape.Bounds.Contains(param);
        }

        public bool IsCoincident(ITrimmedCurve curve)
        {
            return Curve.Shape.IsCoincident(curve);
        }

        public ITrimmedCurve ProjectToPlane(Plane plane)
        {
            return Curve.Shape.ProjectToPlane(plane);
        }

        /// <summary>
        /// Evaluates the underlying untrimmed Geometry at the raw parameter t, whereas
        /// EvalProportion works on the trimmed shape with a proportion.
        /// </summary>
        public CurveEvaluation Evaluate(double t)
        {
            return this.Curve.Shape.Geometry.Evaluate(t);
        }

        public CurveEvaluation EvalProportion(double proportion)
        {
            return Curve.Shape.EvalProportion(proportion);
        }

        public IDocObject Object { get => this.Curve as IDocObject; }
    }
}

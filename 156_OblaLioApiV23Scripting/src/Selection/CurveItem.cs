using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Represents a trimmed curve selection item.
	/// </summary>
	public class CurveItem : Selection, ICurveItem
	{
		public CurveItem(IHasTrimmedCurve curve) : base(new List<IDocObject>() { curve })
		{
			Curve = curve;
		}

		/// <summary>
		/// The underlying object.
		/// </summary>
		public IHasTrimmedCurve Curve { get; }

		/// <summary>
		/// The geometric shape of the trimmed curve.
		/// </summary>
		public ITrimmedCurve Shape => Curve.Shape;

		/// <summary>
		/// Gets the length of the curve measured along the curve.
		/// </summary>
		public double Length => Curve.Shape.Length;

		/// <summary>
		/// Gets the trim bounds of the curve with respect to the underlying curve geometry.
		/// </summary>
		public Interval Bounds => Curve.Shape.Bounds;

		/// <summary>
		/// Gets the start point of the curve.
		/// </summary>
		public Point StartPoint => Curve.Shape.StartPoint;

		/// <summary>
		/// Gets the end point of the curve.
		/// </summary>
		public Point EndPoint => Curve.Shape.EndPoint;

		/// <summary>
		/// Tests if the curve contains the given point.
		/// </summary>
		/// <param name="point">The point to test</param>
		/// <returns>Returns true if the curve contains the point, false otherwise</returns>
		public bool ContainsPoint(Point point) => ((ISpatial)Curve.Shape).ContainsPoint(point);

		/// <summary>
		/// Tests if the curve contains the position on the underlying underlying geometry curve that corresponds to the given parameter.
		/// </summary>
		/// <param name="param">The parameter to test</param>
		/// <returns>Returns true if the curve contains the parameter, false otherwise</returns>
		public bool ContainsParam(double param) => Curve.Shape.Bounds.Contains(param);

		/// <summary>
		/// Tests if this curve is coincident with the given curve.
		/// </summary>
		/// <param name="curve">The curve to test</param>
		/// <returns>Returns true if the curves are coincident, false otherwise</returns>
		public bool IsCoincident(ITrimmedCurve curve) => Curve.Shape.IsCoincident(curve);

		/// <summary>
		/// Projects the curve onto a plane.
		/// </summary>
		/// <param name="plane">The plane onto which the curve is projected</param>
		/// <returns>Returns the projected curve</returns>
		public ITrimmedCurve ProjectToPlane(Plane plane) => Curve.Shape.ProjectToPlane(plane);

		/// <summary>
		/// Evaluates the curve at the given parameter.
		/// </summary>
		/// <param name="t">The parameter at which to evaluate the curve</param>
		/// <returns>A curve evaluation object describing the position, first derivative and second derivatives of the curve at the given parameter</returns>
		public CurveEvaluation Evaluate(double t) => Curve.Shape.Geometry.Evaluate(t);

		/// <summary>
		/// Evaluates the curve at the given proportional position along the curve.
		/// </summary>
		/// <param name="proportion">The proportional position along the trimmed curve at which to evaluate [0.0 - 1.0]</param>
		/// <returns>Returns the evaluation of the curve at the given proportional position</returns>
		public CurveEvaluation EvalProportion(double proportion) => Private.Extensions.TrimmedCurveMethods.EvalProportion(Curve.Shape, proportion);

		public IDocObject Object => Curve;
	}
}

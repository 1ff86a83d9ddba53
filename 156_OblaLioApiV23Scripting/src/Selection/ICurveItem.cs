using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Unsupported;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Represents a curve.
	/// </summary>
	public interface ICurveItem : ISelectionItem
	{
		/// <summary>
		/// Represents a geometric shape that has a trimmed curve derived from this curve.
		/// Throws an exception if the underlying shape is inaccessible due to hidden/invisible selection items.
		/// </summary>
		IHasTrimmedCurve Curve { get; }

		/// <summary>
		/// Represents a trimmed curve derived from this curve.
		/// Throws an exception if the underlying shape is inaccessible due to hidden/invisible selection items.
		/// </summary>
		ITrimmedCurve Shape { get; }

		/// <summary>
		/// Represents the length of this curve.
		/// Throws an exception if the underlying shape is inaccessible due to hidden/invisible selection items.
		/// </summary>
		double Length { get; }

		/// <summary>
		/// Represents the bounds of this curve.
		/// Throws an exception if the underlying shape is inaccessible due to hidden/invisible selection items.
		/// </summary>
		Interval Bounds { get; }

		/// <summary>
		/// Represents the start point of this curve.
		/// Throws an exception if the underlying shape is inaccessible due to hidden/invisible selection items.
		/// </summary>
		Point StartPoint { get; }

		/// <summary>
		/// Represents the end point of this curve.
		/// Throws an exception if the underlying shape is inaccessible due to hidden/invisible selection items.
		/// </summary>
		Point EndPoint { get; }

		/// <summary>
		/// Tests whether the curve contains a given point.
		/// This will test only the equation of the curve, if the curve is trimmed there is no trim test performed.
		/// Throws an exception if the underlying shape is inaccessible due to hidden/invisible selection items.
		/// </summary>
		/// <param name="point">The point to test.</param>
		/// <returns>Whether the point is in the infinite extension of the curve.</returns>
		bool ContainsPoint(Point point);

		/// <summary>
		/// Tests whether a value used to query an infinite parameterization contains
		/// the parameterization that makes up the curve.  For example, the infinite
		/// parameteriztaion of a line includes this parameter for all values, the infinite
		/// parameterization of a circle includes the angle, for all values between
		/// 0 and 2*PI.
		/// Throws an exception if the underlying shape is inaccessible due to hidden/invisible selection items.
		/// </summary>
		/// <param name="param">The parameter to test.</param>
		/// <returns>Whether the value used to query the infinite parameterization contains this parameter.</returns>
		bool ContainsParam(double param);

		/// <summary>
		/// Tests whether this curve and a given curve are reciprocally coincident.
		/// Throws an exception if the underlying shape is inaccessible due to hidden/invisible selection items.
		/// </summary>
		/// <param name="curve">The curve to test for coincidence.</param>
		/// <returns>Whether the curves are reciprocally coincident.</returns>
		bool IsCoincident(ITrimmedCurve curve);

		/// <summary>
		/// Projects this curve onto a plane so as to produce a new planar curve.  Like all plane-based
		/// operations, this plane operates only along its own X-Y axes.
		/// Throws an exception if the underlying shape is inaccessible due to hidden/invisible selection items.
		/// </summary>
		/// <param name="plane">The plane onto which to orthographically project the curve.</param>
		/// <returns>The projected curve.</returns>
		ITrimmedCurve ProjectToPlane(Plane plane);

		/// <summary>
		/// Evaluates "t" on this curve.
		/// </summary>
		/// <param name="t">The parameter at which to perform the evaluation.</param>
		/// <returns>The evaluation of this curve at the given parameter.</returns>
		CurveEvaluation Evaluate(double t);

		/// <summary>
		/// Evaluates this curve at a given proportion between 0.0 and 1.0.
		/// </summary>
		/// <param name="proportion">The proportion at which to evaluate this curve.</param>
		/// <returns>The evaluation of the curve.</returns>
		CurveEvaluation EvalProportion(double proportion);
	}
}

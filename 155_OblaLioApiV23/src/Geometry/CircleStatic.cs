using OblaLio.Api.V23.Geometry;
using OblaLio.Geometry;
using ScriptFoundation.Source;
using Circle = OblaLio.Api.V23.Geometry.Circle;
using Point = OblaLio.Api.V23.Geometry.Point;

namespace OblaLio.Api.V23.Geometry
{
	/// <summary>
	/// Provides methods for creating new objects of type Circle.
	/// </summary>
	internal class CircleStatic : RemoteStatic
	{
		/// <summary>
		/// Create a circle with a radius.
		/// </summary>
		/// <param name="frame" referTo="Geometry.Frame">Define the starting position and coordinate system of the arc. The X direction is where the angular component is 0</param>
		/// <param name="radius">Radius</param>
		/// <returns>new Circle</returns>
		public Circle Create(Frame frame, double radius)
		{
			// The radius is checked before any remote work is queued, so bad input fails on the
			// calling thread.
			Argument.LengthIsPositive("radius", radius);

			// Unwrapping and construction happen inside the lambda, so they run wherever
			// RemoteObject.Result executes it.
			return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
			{
				var unwrappedFrame = Frame.Unwrap("frame", frame);
				// Only the frame's origin, X direction and Y direction are used. Parameter 0 lies
				// along DirX, and Y sets the direction in which the angle increases.
				return Circle.Wrap(new global::OblaLio.Geometry.Circle(unwrappedFrame.Origin, unwrappedFrame.DirX, unwrappedFrame.DirY, radius));
			});
		}

		/// <summary>
		/// Creates a circle that is tangent to three given curves.
		/// </summary>
		/// <param name="tangent1">First parameter and curve</param>
		/// <param name="tangent2">Second parameter and curve</param>
		/// <param name="tangent3">Third parameter and curve</param>
		/// <param name="plane">Returned circle will lay in this plane</param>
		/// <returns>new Circle</returns>
		public Circle CreateTangentToThree(Plane plane, CurveParam tangent1, CurveParam tangent2, CurveParam tangent3)
		{
			return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
			{
				// The CurveParam parameters are passed unchanged into the shared three-entity
				// solver.
				return CreateTangent(Plane.Unwrap("plane", plane), Curve.Unwrap("tangent1", tangent1.Curve), tangent1.Param, Curve.Unwrap("tangent2", tangent2.Curve), tangent2.Param, Curve.Unwrap("tangent3", tangent3.Curve), tangent3.Param);
			});
		}

		/// <summary>
		/// Creates a circle that is tangent to two given curves and passes through a given point
		/// </summary>
		/// <param name="tangent1">First parameter and curve</param>
		/// <param name="tangent2">Second parameter and curve</param>
		/// <param name="thruPoint">Thru point</param>
		/// <param name="plane">Returned circle will lay in this plane</param>
		/// <returns>new Circle</returns>
		public Circle CreateTangentToTwo(Plane plane, CurveParam tangent1, CurveParam tangent2, Point thruPoint)
		{
			return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
			{
				// A through point becomes a PointGeometryCurve at parameter 0, so one three-entity
				// solver handles points and curves alike.
				return CreateTangent(Plane.Unwrap("plane", plane), Curve.Unwrap("tangent1", tangent1.Curve), tangent1.Param, Curve.Unwrap("tangent2", tangent2.Curve), tangent2.Param, new PointGeometryCurve(Point.Unwrap("thruPoint", thruPoint)), 0 );
			});
		}

		/// <summary>
		/// Creates a circle that is tangent to a given curve and passes through two points
		/// </summary>
		/// <param name="tangent">Parameter and curve</param>
		/// <param name="thruPoint1">First point</param>
		/// <param name="thruPoint2">Second point</param>
		/// <param name="plane">Returned circle will lay in this plane</param>
		/// <returns>new Circle</returns>
		public Circle CreateTangentToOne(Plane plane, CurveParam tangent, Point thruPoint1, Point thruPoint2)
		{
			return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
			{
				// Both through points are point curves at parameter 0. Only the first entry is a
				// real tangent curve.
				return CreateTangent(Plane.Unwrap("plane", plane), Curve.Unwrap("tangent", tangent.Curve), tangent.Param, new PointGeometryCurve(Point.Unwrap("thruPoint1", thruPoint1)), 0, new PointGeometryCurve(Point.Unwrap("thruPoint2", thruPoint2)), 0 );
			});
		}

		/// <summary>
		/// Create a circle through three points.
		/// </summary>
		/// <param name="thruPoint1">First point</param>
		/// <param name="thruPoint2">Second point</param>
		/// <param name="thruPoint3">Third point</param>
		/// <param name="plane">Returned circle will lay in this plane</param>
		/// <returns>new Circle</returns>
		public Circle CreateThroughPoints(Plane plane, Point thruPoint1, Point thruPoint2, Point thruPoint3)
		{
			return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
			{
				// All three entries are point curves, so the solver's tangency condition reduces
				// to passing through the points.
				return CreateTangent(Plane.Unwrap("plane", plane), new PointGeometryCurve(Point.Unwrap("thruPoint1", thruPoint1)), 0, new PointGeometryCurve(Point.Unwrap("thruPoint2", thruPoint2)), 0, new PointGeometryCurve(Point.Unwrap("thruPoint3", thruPoint3)), 0 );
			});
		}

		/// <summary>
		/// Each entity is wrapped in a TrimmedCurve and paired with its parameter as a ParamPoint,
		/// the form FilletHelper takes. Returns null when the solver finds no circle, rather than
		/// throwing.
		/// </summary>
		private static Circle CreateTangent(IPlane plane, ICurve curve1, double param1, ICurve curve2, double param2, ICurve curve3, double param3)
		{
			OblaLio.Geometry.ITrimmedCurve trimmedCurve1 = OblaLio.Geometry.TrimmedCurve.Create(curve1);
			OblaLio.Geometry.ITrimmedCurve trimmedCurve2 = OblaLio.Geometry.TrimmedCurve.Create(curve2);
			OblaLio.Geometry.ITrimmedCurve trimmedCurve3 = OblaLio.Geometry.TrimmedCurve.Create(curve3);

			ParamPoint tangent1 = new ParamPoint(trimmedCurve1, param1);
			ParamPoint tangent2 = new ParamPoint(trimmedCurve2, param2);
			ParamPoint tangent3 = new ParamPoint(trimmedCurve3, param3);
			OblaLio.Geometry.ITrimmedCurve result;
			if (!FilletHelper.ThreePointCircle(plane, tangent1, tangent2, tangent3, out result))
				return null;
			// The solver returns a trimmed curve. Only its circle geometry is kept, so any trim is
			// dropped.
			return Circle.Wrap(result.GetGeometry<OblaLio.Geometry.ICircle>());
		}


		/// <summary>
		/// Creates a circle that is tangent to two given curves with a given radius.
		/// </summary>
		/// <param name="tangent1">First parameter and curve</param>
		/// <param name="tangent2">Second parameter and curve</param>
		/// <param name="radius">Radius</param>
		/// <param name="plane">Returned circle will lay in this plane</param>
		/// <returns>new Circle</returns>
		public Circle CreateTangentToTwo(Plane plane, CurveParam tangent1, CurveParam tangent2, double radius)
		{
			return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
			{
				IPlane unwrappedPlane = Plane.Unwrap("plane", plane);
				OblaLio.Geometry.ITrimmedCurve tangentCurve1 = OblaLio.Geometry.TrimmedCurve.Create(Curve.Unwrap("tangent1", tangent1.Curve));
				OblaLio.Geometry.ITrimmedCurve tangentCurve2 = OblaLio.Geometry.TrimmedCurve.Create(Curve.Unwrap("tangent2", tangent2.Curve));
				// Each tangent curve is paired with its own parameter before the fillet is solved.
				ParamPoint tangentPoint1 = new ParamPoint(tangentCurve1, tangent1.Param);
				ParamPoint tangentPoint2 = new ParamPoint(tangentCurve2, tangent2.Param);
				OblaLio.Geometry.ITrimmedCurve result;
				// A failed fillet returns null to the caller instead of an exception.
				if (!FilletHelper.Fillet(unwrappedPlane, tangentPoint1, tangentPoint2, radius, out result, false))
					return null;
				return Circle.Wrap(result.GetGeometry<OblaLio.Geometry.ICircle>());
			});
		}

		/// <summary>
		/// Creates a circle that is tangent to a given curve, passes through one point, and has a given radius
		/// </summary>
		/// <param name="tangent">First parameter and curve</param>
		/// <param name="thruPoint">Thru point</param>
		/// <param name="radius">Radius</param>
		/// <param name="plane">Returned circle will lay in this plane</param>
		/// <returns>new Circle</returns>
		public Circle CreateTangentToOne(Plane plane, CurveParam tangent, Point thruPoint, double radius)
		{
			return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
			{
				IPlane unwrappedPlane = Plane.Unwrap("plane", plane);
				// Only the tangent is a curve. The through point and radius go to a different
				// ThreePointCircle overload.
				ParamPoint tangentPoint = new ParamPoint(OblaLio.Geometry.TrimmedCurve.Create(Curve.Unwrap("tangent", tangent.Curve)), tangent.Param);
				OblaLio.Geometry.ITrimmedCurve result;
				// Null is returned when no circle meets the tangent, point and radius together.
				if (!FilletHelper.ThreePointCircle(unwrappedPlane, tangentPoint, Point.Unwrap("thruPoint", thruPoint), radius, out result))
					return null;
				return Circle.Wrap(result.GetGeometry<OblaLio.Geometry.ICircle>());
			});
		}

		/// <summary>
		/// Creates a circle that is tangent to a given curve and passes through one point and it's center position along a curve
		/// </summary>
		/// <param name="tangent">First parameter and curve</param>
		/// <param name="center">Second parameter and curve</param>
		/// <param name="thruPoint">Thru point</param>
		/// <param name="plane">Returned circle will lay in this plane</param>
		/// <returns>new Circle</returns>
		public Circle CreateTangentToOne(Plane plane, CurveParam tangent, CurveParam center, Point thruPoint)
		{
			return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
			{
				IPlane unwrappedPlane = Plane.Unwrap("plane", plane);
				OblaLio.Geometry.ITrimmedCurve tangentCurve = OblaLio.Geometry.TrimmedCurve.Create(Curve.Unwrap("tangent", tangent.Curve));
				OblaLio.Geometry.ITrimmedCurve centerCurve = OblaLio.Geometry.TrimmedCurve.Create(Curve.Unwrap("center", center.Curve));
				ParamPoint tangentPoint = new ParamPoint(tangentCurve, tangent.Param);
				// The center curve's parameter is carried with it, in the same way as the
				// tangent's.
				ParamPoint centerPoint = new ParamPoint(centerCurve, center.Param);
				OblaLio.Geometry.ITrimmedCurve result;
				// Null is returned when the solver finds no circle for this tangent, through point
				// and center curve.
				if (!FilletHelper.ThreePointCircle(unwrappedPlane, tangentPoint, Point.Unwrap("thruPoint", thruPoint), centerPoint, out result))
					return null;
				return Circle.Wrap(result.GetGeometry<OblaLio.Geometry.ICircle>());
			});
		}
	}
}

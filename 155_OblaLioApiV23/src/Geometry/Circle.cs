using System.Collections.Generic;
using ScriptFoundation.Source;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Geometry
{
	/// <summary>
	/// Represents a circular curve in 3D.
	/// </summary>
	/// <remarks>
	/// <para>The underlying parametrization of a full circle curve goes from 0 to 2π radians. For an arc, the parameters correspond to the angles between the positive X axis and the
	/// curve's respective start and end points, where this axis is defined by the circle's <see cref="Frame"/>.</para>
	/// </remarks>
	[ScriptIntellisenseUsage(UsageFilter.Customization | UsageFilter.Script | UsageFilter.Share)]
	public class Circle : Curve, IHasFrame, IHasPlane, IHasAxis
	{
		/// <summary>
		/// Created on first use by the Static property and reused by every later factory call.
		/// </summary>
		private static CircleStatic factory;

		internal Circle(OblaLio.Geometry.ICircle subject)
			: base(subject)
		{
		}

		private OblaLio.Geometry.ICircle Subject
		{
			get { return Unwrap("this", this); }
		}

		internal static Circle Wrap(OblaLio.Geometry.ICircle subject)
		{
			// The cast expects Curve.Wrap to produce a Circle for an ICircle subject, which is
			// what the Creator below builds.
			return (Circle) Curve.Wrap(subject);
		}

		internal static ICollection<Circle> Wrap(ICollection<OblaLio.Geometry.ICircle> subjects)
		{
			return subjects.ToArray(w => Wrap(w));
		}

		internal static IList<Circle> Wrap(IList<OblaLio.Geometry.ICircle> subjects)
		{
			return subjects.ToArray(w => Wrap(w));
		}

		internal static OblaLio.Geometry.ICircle Unwrap(string argName, Circle wrapper)
		{
			// The cast to Curve selects the Curve overload. Without it, this call would resolve to
			// this same method and recurse forever.
			return (OblaLio.Geometry.ICircle) Curve.Unwrap(argName, (Curve) wrapper);
		}

		internal static ICollection<OblaLio.Geometry.ICircle> Unwrap(string argName, ICollection<Circle> wrappers)
		{
			return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
		}

		internal static IList<OblaLio.Geometry.ICircle> Unwrap(string argName, IList<Circle> wrappers)
		{
			return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
		}

		private static CircleStatic Static
		{
			get { return factory ?? (factory = SingleCall.Create<CircleStatic>()); }
		}

		/// <summary>
		/// Multiplies a circle by a transformation matrix.
		/// </summary>
		/// <param name="trans">Transformation matrix</param>
		/// <param name="circle">Circle to transform</param>
		public static Circle operator *(Matrix trans, Circle circle)
		{
			// A null circle yields null rather than an exception.
			if (circle != null)
			{
				return circle.CreateTransformedCopy(trans);
			}
			return null;
		}

		/// <summary>
		/// Creates a transformed copy of this object.
		/// </summary>
		/// <param name="trans">Transformation matrix</param>
		public Circle CreateTransformedCopy(Matrix trans)
		{
			// Returns a new circle. The current circle is left unchanged.
			return Wrap(Subject.CreateTransformedCopy(Matrix.Unwrap("trans", trans)));
		}

		/// <summary>
		/// Create a Circle with a radius.
		/// </summary>
		/// <param name="frame">The angular 0 position is the X axis of the frame and the angular component increases with positive rotation about the Z axis of the frame.</param>
		/// <param name="radius">Radius</param>
		/// <returns>new Circle</returns>
		public static Circle Create(Frame frame, double radius)
		{
			// All creation methods delegate to the remote factory, which validates and builds the
			// geometry.
			return Static.Create(frame, radius);
		}

		/// <summary>
		/// Create a Circle through three points
		/// </summary>
		/// <param name="thruPoint1">First point</param>
		/// <param name="thruPoint2">Second point</param>
		/// <param name="thruPoint3">Third point</param>
		/// <param name="plane">Returned circle will lay in this plane</param>
		/// <returns>new Circle</returns>
		public static Circle CreateThroughPoints(Plane plane, Point thruPoint1, Point thruPoint2, Point thruPoint3)
		{
			// The three points are handed to the same tangent solver that the curve overloads use,
			// as point curves.
			return Static.CreateThroughPoints(plane, thruPoint1, thruPoint2, thruPoint3);
		}

		/// <summary>
		/// Creates a Circle that is tangent to three other curves.
		/// </summary>
		/// <param name="tangent1">First parameter and curve object</param>
		/// <param name="tangent2">Second parameter and curve object</param>
		/// <param name="tangent3">Third parameter and curve object</param>
		/// <param name="plane">Returned circle will lay in this plane</param>
		/// <returns>new Circle</returns>
		public static Circle CreateTangentToThree(Plane plane, CurveParam tangent1, CurveParam tangent2, CurveParam tangent3)
		{
			// Each CurveParam pairs a curve with a parameter on it. Both are passed through to the
			// solver.
			return Static.CreateTangentToThree(plane, tangent1, tangent2, tangent3);
		}

		/// <summary>
		/// Creates a Circle that is tangent to two other curves and passing through a given point.
		/// </summary>
		/// <param name="tangent1">First parameter and curve object</param>
		/// <param name="tangent2">Second parameter and curve object</param>
		/// <param name="thruPoint">Thru point</param>
		/// <param name="plane">Returned circle will lay in this plane</param>
		/// <returns>new Circle</returns>
		public static Circle CreateTangentToTwo(Plane plane, CurveParam tangent1, CurveParam tangent2, Point thruPoint)
		{
			// The factory returns null when no such circle exists, so callers must check the
			// result.
			return Static.CreateTangentToTwo(plane, tangent1, tangent2, thruPoint);
		}

		/// <summary>
		/// Creates a Circle that is tangent to two other curves and at a given radius.
		/// </summary>
		/// <param name="tangent1">First parameter and curve object</param>
		/// <param name="tangent2">Second parameter and curve object</param>
		/// <param name="radius">Radius</param>
		/// <param name="plane">Returned circle will lay in this plane</param>
		/// <returns>new Circle</returns>
		public static Circle CreateTangentToTwo(Plane plane, CurveParam tangent1, CurveParam tangent2, double radius)
		{
			return Static.CreateTangentToTwo(plane, tangent1, tangent2, radius);
		}

		/// <summary>
		/// Creates a Circle that is tangent to a curve and passes through two points
		/// </summary>
		/// <param name="tangent">First parameter and curve object</param>
		/// <param name="thruPoint1">First point</param>
		/// <param name="thruPoint2">Second point</param>
		/// <param name="plane">Returned circle will lay in this plane</param>
		/// <returns>new Circle</returns>
		public static Circle CreateTangentToOne(Plane plane, CurveParam tangent, Point thruPoint1, Point thruPoint2)
		{
			return Static.CreateTangentToOne(plane, tangent, thruPoint1, thruPoint2);
		}

		/// <summary>
		/// Creates a Circle that is tangent to a curve, passes through one point, and has a given radius
		/// </summary>
		/// <param name="tangent">First parameter and curve object</param>
		/// <param name="thruPoint">Thru point</param>
		/// <param name="radius">Radius</param>
		/// <param name="plane">Returned circle will lay in this plane</param>
		/// <returns>new Circle</returns>
		public static Circle CreateTangentToOne(Plane plane, CurveParam tangent, Point thruPoint, double radius)
		{
			return Static.CreateTangentToOne(plane, tangent, thruPoint, radius);
		}

		/// <summary>
		/// Creates a Circle that is tangent to a curve and passes through one point and it's center position along a curve
		/// </summary>
		/// <param name="tangent">First parameter and curve object</param>
		/// <param name="center">Second parameter and curve object</param>
		/// <param name="thruPoint">Thru point</param>
		/// <param name="plane">Returned circle will lay in this plane</param>
		/// <returns>new Circle</returns>
		public static Circle CreateTangentToOne(Plane plane, CurveParam tangent, CurveParam center, Point thruPoint)
		{
			return Static.CreateTangentToOne(plane, tangent, center, thruPoint);
		}

		/// <summary>
		/// Gets the radius of the circle.
		/// </summary>
		/// <isParameter>false></isParameter>
		public double Radius
		{
			get { return Subject.Radius; }
		}

		/// <summary>
		/// Convert the start position plus a distance to a parametric location (+ = counterclockwise)
		/// </summary>
		/// <param name="start">Parameter position</param>
		/// <param name="distance">Positive distance along circle</param>
		/// <param name="result">parametric location</param>
		public override bool TryOffsetParam(double start, double distance, out double result)
		{
			// Arc length equals radius times angle, so the angle offset is distance divided by
			// radius. For example, radius 2 and distance 3.14 give about 1.57 radians, a quarter
			// turn. A negative distance moves clockwise. The result is never range-checked, so it
			// may pass 2π.
			result = start + distance / Radius;
			return true;
		}

		/// <summary>
		/// Gets the frame of reference for this object.
		/// </summary>
		/// <isParameter>false></isParameter>
		public Frame Frame
		{
			// The frame's X axis marks parameter 0, and angles increase about its Z axis.
			get { return Frame.Wrap(Subject.Frame); }
		}

		/// <summary>
		/// Gets the plane of this object.
		/// </summary>
		/// <isParameter>false></isParameter>
		public Plane Plane
		{
			get { return Plane.Wrap(Subject.Plane); }
		}

		/// <summary>
		/// Gets the axis of this object.
		/// </summary>
		/// <isParameter>false</isParameter>
		public Line Axis
		{
			get { return Line.Wrap(Subject.Axis); }
		}

		/// <summary>
		/// Private proxy class that helps create the wrapper.
		/// </summary>
		[Extension(typeof (OblaLio.Geometry.ICircle))]
		internal class Creator : WrapperCreator<object, Base>
		{
			/// <summary>
			/// Builds the wrapper for ICircle subjects. The Extension attribute ties this creator
			/// to ICircle.
			/// </summary>
			public override Base CreateWrapper(object subject)
			{
				return new Circle((OblaLio.Geometry.ICircle) subject);
			}
		}
	}
}

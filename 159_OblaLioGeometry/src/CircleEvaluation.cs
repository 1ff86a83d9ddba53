/*
 * Evaluates a circle at angle parameter t from the circle's origin, DirX, DirY and radius. Point,
 * unit tangent, both derivatives and curvature are computed on demand from those values each time
 * they are read. EqualForms compares two evaluations by parameter and circle geometry.
 */
using System;

namespace OblaLio.Geometry
{
	public sealed class CircleEvaluation : ICurveEvaluation
	{
		private readonly ICircle circle;

		private readonly double t;

		public double Param
		{
			get
			{
				return t;
			}
		}

		public Point3D Point
		{
			get
			{
				double radius = circle.Radius;
				// The point is Origin + r·cos t·DirX + r·sin t·DirY; at t = 0 it lies at Origin +
				// r·DirX.
				return circle.Origin + radius * Math.Cos(t) * circle.DirX + radius * Math.Sin(t) * circle.DirY;
			}
		}

		public Direction Tangent
		{
			get
			{
				return (Math.Cos(t) * circle.DirY - Math.Sin(t) * circle.DirX).Direction;
			}
		}

		public Vector Derivative
		{
			get
			{
				return circle.Radius * (Math.Cos(t) * circle.DirY - Math.Sin(t) * circle.DirX);
			}
		}

		public Vector Derivative2
		{
			get
			{
				return -circle.Radius * (Math.Cos(t) * circle.DirX + Math.Sin(t) * circle.DirY);
			}
		}

		public double Curvature
		{
			get
			{
				// Abs keeps curvature positive when Radius is negative.
				return 1.0 / Math.Abs(circle.Radius);
			}
		}

		public ICircle Circle
		{
			get
			{
				return circle;
			}
		}

		public CircleEvaluation(ICircle circle, double t)
		{
			this.circle = circle;
			this.t = t;
		}

		/// <summary>
		/// Two evaluations are equal in form when they are equal objects, or when their parameters
		/// match within tolerance and their circles compare as Same. A null argument never matches,
		/// not even another null.
		/// </summary>
		public static bool EqualForms(CircleEvaluation first, CircleEvaluation second)
		{
			if (first == null || second == null)
			{
				return false;
			}
			if (first.Equals(second))
			{
				return true;
			}
			if (Accuracy.EqualDoubles(first.Param, second.Param) && first.Circle.CompareGeometry(second.Circle) == GeometryComparison.Same)
			{
				return true;
			}
			return false;
		}
	}
}

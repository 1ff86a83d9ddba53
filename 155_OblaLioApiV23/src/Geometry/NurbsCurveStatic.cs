using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using ISpline = OblaLio.Geometry.ISpline;

namespace OblaLio.Api.V23.Geometry
{
	internal class NurbsCurveStatic : RemoteStatic
	{
		/// <summary>
		/// Builds a new exception on each access so every throw gets its own stack trace.
		/// </summary>
		private static ArgumentException BadData
		{
			get
			{
				return new ArgumentException("Could not create a NURBS curve from the data supplied.");
			}
		}

		/// <summary>Creates a NURBS curve from the specified knot points.</summary>
		/// <param name="periodic">Determines if the curve is periodic.</param>
		/// <param name="points">The knot points to use; knot multiplicities must be 1 or degree.</param>
		/// <param name="startDerivative">The first derivative at the start of the curve (optional).</param>
		/// <param name="endDerivative">The first derivative at the end of the curve (optional).</param>
		/// <returns>The newly created object.</returns>
		public NurbsCurve CreateFromKnotPoints(bool periodic, IList<Point> points, Vector? startDerivative, Vector? endDerivative)
		{
			Argument.ObjectIsNotNull("points", points);
			// A null derivative stays null, so the kernel picks the end condition.
			OblaLio.Geometry.Vector? startDer = null;
			if (startDerivative != null)
			{
				startDer = Vector.Unwrap("startDerivative", startDerivative.Value);
			}

			OblaLio.Geometry.Vector? endDer = null;
			if (endDerivative != null)
			{
				endDer = Vector.Unwrap("endDerivative", endDerivative.Value);
			}

			ISpline sl = OblaLio.Modeler.SplineCurve.InterpolateCubic(Point.Unwrap("points", points), startDer, endDer, periodic);

			if (sl == null)
			{
				throw BadData;
			}

			return NurbsCurve.Wrap(sl);
		}
	}
}

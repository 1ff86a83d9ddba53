using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using ISpline = OblaLio.Geometry.ISpline;

namespace OblaLio.Api.V19.Geometry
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

		/// <summary>Creates a NURBS curve from the specified control points.</summary>
		/// <param name="data">The NURBS data defining the curve.</param>
		/// <param name="controlPoints">The nurbs control points to use.</param>
		/// <returns>The newly created object.</returns>
		/// <seealso cref="CreateThroughPoints">CreateThroughPoints</seealso>
		public NurbsCurve CreateFromControlPoints(NurbsData data, ControlPoint[] controlPoints)
		{
			Argument.ObjectIsNotNull("data", data);
			Argument.ObjectIsNotNull("controlPoints", controlPoints);
			// Arguments are checked before the remote call; the build itself runs inside it.
			return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, delegate() {
				BSplineData bsplineData = new BSplineData();
				// NurbsData order is converted back to kernel degree here.
				bsplineData.Degree = data.Degree;
				bsplineData.IsClosed = data.IsClosed;
				bsplineData.IsPeriodic = data.IsPeriodic;

				IList<Knot> knots = data.Knots;
				// Knots stay compressed as distinct value and multiplicity pairs, matching the
				// kernel arrays.
				int[] knotMultiplicityArray = new int[knots.Count];
				double[] knotsArray = new double[knots.Count];
				for (int iKnot = 0; iKnot < knots.Count; iKnot++)
				{
					knotMultiplicityArray[iKnot] = knots[iKnot].Multiplicity;
					knotsArray[iKnot] = knots[iKnot].Parameter;
				}

				bsplineData.KnotMultiplicityArray = knotMultiplicityArray;
				bsplineData.KnotsArray = knotsArray;

				// Control points are always sent as 3D vertices packed x, y, z.
				bsplineData.VertexDimension = 3;
				double[] vertices = new double[3 * controlPoints.Length];
				double[] weights = new double[controlPoints.Length];
				for (int i = 0; i < controlPoints.Length; i++)
				{
					Point point = controlPoints[i].Position;
					for (int j = 0; j < 3; j++)
					{
						// Index 3i + j: point 2 fills entries 6, 7 and 8.
						vertices[3 * i + j] = point[j];
					}
					weights[i] = controlPoints[i].Weight;
				}

				bsplineData.VertexArray = vertices;
				// Weights are always sent, even when all are 1.
				bsplineData.WeightsArray = weights;

				OblaLio.Modeler.SplineCurve sc = OblaLio.Modeler.SplineCurve.Create(bsplineData);

				// A null from the kernel means inconsistent data, such as mismatched knot and
				// point counts.
				if (sc == null)
				{
					throw BadData;
				}

				return (NurbsCurve)Curve.Wrap((OblaLio.Geometry.ICurve)sc);
			});
		}

		/// <summary>Creates a NURBS curve from the specified knot points.</summary>
		/// <param name="periodic">Determines if the curve is periodic.</param>
		/// <param name="points">The knot points to use; knot multiplicities must be 1 or degree.</param>
		/// <param name="startDerivative">The first derivative at the start of the curve (optional).</param>
		/// <param name="endDerivative">The first derivative at the end of the curve (optional).</param>
		/// <returns>The newly created object.</returns>
		/// <remarks>You must specify a start and end derivative to ensure that the curve is C2 continuous.</remarks>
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

			// Cubic interpolation runs outside RemoteObject.Result, unlike
			// CreateFromControlPoints.
			ISpline sl = OblaLio.Modeler.SplineCurve.InterpolateCubic(Point.Unwrap("points", points), startDer, endDer, periodic);

			if (sl == null)
			{
				throw BadData;
			}

			return NurbsCurve.Wrap(sl);
		}

		/// <summary>Creates a NURBS curve through the specified points.</summary>
		/// <param name="periodic">Determines if the curve is periodic.</param>
		/// <param name="points">The nurbs points to use.</param>
		/// <param name="fitTolerance">The fit tolerance to use in fitting through the points.</param>
		/// <param name="startDerivative">The first derivative at the start of the curve (optional).</param>
		/// <param name="endDerivative">The first derivative at the end of the curve (optional).</param>
		/// <returns>The newly created object.</returns>
		public NurbsCurve CreateThroughPoints(bool periodic, IList<Point> points, double fitTolerance, Vector? startDerivative, Vector? endDerivative)
		{
			Argument.ObjectIsNotNull("points", points);

			// A missing derivative becomes a zero vector here, unlike CreateFromKnotPoints.
			OblaLio.Geometry.Vector startDer = OblaLio.Geometry.Vector.Zero;
			if (startDerivative != null)
			{
				startDer = Vector.Unwrap("startDerivative", startDerivative.Value);
			}

			OblaLio.Geometry.Vector endDer = OblaLio.Geometry.Vector.Zero;
			if (endDerivative != null)
			{
				endDer = Vector.Unwrap("endDerivative", endDerivative.Value);
			}

			// The tolerance the kernel reports as used is discarded.
			double newFitTolerance;
			OblaLio.Geometry.ITrimmedCurve fc = ((OblaLio.Modeler.ISketchModeler)OblaLio.Modeler.DefaultModeler.Modeler).CreateSplineByFittingPts(Point.Unwrap("points", points), startDer, endDer, fitTolerance, periodic, out newFitTolerance);
			if (fc == null)
			{
				throw BadData;
			}

			// Only the curve of the fitted trimmed curve is kept; its trim bounds are lost.
			return (NurbsCurve)Curve.Wrap(fc.Curve);
		}
	}
}

using System.Collections.Generic;
using OblaLio.Geometry;
using ISpline = OblaLio.Geometry.ISpline;

namespace OblaLio.Api.V23.Geometry
{
	/// <summary>Represents a non-uniform rational b-spline (NURBS) curve.</summary>
	/// <seealso cref="TrimmedCurve">What's a trimmed curve?</seealso>
	[ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.InternalScripting)]
	public class NurbsCurve : Curve
	{
		/// <summary>
		/// These three fields are filled together by EnsureData; controlPoints being null means
		/// they are not loaded yet.
		/// </summary>
		bool isRational;
		NurbsData nurbsData;
		ControlPoint[] controlPoints;

		internal NurbsCurve(ISpline subject)
			: base(subject)
		{ }

		private ISpline Subject { get { return Unwrap("this", this); } }

		/// <summary>
		/// The cast fails if the spline was routed to a non-NURBS wrapper.
		/// </summary>
		internal static new NurbsCurve Wrap(ISpline subject)
		{
			return (NurbsCurve)Curve.Wrap(subject);
		}

		internal static new ISpline Unwrap(string argName, NurbsCurve wrapper)
		{
			return (ISpline)Curve.Unwrap(argName, wrapper);
		}

		private static NurbsCurveStatic factory;

		private static NurbsCurveStatic Static
		{
			get
			{
				// Lazy and not locked; a race may create extra instances, which is harmless since
				// the last one is kept.
				return factory ?? (factory = SingleCall.Create<NurbsCurveStatic>());
			}
		}

		/// <summary>Creates a NURBS curve from the specified knot points.</summary>
		/// <param name="periodic">Determines if the curve is periodic.</param>
		/// <param name="points">The knot points to use; knot multiplicities must be 1 or degree.</param>
		/// <param name="startDerivative">The first derivative at the start of the curve (optional).</param>
		/// <param name="endDerivative">The first derivative at the end of the curve (optional).</param>
		/// <returns>The newly created object.</returns>
		/// <remarks>You must specify a start and end derivative to ensure that the curve is C2 continuous.</remarks>
		public static NurbsCurve CreateFromKnotPoints(bool periodic, IList<Point> points, Vector? startDerivative, Vector? endDerivative)
		{
			return Static.CreateFromKnotPoints(periodic, points, startDerivative, endDerivative);
		}

		/// <summary>Creates a NURBS curve from the specified knot points.</summary>
		/// <param name="periodic">Determines if the curve is periodic.</param>
		/// <param name="points">The knot points to use; knot multiplicities must be 1 or degree.</param>
		/// <returns>The newly created object.</returns>
		public static NurbsCurve CreateFromKnotPoints(bool periodic, IList<Point> points)
		{
			// Without end derivatives the kernel chooses the end conditions, so C2 at the ends is
			// not ensured.
			return Static.CreateFromKnotPoints(periodic, points, null, null);
		}

		/// <summary>
		/// Reads the kernel B-spline data once and caches it; later calls return at once.
		/// </summary>
		private void EnsureData()
		{
			if (controlPoints != null)
			{
				return;
			}

			BSplineData bsplineData = Subject.GetBSplineData();
			// No B-spline data leaves every field at its default and the next call retries.
			if (bsplineData == null)
			{
				return;
			}

			double[] weightsArray = bsplineData.WeightsArray;
			isRational = false;
			// Missing weights mean a non-rational curve with all weights 1.
			if (weightsArray != null)
			{
				foreach (double weight in weightsArray)
				{
					if (weight != 1)
					{
						isRational = true;
						break;
					}
				}
			}

			double[] vertexArray = bsplineData.VertexArray;
			int nControlPoints = vertexArray.Length / bsplineData.VertexDimension;
			controlPoints = GetControlPoints(nControlPoints, vertexArray, weightsArray);

			// The kernel stores degree, NurbsData takes order: a cubic of degree 3 gives order 4.
			int order = bsplineData.Degree + 1;
			nurbsData = new NurbsData(order, bsplineData.IsClosed, bsplineData.IsPeriodic, GetKnots(bsplineData.KnotsArray, bsplineData.KnotMultiplicityArray));
		}

		/// <summary>
		/// Reads packed vertices; point i takes its xyz from the start of vertex i and weight i.
		/// </summary>
		private static ControlPoint[] GetControlPoints(int nControlPoints, double[] vertexArray, double[] weightsArray)
		{
			ControlPoint[] points = new ControlPoint[nControlPoints];
			for (int i = 0; i < nControlPoints; i++)
			{
				int j = (vertexArray.Length / nControlPoints) * i;
				double weight = weightsArray != null ? weightsArray[i] : 1;
				points[i] = new ControlPoint(Point.Create(vertexArray[j], vertexArray[j + 1], vertexArray[j + 2]), weight);
			}

			return points;
		}

		/// <summary>
		/// Pairs each distinct knot value with its multiplicity.
		/// </summary>
		private static Knot[] GetKnots(double[] knotsArray, int[] multiplicityArray)
		{
			Knot[] knots = new Knot[knotsArray.Length];
			for (int i = 0; i < knotsArray.Length; i++)
			{
				knots[i] = new Knot(knotsArray[i], multiplicityArray[i]);
			}
			return knots;
		}

		/// <summary>Returns true if any of the weights are not equal to one.</summary>
		public bool IsRational
		{
			get { EnsureData(); return isRational; }
		}

		/// <summary>Returns the data defining the NURBS curve.</summary>
		public NurbsData Data
		{
			get { EnsureData(); return nurbsData; }
		}

		/// <summary>Gets the control points for the NURBS curve.</summary>
		public ControlPoint[] ControlPoints
		{
			get { EnsureData(); return controlPoints; }
		}

		/// <summary>
		/// Registers a direct ISpline creator, so Curve.Wrap returns a NurbsCurve for splines.
		/// </summary>
		[Extension(typeof(OblaLio.Geometry.ISpline))]
		internal class Creator : WrapperCreator<object, Base>
		{
			public override Base CreateWrapper(object subject)
			{
				return new NurbsCurve((ISpline)subject);
			}
		}
	}
}

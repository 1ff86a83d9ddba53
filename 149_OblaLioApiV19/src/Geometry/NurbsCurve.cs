using System.Collections.Generic;
using OblaLio.Geometry;
using ISpline = OblaLio.Geometry.ISpline;

namespace OblaLio.Api.V19.Geometry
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

		/// <summary>
		/// Resolves the kernel spline on each access; unwrap errors name "this".
		/// </summary>
		private ISpline Subject { get { return Unwrap("this", this); } }

		/// <summary>
		/// The cast fails if the spline was routed to a non-NURBS wrapper by SplineCurve.Creator.
		/// </summary>
		internal static new NurbsCurve Wrap(ISpline subject)
		{
			return (NurbsCurve)Curve.Wrap(subject);
		}

		internal static System.Collections.Generic.ICollection<NurbsCurve> Wrap(System.Collections.Generic.ICollection<ISpline> subjects)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
		}

		internal static System.Collections.Generic.IList<NurbsCurve> Wrap(System.Collections.Generic.IList<ISpline> subjects)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
		}

		internal static new ISpline Unwrap(string argName, NurbsCurve wrapper)
		{
			return (ISpline)Curve.Unwrap(argName, wrapper);
		}

		internal static System.Collections.Generic.ICollection<ISpline> Unwrap(string argName, System.Collections.Generic.ICollection<NurbsCurve> wrappers)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate (NurbsCurve wrapper) { return Unwrap(argName, wrapper); });
		}

		internal static System.Collections.Generic.IList<ISpline> Unwrap(string argName, System.Collections.Generic.IList<NurbsCurve> wrappers)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate (NurbsCurve wrapper) { return Unwrap(argName, wrapper); });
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

		/// <summary>Creates a copy of this geometry transformed by the specified object.</summary>
		/// <param name="trans">The transformation to be applied.</param>
		/// <returns>The newly created object.</returns>
		/// <remarks>This method is also available as <em>matrix * object</em>.</remarks>
		/// <seealso cref="CreateTransformedCopy">CreateTransformedCopy</seealso>
		public static NurbsCurve operator *(Matrix trans, NurbsCurve curve)
		{
			// A null curve gives null, so matrix * null does not throw.
			if (curve != null)
			{
				return curve.CreateTransformedCopy(trans);
			}
			return null;
		}

		/// <summary>Creates a copy of this geometry transformed by the specified object.</summary>
		/// <param name="trans">The transformation to be applied.</param>
		/// <returns>The newly created object.</returns>
		/// <remarks>This method is also available as <em>matrix * object</em>.</remarks>
		/// <seealso cref="CreateTransformedCopy">CreateTransformedCopy</seealso>
		public NurbsCurve CreateTransformedCopy(Matrix trans)
		{
			// The result is cast to NurbsCurve, so the transformed spline must still wrap as a
			// NURBS curve.
			return (NurbsCurve)Curve.Wrap(Subject.CreateTransformedCopy(Matrix.Unwrap("trans", trans)));
		}

		/// <summary>Creates a NURBS curve from the specified control points.</summary>
		/// <param name="data">The NURBS data defining the curve.</param>
		/// <param name="controlPoints">The nurbs control points to use.</param>
		/// <returns>The newly created object.</returns>
		/// <seealso cref="CreateThroughPoints">CreateThroughPoints</seealso>
		public static NurbsCurve CreateFromControlPoints(NurbsData data, ControlPoint[] controlPoints)
		{
			return Static.CreateFromControlPoints(data, controlPoints);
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
		/// <remarks>You must specify a start and end derivative to ensure that the curve is C2 continuous.</remarks>
		public static NurbsCurve CreateFromKnotPoints(bool periodic, IList<Point> points)
		{
			// Without end derivatives the kernel chooses the end conditions, so C2 at the ends is
			// not ensured.
			return Static.CreateFromKnotPoints(periodic, points, null, null);
		}

		/// <summary>Creates a NURBS curve through the specified points.</summary>
		/// <param name="periodic">Determines if the curve is periodic.</param>
		/// <param name="points">The nurbs points to use.</param>
		/// <param name="fitTolerance">The fit tolerance to use in fitting through the points.</param>
		/// <param name="startDerivative">The first derivative at the start of the curve (optional).</param>
		/// <param name="endDerivative">The first derivative at the end of the curve (optional).</param>
		/// <returns>The newly created object.</returns>
		public static NurbsCurve CreateThroughPoints(bool periodic, IList<Point> points, double fitTolerance, Vector? startDerivative, Vector? endDerivative)
		{
			return Static.CreateThroughPoints(periodic, points, fitTolerance, startDerivative, endDerivative);
		}

		/// <summary>Creates a NURBS curve through the specified points.</summary>
		/// <param name="periodic">Determines if the curve is periodic.</param>
		/// <param name="points">The nurbs points to use.</param>
		/// <param name="fitTolerance">The fit tolerance to use in fitting through the points.</param>
		/// <returns>The newly created object.</returns>
		public static NurbsCurve CreateThroughPoints(bool periodic, IList<Point> points, double fitTolerance)
		{
			// The null derivatives become zero vectors in NurbsCurveStatic.
			return Static.CreateThroughPoints(periodic, points, fitTolerance, null, null);
		}

		/// <summary>
		/// Reads the kernel B-spline data once and caches it; later calls return at once.
		/// </summary>
		private void EnsureData()
		{
			// controlPoints is assigned last-but-one, so it serves as the loaded flag.
			if (controlPoints != null)
			{
				return;
			}

			ISpline sp = Subject;
			BSplineData bsplineData = sp.GetBSplineData();
			// No B-spline data leaves every field at its default, so the properties return null or
			// false and the next call retries.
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
					// Exact comparison with no tolerance, so a weight of 1.0000001 makes the curve
					// rational.
					if (weight != 1)
					{
						isRational = true;
						break;
					}
				}
			}

			double[] vertexArray = bsplineData.VertexArray;
			// E.g. 12 values with dimension 3 give 4 control points; GetControlPoints reads the
			// first three values of each point.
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
			ControlPoint[] controlPoints = new ControlPoint[nControlPoints];
			for (int i = 0; i < nControlPoints; i++)
			{
				int j = (vertexArray.Length / nControlPoints) * i;
				double x = vertexArray[j];
				double y = vertexArray[j + 1];
				double z = vertexArray[j + 2];
				int k = i;
				// A null weights array gives weight 1 for every point.
				double weight = weightsArray != null ? weightsArray[k] : 1;
				controlPoints[i] = new ControlPoint(Point.Create(x, y, z), weight);
			}

			return controlPoints;
		}

		/// <summary>
		/// Pairs each distinct knot value with its multiplicity; both arrays must have the same
		/// length.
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
		/// <value>True, if the NURBS curve is rational; false otherwise.</value>
		public bool IsRational
		{
			// Loads data lazily before reading the cached flag.
			get { EnsureData(); return isRational; }
		}

		/// <summary>Returns the data defining the NURBS curve.</summary>
		/// <value>The NURBS curve data.</value>
		public NurbsData Data
		{
			get { EnsureData(); return nurbsData; }
		}

		/// <summary>Gets the control points for the NURBS curve.</summary>
		/// <value>The array control points defining the NURBS curve.</value>
		public ControlPoint[] ControlPoints
		{
			// Returns the cached array itself, so changes by the caller show in later reads.
			get { EnsureData(); return controlPoints; }
		}

		/// <summary>Creates a new NURBS curve extended by the specified amount of parameter units.</summary>
		/// <param name="interval">The intervals to use to extend the NURBS curve by.</param>
		/// <returns>The newly created object.</returns>
		public NurbsCurve Extend(Interval interval)
		{
			// Passes false as the kernel's second Extend argument; the interval is in parameter
			// units.
			return Wrap(Subject.Extend(Interval.Unwrap("interval", interval), false));
		}

		/// <summary>
		/// Registers a direct ISpline creator; SplineCurve.Creator delegates here for NURBS modeler
		/// curves.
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

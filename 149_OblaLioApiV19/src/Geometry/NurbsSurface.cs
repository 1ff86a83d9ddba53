using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Api.V19.Geometry
{
	using Collections;

	/// <summary>Represents a non-uniform rational b-spline (NURBS) surface.</summary>
	/// <seealso cref="Body">What's a body?</seealso>
	[ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.InternalScripting)]
	public class NurbsSurface : Surface
	{
		/// <summary>
		/// Filled together by EnsureData; controlPoints being null means not loaded yet.
		/// </summary>
		bool isRational;
		NurbsData nurbsDataU;
		NurbsData nurbsDataV;
		ControlPoint[,] controlPoints;

		/// <summary>
		/// Built by Creator through the wrapper registry.
		/// </summary>
		internal NurbsSurface(INurbsSurface subject)
			: base(subject)
		{ }

		private INurbsSurface Subject { get { return Unwrap("this", this); } }

		internal static new NurbsSurface Wrap(INurbsSurface subject)
		{
			return (NurbsSurface)Surface.Wrap(subject);
		}

		internal static System.Collections.Generic.ICollection<NurbsSurface> Wrap(System.Collections.Generic.ICollection<INurbsSurface> subjects)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
		}

		internal static System.Collections.Generic.IList<NurbsSurface> Wrap(System.Collections.Generic.IList<INurbsSurface> subjects)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
		}

		internal static new INurbsSurface Unwrap(string argName, NurbsSurface wrapper)
		{
			return (INurbsSurface)Surface.Unwrap(argName, wrapper);
		}

		internal static System.Collections.Generic.ICollection<INurbsSurface> Unwrap(string argName, System.Collections.Generic.ICollection<NurbsSurface> wrappers)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate (NurbsSurface wrapper) { return Unwrap(argName, wrapper); });
		}

		internal static System.Collections.Generic.IList<INurbsSurface> Unwrap(string argName, System.Collections.Generic.IList<NurbsSurface> wrappers)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate (NurbsSurface wrapper) { return Unwrap(argName, wrapper); });
		}

		private static NurbsSurfaceStatic factory;

		private static NurbsSurfaceStatic Static
		{
			get
			{
				return factory ?? (factory = SingleCall.Create<NurbsSurfaceStatic>());
			}
		}

		/// <summary>Creates a copy of this geometry transformed by the specified object.</summary>
		/// <param name="trans">The transformation to be applied.</param>
		/// <returns>The newly created object.</returns>
		/// <remarks>This method is also available as <em>matrix * object</em>.</remarks>
		/// <seealso cref="CreateTransformedCopy">CreateTransformedCopy</seealso>
		public static NurbsSurface operator *(Matrix trans, NurbsSurface curve)
		{
			// A null surface gives null, so matrix * null does not throw.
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
		public NurbsSurface CreateTransformedCopy(Matrix trans)
		{
			// The cast requires the transformed kernel surface to still wrap as a NURBS surface.
			return (NurbsSurface)Surface.Wrap(Subject.CreateTransformedCopy(Matrix.Unwrap("trans", trans)));
		}

		/// <summary>Returns a value that describes if the NURBS surface has weights not of 1.</summary>
		/// <value>True, if the surface is rational; false otherwise.</value>
		public bool IsRational
		{
			get { EnsureData(); return isRational; }
		}

		/// <summary>Returns the data describing the NURBS surface in the U parameter direction.</summary>
		/// <value>The NURBS surface parameters in the U direction.</value>
		public NurbsData DataU
		{
			get { EnsureData(); return nurbsDataU; }
		}

		/// <summary>Returns the data describing the NURBS surface in the V parameter direction.</summary>
		/// <value>The NURBS surface parameters in the V direction.</value>
		public NurbsData DataV
		{
			get { EnsureData(); return nurbsDataV; }
		}

		/// <summary>Returns the array of control points defining the NURBS surface.</summary>
		/// <value>The control points of the NURBS surface.</value>
		public ControlPoint[,] ControlPoints
		{
			// Returns the cached array itself, so caller changes show in later reads.
			get { EnsureData(); return controlPoints; }
		}

		/// <summary>Creates a new NURBS surface from the specified control points.</summary>
		/// <param name="dataU">The NURBS data in the U direction.</param>
		/// <param name="dataV">The NURBS data in the V direction.</param>
		/// <param name="controlPoints">The control points to use.</param>
		/// <returns>The newly created object.</returns>
		public static NurbsSurface Create(NurbsData dataU, NurbsData dataV, ControlPoint[,] controlPoints)
		{
			return Static.Create(dataU, dataV, controlPoints);
		}

		/// <summary>
		/// Reads the kernel NURBS data once and caches control points and knot data per direction.
		/// </summary>
		private void EnsureData()
		{
			if (controlPoints != null)
			{
				return;
			}

			INurbsSurface ns = Subject;
			// The meaning of the false argument is the kernel's; the call runs on every access
			// until data loads.
			NurbsSurfaceData surfaceData = ns.GetNurbsData(false);
			if (surfaceData == null)
			{
				// With no data the properties return null or false and later calls try again.
				return;
			}

			isRational = false;
			if (surfaceData.weightsList != null)
			{
				foreach (double weight in surfaceData.weightsList)
				{
					// Exact comparison: any weight other than exactly 1 makes the surface
					// rational.
					if (weight != 1)
					{
						isRational = true;
						break;
					}
				}
			}

			// Weights are dropped when all are 1, so the points then get weight 1 anyway.
			controlPoints = GetControlPoints(surfaceData.uN, surfaceData.vN, surfaceData.controlsList, isRational ? surfaceData.weightsList : null);
			// uK is passed where NurbsData expects an order.
			nurbsDataU = new NurbsData(surfaceData.uK, surfaceData.uClosed, surfaceData.uPeriodic, GetKnots(surfaceData.uKnotsList, surfaceData.knotsTolerance));
			nurbsDataV = new NurbsData(surfaceData.vK, surfaceData.vClosed, surfaceData.vPeriodic, GetKnots(surfaceData.vKnotsList, surfaceData.knotsTolerance));
		}

		private static ControlPoint[,] GetControlPoints(int nControlPointsU, int nControlPointsV, IList<double> controlsList, IList<double> weightsList)
		{
			// The flat list is in row-major order with U outer: point (i, j) is at index i*nV + j.
			ControlPoint[,] controlPoints = new ControlPoint[nControlPointsU, nControlPointsV];
			for (int i = 0; i < nControlPointsU; i++)
			{
				for (int j = 0; j < nControlPointsV; j++)
				{
					// E.g. nV = 4, point (2, 1) has k = 9 and coordinates at 27 to 29.
					int k = i * nControlPointsV + j;
					int l = 3 * k;
					double x = controlsList[l];
					double y = controlsList[l + 1];
					double z = controlsList[l + 2];
					int m = k;
					double weight = weightsList != null ? weightsList[m] : 1;
					controlPoints[i, j] = new ControlPoint(Point.Create(x, y, z), weight);
				}
			}

			return controlPoints;
		}

		/// <summary>
		/// Rebuilds value and multiplicity pairs from the kernel's expanded knot list.
		/// </summary>
		private static Knot[] GetKnots(IList<double> expandedKnots, double knotTolerance)
		{
			// An empty list gives the shared empty array instead of one zero-multiplicity knot.
			if (expandedKnots.Count == 0)
			{
				return OblaLio.Collections.EmptyArray<Knot>.Default;
			}

			List<Knot> knotList = new List<Knot>();

			double lastParameter = expandedKnots[0];
			int multiplicityCount = 1;
			for (int i = 1; i < expandedKnots.Count; i++)
			{
				// Compares with the previous knot rather than the first of the run, so a slow
				// drift can join a long run into one knot.
				if ((expandedKnots[i] - lastParameter) < knotTolerance)
				{
					multiplicityCount++;
				}
				else
				{
					// The run keeps the value of its last knot, not its first.
					knotList.Add(new Knot(lastParameter, multiplicityCount));
					multiplicityCount = 1;
				}
				lastParameter = expandedKnots[i];
			}

			// The last run is flushed after the loop; e.g. 0,0,0,1,1,1 gives (0,3) and (1,3).
			knotList.Add(new Knot(lastParameter, multiplicityCount));

			return knotList.ToArray();
		}

		/// <summary>Creates a new surface containing only the part of this surface corresponding to the specified boundary.</summary>
		/// <param name="boxUV">The parameter space boundary.</param>
		/// <returns>The newly created object.</returns>
		public NurbsSurface Trim(BoxUV boxUV)
		{
			// Empty or reversed ranges, within length tolerance, are rejected before any kernel
			// work.
			if (Accuracy.CompareLengths(boxUV.RangeU.Start, boxUV.RangeU.End) >= 0)
			{
				throw new ArgumentOutOfRangeException("boxUV.RangeU");
			}
			if (Accuracy.CompareLengths(boxUV.RangeV.Start, boxUV.RangeV.End) >= 0)
			{
				throw new ArgumentOutOfRangeException("boxUV.RangeV");
			}
			// Loads and caches this surface's data first; the trim itself does not read that data.
			EnsureData();
			return Static.Trim(Subject, boxUV);
		}

		[Extension(typeof(OblaLio.Geometry.INurbsSurface))]
		internal class Creator : WrapperCreator<object, Base>
		{
			public override Base CreateWrapper(object subject)
			{
				return new NurbsSurface((INurbsSurface)subject);
			}
		}
	}
}

using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Geometry
{
	/// <summary>Represents a non-uniform rational b-spline (NURBS) surface.</summary>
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

		private INurbsSurface Subject { get { return (INurbsSurface)Surface.Unwrap("this", this); } }

		/// <summary>Returns a value that describes if the NURBS surface has weights not of 1.</summary>
		public bool IsRational
		{
			get { EnsureData(); return isRational; }
		}

		/// <summary>Returns the data describing the NURBS surface in the U parameter direction.</summary>
		public NurbsData DataU
		{
			get { EnsureData(); return nurbsDataU; }
		}

		/// <summary>Returns the data describing the NURBS surface in the V parameter direction.</summary>
		public NurbsData DataV
		{
			get { EnsureData(); return nurbsDataV; }
		}

		/// <summary>Returns the array of control points defining the NURBS surface.</summary>
		public ControlPoint[,] ControlPoints
		{
			get { EnsureData(); return controlPoints; }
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

			NurbsSurfaceData surfaceData = Subject.GetNurbsData(false);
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
					if (weight != 1)
					{
						isRational = true;
						break;
					}
				}
			}

			controlPoints = GetControlPoints(surfaceData.uN, surfaceData.vN, surfaceData.controlsList, isRational ? surfaceData.weightsList : null);
			nurbsDataU = new NurbsData(surfaceData.uK, surfaceData.uClosed, surfaceData.uPeriodic, GetKnots(surfaceData.uKnotsList, surfaceData.knotsTolerance));
			nurbsDataV = new NurbsData(surfaceData.vK, surfaceData.vClosed, surfaceData.vPeriodic, GetKnots(surfaceData.vKnotsList, surfaceData.knotsTolerance));
		}

		private static ControlPoint[,] GetControlPoints(int nControlPointsU, int nControlPointsV, IList<double> controlsList, IList<double> weightsList)
		{
			// The flat list is in row-major order with U outer: point (i, j) is at index i*nV + j.
			ControlPoint[,] points = new ControlPoint[nControlPointsU, nControlPointsV];
			for (int i = 0; i < nControlPointsU; i++)
			{
				for (int j = 0; j < nControlPointsV; j++)
				{
					int k = i * nControlPointsV + j;
					int l = 3 * k;
					double weight = weightsList != null ? weightsList[k] : 1;
					points[i, j] = new ControlPoint(Point.Create(controlsList[l], controlsList[l + 1], controlsList[l + 2]), weight);
				}
			}

			return points;
		}

		/// <summary>
		/// Rebuilds value and multiplicity pairs from the kernel's expanded knot list.
		/// </summary>
		private static Knot[] GetKnots(IList<double> expandedKnots, double knotTolerance)
		{
			if (expandedKnots.Count == 0)
			{
				return new Knot[0];
			}

			List<Knot> knotList = new List<Knot>();
			double lastParameter = expandedKnots[0];
			int multiplicityCount = 1;
			for (int i = 1; i < expandedKnots.Count; i++)
			{
				if ((expandedKnots[i] - lastParameter) < knotTolerance)
				{
					multiplicityCount++;
				}
				else
				{
					knotList.Add(new Knot(lastParameter, multiplicityCount));
					multiplicityCount = 1;
				}
				lastParameter = expandedKnots[i];
			}

			// The last run is flushed after the loop; e.g. 0,0,0,1,1,1 gives (0,3) and (1,3).
			knotList.Add(new Knot(lastParameter, multiplicityCount));

			return knotList.ToArray();
		}

		/// <summary>
		/// Creates the part of this surface over the given parameter box, as V19's Trim: empty or
		/// reversed ranges are rejected; null when the subset is not a NURBS surface.
		/// </summary>
		public NurbsSurface Trim(BoxUV boxUV)
		{
			if (Accuracy.CompareLengths(boxUV.RangeU.Start, boxUV.RangeU.End) >= 0)
			{
				throw new System.ArgumentOutOfRangeException("boxUV.RangeU");
			}
			if (Accuracy.CompareLengths(boxUV.RangeV.Start, boxUV.RangeV.End) >= 0)
			{
				throw new System.ArgumentOutOfRangeException("boxUV.RangeV");
			}
			return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any,
				() => NurbsSurface.Wrap(((IModelerSurface)Subject).Unsubset().Subset(BoxUV.Unwrap("boxUV", boxUV)) as INurbsSurface));
		}

		internal static new NurbsSurface Wrap(INurbsSurface subject)
		{
			return (NurbsSurface)Surface.Wrap(subject);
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

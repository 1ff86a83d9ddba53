/*
 * Keeps an ordered array of evaluation factories and uses it in three ways. It collects every
 * factory's fixed points, and it picks the first factory that can represent a given point or
 * evaluation. It also sorts evaluations first by which factory accepts them, then by that
 * factory's own order. The array order is therefore both the priority and the sort key, with
 * ParamPoint last as the fallback.
 */
using System;
using System.Collections.Generic;
namespace OblaLio.Geometry
{
	public static class TrimmedCurveEvaluationHelper
	{
		/// <summary>
		/// Moving an entry changes which evaluation GetBestEvaluation prefers and how Compare ranks
		/// evaluations of different kinds.
		/// </summary>
		private static readonly ITrimmedCurveEvaluationFactory[] factories = new ITrimmedCurveEvaluationFactory[]
		{
			EndPoint.Factory,
			OriginPoint.Factory,
			CardinalPoint.Factory,
			MidPoint.Factory,
			SplinePoint.Factory,
			PolygonPoint.Factory,
			ParamPoint.Factory
		};

		public static ICollection<ITrimmedCurveEvaluation> GetFixedEvaluations(ITrimmedCurve curve)
		{
			List<ITrimmedCurveEvaluation> list = new List<ITrimmedCurveEvaluation>();
			ITrimmedCurveEvaluationFactory[] array = TrimmedCurveEvaluationHelper.factories;
			foreach (ITrimmedCurveEvaluationFactory trimmedCurveEvaluationFactory in array)
			{
				// Results stay grouped by factory in array order; ParamPoint contributes none.
				list.AddRange(trimmedCurveEvaluationFactory.GetFixedPoints(curve));
			}
			return list;
		}

		public static ITrimmedCurveEvaluation GetBestEvaluation(this ITrimmedCurve curve, Point3D point)
		{
			ITrimmedCurveEvaluationFactory[] array = TrimmedCurveEvaluationHelper.factories;
			for (int i = 0; i < array.Length; i++)
			{
				ITrimmedCurveEvaluationFactory trimmedCurveEvaluationFactory = array[i];
				ITrimmedCurveEvaluation curvePoint = trimmedCurveEvaluationFactory.GetCurvePoint(curve, point);
				if (curvePoint != null)
				{
					return curvePoint;
				}
			}
			return null;
		}

		public static ITrimmedCurveEvaluation GetBestEvaluation(this ITrimmedCurve curve, ICurveEvaluation param)
		{
			ITrimmedCurveEvaluationFactory[] array = TrimmedCurveEvaluationHelper.factories;
			for (int i = 0; i < array.Length; i++)
			{
				ITrimmedCurveEvaluationFactory trimmedCurveEvaluationFactory = array[i];
				ITrimmedCurveEvaluation curvePoint = trimmedCurveEvaluationFactory.GetCurvePoint(curve, param);
				if (curvePoint != null)
				{
					return curvePoint;
				}
			}
			return null;
		}

		public static int Compare(ITrimmedCurveEvaluation a, ITrimmedCurveEvaluation b)
		{
			// Both arguments must be accepted by some factory. If neither is, both stay −1 and
			// indexing the array with −1 throws; if only one is, the unmatched one sorts first.
			// For example, an EndPoint (0) sorts before a ParamPoint (6).
			int indexA = -1;
			int indexB = -1;
			for (int i = 0; i < TrimmedCurveEvaluationHelper.factories.Length; i++)
			{
				if (indexA == -1 && TrimmedCurveEvaluationHelper.factories[i].CheckType(a))
				{
					indexA = i;
				}
				if (indexB == -1 && TrimmedCurveEvaluationHelper.factories[i].CheckType(b))
				{
					indexB = i;
				}
				if (indexA != -1 && indexB != -1)
				{
					break;
				}
			}
			if (indexA == indexB)
			{
				return TrimmedCurveEvaluationHelper.factories[indexA].Compare(a, b);
			}
			return indexA.CompareTo(indexB);
		}

		public static bool TryGetPointIndex(ITrimmedCurveEvaluation point, out int index)
		{
			index = -1;
			SplinePoint splinePoint = point as SplinePoint;
			if (splinePoint == null)
			{
				EndPoint endPoint = point as EndPoint;
				if (endPoint != null)
				{
					if (endPoint.IsStart)
					{
						index = 0;
					}
					else
					{
						ISpline spline = endPoint.Curve as ISpline;
						// Without spline geometry the end maps to 1; with it, to the last knot
						// index.
						index = ((spline == null) ? 1 : (spline.KnotCount - 1));
					}
				}
				else
				{
					// Any other kind returns false and leaves index at −1.
					return false;
				}
			}
			else
			{
				index = splinePoint.Index;
			}
			return true;
		}
	}
}

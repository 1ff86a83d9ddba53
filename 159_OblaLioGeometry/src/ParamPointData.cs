/*
 * Serializable position data for a ParamPoint. It holds the absolute parameter plus a tolerance
 * kept only in memory, compares tolerantly, and rebuilds a ParamPoint on whatever curve it is
 * given.
 */
using System;
namespace OblaLio.Geometry
{
	[Serializable]
	internal struct ParamPointData : ITrimmedCurveEvaluationData
	{
		private readonly double param;

		[NonSerialized]
		private readonly double epsilon;

		public ParamPointData(double param, double epsilon)
		{
			this.param = param;
			this.epsilon = epsilon;
		}

		public ITrimmedCurveEvaluation GetEvaluation(ITrimmedCurve curve)
		{
			return new ParamPoint(curve, this.param);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is ParamPointData))
			{
				return false;
			}
			ParamPointData paramPointData = (ParamPointData)obj;
			// The tolerance is the largest of both epsilons and LengthAccuracy. For example,
			// epsilons 1e-9 and 1e-7 give 1e-7 unless LengthAccuracy is larger.
			double accuracy = Math.Max(Math.Max(this.epsilon, paramPointData.epsilon), Accuracy.LengthAccuracy);
			return Accuracy.CompareWithTolerance(this.param, paramPointData.param, accuracy, accuracy) == 0;
		}

		public override int GetHashCode()
		{
			// Equals is tolerant and not transitive, so all values share one hash code to
			// keep hashing consistent with Equals.
			return 0;
		}

		public bool IsValidFor(ITrimmedCurve curve)
		{
			// Any curve is accepted, even one whose interval does not contain the parameter.
			return true;
		}
	}
}

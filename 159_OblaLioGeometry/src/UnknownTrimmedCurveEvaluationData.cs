/*
 * Position data that resolves to no evaluation and is valid for no curve. Equality and hashing
 * both rely on the base's unknown-data comparison and hash, so instances the base deems equal also
 * hash alike.
 */
using OblaLio.Xml.Serialization;
namespace OblaLio.Geometry
{
	public sealed class UnknownTrimmedCurveEvaluationData : ExtensibleData, ITrimmedCurveEvaluationData
	{
		public ITrimmedCurveEvaluation GetEvaluation(ITrimmedCurve curve)
		{
			return null;
		}

		public bool IsValidFor(ITrimmedCurve curve)
		{
			return false;
		}

		public override bool Equals(object obj)
		{
			if (obj == this)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// Requires the exact type, which also guarantees the cast below succeeds.
			if (obj.GetType() != typeof(UnknownTrimmedCurveEvaluationData))
			{
				return false;
			}
			UnknownTrimmedCurveEvaluationData other = (UnknownTrimmedCurveEvaluationData)obj;
			return base.SameXmlUnknownData(other);
		}

		public override int GetHashCode()
		{
			return base.GetUnknownDataHashCode();
		}
	}
}

/*
 * Classifies a body as fluid: internal when it is a nominal volume body, external when it is a cut
 * target or has an enclosure aspect child, and fluid when either holds.
 */
namespace OblaLio.SpecialResultsFoundation
{
	using System.Linq;

	public static class SpecialResultsBodyHelper
	{
		public static bool IsFluid(IEvaluation body)
		{
			return IsInternalFluid(body) || IsExternalFluid(body);
		}

		public static bool IsInternalFluid(IEvaluation body)
		{
			// Decided by runtime type alone.
			if (body is INominalVolumeBody)
			{
				return true;
			}
			return false;
		}

		public static bool IsExternalFluid(IEvaluation body)
		{
			if (IsSmartFluid(body))
			{
				return true;
			}
			if (IsTrueEnclosure(body))
			{
				return true;
			}
			return false;
		}

		public static bool IsSmartFluid(IEvaluation body)
		{
			return SrBodyAttributeHelper.IsCutTarget(body);
		}

		public static bool IsTrueEnclosure(IEvaluation body)
		{
			// A single child of the enclosure aspect type is enough.
			return body.GetChildren<IEnclosureBodyAspect>().Any();
		}
	}
}

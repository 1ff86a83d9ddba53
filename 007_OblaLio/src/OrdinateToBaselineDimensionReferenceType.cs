/*
 * Tracked reference type for ordinate-to-baseline links, marked with the DoNotCapture survivor
 * rule.
 */
namespace OblaLio
{
	[TrackedReferenceRules(TrackedReferenceSurvivorRule.DoNotCapture)]
	internal sealed class OrdinateToBaselineDimensionReferenceType : DimensionTrackedReferenceType
	{
		private OrdinateToBaselineDimensionReferenceType()
		{
		}
	}
}

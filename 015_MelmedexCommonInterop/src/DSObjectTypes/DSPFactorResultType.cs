/*
 * Five result choices 0 to 4; the all member 3 comes before member 4.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSPFactorResultType : int
	{	// Members:
		kParticipationFactor = 0,
		kEffectiveMass = 1,
		kCumulativeEffectiveMassRatio = 2,
		kPFactorAll = 3,
		kRatioOfEffectiveMassToTotalMass = 4
	}
}

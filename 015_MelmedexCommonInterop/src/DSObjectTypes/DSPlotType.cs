/*
 * Plot kinds numbered 1 to 17 with no gaps; default(T) is 0, which names no member.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSPlotType : int
	{	// Members:
		kStandard = 1,
		kFactorSafety = 2,
		kMarginSafety = 3,
		kStress = 4,
		kStrain = 5,
		kDisplacement = 6,
		kTemperature = 7,
		kFrequency = 8,
		kShape = 9,
		kFlux = 10,
		kLife = 11,
		kHarmonic = 12,
		kContactStatus = 13,
		kProgressiveDamageStatus = 14,
		/// <summary>
		/// The three ACP members, 15 to 17, follow all other kinds.
		/// </summary>
		kStandardACP = 15,
		kFactorSafetyACP = 16,
		kMarginSafetyACP = 17
	}
}

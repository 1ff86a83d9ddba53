/*
 * Prestress state: unknown 0, program controlled 1, load step 2, time 3.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSPreStressStateChoice : int
	{	// Members:
		kPreStressUnknown = 0,
		kPreStressProgramControlled = 1,
		kPreStressLoadStep = 2,
		kPreStressTime = 3
	}
}

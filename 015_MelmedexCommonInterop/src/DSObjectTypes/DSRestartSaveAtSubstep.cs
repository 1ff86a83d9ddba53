/*
 * Substep saving 0 to 4: none, last, all, user defined, equally spaced.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSRestartSaveAtSubstep : int
	{	// Members:
		kSaveSubstepNone = 0,
		kSaveSubstepLast = 1,
		kSaveSubstepAll = 2,
		kSaveSubstepUserDefined = 3,
		kSaveSubstepEquallySpaced = 4
	}
}

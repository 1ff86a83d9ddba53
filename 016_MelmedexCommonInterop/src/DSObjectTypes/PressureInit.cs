/*
 * Two explicit codes, 0 and 1, so the default is kFromDeformedState.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum PressureInit
	{
		kFromDeformedState = 0,
		kFromStressTrace = 1
	}
}

/*
 * Three implicitly numbered values, 0 to 2, so default(FixedOrFree) is kFixed.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum FixedOrFree
	{
		kFixed,
		kFree,
		kMixedConstraints
	}
}

/*
 * Uses -2, -1 and 0, so only perform-all matches default(T).
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSPartTransformType : int
	{	// Members:
		kPartTransformModelAssembly = -2,
		kPartTransformReset = -1,
		kPartTransformPerformAll = 0
	}
}

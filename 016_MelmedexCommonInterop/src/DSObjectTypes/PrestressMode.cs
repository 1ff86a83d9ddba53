/*
 * Two explicit codes, 0 and 1, so the default is kMaterialState.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum PrestressMode
	{
		kMaterialState = 0,
		kDisplacements = 1
	}
}

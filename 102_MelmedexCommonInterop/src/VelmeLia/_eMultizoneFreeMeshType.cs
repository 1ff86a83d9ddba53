/*
 * Multizone free mesh types, from none 0 to tetra 4.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eMultizoneFreeMeshType
	{
		kMultizoneFreeNone = 0,
		kMultizoneFreeTetraPyramid,
		kMultizoneFreeHexadominant,
		kMultizoneFreeHexacore,
		kMultizoneFreeTetra
	}
}

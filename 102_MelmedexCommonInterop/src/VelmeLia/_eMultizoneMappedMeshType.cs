/*
 * Multizone mapped mesh types: hexa 0, hexa prism 1, prism 2.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eMultizoneMappedMeshType
	{
		kMultizoneMappedHexa = 0,
		kMultizoneMappedHexaPrism,
		kMultizoneMappedPrism
	}
}

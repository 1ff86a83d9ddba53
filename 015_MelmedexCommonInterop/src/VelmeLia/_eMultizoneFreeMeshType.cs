/*
 * Multizone free mesh types 0 to 4, with 0 meaning none.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eMultizoneFreeMeshType
    {
        kMultizoneFreeNone,
        kMultizoneFreeTetraPyramid,
        kMultizoneFreeHexadominant,
        kMultizoneFreeHexacore,
        kMultizoneFreeTetra
    }
}

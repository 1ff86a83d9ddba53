namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Zero means none.
/// </summary>
public enum _eMultizoneFreeMeshType
{
    kMultizoneFreeNone,
    kMultizoneFreeTetraPyramid,
    kMultizoneFreeHexadominant,
    kMultizoneFreeHexacore,
    kMultizoneFreeTetra
}

namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Declares five free mesh types; kMultizoneFreeNone is 0 and is therefore the default value.
/// </summary>
public enum _eMultizoneFreeMeshType
{
    kMultizoneFreeNone,
    kMultizoneFreeTetraPyramid,
    kMultizoneFreeHexadominant,
    kMultizoneFreeHexacore,
    kMultizoneFreeTetra
}

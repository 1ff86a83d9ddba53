namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Zero is invalid.
/// </summary>
public enum _eSymmetryType
{
    kSymmInvalid,
    kSymmLinear,
    kSymmCylindrical,
    kSymmGeneral
}

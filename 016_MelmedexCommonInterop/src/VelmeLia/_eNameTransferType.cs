namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Declares five name transfer keys, numbered implicitly from 0 (kNameType) to 4 (kPartNameString).
/// </summary>
public enum _eNameTransferType
{
    kNameType,
    kPartOrBodyId,
    kNamedSelectionString,
    kBodyNameString,
    kPartNameString
}

namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Declares three name kinds, numbered 0 (kNameTransferNamedSelection) to 2 (kNameTransferPart).
/// </summary>
public enum _eNameTransferNameType
{
    kNameTransferNamedSelection,
    kNameTransferBody,
    kNameTransferPart
}

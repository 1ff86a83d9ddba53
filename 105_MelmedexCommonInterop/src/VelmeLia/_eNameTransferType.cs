namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Keys from zero in declaration order.
/// </summary>
public enum _eNameTransferType
{
    kNameType,
    kPartOrBodyId,
    kNamedSelectionString,
    kBodyNameString,
    kPartNameString
}

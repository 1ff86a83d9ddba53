/*
 * What a transferred name refers to: named selection is 0, body is 1, part is 2.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eNameTransferNameType
    {
        kNameTransferNamedSelection = 0,
        kNameTransferBody,
        kNameTransferPart
    }
}

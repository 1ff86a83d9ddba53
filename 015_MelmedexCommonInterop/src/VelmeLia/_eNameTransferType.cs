/*
 * Keys 0 to 4 for name transfer: the type, an id, then three name strings.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eNameTransferType
    {
        kNameType = 0,
        kPartOrBodyId,
        kNamedSelectionString,
        kBodyNameString,
        kPartNameString
    }
}

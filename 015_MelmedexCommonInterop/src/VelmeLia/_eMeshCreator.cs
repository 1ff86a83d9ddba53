/*
 * Names two mesh creator kinds, kTrusted as 0 and kUntrusted as 1.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eMeshCreator
    {
        kTrusted,
        kUntrusted
    }
}

/*
 * Access modes: user-defined data is 0, raw compressed data is 1.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eMeshAccessRequested
    {
        kReturnUserDefinedData,
        kReturnRawCompressedData
    }
}

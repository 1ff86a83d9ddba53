/*
 * Declares two access modes: kReturnUserDefinedData is 0 and thus the default, and
 * kReturnRawCompressedData is 1.
 */
namespace Melmedex.Common.Interop.VelmeLia;

public enum _eMeshAccessRequested
{
    kReturnUserDefinedData,
    kReturnRawCompressedData
}

namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Zero asks for user defined data and one asks for raw compressed data.
/// </summary>
public enum _eMeshAccessRequested
{
    kReturnUserDefinedData,
    kReturnRawCompressedData
}

/*
 * Part drawable kinds, where kDSGStream_PDTNone is 0 and therefore the default value.
 */
namespace Melmedex.Common.Interop.DSGStream
{
    public enum DSGSTREAM_PartDrawableType
    {
        kDSGStream_PDTEdges = 2,
        kDSGStream_PDTFaces = 1,
        kDSGStream_PDTNone = 0
    }
}

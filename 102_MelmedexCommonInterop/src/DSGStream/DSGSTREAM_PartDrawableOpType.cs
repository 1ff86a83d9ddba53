/*
 * Part drawable operations with NONE at 0, so a zeroed value reads as NONE.
 */
namespace Melmedex.Common.Interop.DSGStream
{
    public enum DSGSTREAM_PartDrawableOpType
    {
        kDSGStream_PDOT_NONE = 0,
        kDSGStream_PDOT_ONLY = 2,
        kDSGStream_PDOT_SKIP = 1
    }
}

/*
 * Names single-bit allocation flags that combine by bitwise OR, e.g. node plus face mesh is 1 | 8
 * = 9.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eAllocationFilters
    {
        ALLOC_NODE_MESH = 1,
        ALLOC_VOLUME_MESH = 2,
        ALLOC_FACE_MESH = 8,
        ALLOC_EDGE_MESH = 16,
        ALLOC_AUX_MESH = 32,
        ALLOC_MESHID_OFFSET = 64,
        ALLOC_LOCK_MESH = 256
    }
}

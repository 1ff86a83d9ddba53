/*
 * Declares power-of-two constants that combine by bitwise OR; for example, ALLOC_NODE_MESH |
 * ALLOC_FACE_MESH gives 9.
 */
namespace Melmedex.Common.Interop.VelmeLia;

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

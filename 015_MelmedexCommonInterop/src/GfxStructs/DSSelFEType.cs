/*
 * Single-bit codes, so values can be combined with bitwise OR.
 */
namespace Melmedex.Common.Interop.GfxStructs;

public enum DSSelFEType
{
    DSSelFENode = 1,
    DSSelFEFace = 2,
    DSSelFEElement = 4,
    DSSelFERegionFace = 8,
    DSSelFERegionEdge = 16, // 0x00000010
    DSSelFEEdge = 32, // 0x00000020
    /// <summary>
    /// DSSelFEAll is 32|4|2|1 = 39 (0x27), so it leaves out RegionFace (8) and RegionEdge (16).
    /// </summary>
    DSSelFEAll = DSSelFEEdge | DSSelFEElement | DSSelFEFace | DSSelFENode // 0x00000027
}

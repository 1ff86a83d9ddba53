/*
 * Holds three uint indices of one facet. As a struct with default sequential layout, its fields
 * sit in declaration order, 12 bytes in all.
 */
namespace Melmedex.Common.Interop.MelmedexBRepTypes;

public struct AnsFacetIndex
{
    public uint index0;
    public uint index1;
    public uint index2;
};

/*
 * Fields marshal in declared order, two uints around one signed int.
 */
namespace Melmedex.Common.Interop.agmTypes;
public struct NewVerticesOnWireSet
{
    public uint wireBody;
    public int nNewVertices;
    public uint newVertices;
}

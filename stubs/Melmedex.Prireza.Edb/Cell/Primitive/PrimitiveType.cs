// Stand-in for the electronics layout database library's PrimitiveType: the kinds of primitives the callers name.
namespace Melmedex.Prireza.Edb.Cell.Primitive
{
    public enum PrimitiveType
    {
        Rectangle,
        Circle,
        Polygon,
        Path,
        Bondwire,
    }
}

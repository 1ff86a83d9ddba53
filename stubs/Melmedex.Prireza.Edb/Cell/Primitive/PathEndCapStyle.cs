// Stand-in for the electronics layout database library's PathEndCapStyle: how a path ends.
namespace Melmedex.Prireza.Edb.Cell.Primitive
{
    public enum PathEndCapStyle
    {
        Round,
        Flat,
        Extended,
    }
}

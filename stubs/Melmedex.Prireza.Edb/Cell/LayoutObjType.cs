// Stand-in for the electronics layout database library's LayoutObjType: the kinds of objects of a layout.
namespace Melmedex.Prireza.Edb.Cell
{
    public enum LayoutObjType
    {
        Primitive,
        PadstackInstance,
        Terminal,
        Group,
        Net,
        CellInstance,
    }
}

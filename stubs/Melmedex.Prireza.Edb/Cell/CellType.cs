// Stand-in for the electronics layout database library's CellType: the kinds of cells of a database.
namespace Melmedex.Prireza.Edb.Cell
{
    public enum CellType
    {
        CircuitCell,
        FootprintCell,
    }
}

// Stand-in for the electronics layout database library's TopBottomAssociation: whether a layer belongs to the top or
// the bottom of the board.
namespace Melmedex.Prireza.Edb.Cell
{
    public enum TopBottomAssociation
    {
        Invalid = -1,
        TopAssociated,
        NoTopBottomAssociated,
        BottomAssociated,
    }
}

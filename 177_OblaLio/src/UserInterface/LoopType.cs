/*
 * Four loop kinds: For, While, Selection, Collection, with default values 0 to 3.
 */
namespace OblaLio.UserInterface
{
    public enum LoopType
    {
        For,
        While,
        Selection,
        Collection
    }
}

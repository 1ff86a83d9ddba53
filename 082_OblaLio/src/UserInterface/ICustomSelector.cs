/*
 * Declares one hook that updates a selection hit list from a cursor ray and parameters.
 */
namespace OblaLio.UserInterface
{
    public interface ICustomSelector
    {
        void UpdateSelectionHitList(SelectionHitList selectionHitList, ICursorRay cursorRay, SelectionHitListParams param);
    }
}

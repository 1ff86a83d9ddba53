/*
 * An undo reference whose only member returns its reverse as the same interface type.
 */
namespace OblaLio.ElroNia.StateManagement
{
    public interface IMelmedexModelingUndoReference
    {
        IMelmedexModelingUndoReference GetReverse();
    }
}

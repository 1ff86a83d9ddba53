/*
 * Strategy that maps an evaluation to its selection hit type priority.
 */
namespace OblaLio.UserInterface
{
    public interface ISelectionHitTypePriorityMethod
    {
        SelectionHitTypePriority GetTypePriority(IEvaluation obj);
    }
}

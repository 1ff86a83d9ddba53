
/*
 * Declares a proxy for copying a boundary condition. It reports its BcType, tests whether a paste
 * into a root part and target solution is possible, and creates a new solution item.
 */
namespace OblaLio
{
    public interface ICopyBcProxy
    {
        BoundaryConditionType BcType { get; }

        bool CanPaste(IPart rootPart, ISpecialResultsSolution targetSolution);

        IApolloSolutionItem CreateNewSolutionItem();
    }
}

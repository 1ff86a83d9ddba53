/*
 * Delegate comparing two evaluations and returning an int ordering.
 */
namespace OblaLio.UserInterface
{
    public delegate int PreCompareHitsHandler(IEvaluation first, IEvaluation second);
}

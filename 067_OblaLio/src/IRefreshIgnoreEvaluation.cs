/*
 * A single UpdateAfterLoad call with no result.
 */
namespace OblaLio
{
    public interface IRefreshIgnoreEvaluation
    {
        void UpdateAfterLoad();
    }
}

/*
 * A single ClearCache call with no result.
 */
namespace OblaLio
{
    public interface IReplayCached
    {
        void ClearCache();
    }
}

/*
 * Parameterless callbacks marking the start and stop of hit list sorting.
 */
namespace OblaLio.UserInterface
{
    public delegate void StartSortHitListHandler();
    public delegate void StopSortHitListHandler();
}

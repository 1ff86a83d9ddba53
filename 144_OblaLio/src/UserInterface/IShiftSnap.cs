/*
 * Offers one parameterless ShiftSnap call that returns nothing.
 */
namespace OblaLio.UserInterface
{
    public interface IShiftSnap
    {
        void ShiftSnap();
    }
}

/*
 * Holds no state; Dispose does nothing, and IDisposable is not declared.
 */
namespace OblaLio.UserInterface
{
    public class HoopsView
    {
        public void Dispose()
        {
        }
    }
}

/*
 * Empty class: its parameterless constructor does nothing and it holds no state.
 */
namespace OblaLio.UserInterface
{
    public class HoopsDB
    {
        public HoopsDB()
        {
        }
    }
}

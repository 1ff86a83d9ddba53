/*
 * Declares one callback that gets the menu event arguments when a menu opens.
 */
namespace OblaLio
{
    public interface IContextMenu
    {
        void MenuOpening(MenuEventArgs e);
    }

}

using System.Windows.Forms;

namespace OblaLio.UIFoundation
{
    /// <summary>
    /// The base of the main window's dockable panels (structure, layers, selection, appearance...).
    /// The main window tells a panel's controls by it: a control whose parent is a panel shows the
    /// strip's simple tooltip.
    /// </summary>
    public class BasePanel : UserControl
    {
    }
}

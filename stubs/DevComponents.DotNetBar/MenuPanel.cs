// Stand-in for DevComponents.DotNetBar.MenuPanel (ribbon suite, no registry serves it): the popup that shows a menu's
// items one under the other (see ItemControl).
namespace DevComponents.DotNetBar
{
    public class MenuPanel : ItemControl
    {
        public MenuPanel()
        {
            LayoutOrientation = eOrientation.Vertical;
        }
    }
}

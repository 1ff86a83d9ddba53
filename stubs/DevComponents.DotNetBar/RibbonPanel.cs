// Stand-in for DevComponents.DotNetBar.RibbonPanel (ribbon suite, no registry serves it): the panel a ribbon tab shows:
// it holds the tab's ribbon bars side by side.

namespace DevComponents.DotNetBar
{
    public class RibbonPanel : PanelControl
    {
    }
}

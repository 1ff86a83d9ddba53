// Stand-in for DevComponents.DotNetBar.TabControlPanel (ribbon suite, no registry serves it): the panel of one tab of a
// tab control; it paints as a PanelEx.
namespace DevComponents.DotNetBar
{
    public class TabControlPanel : PanelEx
    {
        public TabItem TabItem { get; set; }
    }
}

// Stand-in for DevComponents.DotNetBar.SuperTabControl (ribbon suite, no registry serves it): a tab control; it works as
// the tab control of this stand-in (a strip of tabs over the selected tab's panel).
namespace DevComponents.DotNetBar
{
    public class SuperTabControl : TabControl
    {
    }
}

// Stand-in for DevComponents.DotNetBar.ItemPanel (ribbon suite, no registry serves it): a panel that lays out,
// paints and clicks its items (see ItemControl).
namespace DevComponents.DotNetBar
{
    public class ItemPanel : ItemControl
    {
    }
}

// Stand-in for DevComponents.DotNetBar.CustomizeItem (ribbon suite, no registry serves it): the system item at the end
// of a bar that opens its customize menu.
namespace DevComponents.DotNetBar
{
    public class CustomizeItem : ButtonItem
    {
        public CustomizeItem()
        {
            SystemItem = true;
            CanCustomize = false;
        }
    }
}

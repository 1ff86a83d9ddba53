// Stand-in for DevComponents.DotNetBar.QatCustomizeItem (ribbon suite, no registry serves it): the system item of the
// quick access toolbar that opens its customize menu.
namespace DevComponents.DotNetBar
{
    public class QatCustomizeItem : CustomizeItem
    {
    }
}

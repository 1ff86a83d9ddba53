// Stand-in for DevComponents.DotNetBar.PanelDockContainer (ribbon suite, no registry serves it): the panel a dock tab
// shows; it paints as a PanelEx.
namespace DevComponents.DotNetBar
{
    public class PanelDockContainer : PanelEx
    {
    }
}

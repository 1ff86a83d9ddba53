// Stand-in for DevComponents.DotNetBar.PanelDockContainer (ribbon suite, no registry serves it): the panel a dock tab
// shows; it paints as a PanelEx.
namespace DevComponents.DotNetBar
{
    public class PanelDockContainer : PanelEx
    {
        /// <summary>The dock tab that hosts this panel (set when the tab takes it as its control).</summary>
        public DockContainerItem DockContainerItem { get; internal set; }
    }
}

// Stand-in for DevComponents.DotNetBar.RibbonTabItemGroup (ribbon suite, no registry serves it): a titled group of
// contextual ribbon tabs, with its style.
using System.ComponentModel;

namespace DevComponents.DotNetBar
{
    [ToolboxItem(false)]
    public class RibbonTabItemGroup : Component
    {
        public string Name { get; set; }

        public string GroupTitle { get; set; }

        public ElementStyle Style { get; } = new ElementStyle();
    }
}

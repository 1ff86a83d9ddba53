// Stand-in for DevComponents.AdvTree.NodeConnector (tree control of the ribbon suite, no registry serves it): the
// lines that join tree nodes to their parents.
using System.ComponentModel;
using System.Drawing;

namespace DevComponents.AdvTree
{
    [ToolboxItem(false)]
    public class NodeConnector : Component
    {
        public Color LineColor { get; set; } = SystemColors.ControlText;
    }
}

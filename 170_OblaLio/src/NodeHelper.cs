/*
 * Appends common entries to a structure-tree node's context menu at a position the caller tracks.
 * Both public methods take index by ref and advance it past every item they insert, so a caller
 * can chain them.
 */
using System.Windows.Forms;
using OblaLio.UICommands;

namespace OblaLio
{
    internal static class NodeHelper
    {
        /// <summary>
        /// A separator is added only when items already come before index and the one just before
        /// is not a separator, so this step never starts the menu with a separator or adds a second
        /// one in a row.
        /// </summary>
        public static void AddDeleteRenameMenuItems(CustomTreeNode node, MenuEventArgs e, ref int index)
        {
            if (index != 0 && !(e.MenuInfo.ContextMenu.Items[index - 1] is ToolStripSeparator))
                e.InsertMenuSeparator(index++);
            e.InsertMenuItem(index++, "DeleteNode");
            e.InsertMenuItem(index++, "RenameNode");
        }

        public static void AddTreeManagementMenuItems(CustomTreeNode node, MenuEventArgs e, ref int index)
        {
            // A node with no children gets nothing, not even the trailing separator.
            if (node.Nodes.Count == 0)
                return;
            e.InsertMenuItem(index++, node.IsExpanded ? "Collapse" : "Expand");
            if (AnyUnexpandedChildNodes(node))
                e.InsertMenuItem(index++, "ExpandAll");
            // Looks at node itself. A node without a Tag gets no Duplicate item.
            if (node.Tag != null && node.Tag.ToString().ToUpperInvariant().Contains("DRAWINGSHEET"))
            {
                e.InsertMenuSeparator(index++);
                e.InsertMenuItem(index++, "Duplicate");
            }

            // Sorting is offered only for part and unloaded part component nodes with at least two
            // children.
            if (node is PartNode || node is UnloadedPartComponentNode)
            {
                if (node.Nodes.Count > 1)
                {
                    e.InsertSubMenu(index++, UICommandHelper.MakeSubMenu("SortStructureTreeSubmenu",
                        new string[]
                        {
                            "SortStructureTreeAscending", "SortStructureTreeDescending"
                        }));
                }
            }

            e.InsertMenuSeparator(index++);
        }

        /// <summary>
        /// Depth-first search for any descendant that has children but is collapsed. Example: child
        /// C is expanded and its child G is collapsed with one child; C fails the test, the
        /// recursion reaches G and returns true.
        /// </summary>
        private static bool AnyUnexpandedChildNodes(TreeNode node)
        {
            foreach (TreeNode n in node.Nodes)
            {
                if (n.Nodes.Count > 0 && !n.IsExpanded)
                    return true;
                if (AnyUnexpandedChildNodes(n))
                    return true;
            }

            return false;
        }
    }
}

/*
 * Lists the members a structure tree node exposes for text, expansion, context menus and drag and
 * drop.
 */
#region Using directives

using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Properties;

#endregion

namespace OblaLio
{
  public interface ITreeNode
  {
    bool IsExpanded { get; }
    bool CanHaveChildren { get; }

    string Text { get; set; }
    string ToolTipText { get; set; }

    void Update();
    void Expand();

    void MenuOpening(MenuEventArgs e, int index);

    /// <summary>
    /// targetPoint is nullable, so drop checks can run with no point given.
    /// </summary>
    bool AllowDrop(TreeNode draggedNode, Point? targetPoint);
    bool Drop(TreeNode draggedNode, ICollection<TreeNode> selectedNodes, Point? targetPoint);
    Color IntrinsicForeColor { get; }
    object AlternativeTag { get; }
  }
}

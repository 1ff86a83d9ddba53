using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls.Tree
{
    /// <summary>
    /// A node (one row) of the toolkit's tree, styled by the toolkit's theme.
    /// </summary>
    public class MelmedexTreeNode : ContentControl
    {
        static MelmedexTreeNode()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexTreeNode), new FrameworkPropertyMetadata(typeof(MelmedexTreeNode)));
        }
    }
}

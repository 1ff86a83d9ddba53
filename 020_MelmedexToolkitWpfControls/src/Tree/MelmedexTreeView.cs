using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls.Tree
{
    /// <summary>
    /// The toolkit's tree view, styled by the toolkit's theme.
    /// </summary>
    public class MelmedexTreeView : TreeView
    {
        static MelmedexTreeView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexTreeView), new FrameworkPropertyMetadata(typeof(MelmedexTreeView)));
        }
    }
}

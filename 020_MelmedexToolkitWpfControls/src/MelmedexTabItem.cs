using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// A tab of a <see cref="MelmedexTabControl"/>, styled by the toolkit's theme.
    /// </summary>
    public class MelmedexTabItem : TabItem
    {
        static MelmedexTabItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexTabItem), new FrameworkPropertyMetadata(typeof(MelmedexTabItem)));
        }
    }
}

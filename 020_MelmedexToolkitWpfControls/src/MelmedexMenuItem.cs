using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The toolkit's menu item, styled by the toolkit's theme.
    /// </summary>
    public class MelmedexMenuItem : MenuItem
    {
        static MelmedexMenuItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexMenuItem), new FrameworkPropertyMetadata(typeof(MelmedexMenuItem)));
        }
    }
}

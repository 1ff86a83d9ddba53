using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The toolkit's split button (a button with a drop-down part), styled by the toolkit's theme.
    /// </summary>
    public class MelmedexSplitButton : MelmedexButton
    {
        static MelmedexSplitButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexSplitButton), new FrameworkPropertyMetadata(typeof(MelmedexSplitButton)));
        }
    }
}

using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls.Dialog
{
    /// <summary>
    /// The toolkit's message box: a caption, a message and its buttons, styled by the toolkit's theme.
    /// </summary>
    public class MelmedexMessageBox : ContentControl
    {
        static MelmedexMessageBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexMessageBox), new FrameworkPropertyMetadata(typeof(MelmedexMessageBox)));
        }
    }
}

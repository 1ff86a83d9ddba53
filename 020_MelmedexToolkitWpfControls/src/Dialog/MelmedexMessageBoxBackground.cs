using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls.Dialog
{
    /// <summary>
    /// The shaded backdrop a message box is shown over, styled by the toolkit's theme.
    /// </summary>
    public class MelmedexMessageBoxBackground : ContentControl
    {
        static MelmedexMessageBoxBackground()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexMessageBoxBackground), new FrameworkPropertyMetadata(typeof(MelmedexMessageBoxBackground)));
        }
    }
}

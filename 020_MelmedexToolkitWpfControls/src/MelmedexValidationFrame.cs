using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// A frame drawn around content to show its validation state, styled by the toolkit's theme.
    /// </summary>
    public class MelmedexValidationFrame : ContentControl
    {
        static MelmedexValidationFrame()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexValidationFrame), new FrameworkPropertyMetadata(typeof(MelmedexValidationFrame)));
        }
    }
}

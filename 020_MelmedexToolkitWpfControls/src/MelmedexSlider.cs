using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The toolkit's slider, styled by the toolkit's theme.
    /// </summary>
    public class MelmedexSlider : Slider
    {
        static MelmedexSlider()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexSlider), new FrameworkPropertyMetadata(typeof(MelmedexSlider)));
        }
    }
}

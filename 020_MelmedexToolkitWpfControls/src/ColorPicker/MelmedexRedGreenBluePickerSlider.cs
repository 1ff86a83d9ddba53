using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls.ColorPicker
{
    /// <summary>
    /// The slider of one red, green or blue channel of a color picker, styled by the toolkit's theme.
    /// </summary>
    public class MelmedexRedGreenBluePickerSlider : Slider
    {
        static MelmedexRedGreenBluePickerSlider()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexRedGreenBluePickerSlider), new FrameworkPropertyMetadata(typeof(MelmedexRedGreenBluePickerSlider)));
        }
    }
}

using System.Windows;
using System.Windows.Controls.Primitives;

namespace Melmedex.Toolkit.Wpf.Controls.ColorPicker
{
    /// <summary>
    /// Represents the color slider thumb control.
    /// </summary>
    public class MelmedexColorThumb : Thumb
    {
        /// <summary>
        /// Initializes static members of the <see cref="MelmedexColorThumb"/> class.
        /// </summary>
        static MelmedexColorThumb()
        {
            // Keys the default style to this type, so WPF applies this thumb's theme style instead
            // of the base Thumb style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexColorThumb), new FrameworkPropertyMetadata(typeof(MelmedexColorThumb)));
        }
    }
}

using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The toolkit's radio button, styled by the toolkit's theme.
    /// </summary>
    public class MelmedexRadioButton : RadioButton
    {
        static MelmedexRadioButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexRadioButton), new FrameworkPropertyMetadata(typeof(MelmedexRadioButton)));
        }
    }
}

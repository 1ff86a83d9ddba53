using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The toolkit's check box, styled by the toolkit's theme.
    /// </summary>
    public class MelmedexCheckBox : CheckBox
    {
        static MelmedexCheckBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexCheckBox), new FrameworkPropertyMetadata(typeof(MelmedexCheckBox)));
        }
    }
}

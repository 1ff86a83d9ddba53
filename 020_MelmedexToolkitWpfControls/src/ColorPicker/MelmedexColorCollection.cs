using System.Collections.ObjectModel;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls.ColorPicker
{
    /// <summary>
    /// A list of colors that tells of its changes, such as the palette of a <see cref="MelmedexColorPicker"/>.
    /// </summary>
    public class MelmedexColorCollection : ObservableCollection<Color>
    {
    }
}

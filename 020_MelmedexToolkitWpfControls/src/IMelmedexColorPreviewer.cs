using System.Windows;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// A control that can tell the color shown at a point of it, for the color previewer behavior.
    /// </summary>
    public interface IMelmedexColorPreviewer
    {
        /// <summary>
        /// Gets the color shown at <paramref name="point"/>, in the control's coordinates.
        /// </summary>
        Color GetPreviewColor(Point point);
    }
}

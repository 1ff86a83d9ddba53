using System.Windows;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The outline of a flyout: a box around its content with a pointer toward its target.
    /// </summary>
    public interface IMelmedexFlyoutShape
    {
        /// <summary>
        /// Gets the outline of a box at <paramref name="rect"/> pointing at <paramref name="target"/>.
        /// </summary>
        System.Windows.Media.Geometry GetGeometry(Rect rect, CornerRadius cornerRadius, Rect target, double triangleWidthFactor = 1.0);

        /// <summary>
        /// Gets the outline of a box at <paramref name="rect"/> with a cutout of <paramref name="layoutCutout"/>
        /// toward <paramref name="target"/>.
        /// </summary>
        System.Windows.Media.Geometry GetGeometry(Rect rect, CornerRadius cornerRadius, double layoutCutout, Rect target);
    }
}

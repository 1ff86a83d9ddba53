using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Guides
{
    /// <summary>
    /// A control that gives the control guides its own outline instead of its bounds.
    /// </summary>
    public interface IMelmedexControlGuideGeometryProvider
    {
        /// <summary>
        /// Gets the outline of the control in its own coordinates, or null to use its bounds.
        /// </summary>
        Geometry GetControlGuideGeometry();
    }
}

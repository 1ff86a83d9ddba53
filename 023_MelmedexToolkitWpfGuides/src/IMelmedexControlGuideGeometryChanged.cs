using System;

namespace Melmedex.Toolkit.Wpf.Guides
{
    /// <summary>
    /// A control that tells the control guides when its outline changed, so they redraw it.
    /// </summary>
    public interface IMelmedexControlGuideGeometryChanged
    {
        /// <summary>
        /// Occurs when the outline returned for the control guides changed.
        /// </summary>
        event EventHandler ControlGuideGeometryChanged;
    }
}

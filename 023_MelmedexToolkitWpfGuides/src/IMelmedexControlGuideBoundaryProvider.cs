namespace Melmedex.Toolkit.Wpf.Guides
{
    /// <summary>
    /// A control that gives the control guides the area its guides must stay out of.
    /// </summary>
    public interface IMelmedexControlGuideBoundaryProvider
    {
        /// <summary>
        /// Gets the area in the control's coordinates.
        /// </summary>
        System.Windows.Rect GetControlGuideBoundary();
    }
}

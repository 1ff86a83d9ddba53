namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// How a reviewer takes part in a review, or the marking a reviewed item shows.
    /// </summary>
    public enum MelmedexReviewingMode
    {
        None,
        Viewer,
        Reviewer,
        Editor,
        Error,
        Warning,
        Highlight
    }
}

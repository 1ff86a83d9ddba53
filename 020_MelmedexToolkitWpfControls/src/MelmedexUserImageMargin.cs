namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The margin around a user's image.
    /// </summary>
    public enum MelmedexUserImageMargin
    {
        Default,
        None,
        Tiny,
        Small
    }
}

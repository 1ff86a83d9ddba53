namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The shape of a user's image.
    /// </summary>
    public enum MelmedexUserImageShape
    {
        Default,
        Circle,
        Rect
    }
}

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The border around a user's image.
    /// </summary>
    public enum MelmedexUserImageBorder
    {
        Default,
        None,
        Solid,
        Round
    }
}

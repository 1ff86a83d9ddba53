namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// How a scroll box moves between its items.
    /// </summary>
    public enum MelmedexScrollBehavior
    {
        Slide,
        OneElement
    }
}

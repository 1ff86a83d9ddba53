namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The state a state button shows.
    /// </summary>
    public enum MelmedexStateButtonState
    {
        None
    }
}

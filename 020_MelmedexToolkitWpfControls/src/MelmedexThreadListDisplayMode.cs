namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// How much of each thread a thread list shows.
    /// Has the same members and order as OptionThreadListDisplayMode.
    /// </summary>
    public enum MelmedexThreadListDisplayMode
    {
        Default,
        Brief
    }
}

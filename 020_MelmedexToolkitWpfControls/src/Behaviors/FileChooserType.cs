namespace Melmedex.Toolkit.Wpf.Controls.Behaviors
{
    /// <summary>
    /// Whether a file chooser opens a file or saves one.
    /// Has the same members and order as OptionFileButtonType.
    /// </summary>
    public enum FileChooserType
    {
        Open,
        Save
    }
}

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The look of a context menu.
    /// Has the same members and order as OptionContextMenuTreatment, which the views cast to this type.
    /// </summary>
    public enum MelmedexContextMenuTreatment
    {
        Default,
        WelcomeScreenDefault
    }
}

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The look of a flyout.
    /// Has the same members and order as OptionFlyoutTreatment, which the views cast to this type.
    /// </summary>
    public enum MelmedexFlyoutLayoutTreatment
    {
        Default,
        Note,
        Outline,
        Callout,
        CalloutOutline,
        Comment
    }
}

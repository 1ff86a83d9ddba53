namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The look of a selection indicator.
    /// Has the same members and order as OptionIndicatorTreatment, which the views cast to this type.
    /// </summary>
    public enum MelmedexIndicatorTreatment
    {
        Default,
        Predominant
    }
}

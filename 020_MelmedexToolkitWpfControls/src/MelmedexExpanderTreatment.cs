namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The look of an expander.
    /// Has the same members and order as OptionExpanderTreatment, which the views cast to this type.
    /// </summary>
    public enum MelmedexExpanderTreatment
    {
        Default,
        DefaultButtonTreatmentWithAnimation,
        Error,
        ItalicizedHeader,
        ItalicizedContent,
        ItalicizedNonEmphasis,
        PanelHeader
    }
}

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The look of a slider track.
    /// Has the same members and order as OptionTrackTreatment, which the views cast to this type.
    /// </summary>
    public enum MelmedexTrackTreatment
    {
        Default,
        Predominant
    }
}

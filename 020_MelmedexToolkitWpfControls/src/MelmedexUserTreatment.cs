namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The look of a user.
    /// </summary>
    public enum MelmedexUserTreatment
    {
        Default,
        Mention,
        Border,
        Stacked
    }
}

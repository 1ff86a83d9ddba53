namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// How a run shows its text.
    /// </summary>
    public enum MelmedexRunTreatment
    {
        Default,
        RichText,
        ImposeStandardText
    }
}

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The look of a HUD bracket.
    /// </summary>
    public enum MelmedexHudBracketTreatment
    {
        Default
    }
}

namespace Melmedex.Toolkit.Wpf.Controls.Radial
{
    /// <summary>
    /// The look of a radial button.
    /// </summary>
    public enum MelmedexRadialButtonTreatment
    {
        Default
    }
}

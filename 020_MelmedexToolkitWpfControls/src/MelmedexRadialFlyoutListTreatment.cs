namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The look of a radial flyout list.
    /// </summary>
    public enum MelmedexRadialFlyoutListTreatment
    {
        Default,
        Glow
    }
}

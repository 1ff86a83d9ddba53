namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// How a radial list lays out its items.
    /// </summary>
    public enum MelmedexRadialListLayout
    {
        Uniform,
        Fit,
        Scroll
    }
}

namespace OblaLio.Commands
{
    /// <summary>
    /// How a CalculateProjectedAreaCommand works: for the measure tool's display, a complete
    /// calculation without a preview image, a complete one with it, or an interrupted one that
    /// only makes the preview (the modes below it are the complete calculations); for scripts, the
    /// area of the bodies given alone, with no preview.
    /// </summary>
    public enum ProjectedAreaMode
    {
        NoOverlay,
        FinalCalculation,
        InterruptedNoOverlayCalculation,
        Body,
        AllObjects,
        EntireComponent,
    }
}

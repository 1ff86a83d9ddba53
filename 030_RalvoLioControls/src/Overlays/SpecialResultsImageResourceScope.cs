namespace RalvoLio.Controls.Overlays
{
    /// <summary>
    /// Resource scope for <c>SpecialResultsOverlayControl</c> that adds an image.
    /// </summary>
    public class SpecialResultsImageResourceScope : ImageResourceScope
    {
    }
}

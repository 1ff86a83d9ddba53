namespace OblaLio.UserInterface
{
    /// <summary>
    /// A window that shows a drawing sheet (as against a design window): what callers test to
    /// take the drawing's paths for sketching, patterns and appearance.
    /// </summary>
    public interface IDrawingWindow : IInteractionWindow
    {
    }
}

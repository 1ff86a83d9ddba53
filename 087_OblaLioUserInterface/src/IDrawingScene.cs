namespace OblaLio.UserInterface
{
    /// <summary>
    /// Marks a scene that shows a drawing sheet (DrawingScene): printing, barcode labels and
    /// annotation drawing test for it to tell drawings from designs.
    /// </summary>
    public interface IDrawingScene
    {
    }
}

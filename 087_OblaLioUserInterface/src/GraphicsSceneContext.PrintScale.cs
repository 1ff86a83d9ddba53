namespace OblaLio.UserInterface
{
  public partial class GraphicsSceneContext
  {
    /// <summary>
    /// Records the scale that scale to fit worked out for the page being printed in the print scale
    /// of the scene to print (drawing or design). A non-zero scale leaves scale to fit on, so the next
    /// page is fitted again; the line weights follow the recorded scale.
    /// </summary>
    public static void UpdatePrintScale(double scale)
    {
      PrintScale.Scale = scale;
    }
  }
}

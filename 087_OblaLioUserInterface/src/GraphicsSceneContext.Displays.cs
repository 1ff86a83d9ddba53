namespace OblaLio.UserInterface
{
  public partial class GraphicsSceneContext
  {
    /// <summary>
    /// Brings only the body displays up to date with the model (immediate and purgeIncomplete as in
    /// UpdateDisplays, which brings every kind of display up to date).
    /// </summary>
    public static void UpdateBodyDisplaysOnly(bool immediate, bool purgeIncomplete = false)
    {
      UpdateBodyDisplays(immediate, purgeIncomplete);
    }
  }
}

namespace OblaLio.UserInterface
{
  using OblaLio.Annotations;
  using OblaLio.Geometry;

  public partial class DesignScene
  {
    /// <summary>
    /// The box of the part's own visible annotations, placed by trans; empty when it has none.
    /// </summary>
    private static Box GetSinglePartAnnotationBoundingBox(OblaLio.IPart part, Matrix trans)
    {
      Box box = Box.Empty;
      if (part == null)
        return box;
      foreach (IAnnotation annotation in ((IEvaluation)part).GetChildren<IAnnotation>())
      {
        if (annotation.IsDeleted || !AppearanceHelper.IsVisible(annotation))
          continue;
        box += annotation.GetBoundingBox(trans);
      }
      return box;
    }
  }
}

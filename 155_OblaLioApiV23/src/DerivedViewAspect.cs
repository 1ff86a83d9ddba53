namespace OblaLio.Api.V23
{
  /// <summary>
  /// Provides methods for derived views - detail view and projection.
  /// </summary>
  public abstract class DerivedViewAspect : DrawingViewAspect
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="DerivedViewAspect"/> class.
    /// </summary>
    protected DerivedViewAspect(OblaLio.Drawing.IDrawingView view)
      : base(view)
    {
    }

    /// <summary>
    /// Hides the base Subject so a subclass can override it to add a type check.
    /// </summary>
    internal virtual OblaLio.Drawing.IDrawingView Subject
    {
      get { return base.Subject; }
    }
  }
}

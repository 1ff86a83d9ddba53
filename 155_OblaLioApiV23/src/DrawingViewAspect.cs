namespace OblaLio.Api.V23
{
  /// <summary>
  /// Provides the base class for drawing view aspects.
  /// </summary>
  public abstract class DrawingViewAspect : Aspect<DrawingView>
  {
    internal DrawingViewAspect(OblaLio.Drawing.IDrawingView subject)
      : base(subject)
    {
    }

    internal new OblaLio.Drawing.IDrawingView Subject
    {
      get { return (OblaLio.Drawing.IDrawingView)(object)base.Subject; }
    }
  }
}

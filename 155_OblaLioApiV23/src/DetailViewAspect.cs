using System;
using OblaLio.Drawing;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// Provides methods for detail views.
  /// </summary>
  public class DetailViewAspect : DerivedViewAspect
  {
    /// <summary>
    /// Returns null rather than throwing, so callers can probe any drawing view; projections also
    /// count as detail views here.
    /// </summary>
    internal static DetailViewAspect GetAspect(OblaLio.Drawing.IDrawingView view)
    {
      if (!IsDetailView(view))
        return null;
      return new DetailViewAspect(view);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DetailViewAspect"/> class.
    /// </summary>
    private DetailViewAspect(OblaLio.Drawing.IDrawingView view)
      : base(view)
    {
    }

    internal override OblaLio.Drawing.IDrawingView Subject
    {
      get
      {
        // The aspect can outlive the view's orientation type, so the type is checked again on
        // every access and not only when the aspect is created.
        var view = base.Subject;
        if (!IsDetailView(view))
          throw new InvalidOperationException("The drawing view is not a detail view.");
        return view;
      }
    }

    /// <summary>
    /// The enlargement factor: the view's scale over its source view's scale.
    /// </summary>
    public double Enlargement
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
        {
          var view = Subject;
          return view.Scale / view.Orientation.SingleDeterminantView.Scale;
        });
      }
      set
      {
        if (value < 0.01)
          throw new ArgumentException("Invalid enlargement factor.", "value");
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
        {
          var view = Subject;
          OblaLio.Drawing.DrawingViewHelper.SetDrawingViewScaleIndependentCommand(view, value * view.Orientation.SingleDeterminantView.Scale);
        });
      }
    }

    private static bool IsDetailView(OblaLio.Drawing.IDrawingView view)
    {
      var type = view.OrientationType;
      switch (type)
      {
        case DrawingViewOrientationType.Detail:
        case DrawingViewOrientationType.Projection:
          return true;

        default:
          return false;
      }
    }
  }
}

/*
 * Wraps a drawing view as an API aspect for derived views. DerivedViewAspect reads the source view
 * and can turn the view general, and DetailViewAspect adds detaching, enlargement and naming.
 * Reads go through RemoteObject.Result with read access on any thread, and writes go through
 * RemoteObject.Execute with write access on the main thread. DrawingViewAspect narrows the generic
 * aspect's subject to IDrawingView. DerivedViewAspect makes Subject virtual, so DetailViewAspect's
 * orientation check also runs inside the inherited SourceView and ConvertToGeneral.
 */
using System;
using OblaLio.Drawing;

namespace OblaLio.Api.V19
{
  /// <summary>
  /// Provides methods for derived views - detail view and projection.
  /// </summary>
  public abstract class DerivedViewAspect : DrawingViewAspect
  {
    #region Internal

    /// <summary>
    /// Initializes a new instance of the <see cref="DerivedViewAspect"/> class.
    /// </summary>
    protected DerivedViewAspect(OblaLio.Drawing.IDrawingView view)
      : base(view)
    {
    }

    /// <summary>
    /// This is virtual so every member here reads the subject through any override;
    /// DrawingViewAspect's Subject is declared with new and cannot be overridden itself.
    /// </summary>
    internal virtual OblaLio.Drawing.IDrawingView Subject
    {
      get { return base.Subject; }
    }

    #endregion

    /// <summary>
    /// Gets the source drawing view.
    /// </summary>
    public DrawingView SourceView
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
          () =>
          {
            // The source is the orientation's single determinant view, wrapped for the API.
            return DrawingView.Wrap(Subject.Orientation.SingleDeterminantView);
          });
      }
    }

    /// <summary>
    /// Converts this derived view to a general view.
    /// </summary>
    public void ConvertToGeneral()
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main,
        () =>
        {
          // The view region's source link is cleared before the orientation type changes to
          // General.
          var viewRegion = Owner.ViewRegion;
          if (viewRegion != null)
            viewRegion.SourceView = null;

          Subject.OrientationType = DrawingViewOrientationType.General;
        });
    }
  }

  /// <summary>
  /// Provides methods for detail views.
  /// </summary>
  public class DetailViewAspect : DerivedViewAspect
  {
    internal static DetailViewAspect GetAspect(OblaLio.Drawing.IDrawingView view)
    {
      // Non-detail views give null rather than an exception, so callers can test whether the
      // aspect applies.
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

    #region Internal

    internal override OblaLio.Drawing.IDrawingView Subject
    {
      get
      {
        var view = base.Subject;
        // The type is checked on every access because it can change after the aspect is created,
        // for example through ConvertToGeneral.
        if (!IsDetailView(view))
          throw new InvalidOperationException("The drawing view is not a detail view.");
        return view;
      }
    }

    #endregion

    private static bool IsDetailView(OblaLio.Drawing.IDrawingView view)
    {
      var type = view.OrientationType;
      // Projection views count as detail views as well, so both types pass GetAspect and Subject.
      switch (type)
      {
        case DrawingViewOrientationType.Detail:
        case DrawingViewOrientationType.Projection:
          return true;

        default:
          return false;
      }
    }

    /// <summary>
    /// Detaches the detail view from its source.
    /// </summary>
    public void DetachFromSourceView()
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main,
        () =>
        {
          // Subject is read before detaching, so the view must still be Detail or Projection when
          // this starts.
          var view = Subject;
          var orientation = view.Orientation;
          var determinant = orientation.SingleDeterminantView;
          if (determinant != null)
            orientation.DetachFromDeterminant(determinant);

          // The region's source is cleared only when the view is no longer Detail or Projection
          // after the detach.
          if (!IsDetailView(view))
          {
            var viewRegion = Owner.ViewRegion;
            if (viewRegion != null)
              viewRegion.SourceView = null;
          }

          // Notes are refreshed whether or not a determinant was found.
          DrawingViewHelper.RefreshDrawingViewNotes(view);
        });
    }

    /// <summary>
    /// Gets or sets the enlargement factor of the detail view as a zoom magnifier.
    /// </summary>
    public double Enlargement
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
          () =>
          {
            var view = Subject;
            var sourceView = view.Orientation.SingleDeterminantView;
            // Enlargement is the ratio of this view's scale to its source's scale: 2.0 / 0.5 gives
            // 4.0.
            return view.Scale / sourceView.Scale;
          });
      }
      set
      {
        // Values below 0.01, including zero and negatives, are rejected before any remote call.
        if (value < 0.01)
          throw new ArgumentException("Invalid enlargement factor.", "value");

        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main,
          () =>
          {
            // An enlargement of exactly 1.0 copies the source's view scale instead of computing
            // one.
            if (value == 1.0)
              Owner.ViewScale = SourceView.ViewScale;
            else
            {
              var view = Subject;
              var sourceView = view.Orientation.SingleDeterminantView;
              // Other factors set an independent scale of factor times source scale: 3 × 0.5 gives
              // 1.5.
              DrawingViewHelper.SetDrawingViewScaleIndependentCommand(view, value * sourceView.Scale);
            }
          });
      }
    }

    /// <summary>
    /// Gets or sets the name of the detail view.
    /// </summary>
    public string Name
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
          () => Subject.ViewName);
      }
      set
      {
        // Both checks run on the caller's thread, before the work moves to the main thread.
        Argument.StringIsNotEmpty("value", value);
        Argument.StringIsNotTrimmable("value", value);

        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main,
          () =>
          {
            var view = Subject;
            OblaLio.Drawing.IDrawingView nameOwner;
            // This finds which detail view under the same parent already holds the name; renaming
            // a view to its own name returns without change.
            if (DrawingViewNameHelper.GetDetailNameOwner(view.Parent, value, out nameOwner))
            {
              if (nameOwner == view)
                return;
              throw new ArgumentException("There is an existing detail view with the specified name.", "value");
            }

            view.ViewName = value;
          });
      }
    }
  }

  /// <summary>
  /// Provides the base class for drawing view aspects.
  /// </summary>
  public abstract class DrawingViewAspect : Aspect<DrawingView>
  {
    internal DrawingViewAspect(OblaLio.Drawing.IDrawingView subject)
      : base(subject)
    {
    }

    internal new OblaLio.Drawing.IDrawingView RawSubject
    {
      get { return (OblaLio.Drawing.IDrawingView)(object)base.RawSubject; }
    }

    /// <summary>
    /// Both properties recast the base IEvaluation to IDrawingView, and Subject keeps the base
    /// check for deleted objects.
    /// </summary>
    internal new OblaLio.Drawing.IDrawingView Subject
    {
      get { return (OblaLio.Drawing.IDrawingView)(object)base.Subject; }
    }
  }
}

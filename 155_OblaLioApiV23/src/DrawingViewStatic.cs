/*
 * A single shared remote helper creates general, projected and detail drawing views. Each method
 * checks its wrapped arguments on the calling side. It then runs a write operation on the main
 * thread that unwraps the arguments, calls the view factory with the location turned into a sheet
 * point at Z zero, and wraps the new view.
 */
using System;
using OblaLio.Api.V23.Geometry;
using OblaLio.Drawing;

namespace OblaLio.Api.V23
{
  internal class DrawingViewStatic : RemoteStatic
  {
    private static DrawingViewStatic instance;
    public static DrawingViewStatic Instance

    {
      get
      {
        // Created lazily on first access without a lock, so simultaneous first calls may each
        // create one.
        return instance ?? (instance = SingleCall.Create<DrawingViewStatic>());
      }
    }

    public DrawingView CreateGeneralView(DrawingSheet parent, Part part, Matrix projection, PointUV location)
    {
      Argument.ObjectIsNotNull("parent", parent);
      Argument.ObjectIsNotNull("part", part);
      Argument.MatrixIsProjection("projection", projection);
      // Checked before the write block, so a sheet and a part from different documents fail
      // without touching the model.
      if (parent.Document != part.Document)
        throw new ArgumentException("The drawing sheet and part do not belong to the same document.");
      return Result
      (
        RemoteObject.Access.Write,
        RemoteObject.UseThread.Main,
        () => DrawingView.Wrap(DrawingViewFactory.CreateGeneralView(
          DrawingSheet.Unwrap("parent", parent),
          Part.Unwrap("part", part),
          Matrix.Unwrap("projection", projection),
          new OblaLio.Geometry.Point3D(location.U, location.V, 0))));
    }

    public DrawingView CreateProjectedView(DrawingView sourceView, PointUV location)
    {
      Argument.ObjectIsNotNull("sourceView", sourceView);
      return Result
      (
        RemoteObject.Access.Write,
        RemoteObject.UseThread.Main,
        () =>
        {
          OblaLio.Drawing.IDrawingView unwrappedSourceView = DrawingView.Unwrap("sourceView", sourceView);
          OblaLio.Drawing.IDrawingView wrappedResult = DrawingViewFactory.TryCreateProjectedView(
            unwrappedSourceView.Parent, unwrappedSourceView,new OblaLio.Geometry.Point3D(location.U, location.V, 0));

          // The projected-view factory can yield null, and the caller then gets null instead of a
          // wrapper.
          if (wrappedResult == null)
            return null;
          DrawingViewHelper.RefreshDrawingViewNotes(wrappedResult, true);
          return DrawingView.Wrap(wrappedResult);
        }
      );
    }

    public DrawingView CreateDetailView(DrawingView sourceView, PointUV location)
    {
      Argument.ObjectIsNotNull("sourceView", sourceView);
      return Result
      (
        RemoteObject.Access.Write,
        RemoteObject.UseThread.Main,
        () =>
        {
          OblaLio.Drawing.IDrawingView unwrappedSourceView = DrawingView.Unwrap("sourceView", sourceView);
          OblaLio.Geometry.Point3D locationWrapped = new OblaLio.Geometry.Point3D(location.U, location.V, 0);
          OblaLio.Drawing.IDrawingView wrappedResult = DrawingViewFactory.CreateDetailView(
            unwrappedSourceView.Parent, unwrappedSourceView, locationWrapped, unwrappedSourceView.Scale);

          // Links the detail view's region to its source view before the view is updated.
          ViewRegion.Create(wrappedResult).SourceView = unwrappedSourceView;

          wrappedResult.Update();

          OblaLio.Geometry.Box sceneBox = wrappedResult.GetSceneBox(OblaLio.Geometry.Matrix.Identity);
          // For a non-empty scene, moves the view so its content center lands on the requested
          // location. If the center maps to sheet point (5,3,0) and the location is (8,3,0), the
          // user position shifts by (3,0,0). An empty scene keeps the factory placement.
          if (!sceneBox.IsEmpty)
          {
            OblaLio.Geometry.Point3D centerInSheetSpace = wrappedResult.TransformToSheet*sceneBox.Center;
            wrappedResult.Placement.UserPosition += (locationWrapped - centerInSheetSpace);
          }

          string newViewName;
          // If no unique name is generated, the view keeps the name the factory gave it.
          if (DrawingViewNameHelper.TryGenerateUniqueDetailViewName(wrappedResult, out newViewName))
          {
            wrappedResult.ViewName = newViewName;
          }

          DrawingViewHelper.RefreshDrawingViewNotes(wrappedResult, true);

          DrawingView result = DrawingView.Wrap(wrappedResult);

          result.DetailView.Enlargement = 1;
          return result;
        }
      );
    }
  }
}

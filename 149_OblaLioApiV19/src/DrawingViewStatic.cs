/*
 * Creates general, projected and detail drawing views through a lazily cached singleton. Each
 * method checks its arguments on the calling thread. It then runs the creation with write access
 * on the main thread, unwrapping API objects into internal ones and wrapping the new view for
 * return. The UV location becomes a sheet point with zero Z.
 */
namespace OblaLio.Api.V19
{
	using OblaLio.Drawing;
	using OblaLio.Geometry;
	using OblaLio.UserInterface;
	using System;
    using OblaLio.Api.V19.Geometry;

	class DrawingViewStatic : RemoteStatic
	{
        static DrawingViewStatic instance;
        public static DrawingViewStatic Instance
        {
            // Created through SingleCall.Create on first access and reused after that.
            get { return DrawingViewStatic.instance ?? (DrawingViewStatic.instance = SingleCall.Create<DrawingViewStatic>()); }
        }
        
		public DrawingView CreateGeneralView(DrawingSheet parent, Part part, Geometry.Matrix projection, Geometry.PointUV location)
		{
            Argument.ObjectIsNotNull("parent", parent);
            Argument.ObjectIsNotNull("part", part);
            Argument.MatrixIsProjection("projection", projection);

			// Checked before any remote work, so a sheet and a part from different documents fail
			// with ArgumentException and never reach the factory.
			if (parent.Document != part.Document)
				throw new ArgumentException("The drawing sheet and part do not belong to the same document.");

			return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
				DrawingView.Wrap(DrawingViewFactory.CreateGeneralView(DrawingSheet.Unwrap("parent", parent), Part.Unwrap("part", part), Geometry.Matrix.Unwrap("projection", projection), new Point3D(location.U, location.V,0)))
			);
		}

		public DrawingView CreateProjectedView(DrawingView sourceView, Geometry.PointUV location)
		{
			Argument.ObjectIsNotNull("sourceView", sourceView);

			return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
			{
				var drwView = DrawingView.Unwrap("sourceView", sourceView);
				var wrappedView =
					DrawingViewFactory.TryCreateProjectedView(drwView.Parent, drwView, new Point3D(location.U, location.V, 0));

				// When the factory cannot make a projected view, the caller gets null rather than
				// an exception, and notes are not refreshed.
				if (wrappedView == null)
				{
					return null;
				}
				DrawingViewHelper.RefreshDrawingViewNotes(wrappedView, true);
				return DrawingView.Wrap(wrappedView);
			});
		}
        
		public DrawingView CreateDetailView(DrawingView sourceView, Geometry.PointUV location)
		{
			Argument.ObjectIsNotNull("sourceView", sourceView);

			return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
			{
				var wrappedSourceView = DrawingView.Unwrap("sourceView", sourceView);
				var point = new Point3D(location.U, location.V, 0);
				var internalDetailView = DrawingViewFactory.CreateDetailView(wrappedSourceView.Parent, wrappedSourceView,
					point, wrappedSourceView.Scale);

				// The view region is created and tied to the source view before Update, so the
				// update runs with the region in place.
				var viewRegion = ViewRegion.Create(internalDetailView);
				viewRegion.SourceView = wrappedSourceView;
				internalDetailView.Update();

				var box = internalDetailView.GetSceneBox(OblaLio.Geometry.Matrix.Identity);

				// Recentres the view so its scene box centre lands on the requested point. For
				// example, a requested point (10,5) with a box centre on the sheet at (12,4)
				// shifts the user position by (-2,1). An empty box leaves the position unchanged.
				if (!box.IsEmpty)
				{
					var bboxPoint = internalDetailView.TransformToSheet*box.Center;
					var addPoint = point - bboxPoint;
					internalDetailView.Placement.UserPosition = internalDetailView.Placement.UserPosition + addPoint;
				}

				string viewName;
				// A generated unique name is applied only when one is found; otherwise the
				// factory's name stays.
				if (DrawingViewNameHelper.TryGenerateUniqueDetailViewName(internalDetailView, out viewName))
				{
					internalDetailView.ViewName = viewName;
				}
				DrawingViewHelper.RefreshDrawingViewNotes(internalDetailView, true);
                var surfaceView = DrawingView.Wrap(internalDetailView);
                // Enlargement is set on the wrapper only after the view has been updated, placed,
                // named and had its notes refreshed.
                surfaceView.DetailView.Enlargement = 1;
                return surfaceView;
			});
		}
	}
}

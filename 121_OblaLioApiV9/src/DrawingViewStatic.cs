/*
 * Creates drawing views on a sheet: a general view of a part under a projection matrix, a
 * projected view of an existing view, and a detail view of an existing view. Each method checks
 * its arguments in the caller first, then runs the creation in a delegate passed to Result with
 * write access on the main thread. Inside, wrappers are unwrapped to the underlying drawing
 * objects and the new view is wrapped again before it is returned. Each UV location becomes a 3D
 * point with Z set to 0.
 */
namespace OblaLio.Api.V9
{
	using LegacyGeometry = OblaLio.Geometry;
	using LegacyDrawing = OblaLio.Drawing;
	using LegacyUserInterface = OblaLio.UserInterface;
	using System;


	internal class DrawingViewStatic : RemoteStatic
    {
		private static DrawingViewStatic instance;
		/// <summary>
		/// The instance comes from SingleCall.Create on first read and is reused on later reads.
		/// </summary>
		public static DrawingViewStatic Instance { get { return instance ?? (instance = SingleCall.Create<DrawingViewStatic>()); } }

		public DrawingView CreateGeneralView(DrawingSheet parent, Part part, Geometry.Matrix projection, Geometry.PointUV location)
		{
			Argument.ObjectIsNotNull("parent", parent);
			Argument.ObjectIsNotNull("part", part);
			Argument.MatrixIsProjection("projection", projection);
			// The two Document references are compared before any write is queued, so a part from
			// another document fails with ArgumentException and nothing is created.
			if (parent.Document != part.Document) throw new ArgumentException("The drawing sheet and part do not belong to the same document.");

			return Result(Access.Write, UseThread.Main, delegate ()
			{
				return DrawingView.Wrap(LegacyDrawing.DrawingViewFactory.CreateGeneralView(DrawingSheet.Unwrap("parent", parent), Part.Unwrap("part", part), Geometry.Matrix.Unwrap("projection", projection), new LegacyGeometry.Point3D(location.U, location.V, 0)));
			});
		}

		public DrawingView CreateProjectedView(DrawingView sourceView, Geometry.PointUV location)
		{
			Argument.ObjectIsNotNull("sourceView", sourceView);
			return Result(Access.Write, UseThread.Main, delegate ()
			{
				LegacyDrawing.IDrawingView base_sourceView = DrawingView.Unwrap("sourceView", sourceView);

				LegacyDrawing.IDrawingView result = LegacyDrawing.DrawingViewFactory.TryCreateProjectedView(base_sourceView.Parent, base_sourceView, new LegacyGeometry.Point3D(location.U, location.V, 0));
				// When the factory can't make a projected view, the caller gets null instead of an
				// exception, and the note refresh is skipped.
				if (result == null) return null;
				LegacyDrawing.DrawingViewHelper.RefreshDrawingViewNotes(result, true);
				return DrawingView.Wrap(result);
			});
		}

		public DrawingView CreateDetailView(DrawingView sourceView, Geometry.PointUV location)
		{
			Argument.ObjectIsNotNull("sourceView", sourceView);
			return Result(Access.Write, UseThread.Main, delegate ()
			{
				LegacyDrawing.IDrawingView base_sourceView = DrawingView.Unwrap("sourceView", sourceView);
				var position = new LegacyGeometry.Point3D(location.U, location.V, 0);
				// The detail view goes on the source view's own sheet and takes the source view's
				// scale.
				var detailView = LegacyDrawing.DrawingViewFactory.CreateDetailView(base_sourceView.Parent, base_sourceView, position, base_sourceView.Scale);
				LegacyDrawing.ViewRegion.Create(detailView).SourceView = base_sourceView;
				detailView.Update();
				// The scene box is read only after Update, so it reflects the linked source
				// region.
				LegacyGeometry.Box box = detailView.GetSceneBox(LegacyGeometry.Matrix.Identity);
				// The view is moved so that the centre of its content lands on the requested
				// point. For example, asking for (10, 5) with the centre mapped to (12, 4) on the
				// sheet moves UserPosition by (-2, 1). An empty box leaves the factory's placement
				// unchanged.
				if (!box.IsEmpty)
				{
					var pointShift = detailView.TransformToSheet * box.Center;
					detailView.Placement.UserPosition += (position - pointShift);
				}
				string uniqueName;
				// If no unique detail name can be generated, the view keeps the name the factory
				// gave it.
				if (LegacyDrawing.DrawingViewNameHelper.TryGenerateUniqueDetailViewName(detailView, out uniqueName))
				{
					detailView.ViewName = uniqueName;
				}
				LegacyDrawing.DrawingViewHelper.RefreshDrawingViewNotes(detailView, true);
				var result = DrawingView.Wrap(detailView);
				result.DetailView.Enlargement = 1;
				return result;
			});
		}
	}
}

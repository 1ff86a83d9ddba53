using OblaLio.Annotations;

namespace OblaLio.Drawing {
	/// <summary>
	/// A helper class to work with ViewAnnotationFrames.
	/// </summary>
	public static class AnnotationFrameHelper {
		/// <summary>
		/// Determines whether there is already an annotation frame for the given view.
		/// If there is one, returns true and sets the <paramref name="annotationFrame"/>.
		/// </summary>
		public static bool TryGetAnnotationFrame(IDrawing drawing, IDrawingView view, out IAnnotationFrame annotationFrame) {
			if (drawing == null || view == null || view.Orientation == null) {
				annotationFrame = null;
				return false;
			}

			IOrientationElement orientationElement = view.Orientation;
			// Frames are matched by reference to the view's orientation element, and the first
			// match wins.
			foreach (IViewAnnotationFrameNew viewAnnotationFrame in drawing.GetChildren<IViewAnnotationFrameNew>()) {
				if (viewAnnotationFrame.OrientationElement == orientationElement) {
					annotationFrame = viewAnnotationFrame;
					return true;
				}
			}
			annotationFrame = null;
			return false;
		}


		/// <summary>
		/// Returns the corresponding annontation frame for the view, creating one if it doesn't exist yet.
		/// </summary>
		public static IAnnotationFrame DemandAnnotationFrame(IDrawing drawing, IDrawingView view, out bool wasCreated) {
			IAnnotationFrame annotationFrame;
			if (TryGetAnnotationFrame(drawing, view, out annotationFrame)) {
				wasCreated = false;
				return annotationFrame;
			}

			// Creates a frame even when the lookup failed because drawing, view or orientation is
			// null; the create call gets those values as they are.
			annotationFrame = ViewAnnotationFrameNew.Create(drawing, view);
			wasCreated = true;
			return annotationFrame;
		}

		/// <summary>
		/// Returns the corresponding annontation frame for the view, creating one if it doesn't exist yet.
		/// </summary>
		public static IAnnotationFrame DemandAnnotationFrame(IDrawing drawing, IDrawingView view) {
			IAnnotationFrame annotationFrame;
			if (TryGetAnnotationFrame(drawing, view, out annotationFrame)) {
				return annotationFrame;
			}
			annotationFrame = ViewAnnotationFrameNew.Create(drawing, view);
			return annotationFrame;
		}
	}
}

/*
 * Draws and hit-tests block instance handles as sprites placed at a location that depends on the
 * current pixel size. Draw always treats the handle as top level and calls the shared static
 * routine, which block instance drawing also uses. When the handle is highlighted, that routine
 * first draws the parent's frame and all its handles, and only then this handle's highlighted
 * sprite. Selection asks the handle for its location at the view's pixel size times a view scale
 * and tests the cursor ray against that point.
 */
#region Using directives

using OblaLio.Geometry;
using OblaLio.Annotations;

#endregion

namespace OblaLio.UserInterface
{
	[Extension(typeof(IBlockInstanceHandle))]
	class BlockInstanceHandleDrawMethods : IDrawMethods
	{
		#region IDrawMethods members

		public void Draw(DrawMethodsParams data)
		{
			DrawBlockInstanceHandle((IBlockInstanceHandle)data.Master, data.Scene, data.IsDimmed, data.SelectionStyle, true);
		}

		// Localize drawing of a single handle so it can be used in the sketch smex as well
		public static void DrawBlockInstanceHandle(IBlockInstanceHandle handle, GraphicsScene scene, bool isDimmed, SelectionStyle selectionStyle, bool isTopLevel)
		{
			Point3D location;
			// When called from DrawFrameAndHandles the style is None, so this branch cannot
			// recurse back into that method.
			if (selectionStyle.IsHighlight)
			{
				var blockInstance = handle.Parent;
				// A missing or deleted parent gets no frame, but the handle sprite is still drawn.
				if (blockInstance != null && !blockInstance.IsDeleted)
					BlockInstanceDrawMethods.DrawFrameAndHandles(scene, blockInstance, isTopLevel, isDimmed);
			}

			Point3D location2;
			if (handle.TryGetLocation(scene.PixelSize, out location, out location2))
			{
				if (selectionStyle.IsHighlight)
					SnapAnnotation.RenderSprite(scene, "OblaLio.Resources.BallLargeColoredHighlit.png", location);
				else
					SnapAnnotation.RenderSprite(scene, "OblaLio.Resources.BallSmallWhite.png", location);
			}
		}

		public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay, double viewScale)
		{
			if (subject.IsDeleted)
				return null;

			IBlockInstanceHandle instanceHandle = subject as IBlockInstanceHandle;
			if (instanceHandle == null)
				return null;

			CursorRay ray = ((CursorRay)cursorRay);
			Point3D hitPoint;
			Point3D location2;
			// The location depends on pixel size, so viewScale multiplies it; the two-argument
			// overload passes 1.0.
			if (instanceHandle.TryGetLocation(ray.View.PixelSize * viewScale, out hitPoint, out location2))
			{
				if (CursorRay.IsSelectPoint(cursorRay, hitPoint))
				{
					double param = cursorRay.Ray.ProjectPoint(hitPoint).Param;
					return new SelectionHit(instanceHandle, hitPoint, param);
				}
			}
			return null;
		}

		public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
		{
			return GetSelectionHit(subject, cursorRay, 1.0);
		}

		public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
		{
			return false;
		}

		public bool RenderingIsClipped
		{
			get { return false; }
		}

		#endregion
	}
}

/*
 * Creates the three pick box kinds: rectangle, polygon and paint. Each method passes its arguments
 * unchanged to the matching constructor and returns the result as IPickBox, so callers never
 * depend on a concrete type.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal static class PickBoxFactory
    {
        public static IPickBox CreateRectanglePickBox(IInteractionWindow window, IInteractionContext context, Point3D startVertex, Point3D endVertex, IPlane selectionPlane, GraphicsScene view, PickBox.MatchMethod matchMethod, PickboxFaceSelectionMethod faceSelectionMethod, PickboxSelectionMergeType mergeType)
        {
            return new RectanglePickBox(window, context, startVertex, endVertex, selectionPlane, view, matchMethod, faceSelectionMethod, mergeType);
        }

        public static IPickBox CreatePolygonPickBox(IInteractionWindow window, IInteractionContext context, ICollection<Point3D> vertices, IPlane selectionPlane, GraphicsScene view, bool closePolygon, PickboxFaceSelectionMethod faceSelectionMethod, PickboxSelectionMergeType mergeType)
        {
            return new PolygonPickBox(window, context, vertices, selectionPlane, view, closePolygon, faceSelectionMethod, mergeType);
        }

        /// <summary>
        /// The paint box takes no plane, view or vertices; it reads the active view from the window
        /// on each update.
        /// </summary>
        public static IPickBox CreatePaintPickBox(IInteractionWindow window, IInteractionContext context, PickboxFaceSelectionMethod faceSelectionMethod, PickboxSelectionMergeType mergeType)
        {
            return new PaintPickBox(window, context, faceSelectionMethod, mergeType);
        }
    }
}

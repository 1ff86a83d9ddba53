/*
 * Draws a snap guide while a projected view is being placed: on each render it asks the owning
 * AddProjectedViewHandler's preview data for a start and end point for the handler's current
 * point, then draws them as one segment in the drawing-view border style. It draws nothing and
 * returns false when there is no preview data or no snap applies.
 */
using OblaLio.Geometry;
using OblaLio.Drawing;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class ViewRubberbandHandle : AbstractHandle, ICustomRender
    {
        private readonly AddProjectedViewHandler handler;
        public ViewRubberbandHandle(IInteractionWindow window, AddProjectedViewHandler handler)
            : base(window)
        {
            this.handler = handler;
        }
        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (handler.PreviewData == null)
                return false;
            Point3D startPoint;
            Point3D endPoint;
            if (!handler.PreviewData.TryPreviewSnapPoint(handler.CurrentPoint, out startPoint, out endPoint))
                return false;
            Point3D[] points = { startPoint, endPoint };
            render.DrawPolyline(points, DrawingView.BorderIsConstruction, DrawingView.BorderColor, DrawingView.BorderPrehighlightWidth);
            return true;
        }
    }
}

/*
 * Draws a datum target rectangle-side handle by passing it, with its selection style and black as
 * color, to the scene's presentation-rectangle handle drawing. It gives no hit of its own, because
 * GetSelectionHit always returns null. The static rectangle-side test in DatumTargetDrawMethods
 * covers selecting this handle.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using OblaLio;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    [Extension(typeof(IDatumTargetRectangleSideHandle))]
    internal class DatumTargetPresentationRectangleSideHandleDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            IDatumTargetRectangleSideHandle datumTargetRectangleSideHandle = (IDatumTargetRectangleSideHandle)data.Master;
            GraphicsScene graphicsScene = data.Scene;
            SelectionStyle selectionStyle = data.SelectionStyle;

            graphicsScene.DrawDatumTargetPresentationRectangleHandle(datumTargetRectangleSideHandle, selectionStyle, Color.Black);
        }

        /// <summary>
        /// No hit from this extension, and children are never quick-rejected either.
        /// </summary>
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped => false;
    }
}

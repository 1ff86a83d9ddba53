/*
 * Draws design bodies by handing the body to the scene's internal body renderer with the given
 * selection style; it offers no selection hit and never rejects children.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	[Extension(typeof(IDesignBody))]
	class DesignBodyDrawMethods : IDrawMethods
	{
		public void Draw(DrawMethodsParams data)
		{
            IEvaluation master = data.Master;
            GraphicsScene scene = data.Scene;
            SelectionStyle selectionStyle = data.SelectionStyle;
            // The cast throws InvalidCastException if the master is not an IDesignBody.
            IDesignBody toDraw = (IDesignBody)master;
			scene.DrawBodyInternal(toDraw, null, selectionStyle);
		}
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
		{
			return null;
		}

		public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
		{
			return false;
		}

        public bool RenderingIsClipped { get { return true; } }
    }
}

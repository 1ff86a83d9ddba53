/*
 * Draws design edges through the scene's design-edge renderer with the supplied selection style;
 * hit-testing yields no hit here and children are never quick-rejected.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	[Extension(typeof(IDesignEdge))]
	class DesignEdgeDrawMethods : IDrawMethods
	{
		/// <summary>
		/// Implementation of <see cref="IDrawMethods.Draw"/>.
		/// </summary>
		public void Draw(DrawMethodsParams data)
		{
			IEvaluation master = data.Master;
			GraphicsScene scene = data.Scene;
			SelectionStyle selectionStyle = data.SelectionStyle;
			// A master of any other type fails this cast with InvalidCastException, so this
			// extension must only receive design edges.
			IDesignEdge toDraw = (IDesignEdge)master;
			scene.DrawDesignEdge(toDraw, selectionStyle);
		}

		/// <summary>
		/// Implementation of <see cref="IDrawMethods.GetSelectionHit"/>.
		/// </summary>
		public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
		{
			return null;
		}

		/// <summary>
		/// Not supported.
		/// </summary>
		public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay) { return false; }

		public bool RenderingIsClipped { get { return true; } }
	}
}

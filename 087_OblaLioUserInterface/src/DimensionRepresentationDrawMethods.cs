/*
 * Draws a dimension representation only in highlight passes, as a visual response. It offers no
 * selection hit, so it is never picked directly.
 */
namespace OblaLio.UserInterface
{
	[Extension(typeof(IDimensionRepresentation))]
	public partial class DimensionRepresentationDrawMethods : IDrawMethods
	{
		public void Draw(DrawMethodsParams data)
		{
			if (!(data.Master is IDimensionRepresentation rep) || !rep.IsAlive())
				return;
			SelectionStyle selectionStyle = data.SelectionStyle;

			// When an occurrence is drawn, the occurrence replaces the master as the object handed
			// on.
			if (data.Occurrence is IOccurrence)
				rep = data.Occurrence as IDimensionRepresentation;

			if (selectionStyle.IsHighlight)
				DrawVisualResponse(data, rep);
		}

		public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
		{
			return null;
		}

		public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
		{
			return false;
		}

		public bool RenderingIsClipped
		{
			get { return false; }
		}
	}
}

/*
 * Forwards each mouse press in the interaction window to the normal-analysis tool; the later Click
 * callback does nothing.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	internal class AnalysisNormalToolHandler : AbstractClickInteractionHandler
	{
		private readonly AnalysisNormalTool tool;

		public AnalysisNormalToolHandler(IInteractionWindow interactionWindow, AnalysisNormalTool tool)
			: base(interactionWindow)
		{
			this.tool = tool;
		}

		public override void StartClick(ILine cursorRay)
		{
			tool.Click();
		}

		public override void Click(ILine cursorRay)
		{
		}

		public override MouseOperation MouseOperation
		{
			get
			{
				// Only the exact Drag-plus-ClickClick combination is narrowed to Click; any other
				// mode passes through unchanged.
				if (base.MouseOperation == (MouseOperation.Drag | MouseOperation.ClickClick))
					return MouseOperation.Click;

				return base.MouseOperation;
			}
		}
	}
}

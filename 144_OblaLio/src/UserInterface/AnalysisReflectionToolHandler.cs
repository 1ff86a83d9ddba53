/*
 * Forwards each mouse press in the interaction window to the reflection-analysis tool; the later
 * Click callback does nothing.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	internal class AnalysisReflectionToolHandler : AbstractClickInteractionHandler
	{
		private AnalysisReflectionTool tool;

		public AnalysisReflectionToolHandler(IInteractionWindow interactionWindow, AnalysisReflectionTool tool)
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
				// Only the exact Drag-plus-ClickClick combination is narrowed to Click; other
				// modes pass through.
				if (base.MouseOperation == (MouseOperation.Drag | MouseOperation.ClickClick))
					return MouseOperation.Click;

				return base.MouseOperation;
			}
		}
	}
}

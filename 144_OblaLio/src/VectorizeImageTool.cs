/*
 * A window tool whose behaviour comes wholly from the VectorizeImageToolHandler it creates.
 */
using OblaLio.UserInterface;

namespace OblaLio
{
	internal class VectorizeImageTool : BaseTool
	{
		public VectorizeImageTool(IInteractionWindow window) : base(window)
		{
			this.Handler = new VectorizeImageToolHandler(window);
		}
	}
}

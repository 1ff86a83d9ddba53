/*
 * A tool that hands all its interaction to a PointOfInterestToolHandler built for the same window.
 */
using OblaLio.Drawing;
using OblaLio.UserInterface;
using DevComponents.DotNetBar;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
	internal class PointOfInterestTool : BaseTool
	{
		public PointOfInterestTool(IInteractionWindow window) : base(window)
		{
			base.Handler = new PointOfInterestToolHandler(window);
		}
	}
}

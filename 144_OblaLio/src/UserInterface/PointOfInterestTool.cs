using Application.UserInterface;
using OblaLio.Action;
using OblaLio.Drawing;
using OblaLio.Graphics;
using OblaLio.Tools.MathExpressions;
using OblaLio.UserInterface;
using DevComponents.DotNetBar;
using OblaLio.Properties;
using OblaLio.CommandCapsule;

namespace OblaLio.UserInterface
{
	internal class PointOfInterestTool : BaseTool
	{
		/// <summary>
		/// The handler is tied to the same window the tool was created for.
		/// </summary>
		public PointOfInterestTool(IInteractionWindow window) : base(window)
		{
			base.Handler = new PointOfInterestToolHandler(window);
		}
	}
}

/*
 * Abstract base for sheet metal tools that work only in 3D, with an optional section. It paints
 * the sheet metal logo as the window background through SmtToolHelper.
 */
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Properties;
using OblaLio.Commands;
using OblaLio.Tools;

using UICommand = OblaLio.UICommands.UICommand;

namespace OblaLio.UserInterface
{
	internal abstract class AbstractSmtBaseTool : BaseTool, ICustomBackgroundRender
	{
		protected AbstractSmtBaseTool(IInteractionWindow window) : base(window)
		{
		}

		public override bool IsEnabled
		{
			get
			{
				return base.IsEnabled;
			}
			set
			{
				if (value == IsEnabled)
					return;
				base.IsEnabled = value;
			}
		}

		public override ToolSectionRequirement SectionRequirement
		{ 
			get
			{
				return ToolSectionRequirement.Optional;
			}
		}

		public override SectionMode SupportedModes
		{
			get
			{
				return SectionMode.ThreeD;
			}
		}

		bool ICustomBackgroundRender.Render(IGraphics render)
		{
			SmtToolHelper.RenderLogo(Window, render);
			// Reporting true tells the caller that the background has been drawn.
			return true;
		}
	}
}

using OblaLio.UserInterface;

namespace OblaLio.Commands
{
	/// <summary>
	/// Sets a window to shaded enhanced: the enhanced (supersampled) shading on, in the shaded mode
	/// (a perspective window stays perspective). Like <see cref="SetRenderingModeCommand"/> it changes
	/// the view, not the model: the window takes the setting and redraws.
	/// </summary>
	public static class SetShadedEnhancedCommand
	{
		public static void Execute(IInteractionWindow window)
		{
			if (window == null)
				return;
			window.SetShadedEnhanced(true, true);
			if (window.RenderingMode != RenderingMode.Shaded && window.RenderingMode != RenderingMode.Perspective)
				window.SetRenderingMode(RenderingMode.Shaded, true);
		}
	}
}

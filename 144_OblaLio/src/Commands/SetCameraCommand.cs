using OblaLio.UserInterface;

namespace OblaLio.Commands
{
	/// <summary>
	/// Switches the window's camera between perspective (RenderingMode.Perspective) and
	/// orthographic (RenderingMode.Shaded), as SetRenderingModeCommand switches rendering modes.
	/// </summary>
	public static class SetCameraCommand
	{
		public static void Execute(IInteractionWindow window, RenderingMode mode)
		{
			if (window == null)
				return;
			window.SetRenderingMode(mode, true);
		}
	}
}

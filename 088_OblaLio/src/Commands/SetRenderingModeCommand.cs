using OblaLio.UserInterface;

namespace OblaLio.Commands
{
	/// <summary>
	/// Sets the rendering mode a window draws in (the journal's Display step replays it). It changes the view,
	/// not the model, so it is no undoable command: the window takes the mode and redraws.
	/// </summary>
	public static class SetRenderingModeCommand
	{
		public static void Execute(IInteractionWindow window, RenderingMode mode)
		{
			if (window == null)
				return;
			window.SetRenderingMode(mode, true);
		}
	}
}

namespace OblaLio.UserInterface
{
    public partial class MassPropertiesToolOptionsPanel : BaseToolOptionsPanel
    {
		public MassPropertiesToolOptionsPanel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Redraws the panel when the given window is the active window
		/// </summary>
		/// <param name="window">The window to compare with the active window</param>
		public void Update(IInteractionWindow window)
		{
			// Calls for any window other than the active one are ignored, so only the visible
			// panel redraws.
			if (window != InteractionWindow.ActiveWindow)
				return;

			// redraw the explorer bar
			explorerBar1.Invalidate();
		}
	}
}

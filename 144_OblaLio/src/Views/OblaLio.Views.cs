/*
 * Gathers read-only access to the application's views: the design and welcome overlays and the two
 * options views by their own types, and the script, replay and status bar views through the shared
 * IView contract.
 */
namespace OblaLio.Views
{
	public interface IViews
	{
		UserInterface.DesignWindowOverlayView Overlay
		{
			get;
		}

		UserInterface.SrWelcomeWindowOverlayView SrWelcomeOverlay
		{
			get;
		}

		ToolOptionsView ToolOptions
		{
			get;
		}

		ToolkitOptionsView ToolkitOptions
		{
			get;
		}

		IView ScriptConsole
		{
			get;
		}

		IView ScriptEditor
		{
			get;
		}

		IView ReplayEditor
		{
			get;
		}

		IView ReplayOutput
		{
			get;
		}

		IView ReplayParameters
		{
			get;
		}

		IView ReplayToolbox
		{
			get;
		}

		IView StatusBar
		{
			get;
		}
	}
}

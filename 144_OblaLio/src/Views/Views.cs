using System.Diagnostics.CodeAnalysis;
namespace OblaLio.Views
{
	/// <summary>
	/// Holds a reference to all the views.
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class Views : IViews
	{
		/// <summary>
		/// Gets the design window overlay view.
		/// </summary>
		public UserInterface.DesignWindowOverlayView Overlay { get; private set; }

		/// <summary>
		/// Gets the welcome page overlay view.
		/// </summary>
		public UserInterface.SrWelcomeWindowOverlayView SrWelcomeOverlay { get; private set; }

		/// <summary>
		/// Gets the tool options view.
		/// </summary>
		public ToolOptionsView ToolOptions { get; private set; }

		/// <summary>
		/// Gets the toolkit options view.
		/// </summary>
		public ToolkitOptionsView ToolkitOptions { get; private set; }

		/// <summary>
		/// Gets the script console view.
		/// </summary>
		public IView ScriptConsole { get; private set; }

		/// <summary>
		/// Gets the script editor view.
		/// </summary>
		public IView ScriptEditor { get; private set; }

		/// <summary>
		/// Gets the replay editor view.
		/// </summary>
		public IView ReplayEditor { get; private set; }

		/// <summary>
		/// Gets the replay output view.
		/// </summary>
		public IView ReplayOutput { get; private set; }

		/// <summary>
		/// Gets the replay parameters view.
		/// </summary>
		public IView ReplayParameters { get; private set; }

		/// <summary>
		/// Gets the replay toolbox view.
		/// </summary>
		public IView ReplayToolbox { get; private set; }

		/// <summary>
		/// Gets the status bar view.
		/// </summary>
		public IView StatusBar { get; private set; }
	}
}

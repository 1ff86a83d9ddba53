using OblaLio.UserInterface;

namespace OblaLio.Commands
{
	/// <summary>
	/// A command whose <see cref="ICommand.Apply"/>
	/// method applies changes to a physical model in a window.
	/// </summary>
	public class WindowCommand
	{
		/// <summary>
		/// Set at construction to a non-null window, but the public setter can replace it later.
		/// </summary>
		private OblaLio.UserInterface.IInteractionWindow window;
		private bool aborted;

		/// <summary>
		/// Initializes a new instance of the <see cref="WindowCommand"/> with the specified window.
		/// </summary>
		/// <param name="window">The window this command will act on.</param>
		protected WindowCommand(IInteractionWindow window)
		{
			// A null window is rejected at construction, so Window starts non-null.
			Argument.IsNotNull("window", window);
			this.window = window;
		}

		/// <summary>
		/// Gets or sets the window this command will act on.
		/// </summary>
		public IInteractionWindow Window
		{
			get { return window; }
			set { window = value; }
		}

		/// <summary>
		/// Gets a value indicating whether the command was aborted.
		/// </summary>
		public virtual bool IsAborted
		{
			get { return aborted; }
		}

		/// <summary>
		/// Aborts the command.
		/// </summary>
		/// <remarks>
		/// An aborted <see cref="WindowCommand"/>
		/// should not make any changes in the windows that it's acting on.
		/// </remarks>
		public void Abort()
		{
			// Aborting only sets the flag; nothing here undoes changes already made.
			aborted = true;
		}

		/// <summary>
		/// Gets the active <see cref="IInteractionContext"/> in place in the command's window.
		/// </summary>
		/// <typeparam name="TInteractionContext">The type of context to get.</typeparam>
		/// <returns>The active <see cref="IInteractionContext"/>.</returns>
		protected TInteractionContext GetActiveContext<TInteractionContext>()
			where TInteractionContext : class, OblaLio.UserInterface.IInteractionContext
		{
			IInteractionWindow window = Window;
			// Returns null when Window has been set to null after construction.
			return window == null ? null : window.GetActiveContext<TInteractionContext>();
		}
	}
}

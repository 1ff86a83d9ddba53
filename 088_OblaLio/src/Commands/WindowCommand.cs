using System;
using System.Reflection;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
	/// <summary>
	/// A command whose <see cref="ICommand.Apply"/>
	/// method applies changes to a physical model in a window.
	/// </summary>
	/// <remarks>
	/// A derived command declares Name, Prepare, Apply, Complete and Finally as plain public members. One that
	/// lists <see cref="ICommand"/> itself runs through them directly; for one that does not, the session's calls
	/// through <see cref="ICommand"/> are passed on here to the members of that name the most derived class
	/// declares (a step it does not declare does nothing).
	/// </remarks>
	public class WindowCommand : ICommand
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

		string ICommand.Name
		{
			get
			{
				MethodInfo getter = FindDeclared("get_Name", Type.EmptyTypes);
				return getter == null ? null : ((Func<string>)Delegate.CreateDelegate(typeof(Func<string>), this, getter))();
			}
		}

		void ICommand.Prepare()
		{
			RunDeclared("Prepare");
		}

		void ICommand.Apply()
		{
			RunDeclared("Apply");
		}

		void ICommand.Complete()
		{
			RunDeclared("Complete");
		}

		void ICommand.Finally(bool succeeded)
		{
			MethodInfo method = FindDeclared("Finally", new[] { typeof(bool) });
			if (method != null)
				((Action<bool>)Delegate.CreateDelegate(typeof(Action<bool>), this, method))(succeeded);
		}

		// Through a delegate, so what the step throws (a CommandException...) reaches the session as it is.
		void RunDeclared(string name)
		{
			MethodInfo method = FindDeclared(name, Type.EmptyTypes);
			if (method != null)
				((Action)Delegate.CreateDelegate(typeof(Action), this, method))();
		}

		/// <summary>
		/// The public instance method of that name and those parameters the most derived class below WindowCommand
		/// declares, or null.
		/// </summary>
		MethodInfo FindDeclared(string name, Type[] parameterTypes)
		{
			for (Type type = GetType(); type != null && type != typeof(WindowCommand); type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly,
					null, parameterTypes, null);
				if (method != null)
					return method;
			}
			return null;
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

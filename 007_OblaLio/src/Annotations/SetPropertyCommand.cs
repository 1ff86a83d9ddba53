using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Annotations
{
	/// <summary>
	///   A generic style setter to simplify code to revert a property of an object to previous state.
	/// </summary>
	/// <typeparam name="TEvaluation"> The type of the object to revert its property.</typeparam>
	public class SetPropertyCommand<TEvaluation> : ICommand
	{
		/// <summary>
		/// Wraps a single setter call as a command so it goes through the session's command
		/// handling.
		/// </summary>
		private SetPropertyDelegate<TEvaluation> propertySetter;
		private TEvaluation obj;
		private string commandName;

		/// <summary>
		///   Perform all relevant undo/redo on an object by using supplied setter delegate to
		/// </summary>
		/// <typeparam name="TEvaluation"></typeparam>
		/// <param name="obj"></param>
		/// <param name="propertySetter"></param>
		/// <param name="commandName"></param>
		/// <returns></returns>
		public static bool Execute(
			TEvaluation obj,
			SetPropertyDelegate<TEvaluation> propertySetter,
			string commandName)
		{
			// The result is whatever ExecuteCommand returns for this command.
			return Session.Current.ExecuteCommand(new SetPropertyCommand<TEvaluation>(obj, propertySetter, commandName));
		}

		public SetPropertyCommand(TEvaluation obj, SetPropertyDelegate<TEvaluation> propertySetter, string commandName)
		{
			this.obj = obj;
			this.propertySetter = propertySetter;
			this.commandName = commandName;
		}

		public string Name
		{
			// A null command name falls back to the class name.
			get { return commandName == null ? "SetPropertyCommand" : commandName; }
		}

		public void Prepare()
		{
		}

		public void Apply()
		{
			propertySetter(obj);
		}

		public void Complete()
		{
		}

		public void Finally(bool succeeded)
		{
		}
		
		public bool IsAborted
		{
			// The command never reports itself as aborted.
			get { return false; }
		}
	}
}

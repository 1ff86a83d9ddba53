/*
 * Wraps a delegate that changes one evaluation into a command and runs it through the current
 * session's command execution. Only the Apply phase does any work.
 */
using OblaLio;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Drawing {
	///<summary>
	///A command to set a property on an evaluation. The propertySetter will be called in the 'Apply' phase.
	///</summary>
	public class SetPropertyCommand<TEvaluation> : ICommand where TEvaluation : class, IEvaluation {
		#region Execution
		/// <summary>
		/// Returns the session's result for running the command.
		/// </summary>
		public static bool Execute(TEvaluation obj, SetPropertyDelegate<TEvaluation> propertySetter, string commandName) {
			return Session.Current.ExecuteCommand(new SetPropertyCommand<TEvaluation>(obj, propertySetter, commandName));
		}
		#endregion

		#region Constructor
		public SetPropertyCommand(TEvaluation obj, SetPropertyDelegate<TEvaluation> propertySetter, string commandName) {
			this.obj = obj;
			this.propertySetter = propertySetter;
			this.commandName = commandName;
		}
		#endregion

		#region ICommand Members
		/// <summary>
		/// A null command name falls back to "SetPropertyCommand".
		/// </summary>
		public string Name { get { return this.commandName ?? "SetPropertyCommand"; } }
		public void Prepare() {
		}
		public void Apply() {
			propertySetter(obj);
		}
		public void Complete() {
		}
		public void Finally(bool succeeded) {
		}
		/// <summary>
		/// The command never reports itself as aborted.
		/// </summary>
		public bool IsAborted { get { return false; } }
		#endregion

		private readonly SetPropertyDelegate<TEvaluation> propertySetter;
		private readonly TEvaluation obj;
		private string commandName;
	}
}

using OblaLio.Scripting;

namespace ScriptEditor
{
	/// <summary>
	/// One run of the script from the editor: where it stands, how it goes on (continue, step, stop) and what went wrong.
	/// </summary>
	public interface IScriptRunContext
	{
		/// <summary>
		/// True while the run is paused at a breakpoint or step and waits for Continue.
		/// </summary>
		bool IsWaiting { get; }

		/// <summary>
		/// How the run goes on when it is continued.
		/// </summary>
		DebuggerState State { get; set; }

		/// <summary>
		/// The statement the run stands at; null before it starts.
		/// </summary>
		IScriptLocation Location { get; }

		/// <summary>
		/// The exception the run ended with, or null.
		/// </summary>
		IScriptException Exception { get; }

		/// <summary>
		/// The syntax error the run found, or null; the editor clears it once shown.
		/// </summary>
		IScriptError Error { get; set; }

		/// <summary>
		/// Lets a waiting run go on in its State.
		/// </summary>
		void Continue();
	}
}

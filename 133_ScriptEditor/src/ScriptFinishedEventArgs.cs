using System;

namespace ScriptEditor
{
	/// <summary>
	/// A run of the editor's script has ended: its run context (null for a run not started from the editor) and its result.
	/// </summary>
	public class ScriptFinishedEventArgs : EventArgs
	{
		public ScriptFinishedEventArgs(IScriptRunContext scriptRunContext, IScriptResult result)
		{
			ScriptRunContext = scriptRunContext;
			Result = result;
		}

		public IScriptRunContext ScriptRunContext { get; private set; }

		public IScriptResult Result { get; private set; }

		public bool HasError
		{
			get { return Result != null && Result.Error != null; }
		}
	}
}

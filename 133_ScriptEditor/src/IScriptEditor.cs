using System;
using OblaLio;
using OblaLio.Scripting;
using ScriptEditorMessageType = ScriptEditorContracts.ViewModels.ScriptEditorMessageType;

namespace ScriptEditor
{
	/// <summary>
	/// The script side of an editor control's data context: it runs the script and the command line, answers the
	/// IntelliPrompt, hears of every edit, caret move, open and save, and tells the control by its events what to change in
	/// its texts.
	/// </summary>
	public interface IScriptEditor
	{
		IScriptEditorContext Context { get; }
		IPromptHelper PromptHelper { get; }
		IDocumentationHelper DocumentationHelper { get; }

		ReplayState IsReplayEdit { get; }
		bool JournalRunning { get; }
		bool ScriptRunning { get; }
		bool ScriptAborting { get; }

		/// <summary>
		/// False while the member list is wanted without working out the scope again (after a '.').
		/// </summary>
		bool DoComputeScope { get; set; }

		/// <summary>
		/// A run from line startLine that pauses where hasBreakPoint says and reports each next statement.
		/// </summary>
		IScriptRunContext CreateRunContext(int startLine, Func<int, bool> hasBreakPoint, NextLineChangedEvent nextLineChanged,
			DebuggerState state);

		/// <summary>
		/// Runs the script in the run context (script null for the editor's own script); trace asks for each statement to
		/// be reported.
		/// </summary>
		void ExecuteScript(IScriptRunContext context, string script, bool trace);

		/// <summary>
		/// Runs the command line (line null for the line editor's text).
		/// </summary>
		void ExecuteLine(string line);

		void OnScriptComplete(ScriptFinishedEventArgs args);
		void WriteMessage(string message, ScriptEditorMessageType type);

		/// <summary>
		/// The first line of the block that holds the line.
		/// </summary>
		int GetBlockStart(int lineIndex);

		/// <summary>
		/// The tooltip of the token at editPosition of line: an IScriptComment, a string, or null.
		/// </summary>
		object GetPromptForToken(int lineNumber, string line, ref int editPosition);

		void GetScriptReadonlyMessage(out string message, out string title);

		void OnScriptTextModified(int line, int offset, int deletedLength, string text);
		void OnLineTextModified(int offset, int deletedLength, string text);
		void OnSnippetInserted(int line, int offset, string html, string title);
		void OnScriptSelectionChanged(int line, int offset);
		void OnLineSelectionChanged(int offset);
		void OnOpen(string path);
		void OnSave(string path);
		void LineHistoryBack();
		void LineHistoryForward();
		void ActivateView();
		void BeginEditSmartVariableHandler(IScriptSmartVariable smartVariable);

		event Action RunScript;
		event Action<string> AppendScript;
		event Action<string, bool> InsertScript;
		event Action<int, int, int, string> ModifyScriptText;
		event Action<int, int, string> ModifyLineText;
		event Action<int, int, string, string> InsertSnippet;
		event Action<int, int> ChangeScriptCaretPosition;
		event Action<int> ChangeLineCaretPosition;
		event EventHandler<ScriptFinishedEventArgs> ScriptFinished;
		event Action HighlightLine;
		event Action UnHighlightLine;
		event Action<int> ApiChanged;
		event ScriptObjectsChangedHandler ScriptObjectsChanged;
		event Action MoveToStart;
	}
}

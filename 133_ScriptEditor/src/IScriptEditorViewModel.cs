using System;
using System.Windows.Documents;
using RalvoLio.ViewModels;

namespace ScriptEditor
{
	/// <summary>
	/// The view side of an editor control's data context: the texts, the output, the commands the control's keys and
	/// buttons run, and the replay being edited.
	/// </summary>
	public interface IScriptEditorViewModel
	{
		string Script { get; }
		string Line { get; }
		string FileName { get; }
		FlowDocument Output { get; }

		ICommandViewModel Step { get; }
		ICommandViewModel Continue { get; }
		ICommandViewModel Save { get; }
		ICommandViewModel SaveAs { get; }
		ICommandViewModel Open { get; }
		ICommandViewModel Snippet { get; }
		ICommandViewModel FindReplace { get; }
		ICommandViewModel Selection { get; }

		IReplayManager ReplayManager { get; }
		bool ReplayInEdit { get; }

		event EventHandler<ScriptTextChangedEventArgs> ScriptTextChanged;
		event EventHandler<ScriptTextChangedEventArgs> LineTextChanged;
		event EventHandler EditorRegistering;
		event EventHandler EditorDeregistering;

		void UpdateScript(string script);
		void UpdateLine(string line);
		void RegisterEditor(ScriptEditorControlBase editor);
		void DeregisterEditor(ScriptEditorControlBase editor);

		/// <summary>
		/// The user cast the expression at offset of the line to the type named castedTypeName (null for no cast).
		/// </summary>
		void OnTypeCast(int lineNumber, string line, int offset, string castedTypeName);

		void ExecuteSave();
		void UndoReplay();
		void RedoReplay();
	}
}

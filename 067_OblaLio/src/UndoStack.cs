using System;
using System.Collections.Generic;
using System.Text;
using OblaLio.Commands;

namespace OblaLio
{
	/// <summary>
	/// Ordered list of undo steps with a current position; steps before it can be undone and steps
	/// after it can be redone.
	/// </summary>
	internal interface IUndoStack
	{
		/// <summary>
		/// True only once. Initialized by Initialize() call.
		/// </summary>
		bool IsInitialized { get; }

		/// <summary>
		/// Returns true if we have something to undo.
		/// A message box warning (ctrl-z only) appears if this is false.
		/// </summary>
		bool HasUndoSteps { get; }

		/// <summary>
		/// Set this to the target document so the undo stack can apply changes to it.
		/// This is only useful in SandcastleDocumentSession, so we don't have to change
		/// the active document and back again in order to record an undo step.
		/// </summary>
		IDocument ActiveDocument { get; set; }

		/// <summary>
		/// This is typically only set in SandcastleDocumentSession to the target document
		/// so the undo stack can apply changes to it.
		/// </summary>
		int ActiveTarget { get; set; }

		/// <summary>
		/// Removes the specified document's steps from the current undo/redo list.
		/// It is intended to be called when the document closes.
		/// </summary>
		void RemoveDocument(IDocument doc);

		/// <summary>
		/// True if we perform one or more undo steps.
		/// This can be false if we undo an action which does not perform an undo step,
		/// such as a transparent action.
		/// </summary>
		bool DoesUndoChangeDocument();
		/// <summary>
		/// Counterpart of DoesUndoChangeDocument for the next redo step.
		/// </summary>
		bool DoesRedoChangeDocument();

		/// <summary>
		/// Step at the current undo position.
		/// </summary>
		UndoStep CurrentStep { get; }

		/// <summary>
		/// This returns the currently progressing merge step.
		/// </summary>
		UndoStep RollingStep { get; }

		/// <summary>
		/// This returns the last step which was a user interface command to
		/// change the undo stack--and hence the undo stack needs to be prepared
		/// for this command if it appends more undo steps.
		/// </summary>
		UndoStep LastCommandStep { get; }

		/// <summary>
		/// This returns the next command step (past current position) which will be the next undo step to execute.
		/// </summary>
		UndoStep NextCommandStep { get; }

		/// <summary>
		/// Undo and redo steps together in stack order; UndoStepCount plus RedoStepCount describes
		/// its split around the current position.
		/// </summary>
		IList<UndoStep> AllSteps { get; }
		/// <summary>
		/// Number of steps behind the current position that can be undone.
		/// </summary>
		int UndoStepCount { get; }
		/// <summary>
		/// Number of steps ahead of the current position that can be redone.
		/// </summary>
		int RedoStepCount { get; }
		/// <summary>
		/// Consistency check of the stack's internal state, returning false when the state is
		/// inconsistent.
		/// </summary>
		bool AssertValid();

		/// <summary>
		/// Removes a specified document's steps, but it doesn't change the target.
		/// This is intended to be used by SandcastleDocumentSession.
		/// </summary>
		void Purge( IDocument document = null );

		/// <summary>
		/// Removes all undo and redos steps, but doesn't reset this object's state.
		/// Optionally provide a number of steps to keep.
		/// This is intended to be used by SandcastleDocumentSession.
		/// </summary>
		void Purge( int nStepsToKeep, IDocument document = null);

		/// <summary>
		/// Sets the capacity for stored steps; IsInitialized becomes true after the first call.
		/// </summary>
		void Initialize( int maxSteps );

		/// <summary>
		/// This is called by process() to gather the undo/redo 
		/// </summary>
		List<UndoStep> GetUndoSteps( IDocument document = null);

		/// <summary>
		/// This is called by process() to gather the undo/redo 
		/// </summary>
		List<UndoStep> GetRedoSteps();

		/// <summary>
		/// Drops the redo steps after preStep, optionally only those of one document, before new
		/// steps are committed.
		/// </summary>
		void RemoveFutureSteps( UndoStep preStep, IDocument document = null );

		/// <summary>
		/// This is called by UndoRedo.EndStep() to actually attach the steps.
		/// </summary>
		void CommitSteps( UndoStep preStep, UndoStep tempStep, bool addToLastCommand );

		/// <summary>
		/// This is used to commit a pre-step obtained by TempStep.CreatePreStep for potential inclusion in the upcoming mergeable step.
		/// </summary>
		void AppendPreStep( UndoStep preStep );

		/// <summary>
		/// This is intended to be called by UndoRedo.
		/// Only called to undo steps.
		/// It is not called by commands anymore.
		/// </summary>
		void Undo( int nSteps, Action onIncrementalPositionChange );

		/// <summary>
		/// This is intended to be called by UndoRedo.
		/// Only called to redo steps.
		/// It is not called by commands anymore.
		/// </summary>
		void Redo( int nSteps, Action onIncrementalPositionChange );

		/// <summary>
		/// Writes the stack into sb under the label, using dumpStep to format each step.
		/// </summary>
		void DebugDump( StringBuilder sb, string label, Action<StringBuilder, UndoStep, int, int> dumpStep );
	}

	/// <summary>
	/// Used for calling into controlledremap of undostack in current engine
	/// </summary>
	internal interface IUndoStackDocLevel
	{
		/// <summary>
		/// When true, undo and redo are limited to the active document or target instead of the
		/// whole session.
		/// </summary>
		bool DocumentLevelUndoRedo { get; set; }
		/// <summary>
		/// Same target selector as IUndoStack.ActiveTarget.
		/// </summary>
		int ActiveTarget { get; set; }
		/// <summary>
		/// Same document selector as IUndoStack.ActiveDocument.
		/// </summary>
		IDocument ActiveDocument { get; set; }
	}
}

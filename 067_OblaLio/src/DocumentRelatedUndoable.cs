using System;
using System.Collections.Generic;
using System.Threading;
using OblaLio;

namespace OblaLio
{
	/// <summary>
	/// Base class for implementing IUndoable in the context of its target.
	/// </summary>
	public abstract class DocumentRelatedUndoable : BasicUndoable
	{
		#region Construction

		/// <summary>
		/// Constructor. 
		/// </summary>
		/// <param name="forTarget">Id of the document being worked on when the undoable was created</param>
		protected DocumentRelatedUndoable(int forTarget)
		{
			// The undo list always starts with one mark, which is also the current mark, so
			// CurrentUndoMark is never null straight after construction.
			this.target = forTarget;
			undoMarks = new List<IUndoMark>();
			currentMark = new BasicUndoMark();
			undoMarks.Add(currentMark);
			// Registering from the base constructor hands this object to the manager before any
			// derived constructor has run.
			UndoManagerBase.Instance.AddDocumentRelatedUndoable(this);
		}
		#endregion

		/// <summary>
		/// Id of the document being worked on when the undoable was created
		/// </summary>
		public int Target
		{
			get { return target; }
		}

		/// <summary>
		/// Id of the currently active document in document level Undo/Redo mode.
		/// </summary>
		/// <value>1, where in document level Undo/Redo mode, the id of the currently active document is returned.</value>
		public static int ActiveTarget
		{
			get
			{
				// Outside document-level undo/redo, every undoable shares the fixed target 1.
				int activeTarget = 1;
				if (UndoManagerBase.Instance.DocumentLevelUndoRedo)
					activeTarget = UndoManagerBase.Instance.ActiveTarget;
				return activeTarget;
			}
		}

		/// <summary>
		/// Acquires a lock ensuring the thread safety of undoable operations
		/// </summary>
		/// <returns>DisposableLock</returns>
		public IDisposable Lock()
		{
			// Each call returns a new lock over the same per-instance padlock, so the caller must
			// dispose it to let it go.
			return new DisposableLock(padlock);
		}

		#region IUndoable implementation

		/// <summary>
		/// Handler for changes in undo marks.
		/// </summary>
		public virtual void OnCurrentMarkSet()
		{
		}
		
		/// <summary>
		/// Accessor for the current undo mark.
		/// </summary>
		/// <value>IUndoMark.</value>
		public override IUndoMark CurrentUndoMark
		{
			get { return currentMark; }
			set
			{
				// A mark that is not a BasicUndoMark becomes null here rather than raising an
				// error; the handler still runs afterwards.
				currentMark = value as BasicUndoMark;
				OnCurrentMarkSet();
			}
		}

		/// <summary>
		/// Accessor for the list of undo marks.
		/// </summary>
		/// <value>IList.</value>
		public override IList<IUndoMark> UndoMarks
		{
			get { return undoMarks; }
		}

		#endregion

		#region Members

		/// <summary>
		/// List of undo marks.
		/// </summary>
		readonly IList<IUndoMark> undoMarks;
		private readonly object padlock = new object();
		/// <summary>
		/// Current undo mark.
		/// </summary>
		BasicUndoMark currentMark;

		/// <summary>
		/// Id of the document that was active when the undoable was created
		/// </summary>
		readonly int target;

		#endregion

	}
}

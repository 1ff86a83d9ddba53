/*
 * Undo action that returns an undoable to a stored target mark and then raises
 * UndoDocumentApplied. GetRedoAction captures the undoable's current mark, so it has to be called
 * before Apply to point back to the state before the undo.
 */
using System;

namespace OblaLio.UserInterface
{
	[ContiguousUndoAction]
	class UndoDocument : IDeletableUndoAction, IUndoMarkUndoAction
	{
		readonly IUndoable undoable;
		readonly IUndoMark targetMark;

		public UndoDocument(IUndoable undoable, IUndoMark targetMark)
		{
			this.undoable = undoable;
			this.targetMark = targetMark;
		}

		public void Delete()
		{
			// Deleting an already deleted mark does nothing; otherwise the target and all older
			// marks are discarded.
			if (targetMark.IsDeleted)
				return;

			undoable.DeleteMarkAndOlder(targetMark);
		}

		public IUndoAction GetRedoAction()
		{
			return new UndoDocument(undoable, undoable.CurrentUndoMark);
		}

        public void Apply()
        {
			UndoHelper.RecoverToMark(this.undoable, this.targetMark);

            // The static handler receives the undoable as its subject after recovery.
            if (UndoDocumentApplied != null)
                UndoDocumentApplied(this, new SubjectEventArgs<IUndoable>(undoable));
        }

        public static EventHandler<SubjectEventArgs<IUndoable>> UndoDocumentApplied;
	
		#region ToString

		public override string ToString()
		{
			try
			{
				return string.Format("{0}: undoable=({1}), targetMark=({2})",
					base.ToString(),
					StringHelper.SafeToString(this.undoable),
					StringHelper.SafeToString(this.targetMark));
			}
			catch(Exception)
			{
				return base.ToString();
			}
		}

		#endregion

		#region IUndoMarkUndoAction Members

		public IUndoable Undoable
		{
			get { return this.undoable; }
		}

		public IUndoMark TargetMark
		{
			get { return this.targetMark; }
		}
		#endregion
	}
}

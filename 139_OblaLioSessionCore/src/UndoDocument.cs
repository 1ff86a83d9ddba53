/*
 * Undo action that returns an undoable object, such as a document, to a saved undo mark. Apply
 * recovers to the mark and then raises the static UndoDocumentApplied event. GetRedoAction
 * captures the object's current mark so the step can be reversed, and Delete discards the mark and
 * older ones. For a closed document, Apply does nothing.
 */
using System;

namespace OblaLio.SessionCore
{
    [ContiguousUndoAction]
    public class UndoDocument : IDeletableUndoAction, IUndoAction, IUndoMarkUndoAction
    {
        readonly IUndoable undoable;
        readonly IUndoMark targetMark;
        public static System.EventHandler<SubjectEventArgs<IUndoable>> UndoDocumentApplied;
        public UndoDocument(IUndoable undoable, IUndoMark targetMark)
        {
            this.undoable = undoable;
            this.targetMark = targetMark;
        }

        public void Delete()
        {
            // Marks that are already deleted are left alone, so a repeated Delete does nothing.
            if (this.targetMark.IsDeleted)
                return;
            this.undoable.DeleteMarkAndOlder(this.targetMark);
        }

        public IUndoAction GetRedoAction()
        {
            var idoc = this.undoable as IDocument;
            // A closed document yields a no-op redo action instead of a mark taken from it.
            if (idoc != null && idoc.Closed)
                return NullUndoAction.Default;
            return new UndoDocument(this.undoable, this.undoable.CurrentUndoMark);
        }

        public void Apply()
        {
            var idoc = this.undoable as IDocument;
            if (idoc != null && idoc.Closed)
                return;
            UndoHelper.RecoverToMark(this.undoable, this.targetMark);
            // Raised only after recovery, so handlers see the restored state.
            if (UndoDocumentApplied != null)
                UndoDocumentApplied(this, new SubjectEventArgs<IUndoable>(this.undoable));
        }

        public override string ToString()
        {
            // Falls back to the plain type name if building the text throws.
            try
            {
                return string.Format("{0}: undoable=({1}), targetMark=({2})", base.ToString(),
                    StringHelper.SafeToString(this.undoable), StringHelper.SafeToString(this.targetMark));
            }
            catch (Exception)
            {
                return base.ToString();
            }
        }

        /// <summary>
        /// Used for debug only.
        /// </summary>
        public IUndoable Undoable { get { return this.undoable; } }
        /// <summary>
        /// Used for debug only.
        /// </summary>
        public IUndoMark TargetMark { get { return this.targetMark; } }
    }
}

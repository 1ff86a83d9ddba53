/*
 * Undo action that moves a modeler to an undo mark. Apply jumps the modeler to the target mark.
 * GetRedoAction asks the modeler for the redo mark that matches the target and wraps it in a new
 * action. Delete discards the mark and older ones unless the mark is already deleted.
 */
using OblaLio.Modeler;

namespace OblaLio.SessionCore
{
    [ContiguousUndoAction]
    public class UndoModeler : Base, IDeletableUndoAction, IUndoAction, IUndoMarkUndoAction
    {
        readonly ISessionHelper sessionHelper;
        readonly IModeler modeler;
        readonly IUndoMark targetMark;

        public UndoModeler(IModeler modeler, IUndoMark targetMark, ISessionHelper sessionCore) :
            this(modeler, targetMark, null, sessionCore)
        {
        }

        private UndoModeler(IModeler modeler, IUndoMark targetMark, UndoModeler createdFromUndoModeler, ISessionHelper sessionHelper)
        {
            this.sessionHelper = sessionHelper;
            this.modeler = modeler;
            this.targetMark = targetMark;
        }

        public void Delete()
        {
            // Skips marks that are already deleted, so a second Delete does nothing.
            if (this.targetMark.IsDeleted)
                return;
            this.modeler.DeleteMarkAndOlder(this.targetMark);
        }

        public IUndoAction GetRedoAction()
        {
            // The new action keeps the same modeler and session helper, so undo and redo can keep
            // alternating.
            return new UndoModeler(this.modeler, this.modeler.RedoMark(this.targetMark), this, sessionHelper);
        }

        public void Apply()
        {
            this.modeler.GotoMark(this.targetMark);
        }

        protected override StringFormat StringFormat { get { return base.StringFormat; } }
        /// <summary>
        /// Used for debug only.
        /// </summary>
        public IUndoable Undoable { get { return this.modeler; } }
        /// <summary>
        /// Used for debug only.
        /// </summary>
        public IUndoMark TargetMark { get { return this.targetMark; } }
    }
}

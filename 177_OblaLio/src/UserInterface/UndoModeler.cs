/*
 * Undo action that moves a modeler to a target mark through its IUndoable interface. Its redo
 * action targets the mark the modeler's RedoMark returns for this target, and Delete discards the
 * target and older marks unless the target is already deleted.
 */
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
	[ContiguousUndoAction]
	class UndoModeler : Base, IDeletableUndoAction, IUndoMarkUndoAction
	{
		readonly IModeler modeler;
		readonly IUndoMark targetMark;

		public UndoModeler(IModeler modeler, IUndoMark targetMark)
			: this(modeler, targetMark, null)
		{
		}

		UndoModeler(IModeler modeler, IUndoMark targetMark, UndoModeler createdFromUndoModeler)
		{
			this.modeler = modeler;
			this.targetMark = targetMark;
		}

		public void Delete()
		{
			if (targetMark.IsDeleted)
				return;

			((IUndoable)modeler).DeleteMarkAndOlder(targetMark);
		}

		public IUndoAction GetRedoAction()
		{
			return new UndoModeler(modeler, modeler.RedoMark(targetMark), this);
		}

		public void Apply()
		{
			((IUndoable)modeler).GotoMark(targetMark);
		}

		protected override StringFormat StringFormat
		{
			get { return base.StringFormat; }
		}

		#region IUndoMarkUndoAction Members

		public IUndoable Undoable
		{
			// The modeler itself is returned as the undoable, relying on the same IUndoable
			// implementation the casts use.
			get { return this.modeler; }
		}

		public IUndoMark TargetMark
		{
			get { return this.targetMark; }
		}
		#endregion
	}
}

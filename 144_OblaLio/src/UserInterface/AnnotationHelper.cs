using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Extending the OblaLio API providing some helper methods related to <see cref="INote"/>, <see cref="ITable"/> etc.
	/// </summary>
	public static class AnnotationHelper
	{
		/// <summary>
		/// Many annotation commands show the user a secondary interaction context to let them select annotations. If the active interaction context is not the window context
		/// then you can use this method to get the selected notes directly from that secondary context.
		/// </summary>
		public static ICollection<INote> GetSelectedNotesFromTool(IInteractionWindow window)
		{
			// A null window, or a tool that is not the notes edit tool, gives an empty collection.
			NotesEditTool tool = window?.ActiveTool as NotesEditTool;
			if (tool != null)
				return tool.SelectedNotes;
			else
				return EmptyCollection<INote>.Default;
		}

		/// <summary>
		/// Same as <see cref="GetSelectedNotesFromTool(IInteractionWindow)"/>, but when the standard interaction context is being used
		/// it falls back to the window selection and retrieves the selection from there.
		/// </summary>
		public static ICollection<INote> GetSelectedNotesFromToolOrWindow(IInteractionWindow window)
		{
			// The loop body returns on every path, so it runs only once.
			while(true)
			{
				if (window == null)
					return EmptyCollection<INote>.Default;

				// When the notes tool is active, its selection takes priority over the window
				// selection.
				NotesEditTool tool = window.ActiveTool as NotesEditTool;
				if (tool != null)
					return tool.SelectedNotes;

				var context = window.RootContext;
				if (context != null)
					return new LazyList<INote>(context.Selection.Filter<INote>()).List;

				return EmptyCollection<INote>.Default;
			}
		}

		/// <summary>
		/// Many annotation commands show the user a secondary interaction context to let them select annotations. If the active interaction context is not the window context
		/// then you can use this method to get the selected tables directly from that secondary context.
		/// </summary>
		public static ICollection<ITable> GetSelectedTablesFromTool(IInteractionWindow window)
		{
			// A null window, or a tool that is not the table edit tool, gives an empty collection.
			TableEditTool tool = window?.ActiveTool as TableEditTool;
			if (tool != null)
				return tool.SelectedTables;
			else
				return EmptyCollection<ITable>.Default;
		}

		/// <summary>
		/// Takes the first selected item in the window selection and casts it to be a <see cref="INote"/>
		/// if it is one.
		/// </summary>
		public static bool TryGetFirstSelectedAsNote(IInteractionWindow window, out INote note)
		{
			while (true)
			{
				note = null;
				// An empty selection gives false before First is called on it, so First cannot
				// throw here.
				if (window == null || window.RootContext.Selection.Count == 0)
					return false;

				IEvaluation first = window.RootContext.Selection.First();
				// A deleted first member counts as having no note selected.
				if (first == null || first.IsDeleted)
					return false;

				// The result is false when the first member exists but is not a note, and note is
				// left null.
				note = first as INote;
				return note != null;
			}
		}
	}
}

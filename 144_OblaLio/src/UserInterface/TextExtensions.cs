/*
 * Wraps the IText selection operations so that, in Edit mode, each one also sets the circular
 * text's Flat property to true after the operation; in other modes only the operation runs.
 */
using OblaLio.Annotations;
namespace OblaLio.UserInterface
{
  internal static class TextExtensions
  {
    internal static void ClearSelection(this IText text, NotesEditInteractionHandler.EditMode editMode)
    {
      text.ClearSelection();
      if (editMode == NotesEditInteractionHandler.EditMode.Edit)
        text.Properties.CircularTextProperties.Flat = true;
    }
    internal static int DeleteSelected(this IText text, NotesEditInteractionHandler.EditMode editMode)
    {
      // The result of the underlying DeleteSelected is returned unchanged, and Flat is set only
      // after the deletion.
      int result = text.DeleteSelected();
      if (editMode == NotesEditInteractionHandler.EditMode.Edit)
        text.Properties.CircularTextProperties.Flat = true;
      return result;
    }
    internal static void SelectAll(this IText text, NotesEditInteractionHandler.EditMode editMode)
    {
      text.SelectAll();
      if (editMode == NotesEditInteractionHandler.EditMode.Edit)
        text.Properties.CircularTextProperties.Flat = true;
    }
  }
}

/*
 * Decides, for a selection change involving notes, whether to push an edit-only NotesEditTool onto
 * the active window's tool stack. It does nothing when the static switch is off or the active tool
 * is a notes edit tool, a pattern tool, or a tool refusing note activation. It also does nothing
 * unless exactly one item is selected. Activation needs either a preselected note or a
 * NotesEditTool directly below the active tool, and Control must not be held. For a preselected
 * note, custom selection handlers, the transform tool and a hidden baseline note can still prevent
 * it.
 */
using System.Linq;
using OblaLio.AddInLibrary;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using Keys = System.Windows.Forms.Keys;
namespace OblaLio.UserInterface
{
  [Extension(typeof (INote))]
  class NoteToolActivator : IToolActivator
  {
    /// <summary>
    /// Static, so setting it turns activation on or off for every instance at once.
    /// </summary>
    public static bool Enabled = true;

    public bool IsEnabled
    {
      get { return Enabled; }
    }

    public bool AllowMultipleSelection
    {
      get { return true; }
    }

    public void Activate(SelectionEventArgs eventArgs)
    {
      if (!IsEnabled)
        return;
      IInteractionTool tool = InteractionWindow.ActiveWindow.ActiveTool;
      if (tool is NotesEditTool)
        return;

      if (tool is IOverrideNoteToolActivation ovTool && !ovTool.AllowNoteToolActivation)
        return;

      if (tool is BasePatternTool)
        return;

      if (InteractionWindow.ActiveWindow.RootContext.Selection.Count != 1) // not single note --> it will not even be preselectable
        return;

      bool activate =
        InteractionWindow.ActiveWindow.RootContext.Preselection is INote;
      if (!activate)
      {
        // Index 1 is the tool just below the top of the stack; the count check keeps that index in
        // range.
        activate = InteractionWindow.ActiveWindow.ToolStack.Count > 1 &&
                   InteractionWindow.ActiveWindow.ToolStack[1] is NotesEditTool;
      }
      if (ModifierKeyHelper.IsPressed(Keys.Control))
        activate = false;
      if (activate)
      {
        if (InteractionWindow.ActiveWindow.RootContext.Preselection is INote note)
        {
          if (!CheckApiSelectionHandler(note))
            return;
          // Under the transform tool the note must already be in the old selection; a null
          // OldSelection makes the test null rather than false, so activation then goes ahead.
          if (InteractionWindow.ActiveWindow.ActiveTool is TransformTool &&
              eventArgs.OldSelection?.Select(p => p.Target).Contains(note) == false)
            return;

          if (note.Parent is IDimensionPresentation dim && dim.HideBaselineNote)
            return;
        }
        SetToolCommand.Execute(InteractionWindow.ActiveWindow,
          new NotesEditTool(InteractionWindow.ActiveWindow, NotesEditToolMode.EditOnly),
          UICommandManager.Instance.GetUICommand("CreateNote").Text,
          SetToolOperation.Push);
      }
    }

    /// <summary>
    /// Returns false as soon as any handler that handles the note refuses activation; with no such
    /// handler the result is true.
    /// </summary>
    public static bool CheckApiSelectionHandler(INote note)
    {
      foreach (ICustomSelectionHandler handler in ApplicationManager.Application.CustomSelectionHandlers)
      {
        if (handler.HandlesType(note))
        {
          if (!handler.ActivateToolOnSelection(note))
          {
            return false;
          }
        }
      }
      return true;
    }
  }
}

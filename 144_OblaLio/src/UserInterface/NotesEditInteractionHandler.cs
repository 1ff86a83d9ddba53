/*
 * Holds the state of the note editing interaction handler and drives its selection, mode and
 * enable lifecycle. The current selection is kept in a SelectedNotesList. Notes that become
 * deleted are parked in a second list and brought back if undeleted; this happens on every read of
 * Notes, SelectedNotes or INotesArray. Enabling the handler in Edit tool mode prepares the
 * selected notes and places the caret from the cursor line. Disabling it or clearing the selection
 * commits the first note's typed text through ProcessUserString. The static
 * abortNotesEditToolInProgress flag keeps AbortNotesEditTool from running nested, and
 * SelectionFontProperties merges run properties into one value per property, using null where they
 * differ.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
internal partial class NotesEditInteractionHandler : AnnotationsEditInteractionHandler, IKeyboardHandler
{
/// <summary>
/// Fixed at construction. IsToolModeCreateAndEdit treats four of its values as create-and-edit
/// modes, and IsEnabled places the caret from the cursor only when it equals Edit.
/// </summary>
private NotesEditToolMode notesEditToolMode;

/// <summary>
/// The tool mode says which notes a click creates and edits; the selected and deleted note lists,
/// the caret, the mouse position info and the dragger start empty.
/// </summary>
public NotesEditInteractionHandler(IInteractionWindow window, NotesEditToolMode notesEditToolMode)
    : base(window)
{
    this.notesEditToolMode = notesEditToolMode;
    this.dragger = new AnnotationsDragger(window);
    this.notes = new SelectedNotesList();
    this.deletedNotes = new List<SelectedNote>();
    this.caret = new NotesEditInteractionHandler.Caret(this);
    this.mousePositionInfo = new NotesEditInteractionHandler.MousePositionInfo();
}

/// <summary>
/// Assigning the current value does nothing. Switching to Drag is refused while the only selected
/// note is a welding symbol note. Entering Drag removes the IME composition window, and any other
/// mode restores the view's IME mode from the shared lastImeMode.
/// </summary>
internal EditMode Mode
{
get
{
return this.editMode;
}

set
{
if (this.editMode == value)
{
return;
}

// Count == 1 is tested before FirstSelectedNote, so index 0 is read only when a note is present.
if (value == EditMode.Drag && this.notes.Count == 1 && this.FirstSelectedNote.Note is IWeldingSymbolNote)
{
return;
}

this.editMode = value;
if (this.editMode == EditMode.Drag)
{
this.RemoveImeCompositionWindow(true);
}
else if (this.Window != null && this.Window.ActiveView != null)
{
this.Window.ActiveView.ImeMode = NotesEditInteractionHandler.lastImeMode;
}

// With a selection, entering Drag empties the first note's edit stack and defers an undo mark to
// the next key press. It also clears the pending text selection and saved font properties, so a
// later Edit starts without them.
if (this.editMode == EditMode.Drag && this.notes.Count > 0)
{
if (this.FirstSelectedNote.EditStack.Count > 0)
{
this.FirstSelectedNote.ClearEditStack();
}

this.AddUndoMarkWhenNextKeyPressed();
this.ClearEditModeSelection();
this.ClearSavedFontProperties();
}
}
}

public MouseButtons MouseButton
{
get
{
return this.mouseButton;
}
}

public bool JustCreated
{
get
{
return this.justCreated;
}
}

/// <summary>
/// RemoveAllSelectedNotes reads it to learn whether the mouse is over a note's text and which note
/// that is.
/// </summary>
private NotesEditInteractionHandler.MousePositionInfo mousePositionInfo;

private NotesEditInteractionHandler.NoteEditAction action;

private NotesEditInteractionHandler.EditMode editMode;

private readonly AnnotationsDragger dragger;

private Point3D StartPoint;

private Point3D EndPoint;

private NotesEditInteractionHandler.Caret caret;

private bool enterReferenceRun;

private RegularTextRun renderText;

private double modelScale;

private IFontProperties savedFontProperties;

private MouseButtons mouseButton;

private int prevUpdateSeqNumber;

/// <summary>
/// RemoveAllSelectedNotes compares it with the note under the mouse to decide whether a freshly
/// created note survives a selection clear.
/// </summary>
private INote lastCreatedNote;

private CreateNoteCommand lastCreatedNoteCreateCommand;

private bool justCreated;

private bool drawCreationNotePreview;

private bool settingEditStackInProgress;

private bool syncSelection;

private bool prehighlight;

/// <summary>
/// Non-null from the moment the setter applies a command until AttachDatumSymbolToDimension
/// completes it or the setter aborts it.
/// </summary>
private AttachDatumSymbolToDimensionCommand attachDatumSymbolToDimensionCommand;

private INote preselectedNote;

/// <summary>
/// Passes null to NoteDrawMethods.RotationCursor when the handler has no window.
/// </summary>
private Cursor RotationCursor
{
get
{
    return NoteDrawMethods.RotationCursor(((this.Window == null) ? null : ((IHostWindow)this.Window).ActiveView));
}
}

/// <summary>
/// Does nothing with no selected notes or when the active tool does not implement IMiniToolbar; the
/// toolbar is shown without an explicit point.
/// </summary>
private void ShowMiniToolbar()
{
    if (this.Notes.Count <= 0)
    {
        return;
    }

    IMiniToolbar miniToolbar = ((IHostWindow)this.Window).ActiveTool as IMiniToolbar;
    if (miniToolbar != null)
    {
        IInteractionWindow interactionWindow = this.Window;
        System.Drawing.Point? point = default(System.Drawing.Point?);
        interactionWindow.ShowMiniToolbar(miniToolbar, point);
    }
}

/// <summary>
/// Needs both a global active interaction window and this handler's own window before asking it to
/// close the toolbar.
/// </summary>
private void CloseMiniToolbar()
{
if (InteractionWindow.ActiveWindow != null && this.Window != null)
{
this.Window.CloseMiniToolbar(null);
}
}

/// <summary>
/// The static flag turns any nested call made during an abort into a no-op, and finally resets it
/// even if a step throws. The order is: drop the dragger, disable the active tool, abort a pending
/// attach-datum command, close the mini toolbar, remove an unedited newly created note, then cancel
/// the tool.
/// </summary>
public void AbortNotesEditTool(bool mouseUp = false)
{
    if (NotesEditInteractionHandler.abortNotesEditToolInProgress || this.Window == null)
    {
        return;
    }

    try
    {
        NotesEditInteractionHandler.abortNotesEditToolInProgress = true;
        this.dragger.Dragger = null;
        this.Window.ActiveTool.IsEnabled = false;
        if (this.attachDatumSymbolToDimensionCommand != null)
        {
            this.AttachDatumSymbolToDimensionCommand = null;
        }

        this.CloseMiniToolbar();
        this.RemoveLastCreatedNotEditedNote();
        // The table edit tool is looked up before CancelTool runs, so it is still at hand
        // afterward. The welding symbol tool is looked up only when no table edit tool is found
        // and a global active window exists.
        TableEditTool tableEditTool = null;
        WeldingSymbolTool weldingSymbolTool = null;
        if (InteractionWindow.ActiveWindow != null && !TryGetTableEditTool(out tableEditTool))
        {
            TryGetWeldingSymbolTool(out weldingSymbolTool);
        }

        ToolManager.Instance.CancelTool(this.Window.ActiveTool, this.Window);
        // When a table edit tool was found, its own abort follows unless GetParent reports that
        // the abort already happened.
        if (tableEditTool != null)
        {
            IDatum datum;
            bool aborted;
            this.GetParent(out datum, out aborted);
            if (aborted)
            {
                return;
            }

            TableEditInteractionHandler tableEditInteractionHandler = tableEditTool.InteractionHandler as TableEditInteractionHandler;
            tableEditInteractionHandler.AbortTableEditTool(false);
        }
        else if (weldingSymbolTool != null & mouseUp)
        {
            weldingSymbolTool.SkipNextStartClick();
        }
    }
    finally
    {
        NotesEditInteractionHandler.abortNotesEditToolInProgress = false;
    }
}

/// <summary>
/// Outside the create-and-edit modes, this aborts the tool and returns true when drag mode is
/// active, no selected notes remain and the active tool is a NotesEditTool. SelectedNotes drops
/// deleted notes first, so deleting the last selected note while dragging meets this condition.
/// </summary>
public bool AbortIfNotesDeletedInDragMode()
{
    bool aborted = false;
    if (!this.IsToolModeCreateAndEdit && this.SelectedNotes.Length == 0 && this.IsDragMode && this.Window.ActiveTool is NotesEditTool)
    {
        this.AbortNotesEditTool(false);
        aborted = true;
    }

    return aborted;
}

public void ClearSavedFontProperties()
{
this.savedFontProperties = null;
}

public bool SyncSelection
{
set
{
this.syncSelection = value;
}
}

internal bool Prehighlight
{
get
{
return this.prehighlight;
}
}

/// <summary>
/// Only two transitions act. Going from non-null to null aborts the session's current command, and
/// going from null to non-null applies the new one. Assigning a second command while one is
/// pending, or null when none is, changes nothing. The field is updated before the session call.
/// </summary>
internal AttachDatumSymbolToDimensionCommand AttachDatumSymbolToDimensionCommand
{
get
{
return this.attachDatumSymbolToDimensionCommand;
}

set
{
if (this.attachDatumSymbolToDimensionCommand != null && value == null)
{
this.attachDatumSymbolToDimensionCommand = value;
this.Window.Session.AbortCommand(false, false);
}
else if (this.attachDatumSymbolToDimensionCommand == null && value != null)
{
this.attachDatumSymbolToDimensionCommand = value;
this.Window.Session.ApplyCommand(this.attachDatumSymbolToDimensionCommand);
}
}
}

/// <summary>
/// Selects one note of the command's dimension presentation and puts the caret in its datum symbol:
/// the first note when ReplaceNote is set, otherwise the second. It then completes the session
/// command and clears the field directly, bypassing the setter so no AbortCommand is issued.
/// Example: notes [A, B, C] with ReplaceNote false skip A and select B. With no eligible note,
/// nothing is selected but the command is still completed.
/// </summary>
private void AttachDatumSymbolToDimension()
{
    IDimensionPresentation dimensionPresentation = this.AttachDatumSymbolToDimensionCommand.DimensionPresentation;
    int index = 0;
    foreach (INote note in dimensionPresentation.Notes)
    {
        // index++ compares before incrementing, so only the first note can ever be skipped.
        if (index++ == 0 && !this.AttachDatumSymbolToDimensionCommand.ReplaceNote)
        {
            continue;
        }

        this.AddSelectedNote(note);
        this.SetCaretInsideDatumSymbol();
        break;
    }

    this.Window.Session.CompleteCommand(false, false);
    this.attachDatumSymbolToDimensionCommand = null;
}

/// <summary>
/// Live selection. RemoveDeletedNotesFromSelected moves entries whose note is deleted into
/// deletedNotes and moves them back once undeleted.
/// </summary>
private SelectedNotesList notes;

private List<SelectedNote> deletedNotes;

internal System.Drawing.Point CursorPoint
{
get
{
return this.cursorPoint;
}
}

/// <summary>
/// Filled from the cursor line by TryGetPointFromCursorUsingSelectedNotes when the handler is
/// enabled in Edit tool mode.
/// </summary>
private Point3D mousePos;

private Point3D mousePosInActivePlane;

private System.Drawing.Point cursorPoint;

private System.Drawing.Point lastMouseDownPoint;

private Cursor currentCursor;

private bool currentCursorSetByTableTool;

/// <summary>
/// Adds to the existing selection after flushing deleted notes. A deleted note is not added, but
/// the context selection is republished either way.
/// </summary>
private void AddSelectedNote(INote note)
{
this.RemoveDeletedNotesFromSelected();
if (!note.IsDeleted)
{
this.notes.Add(new SelectedNote(note, this));
}

this.CurrentContextSelection = this.SelectedNotes;
}

/// <summary>
/// Replaces the selection with the notes among the given evaluations and ignores non-notes and
/// deleted notes, so an empty list leaves nothing selected. RemoveAllSelectedNotes runs first, so
/// an edit in progress is committed before the switch.
/// </summary>
public void UpdateSelection(List<IEvaluation> selection)
{
    this.RemoveAllSelectedNotes();
    foreach (IEvaluation evaluation in selection)
    {
        INote note = evaluation as INote;
        if (note != null && !note.IsDeleted)
        {
            this.notes.Add(new SelectedNote(note, this));
        }
    }

    this.CurrentContextSelection = this.SelectedNotes;
}

/// <summary>
/// In Edit mode with a selection, the first note's edit stack is cleared and its typed text
/// committed using the escape and user-entered flags. If that note's dimension sits under a datum,
/// every child presentation's notes are updated and its note color override is turned off.
/// </summary>
public void RemoveAllSelectedNotes()
{
    if (this.Mode == EditMode.Edit && this.Notes.Count > 0)
    {
        this.FirstSelectedNote.ClearEditStack();
        this.FirstSelectedNote.ProcessUserString(this.escapeKeyWasUsed, this.userEnteredText);
        // The count is checked again because reading Notes drops any note deleted since the first
        // check.
        if (this.Notes.Count > 0)
        {
            // The null-conditional chain turns a missing note, a missing dimension or a parent
            // that is not a datum into null, which skips the update.
            IDatum datum = this.Notes[0]?.Dimension?.Parent as IDatum;
            if (datum != null)
            {
                foreach (ISSDimensionPresentation child in ((IEvaluation)datum).GetChildren<ISSDimensionPresentation>())
                {
                    foreach (INote childNote in ((IDimensionPresentation)child).Notes)
                    {
                        ((IEvaluation)childNote).Update();
                    }

                    child.Dimension.NoteColorOverride = false;
                }
            }
        }
    }

    this.caret.CaretCreated = false;
    // Under the legacy behavior the list is cleared without clearing each note's text selection
    // and without removing the last created note.
    if (LegacyBehavior.IsLegacy(1.12))
    {
        this.notes.Clear();
        this.CurrentContextClearSelection();
        return;
    }

    this.caret.CaretCreated = false;
    foreach (INote selectedNote in this.SelectedNotes)
    {
        selectedNote.NoteText.ClearSelection();
    }

    this.notes.Clear();
    this.CurrentContextClearSelection();
    // In Drag mode, a just-created note under the mouse text is kept when Control is not held; in
    // every other case an unedited newly created note is removed.
    if (this.Mode == EditMode.Drag && this.mousePositionInfo.Text && this.mousePositionInfo.Note.Note == this.lastCreatedNote && !this.controlPressed)
    {
        return;
    }

    this.RemoveLastCreatedNotEditedNote();
}

[Conditional("DEBUG")]
private void DebugLogNoteText()
{
SelectedNotesList selectedNotesList = this.notes;
}

/// <summary>
/// Reads the raw list without flushing deleted notes, so callers test Count before using it.
/// </summary>
public SelectedNote FirstSelectedNote
{
get
{
return this.notes[0];
}
}

/// <summary>
/// Marks every selected note as needing an update, then refreshes each one's info.
/// </summary>
private void UpdateAllSelectedNotesInfo()
{
    this.NeedsUpdateArray();
    foreach (SelectedNote note in this.notes)
    {
        note.UpdateSelectedNoteInfo();
    }
}

/// <summary>
/// Each read flushes deleted notes and restores undeleted ones, so the count can change between two
/// reads.
/// </summary>
internal List<SelectedNote> Notes
{
get
{
this.RemoveDeletedNotesFromSelected();
return this.notes;
}
}

/// <summary>
/// Builds a new array on each call, in the list's current order after flushing.
/// </summary>
private INote[] INotesArray
{
get
{
    this.RemoveDeletedNotesFromSelected();
    INote[] array = new INote[this.notes.Count];
    int index = 0;
    foreach (SelectedNote note in this.notes)
    {
        array[index++] = note.Note;
    }

    return array;
}
}

internal int SelectedNotesCount
{
get
{
return this.Notes.Count;
}
}

/// <summary>
/// Two passes keep both lists in step with each note's IsDeleted. Deleted notes first move to
/// deletedNotes, then parked notes no longer deleted move back to the end of notes. Both loops run
/// backward so RemoveAt does not shift indices still to be visited. Example: [A, B] with A deleted
/// becomes [B], and restoring A gives [B, A], so order can change. Any move drops the caret and
/// republishes the context selection.
/// </summary>
private void RemoveDeletedNotesFromSelected()
{
    bool removed = false;
    bool restored = false;

    for (int index = this.notes.Count - 1; index >= 0; index--)
    {
        if (this.notes[index].Note.IsDeleted)
        {
            this.deletedNotes.Add(this.notes[index]);
            this.notes.RemoveAt(index);
            removed = true;
            if (this.notes.Count == 0 && this.editMode == EditMode.Edit && this.caret.CaretCreated)
            {
                this.caret.CaretCreated = false;
            }
        }
    }

    for (int i = this.deletedNotes.Count - 1; i >= 0; i--)
    {
        if (!this.deletedNotes[i].Note.IsDeleted)
        {
            this.notes.Add(this.deletedNotes[i]);
            this.deletedNotes.RemoveAt(i);
            restored = true;
        }
    }

    if (removed | restored)
    {
        this.caret.CaretCreated = false;
        this.CurrentContextSelection = this.SelectedNotes;
    }
}

private void NeedsUpdateArray()
{
    this.RemoveDeletedNotesFromSelected();
    foreach (SelectedNote note in this.notes)
    {
        note.NeedsUpdate = true;
    }
}

private void SetNoteWidthBeforeDragArray()
{
    this.RemoveDeletedNotesFromSelected();
    foreach (SelectedNote note in this.notes)
    {
        note.NoteWidthBeforeDrag = note.Note.Width;
    }
}

/// <summary>
/// True only when the note's parent is a dimension presentation whose display data, freshly
/// calculated on every call, is valid and angular.
/// </summary>
private bool IsNoteAngularDimension(INote note)
{
IDimensionPresentation dimensionPresentation = note.Parent as IDimensionPresentation;
if (dimensionPresentation != null)
{
IDimensionDisplayData dimensionDisplayData = dimensionPresentation.CalculateDisplay();
if (dimensionDisplayData.IsValid && dimensionDisplayData is IAngularDimensionDisplay)
{
return true;
}
}

return false;
}

/// <summary>
/// Assigning the current value does nothing. Enabling re-subscribes the mnemonic handler and, in
/// Edit tool mode, prepares the selected notes and places the caret at the cursor. Disabling
/// commits the edit, clears text selections, the caret and the mini toolbar, and clears the context
/// selection unless keepSelection is set.
/// </summary>
public override bool IsEnabled
{
get
{
return base.IsEnabled;
}

set
{
    IInteractionWindow interactionWindow;

    if (value == this.IsEnabled)
    {
        return;
    }

    base.IsEnabled = value;
    if (value)
    {
        // Removing before adding leaves exactly one subscription from this handler.
        UICommandManager.Instance.ProcessingMnemonic -= this.ProcessingMnemonicHandler;
        UICommandManager.Instance.ProcessingMnemonic += this.ProcessingMnemonicHandler;
        if (this.notesEditToolMode == NotesEditToolMode.Edit)
        {
            interactionWindow = this.Window;
            this.CurrentContextClearSelection();
            this.UpdateAllSelectedNotesInfo();
            foreach (SelectedNote note in this.notes)
            {
                if (!note.Note.IsDeleted)
                {
                    // Implicit notes have update by original switched off while edited; disabling
                    // turns it back on through EnableSelectedImplicitNotesUpdateByOriginal.
                    IImplicitNote implicitNote = note.Note as IImplicitNote;
                    if (implicitNote != null)
                    {
                        implicitNote.EnableUpdateByOriginal = false;
                    }
                }
            }

            // Caret placement needs a global active window, this window, a cursor line in its view
            // and at least one selected note.
            if (InteractionWindow.ActiveWindow != null && interactionWindow != null && interactionWindow.ActiveView.CursorLine != null && this.notes.Count > 0)
            {
                // MouseButton reads Left only while the caret is positioned from the cursor line,
                // then returns to None.
                this.mouseButton = MouseButtons.Left;
                this.TryGetPointFromCursorUsingSelectedNotes(interactionWindow.ActiveView.CursorLine, out this.mousePos);
                // Reference-only notes enter the reference run on top of the first note's edit
                // stack, or null when the stack is empty. A lone table note still without a caret
                // after SetCaret gets one at its first or last text position.
                if (this.FirstSelectedNote.Note.ReferenceEditingOnly)
                {
                    IReferenceTextRun referenceTextRun = ((this.FirstSelectedNote.EditStack.Count > 0) ? this.FirstSelectedNote.EditStack.Peek() : null);
                    this.EnterReferenceRun(referenceTextRun, false);
                }
                else
                {
                    this.SetCaret();
                    if (!this.caret.CaretCreated && this.notes.Count == 1 && this.FirstSelectedNote.Note is ITableNote)
                    {
                        this.SetCaretInFirstOrLastTextPosition();
                    }
                }

                this.mouseButton = MouseButtons.None;
            }
        }

        if (this.Window != null && this.Window.ActiveView != null)
        {
            this.Window.ActiveView.ImeMode = NotesEditInteractionHandler.lastImeMode;
        }

        this.justCreated = false;
    }
    else
    {
        UICommandManager.Instance.ProcessingMnemonic -= this.ProcessingMnemonicHandler;
        if (this.attachDatumSymbolToDimensionCommand != null)
        {
            this.AttachDatumSymbolToDimensionCommand = null;
        }

        // Notes is read here, so deleted notes are flushed before the remaining ones have their
        // selection cleared and text unlocked.
        foreach (SelectedNote selectedNote in this.Notes)
        {
            selectedNote.GetText.ClearSelection(this.Mode);
            selectedNote.LockText = false;
        }

        if (this.caret.CaretCreated)
        {
            this.caret.CaretCreated = false;
        }

        // Removing the unedited created note requires a global active window.
        if (InteractionWindow.ActiveWindow != null)
        {
            this.RemoveLastCreatedNotEditedNote();
        }

        this.notes.EnableSelectedImplicitNotesUpdateByOriginal();
        // As in RemoveAllSelectedNotes, the edit stack is cleared before the first note's typed
        // text is committed.
        if (this.Mode == EditMode.Edit && this.Notes.Count > 0)
        {
            this.FirstSelectedNote.ClearEditStack();
            this.FirstSelectedNote.ProcessUserString(this.escapeKeyWasUsed, this.userEnteredText);
        }

        this.CloseMiniToolbar();
        if (!this.keepSelection)
        {
            this.CurrentContextClearSelection();
        }

        this.RemoveImeCompositionWindow(true);
        this.justCreated = true;
    }
}
}

/// <summary>
/// Tells the command manager to ignore mnemonics whenever the handler is in Edit mode and to
/// process them in any other mode.
/// </summary>
private void ProcessingMnemonicHandler(object sender, ref bool ignore)
{
ignore = this.Mode == EditMode.Edit;
}

private bool referenceSelection;

public NotesEditToolMode ToolMode
{
get
{
return this.notesEditToolMode;
}
}

/// <summary>
/// Exactly four tool modes count as create-and-edit; Edit and every other value do not.
/// </summary>
private bool IsToolModeCreateAndEdit
{
get
{
return this.notesEditToolMode == NotesEditToolMode.CreateAndEdit || this.notesEditToolMode == NotesEditToolMode.CreateAndEditGTOL || this.notesEditToolMode == NotesEditToolMode.CreateAndEditDatumSymbol || this.notesEditToolMode == NotesEditToolMode.CreateAndEditField;
}
}

public bool IsDragMode
{
get
{
return this.Mode == EditMode.Drag;
}
}

/// <summary>
/// With no selection this does nothing. Otherwise it clears the first note's text selection for the
/// current mode, commits typed text only in Drag mode, then redraws the scene.
/// </summary>
public void ClearEditModeSelection()
{
    if (this.Notes.Count > 0)
    {
        this.FirstSelectedNote.GetText.ClearSelection(this.Mode);
        if (this.Mode == EditMode.Drag)
        {
            this.FirstSelectedNote.ProcessUserString(this.escapeKeyWasUsed, this.userEnteredText);
        }

        this.UpdateScene();
    }
}

public INote[] SelectedNotes
{
get
{
return this.INotesArray;
}
}

private bool discoTableTabHandled;

private bool embeddedDeleteHandled;

private bool datumSymbolJustInserted;

/// <summary>
/// From Drag mode it switches to Edit, shows the I-beam cursor and drops the caret. Whenever no
/// caret exists, the position is reset to -1, and both sequential insert and delete counters
/// restart at zero before InsertChar runs.
/// </summary>
public void InsertSymbol(char symbol)
{
    if (this.notes.Count == 0)
    {
        return;
    }

    if (this.Mode == EditMode.Drag)
    {
        this.Mode = EditMode.Edit;
        this.currentCursor = Cursors.IBeam;
        this.caret.CaretCreated = false;
        this.caret.Position = -1;
    }

    if (!this.caret.CaretCreated)
    {
        this.caret.Position = -1;
    }

    this.nSequentialInsert = (this.nSequentialDelete = 0);
    this.InsertChar(symbol);
}

private bool selectionChangingInProgress;

private GeometricToleranceTextReference gtolTextReference;

private int prevCompartment;

private int prevFrameIndex;

/// <summary>
/// Returns the properties shared by the selection, with null for any that differ. A single welding
/// symbol note gives its whole-text properties, and Drag mode merges across all selected notes. In
/// Edit mode the merge covers the runs of the first note's text selection; without a selection but
/// with a caret, the run at the caret is read and savedFontProperties are laid over it. Any other
/// case returns a new FontProperties with nothing set.
/// </summary>
public override IFontProperties SelectionFontProperties
{
get
{
    IFontProperties fontProperties = new FontProperties();
    bool first = true;
    int mismatchCount = 0;
    if (this.Notes.Count == 1 && this.Notes[0].Note is IWeldingSymbolNote)
    {
        fontProperties = this.Notes[0].Note.NoteText.WholeTextIFontProperties;
    }
    else if (this.Mode == EditMode.Drag)
    {
        AnnotationsEditTool.TryGetSelectionFontProperties(this.INotesArray, out fontProperties);
    }
    else if (this.Mode == EditMode.Edit && this.Notes.Count > 0)
    {
        IText getText = this.FirstSelectedNote.GetText;
        IRegularTextRun firstRun;
        IRegularTextRun lastRun;
        // Only the first and last runs are kept and the offsets are discarded, so a partly
        // selected run counts in full.
        if (getText.GetSelection(out firstRun, out int _, out lastRun, out int _))
        {
            // Walks from firstRun through GetNextRegularTextRun and stops after lastRun or when
            // the chain ends.
            for (IRegularTextRun textRun = firstRun; textRun != null; textRun = getText.GetNextRegularTextRun(textRun))
            {
                System.Drawing.Color color = textRun.Properties.Color;
                string fontName = textRun.Properties.FontName;
                double fontSize = textRun.Properties.FontSize;
                double widthFactor = textRun.Properties.WidthFactor;
                bool bold = textRun.Properties.Bold;
                bool italic = textRun.Properties.Italic;
                bool underline = textRun.Properties.Underline;
                bool strikethrough = textRun.Properties.Strikethrough;
                RunOffsetUnits verticalOffsetUnits = textRun.Properties.VerticalOffsetUnits;
                RunOffsetUnits horizontalOffsetUnits = textRun.Properties.HorizontalOffsetUnits;
                double verticalOffset = textRun.Properties.VerticalOffset;
                double horizontalOffset = textRun.Properties.HorizontalOffset;
                double characterSpace = textRun.Properties.CharacterSpace;
                // The first run seeds all thirteen values, and later runs can only clear them.
                if (first)
                {
                    fontProperties.Color = new System.Drawing.Color?(color);
                    fontProperties.FontName = fontName;
                    fontProperties.FontSize = new double?(fontSize);
                    fontProperties.WidthFactor = new double?(widthFactor);
                    fontProperties.Bold = new bool?(bold);
                    fontProperties.Italic = new bool?(italic);
                    fontProperties.Underline = new bool?(underline);
                    fontProperties.Strikethrough = new bool?(strikethrough);
                    fontProperties.VerticalOffsetUnits = new RunOffsetUnits?(verticalOffsetUnits);
                    fontProperties.HorizontalOffsetUnits = new RunOffsetUnits?(horizontalOffsetUnits);
                    fontProperties.VerticalOffset = new double?(verticalOffset);
                    fontProperties.HorizontalOffset = new double?(horizontalOffset);
                    fontProperties.CharacterSpace = new double?(characterSpace);
                    first = false;
                }
                else
                {
                    // Each property is cleared at most once, on its first mismatch, because later
                    // runs skip it once HasValue is false. Doubles compare through
                    // Accuracy.EqualDoubles rather than ==. Example: runs sized 10, 10, 12 leave
                    // FontSize null after the third run and raise mismatchCount by one.
                    if (fontProperties.Color.HasValue && fontProperties.Color.Value != color)
                    {
                        fontProperties.Color = null;
                        mismatchCount++;
                    }

                    // A first run with a null font name leaves FontName null without counting a
                    // mismatch.
                    if (fontProperties.FontName != null && fontProperties.FontName != fontName)
                    {
                        fontProperties.FontName = null;
                        mismatchCount++;
                    }

                    double? doubleValue = fontProperties.FontSize;
                    if (doubleValue.HasValue)
                    {
                        doubleValue = fontProperties.FontSize;
                        if (!Accuracy.EqualDoubles(doubleValue.Value, fontSize))
                        {
                            fontProperties.FontSize = null;
                            mismatchCount++;
                        }
                    }

                    doubleValue = fontProperties.WidthFactor;
                    if (doubleValue.HasValue)
                    {
                        doubleValue = fontProperties.WidthFactor;
                        if (!Accuracy.EqualDoubles(doubleValue.Value, widthFactor))
                        {
                            fontProperties.WidthFactor = null;
                            mismatchCount++;
                        }
                    }

                    bool? boolValue = fontProperties.Bold;
                    if (boolValue.HasValue)
                    {
                        boolValue = fontProperties.Bold;
                        if (boolValue.Value != bold)
                        {
                            fontProperties.Bold = null;
                            mismatchCount++;
                        }
                    }

                    boolValue = fontProperties.Italic;
                    if (boolValue.HasValue)
                    {
                        boolValue = fontProperties.Italic;
                        if (boolValue.Value != italic)
                        {
                            fontProperties.Italic = null;
                            mismatchCount++;
                        }
                    }

                    boolValue = fontProperties.Underline;
                    if (boolValue.HasValue)
                    {
                        boolValue = fontProperties.Underline;
                        if (boolValue.Value != underline)
                        {
                            fontProperties.Underline = null;
                            mismatchCount++;
                        }
                    }

                    boolValue = fontProperties.Strikethrough;
                    if (boolValue.HasValue)
                    {
                        boolValue = fontProperties.Strikethrough;
                        if (boolValue.Value != strikethrough)
                        {
                            fontProperties.Strikethrough = null;
                            mismatchCount++;
                        }
                    }

                    RunOffsetUnits? runOffsetUnits = fontProperties.VerticalOffsetUnits;
                    if (runOffsetUnits.HasValue)
                    {
                        runOffsetUnits = fontProperties.VerticalOffsetUnits;
                        if (runOffsetUnits.Value != verticalOffsetUnits)
                        {
                            fontProperties.VerticalOffsetUnits = null;
                            mismatchCount++;
                        }
                    }

                    runOffsetUnits = fontProperties.HorizontalOffsetUnits;
                    if (runOffsetUnits.HasValue)
                    {
                        runOffsetUnits = fontProperties.HorizontalOffsetUnits;
                        if (runOffsetUnits.Value != horizontalOffsetUnits)
                        {
                            fontProperties.HorizontalOffsetUnits = null;
                            mismatchCount++;
                        }
                    }

                    doubleValue = fontProperties.VerticalOffset;
                    if (doubleValue.HasValue)
                    {
                        doubleValue = fontProperties.VerticalOffset;
                        if (!Accuracy.EqualDoubles(doubleValue.Value, verticalOffset))
                        {
                            fontProperties.VerticalOffset = null;
                            mismatchCount++;
                        }
                    }

                    doubleValue = fontProperties.HorizontalOffset;
                    if (doubleValue.HasValue)
                    {
                        doubleValue = fontProperties.HorizontalOffset;
                        if (!Accuracy.EqualDoubles(doubleValue.Value, horizontalOffset))
                        {
                            fontProperties.HorizontalOffset = null;
                            mismatchCount++;
                        }
                    }

                    doubleValue = fontProperties.CharacterSpace;
                    if (doubleValue.HasValue)
                    {
                        doubleValue = fontProperties.CharacterSpace;
                        if (!Accuracy.EqualDoubles(doubleValue.Value, characterSpace))
                        {
                            fontProperties.CharacterSpace = null;
                            mismatchCount++;
                        }
                    }

                    // Thirteen properties are tracked, so a count of 13 means all are cleared, no
                    // later run can change the result, and the walk stops early.
                    if (mismatchCount == 13)
                    {
                        return fontProperties;
                    }
                }

                if (textRun == lastRun)
                {
                    break;
                }
            }
        }
        else if (this.caret.CaretCreated)
        {
            this.caret.TextPosition.GetRunInfo(out var run, out var _);
            if (run != null)
            {
                fontProperties.Color = new System.Drawing.Color?(run.Properties.Color);
                fontProperties.FontName = run.Properties.FontName;
                fontProperties.FontSize = new double?(run.Properties.FontSize);
                fontProperties.WidthFactor = new double?(run.Properties.WidthFactor);
                fontProperties.Bold = new bool?(run.Properties.Bold);
                fontProperties.Italic = new bool?(run.Properties.Italic);
                fontProperties.Underline = new bool?(run.Properties.Underline);
                fontProperties.Strikethrough = new bool?(run.Properties.Strikethrough);
                fontProperties.VerticalOffsetUnits = new RunOffsetUnits?(run.Properties.VerticalOffsetUnits);
                fontProperties.HorizontalOffsetUnits = new RunOffsetUnits?(run.Properties.HorizontalOffsetUnits);
                fontProperties.VerticalOffset = new double?(run.Properties.VerticalOffset);
                fontProperties.HorizontalOffset = new double?(run.Properties.HorizontalOffset);
                fontProperties.CharacterSpace = new double?(run.Properties.CharacterSpace);
                // ClearSavedFontProperties removes this overlay, and Mode calls it on entering
                // Drag.
                if (this.savedFontProperties != null)
                {
                    fontProperties.SetFontProperties(this.savedFontProperties);
                }
            }
        }
    }

    return fontProperties;
}
}

private bool skipNextMouseUp;

/// <summary>
/// Passed with userEnteredText to ProcessUserString each time typed text is committed.
/// </summary>
private bool escapeKeyWasUsed;

private bool userEnteredText;

/// <summary>
/// When true, disabling the handler leaves the context selection in place.
/// </summary>
private bool keepSelection;

private AnnotationSnapper noteSnapper;

private IEvaluation preselectedToSnap;

private int nKeysDownBeforeUp;

/// <summary>
/// While false, RemoveAllSelectedNotes in Drag mode spares a just-created note under the mouse
/// text.
/// </summary>
private bool controlPressed;

private bool shiftPressed;

/// <summary>
/// InsertSymbol resets this and nSequentialDelete to zero before inserting.
/// </summary>
private int nSequentialInsert;

private int nSequentialDelete;

private Keys prevKeyCode;

private Point3D firstUpDownCaretPos;
}
}

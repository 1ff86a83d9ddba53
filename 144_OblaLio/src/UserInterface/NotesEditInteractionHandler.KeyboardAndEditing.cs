/*
 * Turns keyboard input and clicks into edits on the selected notes. ProcessKeyDown,
 * ProcessKeyPress and ProcessKeyUp share state: the modifier flags, the Alt numpad code, the
 * insert and delete counters, and one-shot flags that stop the key-press event from repeating work
 * key-down already did. Key-down either commits the edit, moves focus (tab order, table cells,
 * welding symbol texts) or passes the key to the handler for the current mode. Drag mode moves
 * notes with the arrow keys; edit mode changes text through InsertChar, DeleteBefore, DeleteAfter
 * and DeleteSelected. Each text change records an undo step through RecordInsert or RecordDelete
 * and then redraws the scene.
 */
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    internal partial class NotesEditInteractionHandler : AnnotationsEditInteractionHandler, IKeyboardHandler
    {
        /// <summary>
        /// Tests the mouse position against the reference-run boxes of the first selected note and
        /// enters the run under it. An editable run pushes its runs onto the edit stack and returns
        /// true. A field run opens the insert-field form but leaves editReference unchanged. If no
        /// box is hit, the editReference argument is returned as it came in; when the
        /// enterReferenceRun flag is off, the result is false.
        /// </summary>
        private bool EnterReferenceRun(Annotations.IReferenceTextRun prevTopReferenceTextRun, bool editReference)
        {
            // When the flag is off, nothing is tested and no edit stack changes.
            if (!this.enterReferenceRun)
                return false;
            Geometry.Matrix transformFromModel = ((Annotations.IAnnotation)this.FirstSelectedNote.Note).TransformFromModel;
            // The mouse position and the box corners pass through the same transform, so the hit
            // tests below compare points in one coordinate space.
            Geometry.Point3D clickPoint = transformFromModel * this.mousePos;
            List<Collections.Pair<List<Annotations.IReferenceTextRun>, Geometry.Point3D[]>> editableReferenceRunBoxes = this.FirstSelectedNote.EditableReferenceRunBoxes;
            List<Collections.Pair<List<Annotations.IReferenceTextRun>, Geometry.Point3D[]>> fieldReferenceRunBoxes = this.FirstSelectedNote.FieldReferenceRunBoxes;
            // This is true only when there is exactly one editable box, no field boxes, and a text
            // length of 1. An example is a note whose whole text is one reference. In that case,
            // any click enters the run, wherever it lands.
            bool wholeTextIsReference = ((Annotations.IText)this.FirstSelectedNote.Note.NoteText).TextLength == editableReferenceRunBoxes.Count + fieldReferenceRunBoxes.Count && editableReferenceRunBoxes.Count == 1 && fieldReferenceRunBoxes.Count == 0;
            for (int index = 0; index < editableReferenceRunBoxes.Count; ++index)
            {
                // Corners 0 and 2 of the box's point array act as the minimum and maximum corners.
                // The test includes the edges.
                Geometry.Point3D boxMin = transformFromModel * editableReferenceRunBoxes[index].Second[0];
                Geometry.Point3D boxMax = transformFromModel * editableReferenceRunBoxes[index].Second[2];
                // A datum symbol that was just inserted, or a whole-text reference, enters the
                // first editable group without a hit test. The loop breaks at the first group that
                // qualifies.
                if (this.datumSymbolJustInserted | wholeTextIsReference || clickPoint.X >= boxMin.X && clickPoint.X <= boxMax.X && (clickPoint.Y >= boxMin.Y && clickPoint.Y <= boxMax.Y))
                {
                    this.datumSymbolJustInserted = false;
                    // The settingEditStackInProgress flag is raised only while the runs are
                    // pushed, so other code can tell these stack changes from user edits.
                    this.settingEditStackInProgress = true;
                    foreach (Annotations.IReferenceTextRun firstTextRun in (IEnumerable<Annotations.IReferenceTextRun>)editableReferenceRunBoxes[index].First)
                    {
                        // Turning off updates on each pushed run's reference keeps it from
                        // changing while it is being edited. The text selection is cleared before
                        // each push.
                        firstTextRun.TextReference.UpdateEnabled = false;
                        ((Annotations.IText)this.FirstSelectedNote.GetText).ClearSelection(this.Mode);
                        this.FirstSelectedNote.EditStack.Push(firstTextRun);
                    }
                    this.caret.Coord = this.mousePos;
                    this.settingEditStackInProgress = false;
                    // The text is selected only when a different run is now on top of the stack,
                    // so clicking again inside the run already being edited keeps the current
                    // selection.
                    if (prevTopReferenceTextRun != this.FirstSelectedNote.EditStack.Peek())
                        this.SelectAll();
                    editReference = true;
                    break;
                }
            }
            // This loop runs even after an editable run was entered. A field box hit is handled as
            // well, and it stops at the first match.
            for (int index = 0; index < fieldReferenceRunBoxes.Count; ++index)
            {
                Geometry.Point3D boxMin = transformFromModel * fieldReferenceRunBoxes[index].Second[0];
                Geometry.Point3D boxMax = transformFromModel * fieldReferenceRunBoxes[index].Second[2];
                if (clickPoint.X >= boxMin.X && clickPoint.X <= boxMax.X && (clickPoint.Y >= boxMin.Y && clickPoint.Y <= boxMax.Y))
                {
                    this.caret.Coord = this.mousePos;
                    // The reference is cast with as, so Init gets null if the run's reference is
                    // not a field reference.
                    Annotations.IFieldTextReference textReference = fieldReferenceRunBoxes[index].First[0].TextReference as Annotations.IFieldTextReference;
                    // Only one insert-field form exists at a time, held in a static field. Any
                    // form already open is closed before a new one can be opened.
                    if (NotesEditInteractionHandler.insertFieldForm != null)
                        ((Form)NotesEditInteractionHandler.insertFieldForm).Close();
                    // For implicit-reference notes and notes in implicit-reference tables, the old
                    // form is closed but no new one is opened.
                    if (this.FirstSelectedNote.Note is ImplicitReferenceNote || ((IEvaluation)this.FirstSelectedNote.Note).Parent is IImplicitReferenceTable)
                        break;
                    NotesEditInteractionHandler.insertFieldForm = new InsertFieldForm(this.FirstSelectedNote.Note, this.caret.TextPosition.Position);
                    NotesEditInteractionHandler.insertFieldForm.Init(textReference);
                    // While a journal is running, the form is created and initialised but not
                    // shown.
                    if (!JournalManager.Instance.IsJournalRunning)
                        ((Form)NotesEditInteractionHandler.insertFieldForm).Show((IWin32Window)null);
                    break;
                }
            }
            return editReference;
        }

        /// <summary>
        /// If the first selected note is a table note and the mouse is over a cell of its table,
        /// this makes that cell the active one. It resets the undo counters, so typing in the new
        /// cell starts a new undo step, and it places the caret. It returns false for non-table
        /// notes or when no cell is hit.
        /// </summary>
        private bool ChangeTableCell()
        {
            bool changeTableCell = false;
            if (this.FirstSelectedNote.Note is ITableNote)
            {
                ITable parent = ((ITableNote)this.FirstSelectedNote.Note).Parent;
                // The mouse position is mapped through the table's own transform, because the grid
                // looks up cells in that space.
                Geometry.Point3D p = ((IAnnotation)parent).TransformFromModel * this.mousePos;
                int nColumn;
                int nRow;
                if (parent.Grid.TryGetTableCellByPoint(p, out nColumn, out nRow))
                {
                    parent.SetActiveCell(nColumn, nRow);
                    this.nSequentialInsert = this.nSequentialDelete = 0;
                    this.SetCaret();
                    changeTableCell = true;
                }
            }
            return changeTableCell;
        }

        /// <summary>
        /// Sets the grid selection to the single active cell. It does nothing unless exactly one
        /// note is selected and that note is a table note.
        /// </summary>
        private void SetTableSelection()
        {
            if (this.Notes.Count != 1 || !(this.FirstSelectedNote.Note is ITableNote))
                return;
            ITable parent = ((ITableNote)this.FirstSelectedNote.Note).Parent;
            parent.Grid.SetSelection(parent.ActiveColumn, parent.ActiveRow, parent.ActiveColumn, parent.ActiveRow);
        }

        /// <summary>
        /// This flag is set by Control key-down and cleared by Control key-up. It is also cleared
        /// by Alt key-down, by every handled key press and by Ctrl+Tab in a table.
        /// </summary>
        public bool ControlPressed
        {
            get
            {
                return this.controlPressed;
            }
        }

        public bool ShiftPressed
        {
            get
            {
                return this.shiftPressed;
            }
        }
        
        /// <summary>
        /// Resetting both counters to zero makes the next RecordInsert or RecordDelete run
        /// EditNoteCommand again, which starts a new undo step. Caret moves and commands call this
        /// so that typing before and after them is undone separately. The compartment and frame
        /// indexes are reset to -1.
        /// </summary>
        internal void AddUndoMarkWhenNextKeyPressed()
        {
            this.nSequentialInsert = this.nSequentialDelete = 0;
            this.prevCompartment = this.prevFrameIndex = -1;
        }

        /// <summary>
        /// The branches below are checked in order and only the first that matches runs. The order
        /// is: no notes selected, modifier keys, Alt, numpad digits, three kinds of Tab, and
        /// finally general keys, which may commit the edit or go to the current mode's handler.
        /// </summary>
        public bool ProcessKeyDown(KeyEventArgs e)
        {
            bool handled = false;
            if (this.notes.Count == 0)
            {
                // With no notes selected, the active tool gets the key first to set a plane for a
                // dynamic datum. If the tool does not take it, Escape ends a create-and-edit
                // session, and other keys are left unhandled. In any other tool mode, the tool is
                // ended unless AbortIfNotesDeletedInDragMode reports true.
                handled = (((IHostWindow)this.Window).ActiveTool as NotesEditTool).SetPlaneInDynamicDatumMode(e);
                if (!handled && this.IsToolModeCreateAndEdit)
                {
                    if (e.KeyCode == Keys.Escape)
                    {
                        handled = true;
                        this.AbortNotesEditTool(false);
                    }
                    else
                        handled = false;
                }
                else if (!handled && !this.AbortIfNotesDeletedInDragMode())
                    this.AbortNotesEditTool(false);
            }
            else if (e.KeyCode == Keys.ControlKey)
                this.controlPressed = true;
            else if (e.KeyCode == Keys.ShiftKey)
                this.shiftPressed = true;
            else if (e.KeyCode == Keys.Menu)
            {
                // Pressing Alt starts a new Alt code. Control is cleared so that the Alt sequence
                // is not read as a control shortcut.
                NotesEditInteractionHandler.nNumPadDowns = NotesEditInteractionHandler.altCode = 0;
                this.controlPressed = false;
            }
            else if (e.KeyCode == Keys.NumPad0 || e.KeyCode == Keys.NumPad1 || (e.KeyCode == Keys.NumPad2 || e.KeyCode == Keys.NumPad3) || (e.KeyCode == Keys.NumPad4 || e.KeyCode == Keys.NumPad5 || (e.KeyCode == Keys.NumPad6 || e.KeyCode == Keys.NumPad7)) || (e.KeyCode == Keys.NumPad8 || e.KeyCode == Keys.NumPad9))
            {
                // Each numpad digit is appended as a decimal digit. For example, NumPad0, 1, 2, 8
                // give 0, 1, 12 and 128, and releasing Alt in ProcessKeyUp inserts that code as a
                // character.
                ++NotesEditInteractionHandler.nNumPadDowns;
                int digit = NotesEditTool.ProcessNumPadCode(e.KeyCode);
                NotesEditInteractionHandler.altCode = 10 * NotesEditInteractionHandler.altCode + digit;
                this.userEnteredText = true;
            }
            else if (e.KeyCode == Keys.Tab && this.notes.Count == 1 && (this.FirstSelectedNote.Note.NextNoteInTabOrder != null || this.shiftPressed && this.FirstSelectedNote.Note.PreviousNoteInTabOrder != null))
            {
                // Tab moves to the next note in tab order and Shift+Tab to the previous one. The
                // selection is replaced by that one note, and a caret position of -1 lets SetCaret
                // choose where the caret goes.
                Annotations.INote note = this.shiftPressed ? this.FirstSelectedNote.Note.PreviousNoteInTabOrder : this.FirstSelectedNote.Note.NextNoteInTabOrder;
                this.RemoveAllSelectedNotes();
                this.AddSelectedNote(note);
                this.caret.Position = -1;
                this.SetCaret();
                handled = true;
            }
            else if (e.KeyCode == Keys.Tab && this.notes.Count == 1 && this.FirstSelectedNote.Note is ITableNote && (!this.shiftPressed || !this.controlPressed))
            {
                if (this.controlPressed)
                {
                    // Control is cleared before the key press is sent, because ProcessKeyPress
                    // swallows input while Control is held in the Disco branch.
                    this.controlPressed = false;
                    this.ProcessKeyPress(new KeyPressEventArgs('\t'));
                }
                else
                {
                    ((IText)this.FirstSelectedNote.Note.NoteText).ClearSelection(this.Mode);
                    ITable parent = ((ITableNote)this.FirstSelectedNote.Note).Parent;
                    ITableGrid grid = parent.Grid;
                    int column = parent.ActiveColumn;
                    int row = parent.ActiveRow;
                    int targetColumn;
                    int targetRow;
                    if (!this.shiftPressed)
                        grid.TryGetNextVisibleCell(column, row, out targetColumn, out targetRow);
                    else
                        grid.TryGetPreviousVisibleCell(column, row, out targetColumn, out targetRow);
                    // A target of -1 means there is no visible cell in that direction. The key is
                    // still marked as handled.
                    if (targetColumn > -1 && targetRow > -1)
                    {
                        parent.SetActiveCell(targetColumn, targetRow);
                        this.nSequentialInsert = this.nSequentialDelete = 0;
                        TableCell tableCell;
                        if (grid.TryGetTableCell(targetColumn, targetRow, out tableCell))
                        {
                            ((IText)tableCell.Text).SelectAll(this.Mode);
                            this.DestroyCaret();
                            this.caret.Position = -1;
                            this.UpdateScene();
                            // Under Disco the same Tab also arrives as a key press. This flag
                            // makes ProcessKeyPress drop that one character so no tab is inserted.
                            if (ApplicationHelper.Instance.IsDisco)
                                this.discoTableTabHandled = true;                                
                        }
                    }
                }
                handled = true;
            }
            else if (e.KeyCode == Keys.Tab && this.notes.Count == 1 && (this.FirstSelectedNote.Note is IWeldingSymbolNote))
            {
                ((IText)this.FirstSelectedNote.Note.NoteText).ClearSelection(this.Mode);
                IWeldingSymbolNote note = this.FirstSelectedNote.Note as IWeldingSymbolNote;
                // Before moving to another text of the welding symbol, the current text is applied
                // through the modify command. Shift+Tab then moves back and Tab moves forward.
                ModifyWeldingSymbolCommand.Execute(new ModifyWeldingSymbolCommandTask(() => 
                {
                    note.ModifyWeldingSymbolText();
                }), null, true);
                if (this.shiftPressed)
                    note.MoveToPreviousWeldingSymbolText();
                else
                    note.MoveToNextWeldingSymbolText();
                this.DestroyCaret();
                this.caret.Position = -1;
                handled = true;
            }
            else
            {
                // This counts key-downs since the last key-up, and ProcessKeyUp resets it. A value
                // of 1 tells DragModeKeyDown that an arrow key has just started a new move.
                ++this.nKeysDownBeforeUp;
                this.CloseMiniToolbar();
                // The mask removes the modifier bits, so the comparisons below match the bare key.
                Keys key = e.KeyCode & Keys.KeyCode;
                // Escape while picking a reference (started with Ctrl+R) only leaves that mode and
                // restores the cursor. It does not end the edit.
                if (key == Keys.Escape && this.referenceSelection)
                {
                    this.referenceSelection = false;
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    handled = true;
                }
                else
                {
                    // This decides whether Enter commits. If a reference run is being edited, the
                    // single-line setting of its reference decides; otherwise, whether the note
                    // can accept a user string.
                    bool chooseTextReference = this.FirstSelectedNote.CanAcceptUserString;
                    if (this.FirstSelectedNote.EditStack.Count > 0)
                        chooseTextReference = this.FirstSelectedNote.EditStack.Peek().TextReference.SingleLine;
                    bool commitEdit = false;
                    if (key == Keys.Escape)
                        commitEdit = this.escapeKeyWasUsed = true;
                    else if (key == Keys.Return)
                    {
                        // In the legacy branch, Enter commits when exactly one of
                        // chooseTextReference and Control is true. So in single-line context Enter
                        // commits and Ctrl+Enter does not, and in multi-line context it is the
                        // other way round.
                        if (LegacyBehavior.IsLegacy(1.12))
                        {
                            if (chooseTextReference != this.controlPressed)
                                commitEdit = true;
                        }
                        else if (chooseTextReference || this.controlPressed || (this.ToolMode == NotesEditToolMode.CreateAndEditDatumSymbol || this.FirstSelectedNote.Note.NoteText.Properties.SingleLine))
                            commitEdit = true;
                    }
                    if (commitEdit)
                    {
                        foreach (Annotations.INote selectedNote in this.SelectedNotes)
                            selectedNote.NoteText.ClearSelection(this.Mode);
                        // In the legacy branch in edit mode, committing while reference runs are
                        // on the edit stack leaves that stack instead of the note. The caret is
                        // marked as not created, and the tool keeps running.
                        if (LegacyBehavior.IsLegacy(1.12) && this.Mode == NotesEditInteractionHandler.EditMode.Edit && this.FirstSelectedNote.EditStack.Count > 0)
                        {
                            this.caret.CaretCreated = false;
                            if (this.FirstSelectedNote.EditStack.Count > 0)
                                this.FirstSelectedNote.ClearEditStack();
                            else
                            {
                                ((IEvaluation)this.FirstSelectedNote.Note).Update();
                                this.UpdateScene();
                            }
                        }
                        else if (!LegacyBehavior.IsLegacy(1.12) && key == Keys.Return && this.IsToolModeCreateAndEdit)
                            this.RemoveAllSelectedNotes();
                        else if (this.IsToolModeCreateAndEdit && this.Notes.Count > 0)
                            this.RemoveAllSelectedNotes();
                        else
                        {
                            // Outside create-and-edit mode the tool is ended. A single note whose
                            // dimension is accepting a user string is deselected first.
                            if (this.Notes.Count == 1)
                            {
                                NotesEditInteractionHandler.SelectedNote note = this.Notes[0];
                                if (note.CanAcceptUserString && note.Dimension.AcceptingUserString)
                                    this.RemoveAllSelectedNotes();
                            }
                            this.AbortNotesEditTool(false);
                        }
                        handled = true;
                    }
                    else
                    {
                        switch (this.Mode)
                        {
                            case NotesEditInteractionHandler.EditMode.Drag:
                                // In drag mode every key starts a new undo step. prevKeyCode is
                                // reset so that a later Up or Down in edit mode records a fresh
                                // anchor.
                                this.AddUndoMarkWhenNextKeyPressed();
                                this.prevKeyCode = Keys.None;
                                handled = this.DragModeKeyDown(e);
                                break;
                            case NotesEditInteractionHandler.EditMode.Edit:
                                // The caret position is saved only when a run of Up and Down
                                // presses begins. Repeated vertical moves then keep aiming at the
                                // column of the first one instead of drifting.
                                if (this.prevKeyCode != Keys.Up && this.prevKeyCode != Keys.Down)
                                    this.firstUpDownCaretPos = this.caret.Coord;
                                handled = this.EditModeKeyDown(e);
                                this.prevKeyCode = key;
                                this.userEnteredText = true;
                                break;
                        }
                    }
                }
                // Raising an Idle event after a key with Control or Shift held lets idle-time
                // handlers react at once.
                if (this.controlPressed || this.shiftPressed)
                    System.Windows.Forms.Application.RaiseIdle((EventArgs)ForcedIdleEventArgs.Empty);
            }
            return handled;
        }

        /// <summary>
        /// Only the first insert in a run of inserts runs EditNoteCommand, so a typed word becomes
        /// one undo step. For example, typing "abc" runs the command at 'a' and leaves the count at
        /// 3. A later Backspace finds the delete count at 0 and starts a new step.
        /// </summary>
        private void RecordInsert(Annotations.INote note)
        {
            if (this.nSequentialInsert == 0)
                EditNoteCommand.Execute(true, new Annotations.INote[1]
                {
          note
                });
            ++this.nSequentialInsert;
            this.nSequentialDelete = 0;
        }

        /// <summary>
        /// This mirrors RecordInsert: only the first delete in a run records a command, and the
        /// insert count is reset so that typing afterwards records its own step.
        /// </summary>
        private void RecordDelete(Annotations.INote note)
        {
            if (this.nSequentialDelete == 0)
                EditNoteCommand.Execute(true, new Annotations.INote[1]
                {
          note
                });
            ++this.nSequentialDelete;
            this.nSequentialInsert = 0;
        }

        /// <summary>
        /// Characters are inserted here, after ProcessKeyDown has dealt with navigation and
        /// commands. Every path except the no-notes case returns true, so the host treats the
        /// character as used.
        /// </summary>
        public bool ProcessKeyPress(KeyPressEventArgs e)
        {
            if (e.Handled)
                return true;
            e.Handled = true;
            // In embedded mode, Backspace was already carried out by EditModeKeyDown. The matching
            // '\b' key press is dropped once and the flag is reset.
            if (ApplicationHelper.Instance.IsEmbedded && e.KeyChar == '\b' && this.embeddedDeleteHandled)
            {
                this.embeddedDeleteHandled = false;
                return true;
            }
            if (ApplicationHelper.Instance.IsDisco && e.KeyChar == '\t' && this.discoTableTabHandled)
            {
                this.discoTableTabHandled = false;
                return true;
            }
            // Under Disco, characters that arrive while Control is held are dropped.
            if (ApplicationHelper.Instance.IsDisco && controlPressed)
                return true;
            if (this.notes.Count == 0)
                return false;
            // A note that allows only reference editing, with an empty top edit frame and no user
            // string, takes no typed text.
            if (this.FirstSelectedNote.Note.ReferenceEditingOnly && this.FirstSelectedNote.TopEditTextFrameBoxEmpty && !this.FirstSelectedNote.CanAcceptUserString)
                return true;
            this.prevCompartment = this.prevFrameIndex = -1;
            // A character has arrived, so both modifier flags are cleared. Otherwise a missed
            // key-up could leave a later key read as a shortcut.
            this.controlPressed = false;
            this.shiftPressed = false;
            this.InsertChar(e.KeyChar);
            // Each inserted character is written to the session journal along with the journal
            // name of the active view.
            Session.WriteKeyPress((int)e.KeyChar, ((IHostWindow)InteractionWindow.ActiveWindow).ActiveView.NameToJournal);
            return true;
        }

        /// <summary>
        /// Releasing Alt after numpad digits inserts the collected code, but only if it fits in a
        /// 16-bit character (0 to 65535). Larger codes are thrown away. Releasing Control or Shift
        /// only clears its flag and is not passed to a mode handler.
        /// </summary>
        public bool ProcessKeyUp(KeyEventArgs e)
        {
            bool handled = false;
            if (e.KeyCode == Keys.ControlKey)
                this.controlPressed = false;
            else if (e.KeyCode == Keys.ShiftKey)
                this.shiftPressed = false;
            else if (e.KeyCode == Keys.Menu)
            {
                if (NotesEditInteractionHandler.nNumPadDowns > 0)
                {
                    if (NotesEditInteractionHandler.altCode >= 0 && NotesEditInteractionHandler.altCode <= ushort.MaxValue)
                        this.InsertChar(Convert.ToChar((int)Convert.ToUInt16(NotesEditInteractionHandler.altCode)));
                    NotesEditInteractionHandler.nNumPadDowns = 0;
                }
                NotesEditInteractionHandler.altCode = 0;
            }
            else
            {
                // The key-down count is reset, so the next arrow key-down counts as 1 and starts a
                // new drag.
                if (this.nKeysDownBeforeUp > 0)
                    this.nKeysDownBeforeUp = 0;
                switch (this.Mode)
                {
                    case NotesEditInteractionHandler.EditMode.Drag:
                        handled = this.DragModeKeyUp(e);
                        break;
                    case NotesEditInteractionHandler.EditMode.Edit:
                        handled = this.EditModeKeyUp(e);
                        break;
                }
            }
            return handled;
        }

        /// <summary>
        /// The arrow keys nudge the selected notes. Ctrl+A selects all notes when the active tool
        /// is the notes edit tool.
        /// </summary>
        private bool DragModeKeyDown(KeyEventArgs e)
        {
            bool handled = false;
            Keys key = e.KeyCode & Keys.KeyCode;
            switch (key)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    // On the first key-down after a key-up, the start and end points are set to
                    // zero and a new dragger is made. Auto-repeated key-downs keep adding to the
                    // same move.
                    if (this.nKeysDownBeforeUp == 1)
                    {
                        this.StartPoint = this.EndPoint = new Geometry.Point3D(0.0, 0.0, 0.0);
                        this.action = NotesEditInteractionHandler.NoteEditAction.Move;
                        this.dragger.Dragger = new AnnotationDragger(this.Window, this.INotesArray, null, null);
                    }
                    switch (e.KeyCode)
                    {
                        case Keys.Left:
                            // Each press moves the end point by 0.01, or by 0.001 with Control
                            // held, along X for Left and Right and along Y for Up and Down.
                            this.EndPoint.X -= this.controlPressed ? 0.001 : 0.01;
                            break;
                        case Keys.Right:
                            this.EndPoint.X += this.controlPressed ? 0.001 : 0.01;
                            break;
                        case Keys.Up:
                            this.EndPoint.Y += this.controlPressed ? 0.001 : 0.01;
                            break;
                        default:
                            this.EndPoint.Y -= this.controlPressed ? 0.001 : 0.01;
                            break;
                    }
                    // The offset is taken in the plane of the first note's parent datum when there
                    // is one. Otherwise the XY plane is used, and with no notes the note plane is
                    // used.
                    IPlane iplane = Plane.PlaneXY;
                    if (this.Notes.Count > 0)
                    {
                        if (((IEvaluation)this.FirstSelectedNote.Note).Parent is IDatum parent)
                            iplane = ((IPlanarEvaluation)parent).Plane;
                    }
                    else
                        iplane = this.NotePlane;
                    // The offset passed on is the total since the move started, not the last step.
                    // For example, three Right presses give an end point X of 0.03, which is
                    // mapped through the transform built from the plane's origin and axes.
                    Geometry.Vector vector = Geometry.Matrix.CreateTransformToFrame(iplane.Origin, iplane.DirX, iplane.DirY) * (this.EndPoint - this.StartPoint);
                    this.dragger.Drag(vector);
                    handled = true;
                    break;
                default:
                    if (key == Keys.A && this.controlPressed)
                    {
                        NotesEditTool activeTool = ((IHostWindow)this.Window).ActiveTool as NotesEditTool;
                        if (activeTool != null)
                        {
                            this.SelectAllNotes(this.Window, ((AnnotationsEditInteractionHandler)this).CurrentContext, ((IHasSelection)((AnnotationsEditInteractionHandler)this).CurrentContext).Selection, activeTool);
                            handled = true;
                            break;
                        }
                        break;
                    }
                    break;
            }
            return handled;
        }

        /// <summary>
        /// Releasing an arrow key ends the move, completes the pending command and drops the
        /// dragger. The method always returns false, so the key-up is never reported as handled.
        /// </summary>
        private bool DragModeKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down))
            {
                this.action = NotesEditInteractionHandler.NoteEditAction.None;
                ((IHostWindow)this.Window).Session.CompleteCommand(false, false);
                this.dragger.Dragger = null;
            }
            return false;
        }

        /// <summary>
        /// Carries out editing keys at the caret. It tries to create the caret first and does
        /// nothing more if that fails. In the switch, letters act only with Control held, and any
        /// other Control combination is still reported as handled so the host does not act on it.
        /// </summary>
        private bool EditModeKeyDown(KeyEventArgs e)
        {
            bool handled = false;
            Keys key = e.KeyCode & Keys.KeyCode;
            if (!this.caret.CaretCreated)
                this.SetCaret();
            if (this.FirstSelectedNote.Note.ReferenceEditingOnly && this.FirstSelectedNote.TopEditTextFrameBoxEmpty && !this.FirstSelectedNote.CanAcceptUserString)
                return true;
            if (this.caret.CaretCreated)
            {
                Annotations.INote note = this.FirstSelectedNote.Note;
                Annotations.IText getText = this.FirstSelectedNote.GetText;
                switch (key)
                {
                    case Keys.Left:
                    case Keys.Right:
                        // Shift keeps the selection so the caret move can extend it. Without
                        // Shift, the selection is cleared first.
                        if (!this.shiftPressed)
                            this.ClearEditModeSelection();
                        this.AddUndoMarkWhenNextKeyPressed();
                        this.EditMode_Left_Right(key, getText);
                        handled = true;
                        break;
                    case Keys.Up:
                    case Keys.Down:
                        if (!this.shiftPressed)
                            this.ClearEditModeSelection();
                        this.AddUndoMarkWhenNextKeyPressed();
                        this.EditMode_Up_Down(key, getText);
                        handled = true;
                        break;
                    case Keys.Home:
                        this.EditMode_Home();
                        handled = true;
                        break;
                    case Keys.End:
                        this.EditMode_End();
                        handled = true;
                        break;
                    case Keys.Return:
                        // Enter reaches this case only when ProcessKeyDown decided not to commit.
                        // It starts a new undo step and inserts a line break.
                        this.AddUndoMarkWhenNextKeyPressed();
                        this.InsertChar('\n');
                        handled = true;
                        break;
                    case Keys.Back:
                        this.DeleteBefore();
                        handled = true;
                        // In embedded mode the matching '\b' key press is flagged to be skipped,
                        // so one Backspace does not delete two characters.
                        if (!ApplicationHelper.Instance.IsEmbedded)
                            break;
                        this.embeddedDeleteHandled = true;
                        break;
                    case Keys.A:
                        if (!this.controlPressed)
                            break;
                        this.SelectAll();
                        handled = true;
                        break;
                    case Keys.C:
                        if (!this.controlPressed)
                            break;
                        this.CopyToClipboard();
                        handled = true;
                        break;
                    case Keys.X:
                        if (!this.controlPressed)
                            break;
                        this.CutToClipboard();
                        handled = true;
                        break;
                    case Keys.V:
                        if (!this.controlPressed)
                            break;
                        this.PasteFromClipboard();
                        handled = true;
                        break;
                    case Keys.Delete:
                        // Shift+Delete cuts the selection to the clipboard. Delete alone removes
                        // the selection or the character after the caret.
                        if (this.shiftPressed)
                            this.CutToClipboard();
                        else
                            this.DeleteAfter();
                        handled = true;
                        break;
                    case Keys.R:
                        if (!this.controlPressed)
                            break;
                        // Ctrl+R starts reference picking and shows the hand cursor. Escape in
                        // ProcessKeyDown ends it.
                        this.referenceSelection = true;
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Hand;
                        handled = true;
                        break;
                    case Keys.G:
                        if (!this.controlPressed)
                            break;
                        // Ctrl+G starts a new undo step, runs the edit command for the note, and
                        // then inserts a geometric tolerance.
                        this.AddUndoMarkWhenNextKeyPressed();
                        EditNoteCommand.Execute(new Annotations.INote[1] { note });
                        this.InsertGeometricTolerance();
                        handled = true;
                        break;
                    default:
                        if (this.controlPressed)
                        {
                            handled = true;
                            break;
                        }
                        break;
                }
            }
            return handled;
        }

        /// <summary>
        /// The caret is placed again on every key-up in edit mode, and the key-up is always
        /// reported as handled.
        /// </summary>
        private bool EditModeKeyUp(KeyEventArgs e)
        {
            this.SetCaret();
            return true;
        }

        /// <summary>
        /// Redraws the active view. It uses the IndependentOnly update unless the first selected
        /// note is an implicit-reference note, a note in an implicit-reference table or a
        /// hole-table note; for those it uses None.
        /// </summary>
        private void UpdateScene()
        {
            UpdateSceneType partsToUpdate = UpdateSceneType.IndependentOnly;
            if (this.Notes.Count > 0 && (this.FirstSelectedNote.Note is IImplicitReferenceNote || ((IEvaluation)this.FirstSelectedNote.Note).Parent is IImplicitReferenceTable || this.FirstSelectedNote.Note is IHoleTableNote))
                partsToUpdate = UpdateSceneType.None;
            ((IHostWindow)this.Window).ActiveView.UpdateScene(partsToUpdate, false, false);
        }

        /// <summary>
        /// Tells the first selected note's evaluated frame that the note changed outside a command.
        /// It does nothing when no notes are selected, or when the note or its frame is null.
        /// </summary>
        private void UpdateDependeptGraphics()
        {
            if (this.notes.Count == 0)
                return;
            Annotations.INote note = this.FirstSelectedNote.Note;
            if (note == null || ((Annotations.IAnnotation)note).EvaluatedFrame == null)
                return;
            ((Annotations.IAnnotation)note).EvaluatedFrame.OnAnnotationUpdatedOutsideCommand((Annotations.IAnnotation)note);
        }

        /// <summary>
        /// Inserts one character at the caret, replacing any selection. Character code 128 is
        /// remapped to 8364 before anything else, so both typed characters and Alt codes get the
        /// same mapping. The undo step is recorded before the caret is checked, so it is recorded
        /// even when no caret can be made.
        /// </summary>
        public void InsertChar(char c)
        {
            if (Convert.ToInt32(c) == 128)
                c = Convert.ToChar(8364);
            if (this.Mode != NotesEditInteractionHandler.EditMode.Edit || this.notes.Count == 0)
                return;
            this.RecordInsert(this.FirstSelectedNote.Note);
            Annotations.IText getText = this.FirstSelectedNote.GetText;
            Annotations.ITextRunProperties properties = null;
            Annotations.IRegularTextRun firstTextRun;
            Annotations.IRegularTextRun lastTextRun;
            int startPosition;
            int endPosition;
            // If a selection exists, its first run's font properties are saved before the
            // selection is deleted, so the new character looks like the text it replaces.
            if (getText.GetSelection(out firstTextRun, out startPosition, out lastTextRun, out endPosition))
            {
                properties = (Annotations.ITextRunProperties)firstTextRun.Properties;
                this.DeleteSelected();
            }
            this.SetCaret();
            if (!this.caret.CaretCreated)
                return;
            string character = ((char)c).ToString();
            ((Annotations.IText)getText).InsertText(this.caret.TextPosition.Position, character);
            // The new character is styled by selecting the one character at the caret (position to
            // position + 1), applying the properties, and clearing the selection.
            if (properties != null)
            {
                int position = this.caret.Position;
                ((Annotations.IText)getText).SetSelection(position, position + 1);
                getText.ChangeSelectionFontProperties(properties);
                ((Annotations.IText)getText).ClearSelection(this.Mode);
            }
            else if (this.savedFontProperties != null)
            {
                int position = this.caret.Position;
                ((Annotations.IText)getText).SetSelection(position, position + 1);
                getText.ChangeSelectionFontProperties(this.savedFontProperties);
                ((Annotations.IText)getText).ClearSelection(this.Mode);
                this.savedFontProperties = (Annotations.IFontProperties)null;
            }
            this.UpdateDependeptGraphics();
            // The caret moves past the new character only after the styling, because the styling
            // uses the caret position before the move.
            this.caret.Position = this.caret.Position + 1;
            this.SetCaret();
            this.UpdateScene();
        }

        /// <summary>
        /// Deletes the selection, or else the character before the caret. The undo step is recorded
        /// first, and it is recorded even when no caret exists.
        /// </summary>
        private void DeleteBefore()
        {
            if (this.Mode != NotesEditInteractionHandler.EditMode.Edit || this.notes.Count == 0)
                return;
            this.RecordDelete(this.FirstSelectedNote.Note);
            if (this.DeleteSelected())
            {
                ((IEvaluation)this.FirstSelectedNote.Note).Update();
                this.UpdateScene();
            }
            else
            {
                if (!this.caret.CaretCreated)
                    return;
                Annotations.IText getText = this.FirstSelectedNote.GetText;
                Annotations.ITextPosition caretPosition = this.caret.TextPosition;
                // A copy of the caret's text position is made and moved back by one. The range
                // from that copy to the caret selects exactly the previous character.
                Annotations.TextPosition previousPosition = new Annotations.TextPosition(caretPosition);
                previousPosition.Position = caretPosition.Position - 1;
                ((Annotations.IText)getText).SetSelection((Annotations.ITextPosition)previousPosition, caretPosition);
                ((Annotations.IText)getText).DeleteSelected(this.Mode);
                this.caret.Position = previousPosition.Position;
                // If the caret cannot be created at the new position and that position equals the
                // text length plus one, the caret steps back one more place.
                if (!this.caret.CaretCreated && previousPosition.Position == ((Annotations.IText)getText).TextLength + 1)
                    this.caret.Position = previousPosition.Position - 1;
                ((IEvaluation)this.FirstSelectedNote.Note).Update();
                this.UpdateDependeptGraphics();
                this.UpdateScene();
            }
        }

        /// <summary>
        /// Deletes the selection, or else the character after the caret. The caret keeps its
        /// position, because the text after it moves back to meet it.
        /// </summary>
        private void DeleteAfter()
        {
            if (this.Mode != NotesEditInteractionHandler.EditMode.Edit || this.notes.Count == 0)
                return;
            this.RecordDelete(this.FirstSelectedNote.Note);
            if (this.DeleteSelected())
            {
                ((IEvaluation)this.FirstSelectedNote.Note).Update();
                this.UpdateScene();
            }
            else
            {
                if (!this.caret.CaretCreated)
                    return;
                Annotations.IText getText = this.FirstSelectedNote.GetText;
                Annotations.ITextPosition caretPosition = this.caret.TextPosition;
                Annotations.ITextPosition nextPosition = (Annotations.ITextPosition)new Annotations.TextPosition(caretPosition);
                nextPosition.Position = caretPosition.Position + 1;
                ((Annotations.IText)getText).SetSelection(caretPosition, nextPosition);
                ((Annotations.IText)getText).DeleteSelected(this.Mode);
                this.caret.Position = caretPosition.Position;
                ((IEvaluation)this.FirstSelectedNote.Note).Update();
                this.UpdateDependeptGraphics();
                this.UpdateScene();
            }
        }

        /// <summary>
        /// Deletes the current selection and refreshes the layout. It returns true only when the
        /// delete returns a position greater than zero, and moves the caret there. A result of zero
        /// or less returns false, and the callers then delete a single character instead.
        /// </summary>
        private bool DeleteSelected()
        {
            Annotations.INote note = this.FirstSelectedNote.Note;
            Annotations.IText getText = this.FirstSelectedNote.GetText;
            int position = ((Annotations.IText)getText).DeleteSelected(this.Mode);
            ((Annotations.IText)getText).UpdateLayout();
            if (position <= 0)
                return false;
            this.caret.Position = position;
            return true;
        }

        /// <summary>
        /// The caret is placed before the selection is made, and the scene is redrawn afterwards so
        /// the selection shows.
        /// </summary>
        private void SelectAll()
        {
            Annotations.INote note = this.FirstSelectedNote.Note;
            Annotations.IText getText = this.FirstSelectedNote.GetText;
            this.SetCaret();
            ((Annotations.IText)getText).SelectAll(this.Mode);
            this.UpdateScene();
        }
    }
}

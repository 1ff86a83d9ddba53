/*
 * Handles mouse input for the note editing tool: it tracks presses, moves and releases over notes
 * and turns them into cursor changes, selection and edit-mode changes, caret placement, and drag
 * operations that move, rotate, resize, change the radius of or re-anchor notes. OnMouseDown and
 * OnMouseMove hit-test the cursor into mousePositionInfo. MouseDown then reads that hit to choose
 * an action and install a dragger, MouseMoved feeds the dragger offsets measured from StartPoint,
 * and EndDrag or OnMouseUp completes the session command. The handlers share mutable state:
 * action, Mode, StartPoint/EndPoint, dragger, preselectedNote, mouseButton and skipNextMouseUp.
 * When the table edit tool has set the cursor, presses and hovers are passed to its interaction
 * handler instead.
 */
using System;
using OblaLio.Geometry;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Point = System.Drawing.Point;

using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio;
using Cursor = System.Windows.Forms.Cursor;
using Cursors = System.Windows.Forms.Cursors;
using MouseButtons = System.Windows.Forms.MouseButtons;
using ViewManipulation = OblaLio.UserInterface.ViewManipulation;

namespace OblaLio.UserInterface
{
    internal partial class NotesEditInteractionHandler : AnnotationsEditInteractionHandler, IKeyboardHandler
    {
        /// <summary>
        /// Starts a drag gesture and picks the action from the last hit test in mousePositionInfo.
        /// Each branch first projects the ray onto the selected notes (or the preselected note) to
        /// get StartPoint. If that fails it returns before setting action or a dragger, so
        /// MouseMoved later finds nothing set and does nothing.
        /// </summary>
        public override void MouseDown(OblaLio.Geometry.ILine cursorRay)
        {
            TableEditTool tableEditTool;
            // currentCursorSetByTableTool is cleared at the start of every OnMouseMove and set
            // again only when the table handler reported a cursor other than Default or IBeam.
            // While it is set, the press belongs to the table handler.
            if (currentCursorSetByTableTool && TryGetTableEditTool(out tableEditTool))
            {
                TableEditInteractionHandler interactionHandler =
                    tableEditTool.InteractionHandler as TableEditInteractionHandler;
                // The notes tool is aborted before the table handler receives the same press.
                AbortNotesEditTool(false);
                interactionHandler.MouseDown(cursorRay);
            }
            else
            {
                // Re-anchoring uses no dragger: it is tracked only through StartPoint and
                // EndPoint. MouseMoved then just updates EndPoint, and OnMouseUp applies the
                // anchor nearest to EndPoint.
                if (mousePositionInfo.Anchor)
                {
                    if (!TryGetPointFromCursorUsingSelectedNotes(cursorRay, out StartPoint))
                    {
                        return;
                    }
                    // An anchor can be changed only with exactly one selected note; with zero or
                    // several the press is ignored before action is set.
                    if (INotesArray.Length != 1)
                    {
                        return;
                    }

                    dragger.Dragger = null;
                    EndPoint = StartPoint;
                    action = NotesEditInteractionHandler.NoteEditAction.SetAnchor;
                    // SetAnchor is recorded in every mode; only the switch from Edit to Drag
                    // depends on the current mode.
                    if (Mode != NotesEditInteractionHandler.EditMode.Edit)
                    {
                        return;
                    }

                    Mode = NotesEditInteractionHandler.EditMode.Drag;
                    ClearEditModeSelection();
                }
                else
                {
                    // Because && binds tighter than ||, this reads Move || (Text && Mode == None
                    // && controlPressed). A move therefore starts on the move region in any mode,
                    // or on the text body when nothing is being edited and Ctrl is held.
                    if (mousePositionInfo.Move || mousePositionInfo.Text && Mode == NotesEditInteractionHandler.EditMode.None && controlPressed)
                    {
                        if (!TryGetPointFromCursorUsingSelectedNotes(cursorRay, out StartPoint))
                        {
                            return;
                        }

                        // The snapper is built only when IncubatorOptions.ValdanoMark is on. It
                        // takes the first selected note that is an Annotation (null if none is)
                        // and StartPoint. MouseMoved adds its snap offset to every drag vector.
                        if (IncubatorOptions.ValdanoMark)
                        {
                            Annotations.Annotation noteForSnappingInNoteEditTool =
                                SelectedNotes.OfType<Annotations.Annotation>().FirstOrDefault();
                            noteSnapper = new AnnotationSnapper(noteForSnappingInNoteEditTool, StartPoint, false);
                        }

                        action = NotesEditInteractionHandler.NoteEditAction.Move;
                        if (Mode == NotesEditInteractionHandler.EditMode.Edit)
                        {
                            Mode = NotesEditInteractionHandler.EditMode.Drag;
                            ClearEditModeSelection();
                        }

                        // The dragger receives every selected note, so all of them move by the
                        // same offset.
                        dragger.Dragger =
                            new AnnotationDragger(Window, INotesArray, null, null);
                    }
                    else if (mousePositionInfo.ChangeRadius)
                    {
                        if (!TryGetPointFromCursorUsingSelectedNotes(cursorRay, out StartPoint))
                        {
                            return;
                        }

                        // A radius change does not switch Edit to Drag, unlike move, rotate and
                        // resize.
                        action = NotesEditInteractionHandler.NoteEditAction.ChangeRadius;
                        dragger.Dragger =
                            new AnnotationRadiusChanger(Window, INotesArray, null, null);
                    }
                    else if (mousePositionInfo.Handle != TextControlHandle.None)
                    {
                        if (!TryGetPointFromCursorUsingSelectedNotes(cursorRay, out StartPoint))
                        {
                            return;
                        }

                        dragger.Dragger = null;
                        if (mousePositionInfo.Handle == TextControlHandle.Rotator)
                        {
                            action = NotesEditInteractionHandler.NoteEditAction.Rotate;
                            if (Mode == NotesEditInteractionHandler.EditMode.Edit)
                            {
                                Mode = NotesEditInteractionHandler.EditMode.Drag;
                                ClearEditModeSelection();
                            }

                            // Each selected note rotates about point 1 of its own RotationLine,
                            // collected in the same order as Notes. beginVector runs from the
                            // grabbed note's centre to StartPoint and gives the angle reference
                            // for the rotation.
                            IList<OblaLio.Geometry.Point3D> center = new List<OblaLio.Geometry.Point3D>();
                            foreach (NotesEditInteractionHandler.SelectedNote note in Notes)
                                center.Add(note.RotationLine[1]);
                            OblaLio.Geometry.Vector beginVector = StartPoint -
                                                                     mousePositionInfo.Note.RotationLine[1];
                            dragger.Dragger =
                                new AnnotationRotator(INotesArray, center, beginVector,
                                    mousePositionInfo.Note.Note, null, null);
                        }
                        else
                        {
                            action = NotesEditInteractionHandler.NoteEditAction.Resize;
                            if (Mode == NotesEditInteractionHandler.EditMode.Edit)
                            {
                                Mode = NotesEditInteractionHandler.EditMode.Drag;
                                // Widths are recorded only when leaving Edit. MouseMoved checks
                                // each proposed size against NoteWidthBeforeDrag, and EndDrag
                                // records the widths again after a resize completes.
                                SetNoteWidthBeforeDragArray();
                            }

                            dragger.Dragger =
                                new NoteResizer(INotesArray, mousePositionInfo.Handle, null);
                        }
                    }
                    else
                    {
                        // No part of a selected note was hit, so the press falls back to dragging
                        // the preselected object. This works only if that object is a note and the
                        // ray reaches it.
                        if (CurrentContext.Preselection == null)
                            return;
                        // A preselection that is not an INote leaves preselectedNote null and the
                        // press ends here. A non-null preselectedNote sends MouseMoved and EndDrag
                        // down their preselected-note paths.
                        preselectedNote = this.CurrentContext.Preselection as OblaLio.Annotations.INote;
                        if (preselectedNote == null ||
                            !TryGetPointFromCursorUsingPreselectedNote(cursorRay, out StartPoint))
                            return;
                        dragger.Dragger
                            = new AnnotationDragger(Window,
                                new OblaLio.IEvaluation[]
                                    {
                                        preselectedNote
                                    }, null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the current drag for a new cursor ray. It returns true when the drag or anchor
        /// point was updated, and false when no dragger is set, the ray misses the notes, or a
        /// resize step is rejected for any selected note.
        /// </summary>
        public override bool MouseMoved(OblaLio.Geometry.ILine cursorRay)
        {
            // Re-anchoring only updates EndPoint for OnMouseUp; no dragger is involved.
            if (action == NotesEditInteractionHandler.NoteEditAction.SetAnchor)
            {
                if (TryGetPointFromCursorUsingSelectedNotes(cursorRay, out EndPoint))
                    return true;
                action = NotesEditInteractionHandler.NoteEditAction.SetAnchor;
                return false;
            }

            if (!dragger.IsSet)
                return false;
            // A left-button drag turns off the creation preview of a new note.
            if (mouseButton == MouseButtons.Left)
                drawCreationNotePreview = false;
            // The preselected-note path skips snapping and resize checks. The offset is always
            // total, measured from StartPoint rather than from the last move. For example,
            // StartPoint (0,0,0) and EndPoint (5,2,0) give Drag((5,2,0)) however many moves came
            // before.
            if (preselectedNote != null)
            {
                if (!TryGetPointFromCursorUsingPreselectedNote(cursorRay, out EndPoint))
                    return false;
                dragger.Drag(EndPoint - StartPoint);
                return true;
            }

            if (!TryGetPointFromCursorUsingSelectedNotes(cursorRay, out EndPoint))
                return false;
            OblaLio.Geometry.Vector vector;
            // The snap offset is added to the raw displacement. For example, raw (5,2,0) with snap
            // offset (0.5,-2,0) gives a drag vector of (5.5,0,0).
            if (IncubatorOptions.ValdanoMark && noteSnapper != null)
            {
                OblaLio.Geometry.Vector offset = noteSnapper.GetSnapOffset(CurrentContext, EndPoint);
                vector = EndPoint - StartPoint + offset;
            }
            else
                vector = EndPoint - StartPoint;
            // For a resize, each selected note is checked with the full vector, starting from its
            // width before the drag. height is declared once outside the loop, so a value written
            // for one note carries into the next. If any note refuses the new size, the dragger is
            // not moved at all.
            NoteResizer asType = dragger.AsType<NoteResizer>();
            if (asType != null)
            {
                TextControlHandle textControlHandle = asType.TextControlHandle;
                double height = 0.0;
                foreach (SelectedNote note in Notes)
                {
                    double width = note.NoteWidthBeforeDrag;
                    bool supportDynamicResizing;
                    if (
                        !ResizeNoteCommand.GetNewWidthAndHeight(note.Note, vector, textControlHandle, ref width,
                            ref height, out supportDynamicResizing))
                        return false;
                }
            }
            dragger.Drag(vector);
            return true;
        }

        /// <summary>
        /// Completes a drag by closing the session command and clearing the dragger. A
        /// preselected-note drag always ends here. Selected-note drags end here only for Move,
        /// Rotate and Resize.
        /// </summary>
        public override void EndDrag(OblaLio.Geometry.ILine cursorRay)
        {
            if (preselectedNote != null)
            {
                preselectedNote = null;
                Window.Session.CompleteCommand(false, false);
                dragger.Dragger = null;
            }
            else
            {
                // SetAnchor and ChangeRadius return here with their state untouched. OnMouseUp
                // later applies the anchor, or completes any dragger that is still set.
                if (action != NotesEditInteractionHandler.NoteEditAction.Move && action != NotesEditInteractionHandler.NoteEditAction.Rotate && action != NotesEditInteractionHandler.NoteEditAction.Resize)
                    return;
                // Widths are re-recorded so that the next resize starts from the sizes this drag
                // produced.
                SetNoteWidthBeforeDragArray();
                action = NotesEditInteractionHandler.NoteEditAction.None;
                Window.Session.CompleteCommand(false, false);
                dragger.Dragger = null;
            }
        }

        /// <summary>
        /// Handles a raw button press: it records the button and press point, hands presses to the
        /// table tool or to snapping, and otherwise changes the edit mode, selection and caret
        /// according to what lies under the cursor.
        /// </summary>
        public override void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // While the view is being manipulated, the press is left alone. skipNextMouseUp makes
            // the matching release do nothing except clear the flag.
            if (Window.ViewManipulation != ViewManipulation.None)
            {
                this.skipNextMouseUp = true;
            }
            else
            {
                this.mouseButton = eventArgs.Button;
                this.lastMouseDownPoint = cursorRay.CursorPoint;
                // Right and middle presses change nothing else. The only exception is a right
                // press over the move region or a handle while editing, which switches Edit to
                // Drag.
                if (mouseButton != MouseButtons.Left)
                {
                    if (mouseButton == MouseButtons.Right && Mode == EditMode.Edit &&
                        (mousePositionInfo.Move || mousePositionInfo.Handle != TextControlHandle.None))
                    {
                        Mode = EditMode.Drag;
                        ClearEditModeSelection();
                    }
                    return;
                }
                if (AttachDatumSymbolToDimensionCommand != null)
                    return;
                TableEditTool activeTableEditTool;
                if (currentCursorSetByTableTool && TryGetTableEditTool(out activeTableEditTool))
                {
                    TableEditInteractionHandler tableInteractionHandler =
                        activeTableEditTool.InteractionHandler as TableEditInteractionHandler;
                    // With the SizeAll cursor or the table's rotation cursor, the press stays in
                    // this handler. Any other table cursor aborts the notes tool and forwards the
                    // press.
                    if (currentCursor != Cursors.SizeAll && currentCursor != tableInteractionHandler.RotationCursor)
                    {
                        AbortNotesEditTool(false);
                        tableInteractionHandler.OnMouseDown(eventArgs, cursorRay);
                        return;
                    }
                }
                // Snapping on press needs exactly one selected note, no Ctrl, and a note that is
                // neither a table note nor a child of a dimension presentation. TryToSnap runs
                // last, so it is called only when all of these hold. If it succeeds, the press is
                // consumed.
                if (preselectedToSnap != null && Notes.Count == 1 && !controlPressed &&
                    (!(FirstSelectedNote.Note is OblaLio.Annotations.ITableNote) &&
                     !(FirstSelectedNote.Note.Parent is OblaLio.IDimensionPresentation)) && TryToSnap())
                    return;
                // mousePos and the per-note info are refreshed before the hit test. The success of
                // the projection is not checked here.
                TryGetPointFromCursorUsingSelectedNotes(cursorRay.Ray, out mousePos);
                UpdateAllSelectedNotesInfo();
                // When GetMousePosition reports a hit, mousePositionInfo says which note and which
                // of its parts are under the cursor.
                if (GetMousePosition(cursorRay, ref mousePositionInfo))
                {
                    // Clicking text with nothing in edit and no Ctrl enters Edit for just that
                    // note. The earlier selection is dropped, the hit info is cleared, and the
                    // cursor becomes an IBeam.
                    if (Mode == EditMode.None && mousePositionInfo.Text && !controlPressed)
                    {
                        RemoveAllSelectedNotes();
                        Mode = EditMode.Edit;
                        AddSelectedNote(mousePositionInfo.Note.Note);
                        mousePositionInfo.ClearAll();
                        currentCursor = Cursors.IBeam;
                        UpdateScene();
                    }
                    else if (Mode == EditMode.Edit && mousePositionInfo.Text)
                    {
                        ClearEditModeSelection();
                        UpdateScene();
                    }
                }
                else
                {
                    // A baseline note of a dimension presentation that hides its baseline note
                    // counts as no note at all.
                    INote selectedNote = GetSelectedNote(cursorRay);
                    if (selectedNote != null)
                    {
                        if (selectedNote.Parent is IDimensionPresentation parent && parent.HideBaselineNote)
                            selectedNote = null;
                    }
                    if (selectedNote == null)
                    {
                        if (controlPressed)
                            return;
                        // In create-and-edit mode with notes selected, a click on empty space
                        // enters Edit. skipNextMouseUp also skips all of OnMouseUp's left-button
                        // handling for the release, including creating a new note.
                        if (IsToolModeCreateAndEdit && Notes.Count > 0)
                        {
                            skipNextMouseUp = true;
                            if (Mode == EditMode.None)
                                Mode = EditMode.Edit;
                        }
                        if (Notes.Count == 1)
                        {
                            // For a single selected table note, a successful cell change re-runs
                            // the hit test. The caret is placed at the first or last text position
                            // if none exists yet.
                            if (FirstSelectedNote.Note is Annotations.ITableNote && ChangeTableCell())
                            {
                                GetMousePosition(cursorRay, ref mousePositionInfo);
                                if (!caret.CaretCreated)
                                    SetCaretInFirstOrLastTextPosition();
                                return;
                            }
                            // If the tool at stack index 1 is a table edit tool with exactly one
                            // selected table, mousePos is mapped into that table's structure space
                            // by TransformFromModel. When a cell contains the point, that cell
                            // becomes active and its note replaces the selection.
                            IList<IInteractionTool> toolStack = InteractionWindow.ActiveWindow.ToolStack;
                            if (toolStack.Count > 1)
                            {
                                TableEditTool tableEditTool = toolStack[1] as TableEditTool;
                                if (tableEditTool != null && tableEditTool.SelectedTables.Length == 1)
                                {
                                    ITable selectedTable = tableEditTool.SelectedTables[0];
                                    OblaLio.Geometry.Point3D structPoint =
                                        ((IAnnotation)selectedTable).TransformFromModel * mousePos;
                                    int row;
                                    int column;
                                    if (selectedTable.Grid.TryGetTableCellByPoint(structPoint, out row, out column))
                                    {
                                        selectedTable.SetActiveCell(row, column);
                                        RemoveAllSelectedNotes();
                                        AddSelectedNote(selectedTable.Note);
                                        SetCaret();
                                        GetMousePosition(cursorRay, ref mousePositionInfo);
                                        if (!caret.CaretCreated)
                                            SetCaretInFirstOrLastTextPosition();
                                        return;
                                    }
                                }
                            }
                        }
                        // The selection is kept only when Ctrl is held and nothing is in edit;
                        // every other case clears it.
                        if (Mode != EditMode.None || !controlPressed)
                        {
                            // The former selection is copied before RemoveAllSelectedNotes so
                            // those notes can still be visited afterwards.
                            List<INote> list = new List<INote>(SelectedNotes);
                            RemoveAllSelectedNotes();
                            foreach (INote note in list)
                            {
                                bool hasAlignedParagraph = false;
                                // Only notes that are not deleted and have circular text are
                                // checked. The first paragraph with an alignment other than None
                                // triggers an update of that note, and the scene is redrawn once
                                // per updated note.
                                if (!note.IsDeleted &&
                                    note.CircularTextType != CircularTextType.None)
                                {
                                    foreach (ITextParagraph paragraph in note.NoteText.Paragraphs)
                                    {
                                        if (paragraph.Properties.TextAlign != TextAlignType.None)
                                        {
                                            hasAlignedParagraph = true;
                                            note.Update();
                                            break;
                                        }
                                    }
                                }
                                if (hasAlignedParagraph)
                                    UpdateScene();
                            }
                        }
                    }
                }
                // Every path that reaches here without returning places the caret when the tool is
                // enabled and in Edit.
                if (IsEnabled && Mode == EditMode.Edit)
                    SetCaret();
            }
        }

        /// <summary>
        /// Handles hover and drag movement: it updates prehighlighting, the cursor shape and the
        /// table-tool hand-off, and throttles redraws to moves of more than two pixels.
        /// </summary>
        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            currentCursorSetByTableTool = false;
            // Moves with only the right or middle button held are ignored.
            if (mouseButton != MouseButtons.Left && mouseButton != MouseButtons.None)
                return;
            // The pending datum-attach command is dropped once the cursor leaves a 10-pixel box
            // around its start. For example, start (100,100) and cursor (111,100) drop it, while
            // (110,90) keeps it.
            if (AttachDatumSymbolToDimensionCommand != null)
            {
                Point startCursorPosition = AttachDatumSymbolToDimensionCommand.StartCursorPosition;
                Point currentPoint = cursorRay.CursorPoint;
                if (currentPoint.X < startCursorPosition.X - 10 || currentPoint.X > startCursorPosition.X + 10 ||
                    currentPoint.Y < startCursorPosition.Y - 10 || currentPoint.Y > startCursorPosition.Y + 10)
                    AttachDatumSymbolToDimensionCommand = null;
            }
            INote noteUnderCursor = GetSelectedNote(cursorRay);
            if (ToolMode == NotesEditToolMode.CreateAndEdit && noteUnderCursor != null)
                drawCreationNotePreview = false;
            // In GTOL and datum-symbol modes, a note under the cursor is prehighlighted unless it
            // is already selected. In datum mode it is also not prehighlighted if
            // IsNoteAngularDimension reports it. In every other case prehighlight is cleared.
            if ((ToolMode == NotesEditToolMode.CreateAndEditGTOL || ToolMode == NotesEditToolMode.CreateAndEditDatumSymbol) && noteUnderCursor != null)
            {
                prehighlight = true;
                foreach (INote selectedNote in SelectedNotes)
                {
                    if (noteUnderCursor == selectedNote)
                    {
                        prehighlight = false;
                        break;
                    }
                }
                if (prehighlight && ToolMode == NotesEditToolMode.CreateAndEditDatumSymbol && IsNoteAngularDimension(noteUnderCursor))
                    prehighlight = false;
            }
            else if (prehighlight)
                prehighlight = false;
            // When hovering over a note in create-and-edit mode, outside a drawing sheet context
            // and with no active datum, the caret, the text selections and the last created note
            // that was never edited are all discarded.
            if (ToolMode == NotesEditToolMode.CreateAndEdit && noteUnderCursor != null && (notes.Count == 0 && Window.GetActiveContext<OblaLio.Drawing.IDrawingSheetContext>() == null) && (Window.ActiveDatum == null && Notes.Count > 0))
            {
                if (caret.CaretCreated)
                    caret.CaretCreated = false;
                foreach (INote note in SelectedNotes)
                    note.NoteText.ClearSelection(Mode);
                RemoveAllSelectedNotes();
                RemoveLastCreatedNotEditedNote();
            }
            TryGetPointFromCursorUsingSelectedNotes(cursorRay.Ray, out mousePos);
            UpdateAllSelectedNotesInfo();
            // While a dragger is active, the cursor and scene are left as they are.
            if (dragger.IsSet)
                return;
            if (action == NotesEditInteractionHandler.NoteEditAction.SetAnchor)
            {
                if (currentCursor != Cursors.Hand)
                    currentCursor = Cursors.Hand;
                return;
            }
            // Reference picking sets the hand cursor directly through Cursor.Current instead of
            // through currentCursor.
            if (referenceSelection)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Hand;
                return;
            }
            // When the cursor is over no part of a selected note, the cursor resets to Default. A
            // single selected table note then gets special handling, unless it belongs to an
            // implicit reference table.
            if (!GetMousePosition(cursorRay, ref mousePositionInfo))
            {
                if (currentCursor != Cursors.Default)
                    currentCursor = Cursors.Default;
                if (Notes.Count == 1 && FirstSelectedNote.Note is Annotations.ITableNote)
                {
                    // A left-button drag off a table note's parts switches to selecting the table
                    // and aborts the notes tool.
                    if (mouseButton == MouseButtons.Left &&
                        !(FirstSelectedNote.Note.Parent is IImplicitReferenceTable))
                    {
                        SetTableSelection();
                        AbortNotesEditTool(false);
                        return;
                    }
                    else
                    {
                        TableEditTool tableEditTool;
                        // With no button held, the hover is passed to the table handler and its
                        // cursor is adopted. Any cursor other than Default or IBeam sets the flag,
                        // so the next press is forwarded to the table handler.
                        if (mouseButton == MouseButtons.None &&
                            TryGetTableEditTool(out tableEditTool))
                        {
                            TableEditInteractionHandler tableInteractionHandler =
                                tableEditTool.InteractionHandler as TableEditInteractionHandler;
                            tableInteractionHandler.OnMouseMove(eventArgs, cursorRay);
                            currentCursor = tableInteractionHandler.Cursor;
                            if (currentCursor != System.Windows.Forms.Cursors.Default && currentCursor != System.Windows.Forms.Cursors.IBeam)
                                currentCursorSetByTableTool = true;
                        }
                    }
                }
            }
            else if (mousePositionInfo.Anchor)
            {
                if (currentCursor != Cursors.Hand)
                    currentCursor = Cursors.Hand;
            }
            else if (mousePositionInfo.Text)
            {
                // Text shows an IBeam only when nothing is being edited; in Edit or Drag it shows
                // the default cursor.
                if (Mode == EditMode.None)
                {
                    if (currentCursor != Cursors.IBeam)
                        currentCursor = Cursors.IBeam;
                }
                else
                {
                    if (currentCursor != Cursors.Default)
                        currentCursor = Cursors.Default;
                }
            }
            else
            {
                // The rotation cursor is shown only for single-line notes whose rotator handle is
                // under the cursor.
                if (mousePositionInfo.Note != null && mousePositionInfo.Note.Note.NoteText.Properties.SingleLine &&
                    mousePositionInfo.Handle == TextControlHandle.Rotator)
                {
                    if (currentCursor != RotationCursor)
                        currentCursor = RotationCursor;
                }
            }
            // During a move, rotate or resize, the redraw below is skipped.
            if (action == NotesEditInteractionHandler.NoteEditAction.Move || action == NotesEditInteractionHandler.NoteEditAction.Rotate || action == NotesEditInteractionHandler.NoteEditAction.Resize)
                return;
            // An X of int.MinValue marks that no point has been recorded yet, so the first move
            // only stores the point. Later moves of at most 2 pixels on both axes are ignored. For
            // example, after (50,50), a move to (52,49) is ignored and a move to (53,50) redraws.
            if (cursorPoint.X == int.MinValue)
                cursorPoint = cursorRay.CursorPoint;
            else
            {
                if (Math.Abs(cursorRay.CursorPoint.X - cursorPoint.X) <= 2 && Math.Abs(cursorRay.CursorPoint.Y - cursorPoint.Y) <= 2)
                    return;
                cursorPoint = cursorRay.CursorPoint;
                // The caret follows the pointer only while editing with a button held.
                if (Mode == EditMode.Edit && eventArgs.Button != MouseButtons.None)
                    SetCaret();
                UpdateScene();
            }
        }

        /// <summary>
        /// Ends a press. It applies a pending anchor change, or else completes drags and performs
        /// the click action: changing the selection, entering references, inserting GTOL or datum
        /// content, or creating a new note on empty space.
        /// </summary>
        public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            if (action == NotesEditInteractionHandler.NoteEditAction.SetAnchor)
            {
                // action is reset before the count check, so re-anchoring ends even when the
                // selection no longer holds exactly one note.
                action = NotesEditInteractionHandler.NoteEditAction.None;
                if (Notes.Count != 1)
                    return;
                // Of the first note's handle points, the anchor nearest to the last dragged
                // EndPoint is applied through the anchor command.
                OblaLio.Annotations.AnchorPosition nearestAnchor = OblaLio.Annotations.AnnotationHelper.GetNearestAnchor(EndPoint, FirstSelectedNote.HandlePoints);
                AnchorPositionAnnotationCommand.Execute((IAnnotation)FirstSelectedNote.Note, nearestAnchor);
            }
            else
            {
                if (preselectedNote != null)
                    preselectedNote = null;
                // skipNextMouseUp consumes exactly one release. A non-left release only resets
                // mouseButton.
                if (skipNextMouseUp)
                    skipNextMouseUp = false;
                else if (mouseButton != MouseButtons.Left)
                    mouseButton = MouseButtons.None;
                else
                {
                    mouseButton = MouseButtons.None;
                    // A pending datum-attach command, or an active reference pick, takes the whole
                    // release. A reference is inserted only when a note lies under the cursor.
                    if (AttachDatumSymbolToDimensionCommand != null)
                        AttachDatumSymbolToDimension();
                    else if (referenceSelection)
                    {
                        referenceSelection = false;
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        INote referencedNote = GetSelectedNote(cursorRay);
                        if (referencedNote != null)
                            InsertReferenceToOtherNote(referencedNote);
                    }
                    else
                    {
                        // Any dragger still set here is committed. This covers a radius change,
                        // which EndDrag leaves in place.
                        if (dragger.IsSet)
                        {
                            Window.Session.CompleteCommand(false, false);
                            dragger.Dragger = null;
                        }
                        // The preselection is saved before it is cleared, because a Ctrl-release
                        // on empty space adds it to the selection below.
                        OblaLio.IEvaluation preselection = CurrentContext.Preselection;
                        CurrentContext.Preselection = null;
                        TryGetPointFromCursorUsingSelectedNotes(cursorRay.Ray, out mousePos);
                        bool use = false;
                        System.Drawing.Point cursorPoint = cursorRay.CursorPoint;
                        bool found;
                        OblaLio.Annotations.INote note = GetSelectedNote(cursorRay, out found);
                        // When GetSelectedNote reports that no result was found, the release ends
                        // here and nothing else changes.
                        if (!found)
                            return;
                        bool position = GetMousePosition(cursorRay, ref mousePositionInfo);
                        // If no note was picked directly but a part of a selected note was hit,
                        // that note is used instead. In Edit mode its circular text is made flat.
                        if ((note == null) & position)
                        {
                            note = mousePositionInfo.Note.Note;
                            if (Mode == EditMode.Edit)
                                note.NoteText.Properties.CircularTextProperties.Flat = true;
                        }
                        if (note != null)
                        {
                            if (note.Parent is IDimensionPresentation parent && parent.HideBaselineNote)
                                note = null;
                        }
                        if (note != null)
                        {
                            ICircularTextProperties circularTextProperties = note.NoteText.Properties.CircularTextProperties;
                            // Circular text that is not flat cannot stay in Edit, so the mode
                            // drops to Drag.
                            if (circularTextProperties.Type != CircularTextType.None && Mode == EditMode.Edit && !circularTextProperties.Flat)
                                Mode = EditMode.Drag;
                            // A release within 3 pixels of the press on both axes counts as a
                            // click. For example, a press at (100,100) and a release at (102,98)
                            // is a click, but a release at (103,100) is not. Non-click releases
                            // skip straight to the common tail.
                            if (Math.Abs(lastMouseDownPoint.X - cursorPoint.X) < 3 && Math.Abs(lastMouseDownPoint.Y - cursorPoint.Y) < 3)
                            {
                                // Ctrl-clicking a note away from any selected part aborts the
                                // tool. The context selection becomes the former notes plus the
                                // clicked one, skipping deleted notes.
                                if (!position && controlPressed)
                                {
                                    AbortNotesEditTool(true);
                                    List<OblaLio.Annotations.INote> noteList = new List<OblaLio.Annotations.INote>();
                                    foreach (SelectedNote selectedNote in notes)
                                    {
                                        if (!selectedNote.Note.IsDeleted)
                                            noteList.Add(selectedNote.Note);
                                    }
                                    if (!note.IsDeleted)
                                        noteList.Add(note);
                                    CurrentContextSelection = noteList.ToArray();
                                    return;
                                }
                                else if (position)
                                {
                                    // A click inside a note being edited takes the top reference
                                    // run from the edit stack, or null if the stack is empty, and
                                    // then clears the stack. The result of EnterReferenceRun is
                                    // stored in use, which later suppresses the mini toolbar.
                                    if (Mode == EditMode.Edit && notes.Count > 0)
                                    {
                                        IReferenceTextRun insertReference = FirstSelectedNote.EditStack.Count > 0
                                            ? FirstSelectedNote.EditStack.Peek()
                                            : null;
                                        if (FirstSelectedNote.EditStack.Count > 0)
                                        {
                                            this.FirstSelectedNote.ClearEditStack();
                                            FirstSelectedNote.NeedsUpdate = true;
                                            FirstSelectedNote.UpdateSelectedNoteInfo();
                                        }
                                        else
                                        {
                                            FirstSelectedNote.Note.Update();
                                            UpdateScene();
                                        }
                                        use = EnterReferenceRun(insertReference, use);
                                        if (!enterReferenceRun)
                                            enterReferenceRun = true;
                                    }
                                    else if (Mode == EditMode.None && controlPressed)
                                    {
                                        // Ctrl-clicking a selected note with nothing in edit
                                        // removes it from the selection. If it was the only one,
                                        // the tool is aborted instead.
                                        if (Notes.Count == 1)
                                        {
                                            AbortNotesEditTool(true);
                                            return;
                                        }
                                        notes.Remove(mousePositionInfo.Note);
                                        if (currentCursor != Cursors.Default)
                                            currentCursor = Cursors.Default;
                                        UpdateScene();
                                    }
                                }
                                else
                                {
                                    // Clicking another note replaces the selection with it. GTOL
                                    // mode accepts only notes that are not surface-finish notes,
                                    // not implicit reference notes and not inside an implicit
                                    // reference table.
                                    RemoveAllSelectedNotes();
                                    if (ToolMode == NotesEditToolMode.CreateAndEditGTOL)
                                    {
                                        if (!(note is ISurfaceFinishNote) && !(note is ImplicitReferenceNote) &&
                                            !(note.Parent is IImplicitReferenceTable))
                                        {
                                            AddSelectedNote(note);
                                            EditNoteCommand.Execute(new OblaLio.Annotations.INote[1]
                                                {
                                                    note
                                                });
                                            OblaLio.Annotations.IText noteText = note.NoteText;
                                            // The note enters edit, a line break is inserted at
                                            // position -1, and the caret is reset. A geometric
                                            // tolerance is then inserted and the range -2 to -1 is
                                            // selected.
                                            noteText.InsertText(-1, "\n");
                                            currentCursor = Cursors.IBeam;
                                            caret.CaretCreated = false;
                                            caret.Position = -1;
                                            mouseButton = MouseButtons.None;
                                            InsertGeometricTolerance();
                                            noteText.SetSelection(-2, -1);
                                        }
                                    }
                                    else if (ToolMode == NotesEditToolMode.CreateAndEditDatumSymbol)
                                    {
                                        // Datum mode also rejects notes that
                                        // IsNoteAngularDimension reports. The note's whole text is
                                        // deleted before the datum symbol is inserted.
                                        if (!IsNoteAngularDimension(note) && !(note is ISurfaceFinishNote) &&
                                            !(note is ImplicitReferenceNote) && !(note.Parent is IImplicitReferenceTable))
                                        {
                                            this.AddSelectedNote(note);
                                            EditNoteCommand.Execute(new OblaLio.Annotations.INote[1]
                                                {
                                                    note
                                                });
                                            OblaLio.Annotations.IText noteText = note.NoteText;
                                            noteText.SelectAll(Mode);
                                            noteText.DeleteSelected(Mode);
                                            currentCursor = Cursors.IBeam;
                                            this.caret.CaretCreated = false;
                                            this.caret.Position = -1;
                                            mouseButton = MouseButtons.None;
                                            InsertDatumSymbol(note);
                                        }
                                    }
                                    else
                                    {
                                        AddSelectedNote(note);
                                        // SetCaret runs with mouseButton set to Left, and the
                                        // field returns to None right after.
                                        mouseButton = MouseButtons.Left;
                                        SetCaret();
                                        mouseButton = MouseButtons.None;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A release away from any note with Ctrl held adds the saved
                            // preselection to the context selection. The tool is then aborted, and
                            // every entry is cast to IDeleteStateProvider so deleted ones can be
                            // dropped.
                            if (controlPressed && preselection != null)
                            {
                                List<OblaLio.IEvaluation> evalList = new List<OblaLio.IEvaluation>(CurrentContext.Selection);
                                evalList.Add(preselection);
                                AbortNotesEditTool(true);
                                List<OblaLio.IEvaluation> deletedList = new List<OblaLio.IEvaluation>();
                                foreach (OblaLio.IEvaluation evaluation in evalList)
                                {
                                    if (((OblaLio.IDeleteStateProvider)evaluation).IsDeleted)
                                        deletedList.Add(evaluation);
                                }
                                foreach (OblaLio.IEvaluation evaluation in deletedList)
                                    evalList.Remove(evaluation);
                                CurrentContextSelection = evalList;
                                return;
                            }
                            else if (!caret.CaretCreated)
                            {
                                // With no caret, a pending Resize or Rotate is simply reset. Any
                                // other pending action aborts the tool. With no action, a click on
                                // empty space creates a note, GTOL or datum symbol according to
                                // ToolMode, and any other mode aborts the tool.
                                if (action == NotesEditInteractionHandler.NoteEditAction.Resize || action == NotesEditInteractionHandler.NoteEditAction.Rotate)
                                    action = NotesEditInteractionHandler.NoteEditAction.None;
                                else if (action != NotesEditInteractionHandler.NoteEditAction.None)
                                {
                                    AbortNotesEditTool(true);
                                    return;
                                }
                                else if (ToolMode != NotesEditToolMode.CreateAndEdit)
                                {
                                    if (ToolMode != NotesEditToolMode.CreateAndEditGTOL)
                                    {
                                        if (ToolMode != NotesEditToolMode.CreateAndEditDatumSymbol)
                                        {
                                            AbortNotesEditTool(true);
                                            return;
                                        }
                                        else
                                            CreateNewDatumSymbol();
                                    }
                                    else
                                        CreateNewGTOL();
                                }
                                else
                                    CreateNewNote();
                            }
                            else if (this.Notes.Count == 1 && this.FirstSelectedNote.Note is Annotations.ITableNote && !(this.FirstSelectedNote.Note.Parent is IImplicitReferenceTable))
                            {
                                // With a caret and a single table note outside an implicit
                                // reference table, a click off the note switches to selecting the
                                // table.
                                this.SetTableSelection();
                                this.AbortNotesEditTool(true);
                                return;
                            }
                        }
                        // Common tail: in Edit, the selection anchor is dropped and the caret
                        // repositioned. The context selection is replaced only when its count
                        // differs from the selected notes, since the counts alone are compared.
                        UpdateAllSelectedNotesInfo();
                        if (Mode == EditMode.Edit)
                        {
                            this.caret.RemoveSelectionAnchor();
                            this.SetCaret();
                        }
                        if (this.CurrentContext.Selection.Count != this.SelectedNotes.Length)
                            this.CurrentContextSelection = this.SelectedNotes;
                        if (this.SelectedNotes.Length == 0)
                            return;
                        if (this.Mode == NotesEditInteractionHandler.EditMode.Edit && !use)
                        {
                            OblaLio.Annotations.IRegularTextRun start;
                            OblaLio.Annotations.IRegularTextRun end;
                            int startPosition;
                            int endPosition;
                            // A text selection counts as non-empty when its ends lie in different
                            // runs or at different positions. For example, the same run at
                            // positions 4 and 4 shows no toolbar.
                            if (this.FirstSelectedNote.GetText.GetSelection(out start, out startPosition, out end, out endPosition) && (start != end || startPosition != endPosition))
                                this.ShowMiniToolbar();
                        }
                        // Cancel is set only on this path, after the common tail has run.
                        eventArgs.Cancel = true;
                    }
                }
            }
        }
    }
}

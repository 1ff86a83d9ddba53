/*
 * Implements selection paragraph properties, width factor changes, clipboard copy, cut and paste,
 * cursor hit-testing and note creation for the notes edit interaction handler. Most members act on
 * the first selected note and branch on Mode: Create applies changes through AnnotationsEditTool
 * to every note in INotesArray, while Edit works on the selected text or the caret of the first
 * note. Paste tries four sources in turn: Excel data into a table note, RTF, the application's own
 * object data, and plain text. GetParent and GetSelectedNote find the annotation parent and
 * hit-test the notes under it, and GetMousePosition sorts the cursor into handle, anchor, text or
 * frame hits on the selected notes. CreateNewNote records the note it creates and its command in
 * lastCreatedNote and lastCreatedNoteCreateCommand, so a later creation can delete that note if it
 * was never edited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;

namespace OblaLio.UserInterface
{
    internal partial class NotesEditInteractionHandler : AnnotationsEditInteractionHandler, IKeyboardHandler
    {
        /// <summary>
        /// The getter merges the properties of every paragraph touched by the selection into one
        /// object, where null means the paragraphs disagree; the setter writes one property set
        /// into each touched paragraph.
        /// </summary>
        public override IParagraphProperties SelectionParagraphProperties
        {
            get
            {
                // Starts from a fresh ParagraphProperties, so in Edit mode with neither a
                // selection nor a caret this default object is what the getter returns.
                IParagraphProperties par = new ParagraphProperties();
                // A lone welding symbol note reports the properties of its whole text, and this
                // check comes before the mode checks.
                if (Notes.Count == 1 && Notes[0].Note is IWeldingSymbolNote)
                {
                    par = Notes[0].Note.NoteText.WholeTextIParagraphProperties;
                }
                else if (Mode == EditMode.Create)
                {
                    // In Create mode the edit tool gathers the properties across all notes in
                    // INotesArray.
                    AnnotationsEditTool.TryGetSelectionParagraphProperties(INotesArray, out par);
                }
                else if (Mode == EditMode.Edit && Notes.Count > 0)
                {
                    INote note = FirstSelectedNote.Note;
                    IText text = FirstSelectedNote.GetText;
                    IRegularTextRun startRun, endRun;
                    int startPosition, endPosition;
                    // Only the text of the first selected note is examined, from startRun up to
                    // and including endRun.
                    if (text.GetSelection(out startRun, out startPosition, out endRun, out endPosition))
                    {
                        // the selection exists
                        ITextParagraph textParagraphCached = null;
                        IRegularTextRun currentTextRun = startRun;
                        while (currentTextRun != null)
                        {
                            // The paragraph of the first run seeds par with all of its properties.
                            // Later paragraphs can only clear properties and never set them, so
                            // each property that is not null holds a value shared by every
                            // paragraph visited.
                            if (textParagraphCached == null)
                            {
                                textParagraphCached = currentTextRun.Parent;
                                par.SetParagraphProperties(textParagraphCached.Properties);
                            }
                            else if (textParagraphCached != currentTextRun.Parent)
                            {
                                // A property is compared only while it is still not null, so once
                                // it is cleared it stays null. For example, with line spaces 1.0
                                // and then 1.5, par takes 1.0 from the first paragraph and the
                                // second paragraph sets it to null.
                                textParagraphCached = currentTextRun.Parent;
                                if (par.LineSpace != null && par.LineSpace.Value != textParagraphCached.Properties.LineSpace)
                                    par.LineSpace = null;
                                if (par.LineSpacingScaleFactor != null && par.LineSpacingScaleFactor.Value != textParagraphCached.Properties.LineSpacingScaleFactor)
                                    par.LineSpacingScaleFactor = null;
                                if (par.SpaceBefore != null && par.SpaceBefore.Value != textParagraphCached.Properties.SpaceBefore)
                                    par.SpaceBefore = null;
                                if (par.SpaceAfter != null && par.SpaceAfter.Value != textParagraphCached.Properties.SpaceAfter)
                                    par.SpaceAfter = null;
                                if (par.DefaultTabSize != null && par.DefaultTabSize.Value != textParagraphCached.Properties.DefaultTabSize)
                                    par.DefaultTabSize = null;
                                if (par.TextTabStopList != null)
                                {
                                    // Tab stop lists must match in count and in each position; a
                                    // different count or any differing stop clears the whole list.
                                    if (par.TextTabStopList.Count == textParagraphCached.Properties.TextTabStopList.Count)
                                    {
                                        for (int i = 0; i < par.TextTabStopList.Count; i++)
                                        {
                                            if (par.TextTabStopList[i] != textParagraphCached.Properties.TextTabStopList[i])
                                            {
                                                par.TextTabStopList = null;
                                                break;
                                            }
                                        }
                                    }
                                    else
                                        par.TextTabStopList = null;
                                }

                                // TextProperties is cleared as soon as it is not equal, under the
                                // != operator, to the next paragraph's TextProperties.
                                if (par.TextProperties != null && par.TextProperties != textParagraphCached.Properties.TextProperties)
                                    par.TextProperties = null;

                                if (par.LeftMargin != null && par.LeftMargin.Value != textParagraphCached.Properties.LeftMargin)
                                    par.LeftMargin = null;
                                if (par.RightMargin != null && par.RightMargin.Value != textParagraphCached.Properties.RightMargin)
                                    par.RightMargin = null;
                                if (par.TextIndentLevel != null && par.TextIndentLevel.Value != textParagraphCached.Properties.TextIndentLevel)
                                    par.TextIndentLevel = null;
                                if (par.Indent != null && par.Indent.Value != textParagraphCached.Properties.Indent)
                                    par.Indent = null;
                                if (par.TextAlign != null && par.TextAlign.Value != textParagraphCached.Properties.TextAlign)
                                    par.TextAlign = null;
                                if (par.RightToLeft != null && par.RightToLeft.Value != textParagraphCached.Properties.RightToLeft)
                                    par.RightToLeft = null;
                            }
                            // endRun is checked after it has been processed, so the last run's
                            // paragraph is included. A null next run also ends the loop.
                            if (currentTextRun == endRun)
                                break;
                            currentTextRun = text.GetNextRegularTextRun(currentTextRun);
                        }
                    }
                    else if (caret.CaretCreated)
                    {
                        IRegularTextRun trun;
                        int offset;
                        // Without a selection the caret decides: the properties come from the
                        // paragraph that holds the caret's run, and stay default if there is no
                        // run.
                        caret.TextPosition.GetRunInfo(out trun, out offset);
                        if (trun != null)
                            par.SetParagraphProperties(trun.Parent.Properties);
                    }
                }
                return par;
            }
            set
            {
                IParagraphProperties par = value;
                // In Create mode the properties go through the edit tool to all notes, mirroring
                // the getter.
                if (Mode == EditMode.Create)
                {
                    AnnotationsEditTool.SetSelectionParagraphProperties(INotesArray, par);
                }
                else if (Mode == EditMode.Edit && Notes.Count > 0)
                {
                    INote note = FirstSelectedNote.Note;
                    IText text = FirstSelectedNote.GetText;
                    IRegularTextRun startRun, endRun;
                    int startPosition, endPosition;
                    if (text.GetSelection(out startRun, out startPosition, out endRun, out endPosition))
                    {
                        // the selection exists
                        ITextParagraph textParagraphCached = null;
                        // EditNoteCommand runs once, before any paragraph in the selection is
                        // changed.
                        EditNoteCommand.Execute(INotesArray);
                        IRegularTextRun currentTextRun = startRun;
                        while (currentTextRun != null)
                        {
                            // Consecutive runs of the same paragraph are skipped by comparing with
                            // the cached paragraph, so each paragraph gets SetParagraphProperties
                            // once per change of parent.
                            if (textParagraphCached != currentTextRun.Parent)
                            {
                                textParagraphCached = currentTextRun.Parent;
                                textParagraphCached.Properties.SetParagraphProperties(par);
                            }
                            if (currentTextRun == endRun)
                                break;
                            currentTextRun = text.GetNextRegularTextRun(currentTextRun);
                        }
                        note.NoteText.UpdateLayout();   // without this call, the note is not updated (see VM 6295. Set Font, Size & Alignment for Note)
                    }
                    else if (caret.CaretCreated)
                    {
                        IRegularTextRun trun;
                        int offset;
                        caret.TextPosition.GetRunInfo(out trun, out offset);
                        if (trun != null)
                        {
                            EditNoteCommand.Execute(INotesArray);
                            // Only the caret's paragraph is changed, and EditNoteCommand runs only
                            // when a run was found.
                            trun.Parent.Properties.SetParagraphProperties(par);
                            note.NoteText.UpdateLayout(); // without this call, the note is not updated (see VM 6295. Set Font, Size & Alignment for Note)
                        }
                    }
                }
                
                ((IHostWindow)Window).Control.Focus();
                // Focus returns to the host control and the scene is redrawn in every mode, even
                // when nothing was changed.
                UpdateScene();
            }
        }
        
        /// <summary>
        /// In Create mode the tool scales all notes. In Edit mode only the selected text of the
        /// first note changes, and only when that note is not an ImplicitReferenceNote and its
        /// parent is not an IImplicitReferenceTable. Without a selection nothing changes, but focus
        /// and redraw still happen.
        /// </summary>
        public override void IncrementSelectionWidthFactor(double increment)
        {
            if (Mode == EditMode.Create)
            {
                AnnotationsEditTool.IncrementSelectionWidthFactor(INotesArray, increment);
            }
            else if (Mode == EditMode.Edit && Notes.Count > 0 && !(FirstSelectedNote.Note is ImplicitReferenceNote) && !(FirstSelectedNote.Note.Parent is IImplicitReferenceTable))
            {
                INote note = FirstSelectedNote.Note;
                IText text = FirstSelectedNote.GetText;
                IRegularTextRun startRun, endRun;
                int startPosition, endPosition;
                if (text.GetSelection(out startRun, out startPosition, out endRun, out endPosition))
                {
                    EditNoteCommand.Execute(INotesArray);
                    text.IncrementSelectionWidthFactor(increment);
                }
            }

            ((IHostWindow)Window).Control.Focus();
            UpdateScene();
        }

        /// <summary>
        /// True only in Edit mode with at least one note, and then it reflects the selection in the
        /// first note's text.
        /// </summary>
        public override bool HasSelection
        {
            get
            {
                if (Mode != EditMode.Edit || Notes.Count == 0)
                    return false;
                else
                    return FirstSelectedNote.GetText.HasSelection;
            }
        }

        /// <summary>
        /// In Edit mode, pasting text needs both clipboard text and a created caret; in other modes
        /// only the application's own object data counts.
        /// </summary>
        public override bool HasClipboard
        {
            get
            {
                return (Mode == EditMode.Edit)
                    ? JournalClipboard.ContainsText() && caret.CaretCreated
                    : ClipboardHelper.ClipboardHasOblaLioData();
            }
        }

        /// <summary>
        /// Copies only the selection of the first selected note, and does nothing with no notes or
        /// no selection. Plain text and RTF go into one Windows Forms DataObject, so the receiving
        /// program can pick either format.
        /// </summary>
        public override void CopyToClipboard()
        {
            if (Notes.Count > 0)
            {
                INote note = FirstSelectedNote.Note;
                IText text = FirstSelectedNote.GetText;
                if (text.HasSelection)
                {
                    // remove data
                    try
                    {
                        // An ExternalException from clearing the clipboard is ignored, so the copy
                        // still goes ahead.
                        JournalClipboard.RetryClear();
                    }
                    catch(System.Runtime.InteropServices.ExternalException )
                    {}

                    IRegularTextRun startRun, endRun;
                    int startPosition, endPosition;
                    string str;
                    var dataObject = new System.Windows.Forms.DataObject();
                    // "\n" line ends become "\r\n" for clipboard readers, so "a\nb" is stored as
                    // "a\r\nb". The plain-text paste strips "\r" again, so a round trip gives back
                    // the same text.
                    if (text.GetSelection(out startRun, out startPosition, out endRun, out endPosition, out str))
                        dataObject.SetText(str.Replace("\n", "\r\n"));

                    string rtfString;
                    if (text.GetSelectionInRtf(out startRun, out startPosition, out endRun, out endPosition, out rtfString))
                    {
                        // RTF is added as a second format next to the plain text only when
                        // GetSelectionInRtf succeeds.
                        dataObject.SetData(System.Windows.Forms.DataFormats.Rtf, rtfString);
                    }

                    try
                    {
                        // Passing true for the copy flag keeps the data on the clipboard after the
                        // application exits. If every attempt fails, the ExternalException is
                        // swallowed and nothing is copied.
                        JournalClipboard.SetDataObject(dataObject, true, 30, 100); // make clipboard with 30-100 mls interval
                    }
                    catch (System.Runtime.InteropServices.ExternalException ) { } //(Refer to Microsoft knowledge base article #839275: "OLE: Error Code 0x800401D0: CLIPBRD_E_CANT_CLOSE When You Copy Data to the Clipboard" for more information.)
                }
            }
        }

        /// <summary>
        /// Copying must come before DeleteSelected, because deleting first would leave no selection
        /// to copy. EditNoteCommand runs on the first note before both steps.
        /// </summary>
        public override void CutToClipboard()
        {
            if (Notes.Count == 0)
                return;

            INote note = FirstSelectedNote.Note;
            EditNoteCommand.Execute(true, note);
            CopyToClipboard();

            DeleteSelected();
            UpdateScene();
        }

        /// <summary>
        /// Does nothing with no notes. Otherwise the first matching source wins: Excel data into a
        /// table note, then RTF, then the application's object data, then plain text.
        /// </summary>
        public override void PasteFromClipboard()
        {
            if (Notes.Count == 0)
                return;

            // When selection syncing is off, the context selection is set to the selected notes
            // before the paste runs.
            if (!syncSelection)
                this.CurrentContextSelection = this.SelectedNotes;

            INote note = FirstSelectedNote.Note;
            var tableNote = note as ITableNote;
            // paste to note of table from excel
            if (tableNote != null && ClipboardHelper.HasExcelClipboardData())
            {
                var table = tableNote.Parent;
                TableEditTool tableEditTool;
                if (table != null && TryGetTableEditTool(out tableEditTool))
                {
                    // The active cell is read before AbortNotesEditTool and set again afterwards,
                    // so the table handler pastes at the cell that was active when the paste
                    // began. (-1, -1) then clears the active cell.
                    int column = table.ActiveColumn;
                    int row = table.ActiveRow;
                    AbortNotesEditTool(false);
                    var handler = tableEditTool.InteractionHandler as TableEditInteractionHandler;
                    table.SetActiveCell(column, row);
                    handler.PasteFromClipboard();
                    table.SetActiveCell(-1, -1);
                }

                return;
            }

            AddUndoMarkWhenNextKeyPressed();

            // An undo mark is requested before the note is opened for editing, and both happen
            // before any of the text branches changes the note.
            EditNoteCommand.Execute(true, note);
            if (JournalClipboard.ContainsText(System.Windows.Forms.TextDataFormat.Rtf))
            {
                // paste as rtf
                string str = JournalClipboard.GetText(System.Windows.Forms.TextDataFormat.Rtf);
                if (IncubatorOptions.EchoClipboardToLogFile)
                {
                    try
                    {
                    }
                    catch (Exception)
                    {
                    }
                }
                // The selection is deleted and SetCaret runs before insertion, so the RTF goes in
                // at the caret position that is left after the deletion.
                DeleteSelected();           // delete selection
                SetCaret();
                if (caret.CaretCreated)
                {
                    IText text = FirstSelectedNote.GetText;
                    int prevLength = text.TextLength;
                    text.InsertTextInRtf(caret.TextPosition.Position, str);
                    // The caret moves by the change in TextLength, not by the RTF string length,
                    // because RTF markup is longer than the text it yields. For example, RTF that
                    // turns a 10-character text into 12 characters moves the caret by 2.
                    caret.Position = caret.Position + text.TextLength - prevLength;
                    note.Update();
                    UpdateScene();
                }
            }
            else if (ClipboardHelper.ClipboardHasOblaLioData())
            {
                // Pasting object data needs an annotation parent; without one the paste is
                // dropped.
                var parent = GetParent();
                if (parent == null)
                    return;
                var list = ClipboardHelper.GetObjectsFromClipboard(false);
                // Outside Create mode, a single note or dimension presentation definition on the
                // clipboard is inserted as text into the current note instead of being pasted as a
                // new object.
                if (Mode != EditMode.Create && list.Count == 1 &&
                    (CollectionHelper.GetFirstMember(list) is DefinitionClipboardWrapper<INoteDef> ||
                    CollectionHelper.GetFirstMember(list) is DefinitionClipboardWrapper<IDimensionPresentationDef>))
                {
                    Session.Current.ExecuteCommand(PasteNoteReferenceFromClipboard.PasteNoteReferenceFromClipboardCommandName,
                        () =>
                        {
                            // All texts from the clipboard are inserted in turn inside one named
                            // command. Each one deletes the current selection, recreates the caret
                            // and advances it by that insertion's growth in TextLength.
                            foreach (IText text in PasteNoteReferenceFromClipboard.WalkTextsOnClipboard(Window))
                            {
                                if (IncubatorOptions.EchoClipboardToLogFile)
                                {
                                    try
                                    {
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                DeleteSelected();           // delete selection
                                SetCaret();
                                if (caret.CaretCreated)
                                {
                                    IText nt = FirstSelectedNote.GetText;
                                    int prevLength = nt.TextLength;
                                    nt.InsertText(caret.TextPosition.Position, text);
                                    caret.Position = caret.Position + nt.TextLength - prevLength;
                                    note.Update();
                                    UpdateScene();
                                }
                            }
                        });
                    
                    return;
                }

                // Any other object data is pasted as objects through PasteFromClipboardCommand.
                PasteFromClipboardCommand.Execute(Window, list, false);               

            }
            else if (JournalClipboard.ContainsText())
            {
                // paste as string
                string str = JournalClipboard.GetText().Replace("\r", null);    //it is important not to replace end-of-line
                if (IncubatorOptions.EchoClipboardToLogFile)
                {
                    try
                    {
                    }
                    catch (Exception)
                    {
                    }
                }
                // Because the "\r" characters were removed, the caret can advance by str.Length:
                // "ab\r\nc" is inserted as "ab\nc" and moves the caret by 4.
                DeleteSelected();           // delete selection
                SetCaret();
                if (caret.CaretCreated)
                {
                    FirstSelectedNote.GetText.InsertText(caret.TextPosition.Position, str);
                    caret.Position = caret.Position + str.Length;
                    note.Update();
                    UpdateScene();
                }
            }
        }
        
        /// <summary>
        /// Same as the full overload, but the datum and visibility results are dropped.
        /// </summary>
        internal IEvaluation GetParent()
        {
            IDatum datum;
            bool visible;
            return GetParent(out datum, out visible);
        }

        /// <summary>
        /// First asks DynamicDatumTool for the framed annotation parent. If there is none and the
        /// first selected note is an occurrence, the master of that note's datum is used. visible
        /// is false only when the window's visual overrides explicitly hide the datum; a null
        /// override leaves it true.
        /// </summary>
        internal IEvaluation GetParent(out IDatum datum, out bool visible)
        {
            visible = true;
            datum = null;
            IEvaluation parent = DynamicDatumTool.GetAnnotationParentAsFramed(Window, true);
            if (parent == null)
            {
                INote[] notes = SelectedNotes;
                if (notes.Length > 0 && notes[0] is INoteOcc)
                {
                    // notes of occurrence
                    datum = notes[0].Parent as IDatum;
                    if (datum != null)
                        parent = Occurrence.GetMaster(datum);
                }
            }
            
            // If no datum came from an occurrence, the parent itself counts as the datum when it
            // is an IDatum.
            if (datum == null)
                datum = parent as IDatum;

            if (parent != null && datum != null)
            {
                bool? visibleOverride = AppearanceHelper.GetVisibleOverride(datum, Window.VisualOverrides);
                if (visibleOverride == false)
                    visible = false;
            }
            return parent;
        }

        /// <summary>
        /// Same as the full overload, but the visibility result is dropped.
        /// </summary>
        private INote GetSelectedNote(ICursorRay cursorRay)
        {
            bool noteVisible;
            return GetSelectedNote(cursorRay, out noteVisible);
        }

        /// <summary>
        /// Returns the first note under the annotation parent whose box is hit by the cursor ray
        /// and which is not already selected. It returns null when there is no parent or the parent
        /// is hidden.
        /// </summary>
        private INote GetSelectedNote(ICursorRay cursorRay, out bool noteVisible)
        {
            INote note = null;
            IDatum datum;
            IEvaluation parent = GetParent(out datum, out noteVisible);
            
            if (parent != null && noteVisible)
            {
                bool isOcc = false;
                IList<IInstance> paths = null;
                INote[] notes = SelectedNotes;
                if (notes.Length > 0 && notes[0] is INoteOcc)
                {
                    isOcc = true;
                    // When the selection is an occurrence, the path to its master is used to map
                    // each direct child note of the master to its equivalent occurrence.
                    paths = Occurrence.GetPathToMaster(notes[0]);
                }

                var noteList = new List<INote>();
                foreach (INote currNote in parent.GetChildren<INote>())
                {
                    INote n = isOcc ? Occurrence.GetEquivalentOccurrence<INote, IInstance>(paths, currNote) : currNote;
                    noteList.Add(n);
                }

                // Candidates are collected in a fixed order: direct notes, then notes of dimension
                // presentations, surface finishes, block instances and hole tables, and this order
                // decides which note wins when boxes overlap. Only the direct notes are mapped to
                // occurrences.
                foreach (IDimensionPresentation dimension in parent.GetChildren<IDimensionPresentation>())
                {
                    foreach (INote currNote in dimension.Notes)
                        noteList.Add(currNote);
                }

                foreach (var child in parent.GetChildren<ISurfaceFinish>())
                {
                    foreach (var currNote in child.GetChildren<INote>())
                        noteList.Add(currNote);
                }

                foreach (IBlockInstance instance in parent.GetChildren<IBlockInstance>())
                {
                    foreach (IBlockInstanceNote currNote in instance.GetChildren<IBlockInstanceNote>())
                        noteList.Add(currNote);
                }

                foreach (var child in parent.GetChildren<IHoleTable>())
                {
                    foreach (var currNote in child.GetChildren<INote>())
                        noteList.Add(currNote);
                }

                foreach (INote currNote in noteList)
                {
                    // After a hit, the rest of the list is skipped by this null check.
                    if (note == null)
                    {
                        bool selected = false;
                        foreach (INote selectedNote in SelectedNotes)
                        {
                            if (currNote == selectedNote)
                            {
                                selected = true;
                                break;
                            }
                        }
                        if (!selected)
                        {
                            // Walks up the candidate's ancestors, and the box is hit-tested only
                            // when the candidate lies under the parent, or under the datum in the
                            // occurrence case. The hit test uses zero tolerance.
                            for (IEvaluation currParent = currNote; currParent != null; currParent = currParent.Parent)
                            {
                                if (currParent == parent || (isOcc && currParent == datum))
                                {
                                    Geometry.Point3D pointP;
                                    if (NoteDrawMethods.TrySelectNoteBox(currNote, cursorRay, 0.0, out pointP))
                                    {
                                        note = currNote;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return note;
        }

        /// <summary>
        /// Fills mousePositionInfo for the first selected note and the first part of it under the
        /// cursor, and returns true. It returns false at once when no point can be taken from the
        /// cursor on the selected notes.
        /// </summary>
        private bool GetMousePosition(ICursorRay cursorRay, ref MousePositionInfo mousePositionInfo)
        {
            mousePositionInfo.ClearAll();
            Point3D nearestPoint;
            if(!TryGetPointFromCursorUsingSelectedNotes(cursorRay.Ray, out nearestPoint))
                return false;
            foreach (SelectedNote selectedNote in Notes)
            {
                var text = selectedNote.Note.NoteText;
                Point3D origin = text.Origin;
                double width = text.Width;
                double height = text.Height;
                ICircularTextProperties circular = text.Properties.CircularTextProperties;
                // flatCircular is true for circular text that is not Flat and has a non-empty box
                // outline. In that case the hit box is the outline's extent, and handles 0, 1 and
                // 2 mean move, change radius and scale centre, in that priority.
                bool flatCircular = (circular.Type != CircularTextType.None) &&
                                    !circular.Flat &&
                                    !circular.BoxOutline.IsEmpty;
                if (flatCircular)
                {
                    origin = new Point3D(circular.BoxOutline.Min.X, circular.BoxOutline.Min.Y, 0.0);
                    width = circular.BoxOutline.Size.X;
                    height = circular.BoxOutline.Size.Y;
                    if (CursorRay.IsSelectPoint(cursorRay,selectedNote.HandlePoints[0]))
                    {
                        mousePositionInfo.Note = selectedNote;
                        mousePositionInfo.Move = true;
                        return true;
                    }
                    if (CursorRay.IsSelectPoint(cursorRay, selectedNote.HandlePoints[1]))
                    {
                        mousePositionInfo.Note = selectedNote;
                        mousePositionInfo.ChangeRadius = true;
                        return true;
                    }
                    if (CursorRay.IsSelectPoint(cursorRay, selectedNote.HandlePoints[2]))
                    {
                        mousePositionInfo.Note = selectedNote;
                        mousePositionInfo.Handle = TextControlHandle.ScaleCenter;
                        return true;
                    }
                    // The text box test uses the mousePos field, not the ray, so that field must
                    // already hold the current cursor position. A hit inside the box also resets
                    // action to None.
                    Point3D mousePosInActiveNote2 = selectedNote.Note.TransformFromModel * mousePos;
                    if (mousePosInActiveNote2.X >= origin.X && mousePosInActiveNote2.X <= origin.X + width &&
                        mousePosInActiveNote2.Y >= origin.Y && mousePosInActiveNote2.Y <= origin.Y + height)
                    {
                        mousePositionInfo.Note = selectedNote;
                        mousePositionInfo.Text = true;
                        action = NoteEditAction.None;
                        return true;
                    }
                }
                else
                {
                    // The anchor is tested first for notes that are neither table notes nor
                    // circular. In Edit mode it is tested only when the anchor is not Free.
                    if (!(selectedNote.Note is ITableNote) &&        // for table - no handles
                        selectedNote.Note.CircularTextType == CircularTextType.None &&
                        CursorRay.IsSelectPoint(cursorRay, selectedNote.AnchorPoint) &&
                        (Mode == EditMode.Create || selectedNote.Note.AnchorPosition != AnchorPosition.Free))
                    {
                        mousePositionInfo.Note = selectedNote;
                        mousePositionInfo.Anchor = true;
                        return true;
                    }

                    Point3D mousePosInActiveNote = selectedNote.Note.TransformFromModel * mousePos;
                    if (mousePosInActiveNote.X >= origin.X &&
                                mousePosInActiveNote.X <= origin.X + width &&
                                mousePosInActiveNote.Y >= origin.Y &&
                                mousePosInActiveNote.Y <= origin.Y + height)
                    {
                        mousePositionInfo.Note = selectedNote;
                        mousePositionInfo.Text = true;
                        action = NoteEditAction.None;
                        return true;
                    }

                    if (selectedNote.Note is ITableNote)    // for table - no handles
                        continue;

                    // Scale handles run from TopLeftScale up to, but not including, RotateCenter,
                    // and each enum value is used as an index into HandlePoints.
                    for (TextControlHandle tch = TextControlHandle.TopLeftScale; tch < TextControlHandle.RotateCenter; tch++)
                    {
                        if (CursorRay.IsSelectPoint(cursorRay, selectedNote.HandlePoints[(int)tch]))
                        {
                            mousePositionInfo.Note = selectedNote;
                            mousePositionInfo.Handle = tch;
                            return true;
                        }
                    }

                    // The frame outline is tested last, and hitting it means move.
                    if (CursorRay.IsSelectPolyline(cursorRay, selectedNote.FrameBox, out nearestPoint))
                    {
                        mousePositionInfo.Note = selectedNote;
                        mousePositionInfo.Move = true;
                        return true;
                    }
                }
            }

            return false;
        }
        
        /// <summary>
        /// Returns the cursor stored by the handler, for example the IBeam set when a note is
        /// created.
        /// </summary>
        public System.Windows.Forms.Cursor Cursor
        {
            get
            {
                return currentCursor;
            }
        }
        
        /// <summary>
        /// Clears the record of the last created note, so RemoveLastCreatedNotEditedNote will keep
        /// that note.
        /// </summary>
        public void DontRemoveLastCreatedNote()
        {
            this.lastCreatedNote = null;
            this.lastCreatedNoteCreateCommand = null;
        }

        /// <summary>
        /// Gives the create command only while it is incomplete and its note is still recorded;
        /// otherwise null.
        /// </summary>
        private CreateNoteCommand LastActiveCreatedNoteCreateCommand
        {
            get
            {
                if (lastCreatedNoteCreateCommand == null)
                    return null;
                if (lastCreatedNoteCreateCommand.IsComplete)
                    return null;
                if (lastCreatedNote == null)
                    return null;
                return lastCreatedNoteCreateCommand;
            }

        }

        /// <summary>
        /// A null or deleted note is never removed. Otherwise a note counts as unmodified while
        /// UpdateSeqCount is at most 2, counted from the last ClearSeqCount: a count of 2 removes
        /// the note and a count of 3 keeps it.
        /// </summary>
        private static bool CreatedNoteIsUnmodifiedAndShouldBeRemoved(INote note)
        {
            if (note == null)
                return false;
            if (note.IsDeleted)
                return false;
            return note.NoteText.UpdateSeqCount <= 2;
        }

        // this handles the problem where a user creates a note by clicking and dragging on the screen, which
        // is what happens if you click on the note edit tool twice rapidly -- the note is not fully edited and
        // therefore should be removed
        private void RemoveLastCreatedNotEditedNote()
        {
            // Works only in create-and-edit tool modes other than the datum symbol mode. Inside
            // those modes both tracking fields are cleared, whether or not the note was removed.
            if (IsToolModeCreateAndEdit && ToolMode != NotesEditToolMode.CreateAndEditDatumSymbol)
            {
                if (CreatedNoteIsUnmodifiedAndShouldBeRemoved(lastCreatedNote))
                {
                    RemoveImeCompositionWindow(false);
                    var command = LastActiveCreatedNoteCreateCommand;
                    // If the note's create command is still the current command, the preselection
                    // is cleared and the command is aborted. If the note still exists after that,
                    // it is deleted through DeleteObjectsCommand.
                    if (command != null && command == Session.Current.CurrentCommand)
                    {
                        ((IHasSelection)CurrentContext).Preselection = null;
                        Session.Current.AbortCommand(false, false);
                    }
                    if (lastCreatedNote != null && !lastCreatedNote.IsDeleted)
                        Session.Current.ExecuteCommand(
                            DeleteObjectsCommand.CommandName,
                            () => DeleteSelectedHelper.DeleteSelection(Window, CollectionHelper.Create(new IEvaluation[] { lastCreatedNote })));
                }
                lastCreatedNote = null;
                lastCreatedNoteCreateCommand = null;
            }
        }
        
        /// <summary>
        /// Clears text selections, drops the selected notes and removes a previous unedited note
        /// before creating the new one. It returns false when there is no planar parent or the
        /// plane is an occurrence, and no note is created then.
        /// </summary>
        private bool CreateNewNote()
        {
            // remove data
            foreach (INote note in SelectedNotes)
                note.NoteText.ClearSelection(Mode);
            
            RemoveAllSelectedNotes();

            RemoveLastCreatedNotEditedNote();

            IPlanarEvaluation planarEvaluation;
            IPlanarEvaluation parent = DynamicDatumTool.GetAnnotationParentAsPlanar(Window, out planarEvaluation);
            if (parent != null && planarEvaluation != null && !(planarEvaluation is IOccurrence))
            {
                INote newNote = null;
                CreateNoteCommand command = new CreateNoteCommand(parent, mousePosInActivePlane, Window.RootContext.CurrentLayer);
                Session.Current.ApplyCommand(command);
                // Under these option flags, and when the API selection handler check fails, the
                // edit tool is aborted and the new note is only selected. It is not recorded as
                // lastCreatedNote, so it is never removed automatically.
                if (!IncubatorOptions.ValdanoDefaultNoteToolActivate && IncubatorOptions.ValdanoMark && !NoteToolActivator.CheckApiSelectionHandler(command.NewNote))
                {
                    AbortNotesEditTool(true);
                    AddSelectedNote(command.NewNote);
                    return true;
                }
                newNote = command.NewNote;

                AddSelectedNote(newNote);
                currentCursor = System.Windows.Forms.Cursors.IBeam;
                caret.CaretCreated = false;
                caret.Position = 4;
                mouseButton = System.Windows.Forms.MouseButtons.None;
                // The new note's text is selected and the note recorded; ClearSeqCount comes last
                // so the setup itself does not count toward UpdateSeqCount.
                SelectAll();
                this.lastCreatedNote = newNote;
                this.lastCreatedNoteCreateCommand = command;
                newNote.NoteText.ClearSeqCount();
                return true;
            }
            else
                return false;
        }
        
        /// <summary>
        /// The sequence count is cleared again after the tolerance is inserted, so the insertion
        /// alone does not count as a change when unmodified notes are checked later.
        /// </summary>
        private void CreateNewGTOL()
        {
            if (!CreateNewNote())
                return;

            INote newNote = FirstSelectedNote.Note;
            InsertGeometricTolerance();

            newNote.Update();
            newNote.NoteText.ClearSeqCount();
            UpdateScene();
        }

        /// <summary>
        /// Like CreateNewGTOL but inserts a datum symbol. RemoveLastCreatedNotEditedNote skips the
        /// datum symbol tool mode, so these notes are not removed as unedited in that mode.
        /// </summary>
        private void CreateNewDatumSymbol()
        {
            if (!CreateNewNote())
                return;

            INote newNote = FirstSelectedNote.Note;

            InsertDatumSymbol(newNote);

            newNote.Update();
            newNote.NoteText.ClearSeqCount();
            UpdateScene();
        }
    }
}

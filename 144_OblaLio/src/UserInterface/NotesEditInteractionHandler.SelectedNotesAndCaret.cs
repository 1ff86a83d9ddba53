/*
 * Tracks the editing state of selected notes and the text caret used to type into them.
 * SelectedNote caches handle points, frame boxes and the anchor point, and recomputes them only
 * after NeedsUpdate is set true and a geometry getter is read. While an edit stack of nested
 * reference runs is open, the note frame is split into a box around the innermost run's text and
 * four boxes that fill the rest of the frame. SelectedNotesList ties text locking and
 * implicit-note update flags to list membership. Caret turns model points into text positions,
 * places the system caret, extends selections under shift or mouse drag, and moves the IME
 * composition window to follow it.
 */
using OblaLio.Annotations;
using OblaLio.Api.V22;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using OblaLio.Win32;

namespace OblaLio.UserInterface
{
    /// <summary>Handle edits in annotations and their individual nodes
    /// </summary>
    internal partial class NotesEditInteractionHandler : AnnotationsEditInteractionHandler, IKeyboardHandler
    {
        public partial class SelectedNote
        {
            #region Properties
            /// <summary>
            /// Does the work only when needsUpdate is set, and clears the flag at the end even if
            /// the split-box block was skipped. Every geometry getter below calls this first, so
            /// one NeedsUpdate = true followed by any getter refreshes the whole cached set
            /// together. Handle points come from the active view's pixel size, so after a zoom the
            /// cache keeps the old sizes until the flag is set again.
            /// </summary>
            public void UpdateSelectedNoteInfo()
            {
                if (needsUpdate)
                {
                    // Fills handlePoints, frameBox and rotationLine in model coordinates; the
                    // anchor point on the next line is derived from those handle points, so the
                    // order of these two calls matters.
                    OblaLio.Annotations.AnnotationHelper.GetSelectionHandlePoints(note, ((IHostWindow)notesEditInteractionHandler.Window).ActiveView.PixelSize,
                        out handlePoints, out frameBox, out rotationLine);
                    anchorPoint = OblaLio.Annotations.AnnotationHelper.GetAnchorPoint3D(note, handlePoints);
                    // Split boxes are rebuilt only for straight text or flat circular text. For
                    // curved circular text the top-edit box and the four surrounding boxes keep
                    // whatever values they last held.
                    if (note.CircularTextType == CircularTextType.NotCircular || note.NoteText.Properties.CircularTextProperties.Flat)
                    {
                        // Calc editStack-related frame boxes TopEditTextFrameBox, FrameBoxWithoutTopEditTextFrameBox.

                        Matrix transformToNoteTextCoord = note.TransformToModel;

                        // The first four handle points are taken into note-local coordinates with
                        // TransformFromModel so they can be combined with the run's origin, width
                        // and height. Every box vertex built below is mapped back into model
                        // coordinates with TransformToModel at the end.
                        Matrix transformFromNoteTextCoord = note.TransformFromModel;

                        Point3D[] tempFrameBox = new Point3D[]
                        {
                            transformFromNoteTextCoord * handlePoints[0],
                            transformFromNoteTextCoord * handlePoints[1],
                            transformFromNoteTextCoord * handlePoints[2],
                            transformFromNoteTextCoord * handlePoints[3]
                        };

                        // With at least one reference run open, the frame is split around the
                        // innermost run. Reading EditStack here may first rebuild the stack
                        // against the current note text.
                        if (EditStack.Count > 0)
                        {
                            // handle Top Edit Text frame box and not top edit text frame boxes
                            // for the reference run at the top of the edit stack.
                            IReferenceTextRun refTextRun = EditStack.Peek();
                            // The size of the run's local text gives the width and height of the
                            // box drawn around the text being edited.
                            IText expressionText = refTextRun.LocalText;
                            double w = expressionText.Width;
                            double h = expressionText.Height;

                            // calculate absolute origin for Note Text of top note in model coords
                            Point3D noteOriginAbs = TopEditTextNoteOrigin;

                            // calculate Top Edit Text frame box vertexes
                            topEditTextFrameBox[0].X = noteOriginAbs.X;
                            // The box's bottom edge sits LineGap below the origin and its top edge
                            // h above that. For example, origin (5,4), LineGap 1 and h 3 give y =
                            // 3 at the bottom and y = 6 at the top.
                            topEditTextFrameBox[0].Y = noteOriginAbs.Y - refTextRun.LineGap;
                            topEditTextFrameBox[1].X = topEditTextFrameBox[0].X;
                            topEditTextFrameBox[1].Y = noteOriginAbs.Y - refTextRun.LineGap + h;
                            topEditTextFrameBox[2].X = noteOriginAbs.X + w;
                            topEditTextFrameBox[2].Y = topEditTextFrameBox[1].Y;
                            topEditTextFrameBox[3].X = topEditTextFrameBox[2].X;
                            topEditTextFrameBox[3].Y = topEditTextFrameBox[0].Y;
                            // Repeating the first vertex as the fifth closes the polyline. The
                            // four surrounding boxes close the same way.
                            topEditTextFrameBox[4] = topEditTextFrameBox[0];

                            // calculate vertexes for frame boxes not for top edit text
                            frameBoxWithoutTopEditTextFrameBox[0][0] = tempFrameBox[0];
                            frameBoxWithoutTopEditTextFrameBox[0][1] = tempFrameBox[1];
                            frameBoxWithoutTopEditTextFrameBox[0][2].X = topEditTextFrameBox[0].X;
                            frameBoxWithoutTopEditTextFrameBox[0][2].Y = frameBoxWithoutTopEditTextFrameBox[0][1].Y;
                            frameBoxWithoutTopEditTextFrameBox[0][3].X = topEditTextFrameBox[0].X;
                            frameBoxWithoutTopEditTextFrameBox[0][3].Y = frameBoxWithoutTopEditTextFrameBox[0][0].Y;
                            frameBoxWithoutTopEditTextFrameBox[0][4] = frameBoxWithoutTopEditTextFrameBox[0][0];

                            // Box 1 reuses vertices already computed for the run box and box 0, so
                            // these steps must run after those boxes are filled.
                            frameBoxWithoutTopEditTextFrameBox[1][0] = topEditTextFrameBox[1];
                            frameBoxWithoutTopEditTextFrameBox[1][1] = frameBoxWithoutTopEditTextFrameBox[0][2];
                            frameBoxWithoutTopEditTextFrameBox[1][2].X = topEditTextFrameBox[2].X;
                            frameBoxWithoutTopEditTextFrameBox[1][2].Y = frameBoxWithoutTopEditTextFrameBox[1][1].Y;
                            frameBoxWithoutTopEditTextFrameBox[1][3] = topEditTextFrameBox[2];
                            frameBoxWithoutTopEditTextFrameBox[1][4] = frameBoxWithoutTopEditTextFrameBox[1][0];

                            // Box 2 starts on handle point 0's y at the run box's right x; box 3
                            // borrows that same vertex, which keeps the right and bottom strips
                            // sharing an edge.
                            frameBoxWithoutTopEditTextFrameBox[2][0].X = frameBoxWithoutTopEditTextFrameBox[1][2].X;
                            frameBoxWithoutTopEditTextFrameBox[2][0].Y = tempFrameBox[0].Y;
                            frameBoxWithoutTopEditTextFrameBox[2][1] = frameBoxWithoutTopEditTextFrameBox[1][2];
                            frameBoxWithoutTopEditTextFrameBox[2][2] = tempFrameBox[2];
                            frameBoxWithoutTopEditTextFrameBox[2][3] = tempFrameBox[3];
                            frameBoxWithoutTopEditTextFrameBox[2][4] = frameBoxWithoutTopEditTextFrameBox[2][0];

                            // Box 3 closes the tiling using only vertices taken from box 0, the
                            // run box and box 2, so it has no coordinates of its own.
                            frameBoxWithoutTopEditTextFrameBox[3][0] = frameBoxWithoutTopEditTextFrameBox[0][3];
                            frameBoxWithoutTopEditTextFrameBox[3][1] = topEditTextFrameBox[0];
                            frameBoxWithoutTopEditTextFrameBox[3][2] = topEditTextFrameBox[3];
                            frameBoxWithoutTopEditTextFrameBox[3][3] = frameBoxWithoutTopEditTextFrameBox[2][0];
                            frameBoxWithoutTopEditTextFrameBox[3][4] = frameBoxWithoutTopEditTextFrameBox[3][0];

                            // Vertices copied from handle points carry their model-space Z.
                            // Zeroing them puts every box in the note's own plane before the
                            // transform back to model coordinates.
                            for (int i = 0; i < frameBoxWithoutTopEditTextFrameBox.Length; ++i)
                            {
                                for (int j = 0; j < frameBoxWithoutTopEditTextFrameBox[i].Length; ++j)
                                {
                                    frameBoxWithoutTopEditTextFrameBox[i][j].Z = 0.0;
                                }
                            }

                            // we need convert all points from note text coords to note model coords
                            for (int i = 0; i < topEditTextFrameBox.Length; ++i)
                            {
                                // The run box is built from X and Y only, so Z is reset to zero
                                // before each vertex is transformed.
                                topEditTextFrameBox[i].Z = 0.0;
                                topEditTextFrameBox[i] = transformToNoteTextCoord * topEditTextFrameBox[i];
                            }
                            // After this loop every split-box vertex is in model coordinates, the
                            // same space as HandlePoints and FrameBox.
                            for (int i = 0; i < frameBoxWithoutTopEditTextFrameBox.Length; ++i)
                            {
                                for (int j = 0; j < frameBoxWithoutTopEditTextFrameBox[i].Length; ++j)
                                {
                                    frameBoxWithoutTopEditTextFrameBox[i][j] = transformToNoteTextCoord * frameBoxWithoutTopEditTextFrameBox[i][j];
                                }
                            }
                            // Marks the split boxes as holding computed geometry; ClearEditStack
                            // sets the flag back to true when it zeroes them.
                            topEditTextFrameBoxEmpty = false;
                        }
                        else
                        {
                            // With no open reference run the top-edit box is marked empty, but its
                            // stored vertices are left as they are here.
                            if (!topEditTextFrameBoxEmpty)
                            {
                                topEditTextFrameBoxEmpty = true;
                            }
                            // Gets actual frame box for links that exists at current note and that not under edit.
                            FillReferenceRunBoxes();
                        }
                    }
                    // Reset even on the curved circular-text path, so the next getter reuses the
                    // cache until NeedsUpdate is set again.
                    needsUpdate = false;
                }
            }

            /// <summary>Gets the note.
            /// </summary>
            public INote Note
            {
                get
                {
                    return note;
                }
            }

            /// <summary>Gets or sets the width of the note when a dragging operation starts.
            /// </summary>
            public double NoteWidthBeforeDrag
            {
                get
                {
                    return noteWidthBeforeDrag;
                }
                set
                {
                    noteWidthBeforeDrag = value;
                }
            }

            /// <summary>Gets the handle points.
            /// </summary>
            public Point3D[] HandlePoints
            {
                get
                {
                    // Triggers the lazy recompute; the returned array is the cached field itself,
                    // not a copy made here.
                    UpdateSelectedNoteInfo();
                    return handlePoints;
                }
            }

            /// <summary>Gets the frame box.
            /// </summary>
            public Point3D[] FrameBox
            {
                get
                {
                    // Same lazy recompute as HandlePoints; all cached arrays are refreshed
                    // together.
                    UpdateSelectedNoteInfo();
                    return frameBox;
                }
            }

            /// <summary>Gets the rotation line.
            /// </summary>
            public Point3D[] RotationLine
            {
                get
                {
                    UpdateSelectedNoteInfo();
                    return rotationLine;
                }
            }

            /// <summary>Gets the anchor point.
            /// </summary>
            public Point3D AnchorPoint
            {
                get
                {
                    // The anchor point is derived from the handle points in the same recompute
                    // pass.
                    UpdateSelectedNoteInfo();
                    return anchorPoint;
                }
            }

            /// <summary>Gets the edit stack. When none of its reference runs belongs to the current
            /// note text any more, the stack is rebuilt against the current note text.
            /// </summary>
            public Stack<IReferenceTextRun> EditStack
            {
                get
                {
                    // The stack is kept as it is if any run in it still has the note's current
                    // text as its grandparent (run, then paragraph, then text). Only the outermost
                    // run can match, because inner runs live in the local text of references. If
                    // none matches, the run positions are recorded, the stack is cleared and the
                    // path is replayed against the new text.
                    if (editStack.Count > 0)
                    {
                        bool stackActualityConfirmed = false;
                        foreach (IReferenceTextRun refer in editStack)
                        {
                            if (((ITextRun)refer).Parent.Parent == note.NoteText)
                            {
                                stackActualityConfirmed = true;
                                break;
                            }
                        }
                        if (!stackActualityConfirmed)
                        {
                            NotesEditTool tool = ((IHostWindow)notesEditInteractionHandler.Window).ActiveTool as NotesEditTool;
                            tool.DestroyCaret();

                            // Enumerating a Stack goes from top to bottom, so filling strandInds
                            // from the end puts the outermost run at index 0. The result is a path
                            // from the note text inward. For example, an outer run at paragraph 0,
                            // run 2 and an inner run at paragraph 1, run 0 give [(0,2),(1,0)].
                            Pair<int, int>[] strandInds = new Pair<int, int>[editStack.Count];
                            int i = editStack.Count - 1;
                            foreach (IReferenceTextRun refer in editStack)
                            {
                                ITextParagraph par = ((ITextRun)refer).Parent;
                                // IndexOf yields -1 when the run is no longer in its parent list;
                                // such pairs fail the range check during the replay and are
                                // skipped.
                                int runInd = par.Runs.IndexOf((ITextRun)refer);
                                int parInd = par.Parent.Paragraphs.IndexOf(par);
                                strandInds[i--] = new Pair<int, int>(parInd, runInd);
                            }
                            editStack.Clear();
                            IText actualParentText = note.NoteText;
                            {
                                i = 0;
                                // Each pair that resolves to a reference run is pushed, and the
                                // walk then descends into that run's LocalText. A pair that is out
                                // of range or hits a non-reference run is skipped, and the next
                                // pair is tried in the same text. The rebuilt stack can therefore
                                // be shorter than the old one, or empty.
                                while (i < strandInds.Length)
                                {
                                    if (strandInds[i].First > -1 && strandInds[i].Second > -1 &&
                                        strandInds[i].First < actualParentText.Paragraphs.Count &&
                                        strandInds[i].Second < actualParentText.Paragraphs[strandInds[i].First].Runs.Count)
                                    {
                                        IReferenceTextRun reference = actualParentText.Paragraphs[strandInds[i].First].Runs[strandInds[i].Second] as IReferenceTextRun;
                                        if (reference != null)
                                        {
                                            editStack.Push(reference);
                                            actualParentText = reference.LocalText;
                                        }
                                    }
                                    ++i;
                                }
                                // Run boxes are refilled for the rebuilt stack.
                                // UpdateSelectedNoteInfo only recomputes geometry if needsUpdate
                                // is already set.
                                FillReferenceRunBoxes();
                                UpdateSelectedNoteInfo();
                            }
                        }
                    }
                    return editStack;
                }
            }
            /// <summary>
            /// Replaces the note text with the linked dimension's label, selects all of it, and
            /// flags dimension-name editing in the sketch context. It does nothing when the note,
            /// the dimension or the label is missing.
            /// </summary>
            public void EditDimensionNameText()
            {
                IDimension dim = Dimension;
                if (note != null && dim != null && !string.IsNullOrEmpty(dim.Label))
                {
                    IText noteText = note.NoteText;
                    noteText.DeleteAll();
                    noteText.InsertText(1, dim.Label);
                    noteText.SelectAll();
                    // When a stack is open, ClearEditStack already refreshes the note and the
                    // scene. NeedsUpdate is set after that, so the geometry recompute waits until
                    // the next getter is read. Without a stack, the flag is set first so the
                    // recompute runs right away.
                    if (this.EditStack.Count > 0)
                    {
                        ClearEditStack();
                        this.NeedsUpdate = true;
                    }
                    else
                    {
                        this.NeedsUpdate = true;
                        UpdateSelectedNoteInfo();
                        ((IEvaluation)note).Update();
                        notesEditInteractionHandler.UpdateScene();
                    }
                    Session.ApplicationContext.SuperSketchContext.IsDimensionNameOnEdit = true;
                }
            }

            /// <summary>Clears the edit stack and the frame boxes</summary>
            public void ClearEditStack()
            {
                // Reading EditStack can rebuild the stack first, so the loop pops the rebuilt
                // runs. The note's selection is cleared before every pop, and each popped run's
                // text reference has updates re-enabled. With an empty stack the method changes
                // nothing at all.
                if (this.EditStack.Count > 0)
                {
                    IReferenceTextRun reference;
                    while (editStack.Count > 0)
                    {
                        note.NoteText.ClearSelection(notesEditInteractionHandler.Mode);
                        reference = editStack.Pop();
                        reference.TextReference.UpdateEnabled = true;
                    }

                    // make Top Edit Text frame box and no top edit text frame boxes invisible
                    for (int i = 0; i < topEditTextFrameBox.Length; ++i)
                    {
                        // Every vertex collapses to the origin. Drawing code that reads the boxes
                        // then has nothing visible, and topEditTextFrameBoxEmpty records that
                        // state.
                        topEditTextFrameBox[i].X = 0.0;
                        topEditTextFrameBox[i].Y = 0.0;
                        topEditTextFrameBox[i].Z = 0.0;
                    }

                    for (int i = 0; i < frameBoxWithoutTopEditTextFrameBox.Length; ++i)
                    {
                        for (int j = 0; j < frameBoxWithoutTopEditTextFrameBox[i].Length; ++j)
                        {
                            frameBoxWithoutTopEditTextFrameBox[i][j].X = 0.0;
                            frameBoxWithoutTopEditTextFrameBox[i][j].Y = 0.0;
                            frameBoxWithoutTopEditTextFrameBox[i][j].Z = 0.0;
                        }
                    }
                    topEditTextFrameBoxEmpty = true;
                    // All three run-box lists are emptied, so callers see no reference-run boxes
                    // until they are filled again.
                    referenceRunBoxes.Clear();
                    editableReferenceRunBoxes.Clear();
                    fieldReferenceRunBoxes.Clear();
                    // Geometry is refreshed only if needsUpdate was already set; the note
                    // evaluation and the scene are refreshed unconditionally.
                    UpdateSelectedNoteInfo();
                    ((IEvaluation)note).Update();
                    notesEditInteractionHandler.UpdateScene();
                }
            }

            /// <summary>Execute user input - update the dimension if it is the case
            /// </summary>
            public void ProcessUserString(bool escapeKeyWasUsed, bool userEnteredText)
            {
                // Acts only while the linked dimension is accepting a user string. Whenever that
                // holds, input mode is ended, the accepted handler is detached and the text is
                // reattached, even if the string itself is not written.
                IDimension dim = this.Dimension;
                if (dim != null && dim.AcceptingUserString)
                {
                    ((IHasRootContext)notesEditInteractionHandler.Window).RootContext.ClearSelection();

                    // update the dimension with the text
                    IText annotationText = this.GetText;
                    // The text is written only when escape was not used and either the user typed
                    // or the context asks for editing on deselect. Escape = true never writes.
                    // Escape = false with no typing and the context flag off also skips the write,
                    // but input is still finished.
                    if (!escapeKeyWasUsed && (Session.ApplicationContext.SuperSketchContext.ShouldSSDimensionEditOnDeselect || userEnteredText))
                    {
                        dim.UserString = annotationText.SimpleString;
                    }

                    // finish user input on the dimension
                    dim.AcceptingUserString = false;
                    // Removing a delegate that is not subscribed leaves the event unchanged, so
                    // this is harmless if the handler was never attached.
                    dim.UserStringAccepted -= DimensionUIHelper.UserStringAccepted;

                    // Reattach the text to its reference
                    annotationText.TryReAttachToReference();
                }
            }

            /// <summary>Gets whether or not the top edit text frame box is empty.
            /// </summary>
            public bool TopEditTextFrameBoxEmpty
            {
                // Does not call UpdateSelectedNoteInfo, so the flag reflects the last computation
                // and may lag until a geometry getter runs.
                get
                {
                    return topEditTextFrameBoxEmpty;
                }
            }

            /// <summary>Gets the top edit text frame box points.
            /// </summary>
            public Point3D[] TopEditTextFrameBox
            {
                get
                {
                    // Returns the cached five-vertex polyline in model coordinates; after
                    // ClearEditStack all of its vertices are at the origin.
                    UpdateSelectedNoteInfo();
                    return topEditTextFrameBox;
                }
            }
            /// <summary>Gets the frame box points without top edit text frame box points.
            /// </summary>
            public Point3D[][] FrameBoxWithoutTopEditTextFrameBox
            {
                get
                {
                    // Four closed five-vertex polylines that surround the top-edit box inside the
                    // note frame.
                    UpdateSelectedNoteInfo();
                    return frameBoxWithoutTopEditTextFrameBox;
                }
            }
            /// <summary>Gets whether or not the dimension accepts user string input
            /// (in which case user string will first be evaluated then used to redimension parts)
            /// </summary>
            public bool CanAcceptUserString
            {
                get
                {
                    IDimension dim = this.Dimension;
                    // Reports whether the dimension supports a user string at all;
                    // ProcessUserString checks AcceptingUserString, which is the active state.
                    return (dim != null && dim.CanHaveUserString);
                }
            }

            /// <summary>Sets whether or not the selected notes need recalculate itself and their parameters.
            /// </summary>
            public bool NeedsUpdate
            {
                // Write-only: setting true only marks the cache stale, and the work happens on the
                // next geometry read.
                set
                {
                    needsUpdate = value;
                }
            }

            /// <summary>Gets or sets the last circular text type.
            /// </summary>
            public CircularTextType LastCircularTextType
            {
                get
                {
                    // Recorded by SelectedNotesList.Add from the note's circular-text properties
                    // at the moment of selection.
                    return lastCircularTextType;
                }
                set
                {
                    lastCircularTextType = value;
                }
            }

            /// <summary>Gets or sets the last circular text radius.
            /// </summary>
            public double LastCircularTextRadius
            {
                get
                {
                    // Recorded together with LastCircularTextType when the note is added to the
                    // selection.
                    return lastCircularTextRadius;
                }
                set
                {
                    lastCircularTextRadius = value;
                }
            }

            /// <summary>
            /// Only hole table notes and welding symbol notes carry a lock flag; every other note
            /// reads as unlocked.
            /// </summary>
            public bool LockText
            {
                get
                {
                    IHoleTableNote holeTableNote = note as IHoleTableNote;
                    if (holeTableNote != null)
                    {
                        return holeTableNote.LockText;
                    }
                    else
                    {
                        IWeldingSymbolNote wsNote = note as IWeldingSymbolNote;
                        if (wsNote != null)
                        {
                            return wsNote.LockText;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                set
                {
                    // When a locked hole table note is unlocked, a command that backs up the
                    // annotation runs before the flag is cleared, so it still sees the note
                    // locked.
                    IHoleTableNote holeTableNote = note as IHoleTableNote;
                    if (holeTableNote != null)
                    {
                        if (holeTableNote.LockText && !value)
                        {
                            ModifyHoleTableCommand.Execute(new ChangeHoleTableColumnTypeCommandTask(
                                () => ((IAnnotation)note).Backup()
                            ));
                        }
                        holeTableNote.LockText = value;
                    }
                    else
                    {
                        IWeldingSymbolNote wsNote = note as IWeldingSymbolNote;
                        if (wsNote != null)
                        {
                            // When a locked welding symbol note is unlocked, the symbol text is
                            // modified through a command first. This is skipped while the undo
                            // manager is rolling.
                            if (!UndoManagerBase.Instance.IsRolling && wsNote.LockText && !value)
                            {
                                ModifyWeldingSymbolCommand.Execute(new ModifyWeldingSymbolCommandTask(() => { wsNote.ModifyWeldingSymbolText(); }), null, true);
                            }
                            wsNote.LockText = value;
                        }
                        else
                        {
                            // For any other note kind, false runs the changed-note unselection
                            // command and true does nothing. Every unlock through
                            // SelectedNotesList therefore runs that command for such notes.
                            if (!value)
                            {
                                EditNoteCommand.ExecuteChangedNoteUnselection(note);
                            }
                        }
                    }
                }
            }

            /// <summary>Gets the the dimension that the note is linked to.
            /// </summary>
            public IDimension Dimension
            {
                get
                {
                    // Follows note, then its parent as a dimension presentation, then that
                    // presentation's dimension. It returns null at the first link that fails
                    // IsAlive, so callers only need a null check.
                    if (!note.IsAlive())
                    {
                        return null;
                    }
                    IDimensionPresentation dimPres = note.Parent as IDimensionPresentation;
                    if (!dimPres.IsAlive())
                    {
                        return null;
                    }
                    IDimension dim = dimPres.Dimension;
                    if (!dim.IsAlive())
                    {
                        return null;
                    }
                    return dim;
                }
            }
            #endregion
        }

        #region Selected Note list
        /// <summary>List of NotesEditInteractionHandler.SelectedNote.  Overrides List(of NotesEditInteractionHandler.SelectedNote) in order to ensure that relevant notes are locked down when in select mode.
        /// </summary>
        private class SelectedNotesList : List<SelectedNote>
        {
            #region Debugging helpers
            /// <summary>
            /// Calls are compiled out of non-DEBUG builds. Any exception raised inside is caught
            /// and ignored, so debug logging cannot disturb editing.
            /// </summary>
            [Conditional("DEBUG")]
            internal void DebugLogNoteText()
            {

                try
                {
                    if (IncubatorOptions.EchoClipboardToLogFile)
                    {
                        if (this.Count > 0)
                        {
                            SelectedNote selNote = this[0];
                            if (selNote != null && selNote.Note != null)
                            {
                                _ = ((IDeleteStateProvider)selNote.Note).IsDeleted;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            #endregion

            #region Deep Select manager
            /// <summary>
            /// True when at least one selected note is not deleted and implements IImplicitNote.
            /// </summary>
            private bool HasUndeletedImplicitNotes
            {
                get
                {
                    SelectedNote[] sNotesToArray = this.ToArray();
                    foreach (SelectedNote selNote in sNotesToArray)
                    {
                        if (!((IDeleteStateProvider)selNote.Note).IsDeleted && (selNote.Note as IImplicitNote) != null)
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }

            /// <summary>
            /// Lets every undeleted implicit note in the list follow its original again; deleted
            /// notes are left untouched.
            /// </summary>
            internal void EnableSelectedImplicitNotesUpdateByOriginal()
            {
                if (HasUndeletedImplicitNotes)
                {
                    SelectedNote[] sNotesToArray = this.ToArray();
                    foreach (SelectedNote selNote in sNotesToArray)
                    {
                        if (!((IDeleteStateProvider)selNote.Note).IsDeleted)
                        {
                            IImplicitNote inote = selNote.Note as IImplicitNote;
                            if (inote != null)
                            {
                                inote.EnableUpdateByOriginal = true;
                            }
                        }
                    }
                }
            }
            #endregion

            #region Methods
            /// <summary>
            /// Hides List.Add. The extra bookkeeping runs only when the call goes through a
            /// SelectedNotesList reference; a call through a List&lt;SelectedNote&gt; reference
            /// skips it. A note that is already deleted is silently not added.
            /// </summary>
            public new void Add(SelectedNote item)
            {

                if (((IDeleteStateProvider)item.Note).IsDeleted)
                {
                    return;
                }
                if (item.Note is IImplicitNote)
                {
                    IImplicitNote implNote = item.Note as IImplicitNote;
                    if (implNote != null)
                    {
                        // While selected, an implicit note stops following its original; RemoveAt,
                        // Remove and Clear turn that back on.
                        implNote.EnableUpdateByOriginal = false;
                    }
                }

                // Going through the base-typed reference calls List.Add rather than this method
                // again, which would recurse.
                List<SelectedNote> sNotes = this;
                sNotes.Add(item);
                // Locks the text after the note is in the list; for notes that are neither hole
                // table nor welding symbol notes, setting true does nothing.
                item.LockText = true;

                var circTProperties = item.Note.NoteText.Properties.CircularTextProperties;
                item.LastCircularTextType = circTProperties.Type;
                item.LastCircularTextRadius = circTProperties.Radius;
            }

            /// <summary>
            /// Re-enables implicit-note updates, then unlocks every entry, deleted notes included,
            /// before emptying the list. Iterating a snapshot array keeps the loop valid even if a
            /// LockText setter changes the list.
            /// </summary>
            public new void Clear()
            {
                EnableSelectedImplicitNotesUpdateByOriginal();
                SelectedNote[] sNotesToArray = this.ToArray();
                foreach (SelectedNote selNote in sNotesToArray)
                {
                    selNote.LockText = false;
                }
                List<SelectedNote> sNotes = this;
                sNotes.Clear();
            }

            /// <summary>
            /// An invalid index throws from the indexer before any state changes. For an undeleted
            /// note this reverses what Add did; a deleted note is just removed.
            /// </summary>
            public new void RemoveAt(int index)
            {

                List<SelectedNote> sNotes = this;
                if (!((IDeleteStateProvider)sNotes[index].Note).IsDeleted)
                {
                    if (sNotes[index].Note is IImplicitNote)
                    {
                        IImplicitNote implNote = sNotes[index].Note as IImplicitNote;
                        if (implNote != null)
                        {
                            implNote.EnableUpdateByOriginal = true;
                        }
                    }

                    sNotes[index].LockText = false;
                }
                sNotes.RemoveAt(index);
            }

            public new bool Remove(SelectedNote item)
            {

                // A null item skips the bookkeeping. Unlocking happens even when the item is not
                // in the list; the return value is the base List.Remove result.
                if (item != null && !((IDeleteStateProvider)item.Note).IsDeleted)
                {
                    if (item.Note is IImplicitNote)
                    {
                        IImplicitNote implNote = item.Note as IImplicitNote;
                        if (implNote != null)
                        {
                            implNote.EnableUpdateByOriginal = true;
                        }
                    }

                    item.LockText = false;
                }

                List<SelectedNote> sNotes = this;
                return sNotes.Remove(item);
            }
            #endregion
        }

        #endregion
        #region Note information in cas of mouse event
        /// <summary>
        /// Holds the result of a hover test on the selection: which note, which handle, and flags
        /// for move, text, anchor and change-radius. The constructor starts from the cleared state.
        /// </summary>
        private class MousePositionInfo
        {

            //private vars
            private SelectedNote _note;
            private TextControlHandle _handle;
            private bool _move;
            private bool _text;
            private bool _anchor;
            private bool _changeRadius;

            #region Construction, creation
            /// <summary>Initializes a new empty instance of MousePositionInfo.
            /// </summary>
            public MousePositionInfo()
            {
                this.ClearAll();
            }
            #endregion

            #region Properties
            /// <summary>Gets or sets the selected note that is shared with the NotesEditHandler.
            /// </summary>
            public SelectedNote Note
            {
                get
                {
                    return _note;
                }
                set
                {
                    _note = value;
                }
            }
            /// <summary>Gets or sets the selected handle corresponsing to the hovever chursor location  if the cursor is hovering over a handle on the selected note.
            /// </summary>
            public TextControlHandle Handle
            {
                get
                {
                    return _handle;
                }
                set
                {
                    _handle = value;
                }
            }
            /// <summary>Gets or sets whether the cursor is on the move handle.
            /// </summary>
            public bool Move
            {
                get
                {
                    return _move;
                }
                set
                {
                    _move = value;
                }
            }

            /// <summary>Gets or sets whether the cursor is on the selected note. Since hovering over text is hovering over almost the whole face of the selected note,
            /// we store the Text hover info for this functionality.
            /// </summary>
            public bool Text
            {
                get
                {
                    return _text;
                }
                set
                {
                    _text = value;
                }
            }

            /// <summary>Gets or sets whether the cursor is on the anchor point handle.
            /// </summary>
            public bool Anchor
            {
                get
                {
                    return _anchor;
                }
                set
                {
                    _anchor = value;
                }
            }
            #endregion

            #region ChangeRadius property
            /// <summary>Gets or sets whether the cursor is on the change radius handle.
            /// </summary>
            public bool ChangeRadius
            {
                get
                {
                    return _changeRadius;
                }
                set
                {
                    _changeRadius = value;
                }
            }
            /// <summary>Clears all variables.
            /// </summary>
            public void ClearAll()
            {
                // Resets to no note, no handle and all flags false, which is the same state a new
                // instance starts in.
                _note = null;
                _handle = TextControlHandle.None;
                _move = false;
                _text = false;
                _anchor = false;
                _changeRadius = false;
            }
            #endregion
        }
        #endregion
        #region Caret
        /// <summary>Text caret (think text cursor but the cursor might not be visible at all times
        /// so it is called "caret" by the official documentation).
        /// </summary>
        private partial class Caret
        {
            #region Member Variables
            private NotesEditInteractionHandler notesEditInteractionHandler;
            /// <summary>Is the caret created.
            /// </summary>
            private bool caretCreated = false;

            /// <summary>Is the caret suspended.
            /// </summary>
            private bool caretSuspended = false;

            /// <summary>Pixel size
            /// </summary>
            private double pixelSize;

            /// <summary>Height
            /// </summary>
            private double height;

            /// <summary>Height in pixel decimal
            /// </summary>
            private int pixelHeight;

            /// <summary>Absolut coordinates in model coordinates
            /// </summary>
            private OblaLio.Geometry.Point3D coord;

            /// <summary>Screen coordinates
            /// </summary>
            private System.Drawing.Point screenCoord;

            /// <summary>
            /// Subtracted from the projected caret point each time the system caret is placed;
            /// prevCaretPos stores the result.
            /// </summary>
            private System.Drawing.Point caretBitmapOffset = System.Drawing.Point.Empty;

            /// <summary>Previous caret coordinates (used for the IME)
            /// </summary>
            private System.Drawing.Point prevCaretPos;

            /// <summary>Text position
            /// </summary>
            private ITextPosition posInText;

            /// <summary>Selection anchor. Defines the beginning of the selection.
            /// </summary>
            private ITextPosition selectionAnchor;
            #endregion

            #region Construction
            /// <summary>Initializes a new instance of the NotesEditInteractionHandler.Caret class.
            /// </summary>
            /// <param name="notesEditInteractionHandler">NotesEditInteractionHandler instance under which the caret will exist.</param>
            public Caret(NotesEditInteractionHandler notesEditInteractionHandler)
            {
                // The handler gives access to the selected notes, the window, the shift and mouse
                // state, and scene refresh.
                this.notesEditInteractionHandler = notesEditInteractionHandler;

                this.posInText = null;
                this.selectionAnchor = null;
                // Goes through the setter, so construction also resets metrics and clears the
                // handler's saved font properties.
                this.CaretCreated = false;
            }
            #endregion
            #region Properties
            /// <summary>
            /// Setting true does not create a caret; only SetCaret does that. Setting false hides a
            /// visible caret, resets all cached metrics, positions, the text position and the
            /// selection anchor, and asks for an undo mark on the next key press. Both values clear
            /// the suspended flag and the saved font properties.
            /// </summary>
            public bool CaretCreated
            {
                get
                {
                    return caretCreated;
                }
                set
                {
                    if (!value)
                    {
                        if (caretCreated)
                        {
                            caretCreated = false;
                            GraphicsSceneContext.HideCaret();
                        }
                        pixelSize = 0d;
                        height = 0d;
                        pixelHeight = 0;
                        coord = Point3D.Origin;
                        screenCoord.X = prevCaretPos.X = screenCoord.Y = prevCaretPos.Y = 0;
                        posInText = null;
                        selectionAnchor = null;

                        notesEditInteractionHandler.AddUndoMarkWhenNextKeyPressed();
                    }
                    caretSuspended = false;
                    notesEditInteractionHandler.ClearSavedFontProperties();
                }
            }

            /// <summary>Gets or sets the pixel size
            /// </summary>
            public double PixelSize
            {
                get
                {
                    return pixelSize;
                }
                set
                {
                    pixelSize = value;
                }
            }

            /// <summary>Gets the height
            /// </summary>
            public double Height
            {
                get
                {
                    return height;
                }
            }

            /// <summary>Gets the height in pixel decimal
            /// </summary>
            public int PixelHeight
            {
                get
                {
                    return pixelHeight;
                }
            }

            /// <summary>Gets or sets the absolute coordinates in model coordinates
            /// </summary>
            public Point3D Coord
            {
                get
                {
                    return coord;
                }
                set
                {
                    // Maps a model point into the coordinates of the text being edited.
                    // TransformFromModel is applied first, then a translation built from
                    // TopEditTextNoteOrigin, and the result is hit-tested against the text. The
                    // coord field is not set here; SetCaret recomputes it from the resulting text
                    // position.
                    SelectedNote selNote = notesEditInteractionHandler.FirstSelectedNote;
                    IAnnotation note = selNote.Note;
                    IText noteText = selNote.GetText;

                    Point3D actualPos = Matrix.CreateTranslation(new Vector(selNote.TopEditTextNoteOrigin, Point3D.Origin)) *
                        note.TransformFromModel * value;

                    ITextPosition textPos = noteText.GetPosition(actualPos);

                    // Check for invalid positioning (is the mouse far away from the text?)
                    if (note is IBlockInstanceNote && !textPos.IsValid)
                    {
                        // A hit that misses the text of a block instance note, or any miss on
                        // empty text, sends the caret to the fixed start position instead of
                        // leaving it invalid.
                        posInText = new TextPosition(noteText, 0, 0, 1);
                    }
                    else if (noteText.TextLength == 0 && !textPos.IsValid)
                    {
                        posInText = new TextPosition(noteText, 0, 0, 1);
                    }
                    else
                    {
                        // Otherwise a miss replaces the position only when no selection anchor
                        // exists. While a selection is being dragged, the caret stays at the last
                        // valid spot when the mouse leaves the text.
                        if (textPos.IsValid || selectionAnchor == null)
                        {
                            posInText = textPos;
                        }
                    }
                    SetCaret();
                }
            }

            /// <summary>Gets the caret screen position
            /// </summary>
            public System.Drawing.Point ScreenCaretPos
            {
                get
                {
                    return screenCoord;
                }
            }

            /// <summary>Gets the caret location in text
            /// </summary>
            public ITextPosition TextPosition
            {
                get
                {
                    // Creates the position lazily on the first selected note's text, so the other
                    // members can call through this getter without a null check.
                    if (posInText == null)
                    {
                        // If the position is empty, lets create new one
                        posInText = new TextPosition(notesEditInteractionHandler.FirstSelectedNote.GetText);
                    }
                    return posInText;
                }
            }

            /// <summary>Removes the selection anchor, thus removing the previous selection
            /// </summary>
            public void RemoveSelectionAnchor()
            {
                selectionAnchor = null;
            }

            /// <summary>Gets or sets the linear position of the caret in text
            /// </summary>
            public int Position
            {
                get
                {
                    return TextPosition.Position;
                }
                set
                {
                    // A changed value goes through SetCaret(), which clears saved font properties
                    // and updates the selection. An unchanged value only uses UpdateCaret, which
                    // leaves both alone.
                    int prewPos = TextPosition.Position;
                    TextPosition.Position = value;
                    if (prewPos != value)
                    {
                        SetCaret();
                    }
                    else
                    {
                        UpdateCaret(); // Update caret even if the position didn't change, as we could be just selecting a part of the text now.
                    }
                }
            }

            /// <summary>Increments caret pos
            /// </summary>
            public void Increment()
            {
                // Every caret move goes through SetCaret(), so holding shift or a mouse button
                // during the move extends the selection.
                TextPosition.Increment();
                SetCaret();
            }

            /// <summary>Increments caret pos
            /// </summary>
            public void Increment(bool word)
            {
                TextPosition.Increment(word);
                SetCaret();
            }

            /// <summary>Decrements caret pos
            /// </summary>
            public void Decrement()
            {
                TextPosition.Decrement();
                SetCaret();
            }

            /// <summary>Decrements caret pos
            /// </summary>
            public void Decrement(bool word)
            {
                TextPosition.Decrement(word);
                SetCaret();
            }

            /// <summary>Sets the current position in text as the beginning of the selection
            /// </summary>
            public void SetSelectionAnchor()
            {
                // The anchor is not created here directly. SetCaret(true) creates it at the
                // current position when shift or a mouse button is down and no anchor exists yet.
                SetCaret();
            }

            /// <summary>Moves caret to the start of the given line in the given paragraph
            /// </summary>
            public void MoveToLineStart(int paragraphInText, int lineInParagraph)
            {
                TextPosition.MoveToLineStart(paragraphInText, lineInParagraph);
                SetCaret();
            }

            /// <summary>Moves caret to the start of the given line
            /// </summary>
            public void MoveToLineStart(int lineInParagraph)
            {
                TextPosition.MoveToLineStart(lineInParagraph);
                SetCaret();
            }

            /// <summary>Moves caret to the line start
            /// </summary>
            public void MoveToLineStart()
            {
                TextPosition.MoveToLineStart();
                SetCaret();
            }
            #endregion

            /// <summary>Calculates the windows position of the caret and passes this info to GraphicsSceneContext
            /// to draw it.
            /// </summary>
            private bool SetCaret()
            {
                // Saved font properties are dropped on every caret move through this overload;
                // UpdateCaret keeps them.
                notesEditInteractionHandler.ClearSavedFontProperties();
                return SetCaret(true);
            }

            /// <summary>Calculates the windows position of the caret and passes this info to GraphicsSceneContext
            /// to draw it. Keep the selection anchor.
            /// </summary>
            public void UpdateCaret()
            {
                SetCaret(false);
            }

            /// <summary>
            /// Places or recreates the system caret for the current text position, optionally
            /// updates the selection, and moves or removes the IME window. Returns whether a caret
            /// exists afterwards. It returns false without touching the system caret or the IME
            /// window if the caret is suspended or no note is selected.
            /// </summary>
            private bool SetCaret(bool updateSelection)
            {
                if (caretSuspended)
                {
                    return false;
                }

                if (notesEditInteractionHandler.SelectedNotesCount == 0)
                {
                    return false;
                }

                IAnnotation note = notesEditInteractionHandler.FirstSelectedNote.Note;
                IText text = notesEditInteractionHandler.FirstSelectedNote.GetText;

                // An invalid position is repaired from the end of the text's selection, if it has
                // one; when the text has no selection the position stays invalid.
                if (!this.TextPosition.IsValid && notesEditInteractionHandler.SelectedNotesCount > 0)
                {
                    ITextPosition sel = text.EndSelection;
                    // When initiating editing, we might need to set the caret at the end
                    // of text if there is selection but the caret is not valid
                    if (sel != null)
                    {
                        this.TextPosition.Position = sel.Position;
                    }
                }
                // For datum callout notes whose text equals either of these two literal strings,
                // an invalid position is reset to the fixed start position.
                if (!this.TextPosition.IsValid && note is IDatumCalloutNote)
                {
                    if (text.String == "[{[]}]" || text.String == "[]")
                    {
                        posInText = new TextPosition(text, 0, 0, 1);
                    }
                }
                if (this.TextPosition.IsValid)
                {
                    // m maps model coordinates into edit-text coordinates. Its inverse takes the
                    // text position's point, lifted to the top of its line, back into model space.
                    Matrix m = Matrix.CreateTranslation(new Vector(
                           notesEditInteractionHandler.FirstSelectedNote.TopEditTextNoteOrigin,
                           Point3D.Origin)) * note.TransformFromModel;
                    coord = this.TextPosition.Coord;
                    coord.Y += this.TextPosition.Line.Height; // From the baseline to the top of the line.
                    coord = m.Inverse * coord;
                    GraphicsScene scenePres = ((IHostWindow)notesEditInteractionHandler.Window).SelectedView;
                    bool recreateCaret = !caretCreated;
                    double newPixelSize = pixelSize;
                    // The pixel size is sampled at the origin. Any change from the previous sample
                    // forces the caret to be recreated so its size matches the new zoom.
                    pixelSize = scenePres.GetPixelSize(Point3D.Origin);
                    if (pixelSize != newPixelSize)
                    {
                        recreateCaret = true;
                    }
                    height = this.TextPosition.Line.Height;
                    int prevPixelHeight = pixelHeight;
                    // The cast truncates toward zero. A line height of 2.5 at pixel size 0.1 gives
                    // 25 pixels, while 2.5 at 0.3 gives 8. A change in this value also forces
                    // recreation.
                    pixelHeight = (int)(height / pixelSize);
                    if (pixelHeight != prevPixelHeight)
                    {
                        recreateCaret = true;
                    }
                    System.Drawing.Point newCaretPos;
                    // If the system caret position cannot be read, or differs from the position
                    // this class last set, the caret is recreated instead of just moved.
                    if (!GraphicsSceneContext.GetCaretPos(out newCaretPos) ||
                        prevCaretPos != newCaretPos)
                    {
                        recreateCaret = true;
                    }
                    Point3D screenPos = coord;
                    scenePres.Project(ref screenPos);
                    screenCoord.X = (int)screenPos.X;
                    screenCoord.Y = (int)screenPos.Y;
                    // Recreation suspends the current caret and clears caretCreated, so the next
                    // block shows a new caret with fresh size and point.
                    if (caretCreated && recreateCaret && !caretSuspended)
                    {
                        caretCreated = false;
                        GraphicsSceneContext.SuspendCaret();
                    }
                    if (!caretCreated)
                    {
                        caretCreated = true;
                        System.Drawing.Point size;
                        System.Drawing.Point point;
                        GetCaretPoints(out size, out point);
                        // prevCaretPos stores exactly what is handed to the system, so the next
                        // call can tell whether the caret was moved elsewhere.
                        prevCaretPos.X = screenCoord.X - caretBitmapOffset.X;
                        prevCaretPos.Y = screenCoord.Y - caretBitmapOffset.Y;
                        GraphicsSceneContext.ShowCaret(scenePres, size, point, prevCaretPos);
                    }
                    else
                    {
                        prevCaretPos.X = screenCoord.X - caretBitmapOffset.X;
                        prevCaretPos.Y = screenCoord.Y - caretBitmapOffset.Y;
                        GraphicsSceneContext.SetCaretPos(prevCaretPos);
                    }
                    // UpdateCaret skips this block, so its selection stays as it is. With shift or
                    // a mouse button down, the selection spans from the anchor to the caret, and
                    // the scene is refreshed unless a journal is running. Otherwise any existing
                    // anchor is dropped and the text selection is cleared.
                    if (updateSelection)
                    {
                        if (CaretCreated &&
                            (notesEditInteractionHandler.ShiftPressed || notesEditInteractionHandler.MouseButton != MouseButtons.None))
                        {
                            // Selection needs to be updated on mouse move or when shift was pressed.
                            if (selectionAnchor == null && !notesEditInteractionHandler.JustCreated)
                            {
                                // The anchor is a copy, so later Increment or Decrement calls that
                                // move posInText leave the start of the selection where it was. No
                                // anchor is created while the handler reports JustCreated.
                                selectionAnchor = new TextPosition(TextPosition);
                            }
                            text.SetSelection(selectionAnchor, TextPosition);
                            if (!Session.Current.IsJournalRunning)
                            {
                                notesEditInteractionHandler.UpdateScene();
                            }
                        }
                        else
                        {
                            // If there is no selection update performed actually we need
                            // to clear the selection anchor.
                            if (selectionAnchor != null)
                            {
                                // Clear selection anchor if shift wasn't pressed and no selection is happening
                                selectionAnchor = null;
                                text.ClearSelection(notesEditInteractionHandler.Mode);
                            }
                        }
                    }
                }
                else
                {
                    // An unusable position hides the caret and resets all caret state through the
                    // setter.
                    this.CaretCreated = false;
                }
                // Move IME window to the coordinates of the caret.
                GraphicsScene editWindow = ((IHostWindow)notesEditInteractionHandler.Window).ActiveView;
                if (CaretCreated)
                {
                    // The IME composition window is pinned to the caret's screen point. The input
                    // context is released right after use, as the Win32 IMM API requires.
                    IntPtr hImc = UnsafeNativeMethods.ImmGetContext(editWindow.Handle);
                    UnsafeNativeMethods.COMPOSITIONFORM compForm = new UnsafeNativeMethods.COMPOSITIONFORM();
                    compForm.dwStyle = 0x0020; // CFS_FORCE_POSITION
                    compForm.ptCurrentPos.x = screenCoord.X;
                    compForm.ptCurrentPos.y = screenCoord.Y;
                    UnsafeNativeMethods.ImmSetCompositionWindow(hImc, ref compForm);
                    UnsafeNativeMethods.ImmReleaseContext(editWindow.Handle, hImc);
                }
                else
                {
                    // Without a caret the handler removes the IME composition window instead.
                    notesEditInteractionHandler.RemoveImeCompositionWindow(false);
                }
                // Reads the field after all branches, so an invalid position that reset the caret
                // returns false.
                return CaretCreated;
            }
        }
        #endregion
    }
}

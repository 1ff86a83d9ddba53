/*
 * Supports in-place editing of notes: caret placement, geometric tolerance editing and snapping a
 * note onto preselected geometry. The nested SelectedNote keeps a stack of nested reference runs
 * being edited and computes closed model-space rectangles around the reference runs of its note
 * text. The caret methods follow the edit mode, the mouse state and the text's update sequence
 * count to choose between placing the caret at the mouse, repositioning it after a layout change
 * or just refreshing it. Geometric tolerance edits find the single geometric tolerance reference
 * in the current text, replace one feature control frame at a time and then update the note and
 * the scene. Snapping first accepts a preselected object through SetPreselectedToSnap, then
 * TryToSnap projects its point onto the note plane and Snap drags the note there.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;
using Matrix = OblaLio.Geometry.Matrix;


namespace OblaLio.UserInterface
{
    internal partial class NotesEditInteractionHandler : AnnotationsEditInteractionHandler, IKeyboardHandler
    {
        public partial class SelectedNote
        {
            /// <summary>
            /// The note this selection wraps; every cached box and origin below is derived from its
            /// text and its TransformToModel.
            /// </summary>
            private readonly INote note;
            private double noteWidthBeforeDrag;

            private Point3D[] handlePoints;
            private Point3D[] frameBox;
            private Point3D[] rotationLine;
            private Point3D anchorPoint;

            private NotesEditInteractionHandler notesEditInteractionHandler;
            private bool needsUpdate;

            /// <summary>
            /// Nested reference runs entered for editing; the top of the stack is the innermost
            /// run, whose LocalText GetText returns.
            /// </summary>
            private Stack<IReferenceTextRun> editStack;
            private Point3D[] topEditTextFrameBox;
            private Point3D[][] frameBoxWithoutTopEditTextFrameBox;
            private bool topEditTextFrameBoxEmpty;

            private CircularTextType lastCircularTextType;
            private double lastCircularTextRadius;

            /// <summary>
            /// Model-space rectangles, five points each with the last repeating the first, for
            /// every top-level reference run of the note text.
            /// </summary>
            private List<Point3D[]> referenceRunBoxes;
            /// <summary>
            /// Pairs of a path of reference runs, from the top-level run down to the editable one,
            /// with that run's model-space rectangle.
            /// </summary>
            private List<Pair<List<IReferenceTextRun>, Point3D[]>> editableReferenceRunBoxes;
            /// <summary>
            /// Top-level reference runs that are not directly editable and whose reference is an
            /// IFieldTextReference, paired with their rectangles.
            /// </summary>
            private List<Pair<List<IReferenceTextRun>, Point3D[]>> fieldReferenceRunBoxes;

            public SelectedNote(INote note, NotesEditInteractionHandler notesEditInteractionHandler)
            {
                this.note = note;
                this.notesEditInteractionHandler = notesEditInteractionHandler;
                editStack = new Stack<IReferenceTextRun>();
                referenceRunBoxes = new List<Point3D[]>();
                editableReferenceRunBoxes = new List<Pair<List<IReferenceTextRun>, Point3D[]>>();
                fieldReferenceRunBoxes = new List<Pair<List<IReferenceTextRun>, Point3D[]>>();
                // The cached geometry is computed on first use.
                needsUpdate = true;
            }

            /// <summary>
            /// Position of the innermost edited text in note coordinates, built by adding each
            /// stacked run's offset onto the note text origin. With an empty stack it is just the
            /// note text origin.
            /// </summary>
            public Point3D TopEditTextNoteOrigin
            {
                get
                {
                    Point3D noteOrigin = note.NoteText.Origin;
                    if (EditStack.Count > 0)
                    {
                        EditStack.Peek();
                        foreach (IReferenceTextRun textRun in EditStack)
                        {
                            // Each level adds its run origin, with Y lowered by that run's line
                            // gap, plus the origin of the paragraph holding the run; the order of
                            // the stack does not matter because the offsets are only summed.
                            noteOrigin.X += textRun.Origin.X;
                            noteOrigin.Y += textRun.Origin.Y - textRun.LineGap;

                            // Also take the paragraph position into account
                            ITextParagraph parent = textRun.Parent;
                            noteOrigin.X += parent.Origin.X;
                            noteOrigin.Y += parent.Origin.Y;
                        }
                    }
                    return noteOrigin;
                }
            }
            /// <summary>
            /// Same point as TopEditTextNoteOrigin, mapped into model space with the note's
            /// transform.
            /// </summary>
            public Point3D TopEditTextWorldOrigin
            {
                get
                {
                    return note.TransformToModel * TopEditTextNoteOrigin;
                }
            }

            /// <summary>
            /// Returns the text currently being edited: the local text of the innermost stacked
            /// reference run, or the note's own text when nothing is stacked.
            /// </summary>
            public IText GetText
            {
                get
                {
                    if (EditStack.Count > 0)
                    {
                        return EditStack.Peek().LocalText;
                    }
                    else
                    {
                        return note.NoteText;
                    }
                }
            }

            public List<Point3D[]> ReferenceRunBoxes { get { return referenceRunBoxes; } }

            public List<Pair<List<IReferenceTextRun>, Point3D[]>> EditableReferenceRunBoxes { get { return editableReferenceRunBoxes; } }

            public List<Pair<List<IReferenceTextRun>, Point3D[]>> FieldReferenceRunBoxes { get { return fieldReferenceRunBoxes; } }

            /// <summary>
            /// Rebuilds all three box lists from scratch by walking the regular runs of the note
            /// text; runs that are not reference runs get no box.
            /// </summary>
            private void FillReferenceRunBoxes()
            {
                referenceRunBoxes.Clear();
                editableReferenceRunBoxes.Clear();
                fieldReferenceRunBoxes.Clear();
                IText text = note.NoteText;
                Point3D noteOrigin = text.Origin;
                Matrix noteToModel = note.TransformToModel;
                IRegularTextRun textRun = text.GetNextRegularTextRun(null);
                while (textRun != null)
                {
                    IReferenceTextRun referenceTextRun = textRun as IReferenceTextRun;
                    if (referenceTextRun != null)
                    {
                        // The run origin is relative to its paragraph, and the paragraph to the
                        // note text, so both origins are added to bring the corner into note
                        // coordinates.
                        Point3D parentOrigin = textRun.Parent.Origin;
                        Point3D origin = textRun.Origin;
                        origin.X += parentOrigin.X + noteOrigin.X;
                        origin.Y += parentOrigin.Y + noteOrigin.Y;

                        // Corners go origin, up by the height, up and across by the width, across
                        // by the width, then back to the origin, which closes the outline. For a
                        // run at (2,3) with width 10 and height 4 this gives (2,3), (2,7), (12,7),
                        // (12,3), (2,3) before the model transform.
                        Point3D[] points = new Point3D[5] { origin, origin, origin, origin, origin };
                        points[1].Y += textRun.Height;
                        points[2] = points[1];
                        points[2].X += textRun.Width;
                        points[3].X += textRun.Width;

                        for (int i = 0; i < points.Length; i++)
                        {
                            points[i] = noteToModel * points[i];
                        }
                        referenceRunBoxes.Add(points);

                        List<IReferenceTextRun> refList = new List<IReferenceTextRun>();
                        refList.Add(referenceTextRun);
                        // An editable reference is recorded as a whole; a non-editable one is
                        // opened up so that editable references nested inside it get their own
                        // boxes.
                        if (referenceTextRun.TextReference.EditTextEnabled)
                        {
                            editableReferenceRunBoxes.Add(new Pair<List<IReferenceTextRun>, Point3D[]>(refList, points));
                        }
                        else
                        {
                            // Flagnote margins stay zero when the text has no flagnote, so only
                            // the note origin, the text's left margin and its space after shift
                            // the nested text.
                            double leftMargin = 0;
                            double bottomMargin = 0;
                            if (text.Properties.Flagnote != null)
                            {
                                leftMargin = text.Properties.Flagnote.LeftMargin;
                                bottomMargin = text.Properties.Flagnote.BottomMargin;
                            }
                            Matrix textTransform = noteToModel * Matrix.CreateTranslation(leftMargin + noteOrigin.X + text.Properties.LeftMargin,
                                bottomMargin + noteOrigin.Y + text.Properties.SpaceAfter, noteOrigin.Z);
                            // The nested search runs before the field check, so a field reference
                            // can feed both the nested editable boxes and fieldReferenceRunBoxes.
                            FillEditableReferenceRunBoxes(refList, referenceTextRun, textTransform);
                            if (referenceTextRun.TextReference is IFieldTextReference)
                            {
                                fieldReferenceRunBoxes.Add(new Pair<List<IReferenceTextRun>, Point3D[]>(refList, points));
                            }
                        }
                    }
                    textRun = text.GetNextRegularTextRun(textRun);
                }
            }

            /// <summary>
            /// Recursively collects boxes for editable reference runs nested inside
            /// referenceTextRunIn. The transform passed in maps the containing text to model space;
            /// this level appends the run's own offset, with Y lowered by its line gap, before it
            /// descends.
            /// </summary>
            private void FillEditableReferenceRunBoxes(List<IReferenceTextRun> refListIn, IReferenceTextRun referenceTextRunIn, Matrix transformToModel)
            {
                // Add the transform from reference run to note text
                Point3D origin = referenceTextRunIn.Origin;
                Matrix textTransform = transformToModel * Matrix.CreateTranslation(origin.X, origin.Y - referenceTextRunIn.LineGap, origin.Z);

                IText text = referenceTextRunIn.LocalText;
                Point3D noteOrigin = text.Origin;
                IRegularTextRun textRun = text.GetNextRegularTextRun(null);
                while (textRun != null)
                {
                    IReferenceTextRun referenceTextRun = textRun as IReferenceTextRun;
                    if (referenceTextRun != null)
                    {
                        // The path is copied for each child so that sibling runs do not share or
                        // extend each other's path lists.
                        List<IReferenceTextRun> refList = new List<IReferenceTextRun>(refListIn);
                        refList.Add(referenceTextRun);

                        if (referenceTextRun.TextReference.EditTextEnabled)
                        {
                            // Editable runs with zero or negative width or height get no box and
                            // are not searched further.
                            if (textRun.Height > 0 && textRun.Width > 0)
                            {
                                // Also take the paragraph position into account
                                Point3D parentOrigin = textRun.Parent.Origin;
                                Point3D runOrigin = textRun.Origin;
                                runOrigin.X += parentOrigin.X + noteOrigin.X;
                                runOrigin.Y += parentOrigin.Y + noteOrigin.Y;

                                Point3D[] runPoints = new Point3D[5] { runOrigin, runOrigin, runOrigin, runOrigin, runOrigin };
                                runPoints[1].Y += textRun.Height;
                                runPoints[2] = runPoints[1];
                                runPoints[2].X += textRun.Width;
                                runPoints[3].X += textRun.Width;

                                for (int i = 0; i < runPoints.Length; i++)
                                {
                                    runPoints[i] = textTransform * runPoints[i];
                                }

                                editableReferenceRunBoxes.Add(new Pair<List<IReferenceTextRun>, Point3D[]>(refList, runPoints));
                            }
                        }
                        else
                        {
                            // Non-editable nested runs are searched again with the deeper
                            // transform, which lets editable runs at any depth be found.
                            FillEditableReferenceRunBoxes(refList, referenceTextRun, textTransform);
                        }
                    }
                    textRun = text.GetNextRegularTextRun(textRun);
                }
            }
        }

        /// <summary>
        /// These fields are static, so their values are shared by every handler instance rather
        /// than kept per handler.
        /// </summary>
        private static InsertFieldForm insertFieldForm = null;

        private static ImeMode lastImeMode = ImeMode.On;

        private static bool abortNotesEditToolInProgress = false;

        private static int altCode = 0;

        private static int nNumPadDowns = 0;

        public void SuspendCaret()
        {
            caret.SuspendCaret();
        }

        /// <summary>
        /// Shows the caret again only while a note is selected and the caret has a valid text
        /// position; otherwise a created caret is destroyed instead.
        /// </summary>
        public void ResumeCaret()
        {
            if (notes.Count > 0 && caret.TextPosition.IsValid)
            {
                caret.ResumeCaret();
            }
            else
            {
                if (caret.CaretCreated)
                { 
                    caret.CaretCreated = false; 
                }
            }
        }

        public void DestroyCaret()
        {
            caret.CaretCreated = false;
        }

        /// <summary>
        /// Updates the caret according to the edit mode; it does nothing without a selected note
        /// and destroys the caret when editing is off.
        /// </summary>
        private void SetCaret()
        {
            if (notes.Count == 0)
            {
                return;
            }

            if (Mode == EditMode.None)
            {
                if (caret.CaretCreated)
                {
                    caret.CaretCreated = false;
                }
                return;
            }

            // Only the Edit mode places the caret; any other mode apart from None leaves it
            // untouched.
            if (Mode != EditMode.Edit)
            {
                return;
            }

            // If a mouse button is down or the user is just starting to edit, set the caret position to the clicked location
            if (mouseButton != MouseButtons.None || settingEditStackInProgress)
            {
                // A click on text that leaves no caret, while one note is selected with a
                // non-empty edit stack, clears the stack; the coordinate is then assigned again,
                // now that GetText returns the note's top-level text.
                if (mousePositionInfo.Text)
                {
                    caret.Coord = mousePos;
                    if (!caret.CaretCreated)
                    {
                        // If the caret was not created when the user clicked in the text, it is because the user clicked in a field text.
                        // Clear the edit stack and set the caret in the clicked field location
                        if (notes.Count == 1 && FirstSelectedNote.EditStack.Count > 0)
                        {
                            FirstSelectedNote.ClearEditStack();
                            caret.Coord = mousePos;
                            enterReferenceRun = false;
                        }
                    }
                }
                else
                {
                    caret.Coord = mousePos;
                }
                return;
            }

            // Determine whether the size has changed - either by the user interactively, or by the text flowing
            IText noteText = FirstSelectedNote.GetText;
            int updateSeqCount = noteText.UpdateSeqCount;
            // A count of zero makes this call run the layout and drop the caret, so no caret is
            // placed in this call.
            if (updateSeqCount == 0)
            {
                noteText.UpdateLayout();
                caret.CaretCreated = false;
                return;
            }

            // When the layout changed, the current position is assigned back to itself so the
            // caret is placed again from that position under the new layout; otherwise the caret
            // is only refreshed.
            if (prevUpdateSeqNumber != updateSeqCount)
            {
                prevUpdateSeqNumber = updateSeqCount;
                int position = caret.Position;
                caret.Position = position;
            }
            else
            {
                caret.UpdateCaret();
            }
        }

        /// <summary>
        /// Puts the caret at the start (1) or end (-1) of the text, whichever end of the note is
        /// nearer the mouse. With the frame origin at (0,0), width 40 along DirX and the mouse at
        /// (15,0), the distances are 15 and 25, so the caret goes to position 1.
        /// </summary>
        private void SetCaretInFirstOrLastTextPosition()
        {
            if (notes.Count == 1)
            {
                INote note = FirstSelectedNote.Note;
                Point3D middle = note.Frame.Origin;
                Point3D right = middle + note.Width * note.Frame.DirX;
                double distanceToMiddle = (middle - mousePos).Magnitude;
                double distanceToRight = (right - mousePos).Magnitude;
                const int firstPosition = 1;
                const int lastPosition = -1;
                int caretPosition = (distanceToMiddle < distanceToRight) ? firstPosition : lastPosition;
                mouseButton = MouseButtons.None; // This is to make the caret move to the caretPosition during the dirty count increase
                caret.Position = caretPosition;
            }
        }

        /// <summary>
        /// A guard against re-entry: a call made while a selection change is already running is
        /// ignored, and the flag is reset in finally even when ClearSelection throws.
        /// </summary>
        private void CurrentContextClearSelection()
        {
            if (selectionChangingInProgress)
            {
                return;
            }

            try
            {
                selectionChangingInProgress = true;
                CurrentContext.ClearSelection();
            }
            finally
            {
                selectionChangingInProgress = false;
            }
        }

        internal ICollection<IEvaluation> CurrentContextSelection
        {
            get
            {
                return CurrentContext.Selection;
            }
            // Uses the same re-entry guard as CurrentContextClearSelection; reading the selection
            // is not guarded.
            set
            {
                if (selectionChangingInProgress)
                {
                    return;
                }

                try
                {
                    selectionChangingInProgress = true;
                    CurrentContext.Selection = value;
                }
                finally
                {
                    selectionChangingInProgress = false;
                }
            }
        }

        /// <summary>
        /// Executes EditGeometricToleranceCommand on the first selected note. A negative
        /// compartment always executes it and forgets the last compartment and frame; otherwise it
        /// runs only when the pair differs from the previous one, so repeated edits of one
        /// compartment execute it once.
        /// </summary>
        private void BackupGeometricTolerance(int compartment, int frameIndex)
        {
            if (compartment < 0)
            {
                prevCompartment = -1;
                prevFrameIndex = -1;
                Commands.EditGeometricToleranceCommand.Execute(FirstSelectedNote.Note);
            }
            else
            {
                if (compartment != prevCompartment || frameIndex != prevFrameIndex)
                {
                    prevCompartment = compartment;
                    prevFrameIndex = frameIndex;
                    Commands.EditGeometricToleranceCommand.Execute(FirstSelectedNote.Note);
                }
            }
        }

        /// <summary>
        /// A property with side effects: it resets gtolTextReference, searches the edited text of
        /// the one selected note for geometric tolerance references and stores the match. It
        /// returns true only when exactly one is found.
        /// </summary>
        public bool GetGeometricToleranceTextReference
        {
            get
            {
                gtolTextReference = null;
                if (SelectedNotes.Length == 1)
                {
                    IText text = FirstSelectedNote.GetText;
                    if (text != null)
                    {
                        IRegularTextRun firstRun, lastRun;
                        int caretLocation, selectionLength;
                        // In Edit mode only the selected runs are searched; without a selection
                        // the search starts at the first run and ends at the lastRun that
                        // GetSelection reported, or at the end of the text. Other modes search the
                        // whole text.
                        if (Mode == EditMode.Edit)
                        {
                            if (!text.GetSelection(out firstRun, out caretLocation, out lastRun, out selectionLength))
                            {
                                firstRun = text.GetNextRegularTextRun(null);
                            }
                        }
                        else
                        {
                            firstRun = text.GetNextRegularTextRun(null);
                            lastRun = null;
                        }

                        IRegularTextRun currentRun = firstRun;
                        while (currentRun != null)
                        {
                            IReferenceTextRun referenceRun = currentRun as IReferenceTextRun;
                            if (referenceRun != null)
                            {
                                ITextReference textReference = referenceRun.TextReference;
                                if (textReference is GeometricToleranceTextReference)
                                {
                                    if (gtolTextReference != null)
                                    {
                                        // If the selection contains more than one geometric tolerance text reference, give up
                                        gtolTextReference = null;
                                        return false;
                                    }
                                    gtolTextReference = textReference as GeometricToleranceTextReference;
                                }
                            }
                            // The run lastRun itself is still checked before the loop stops.
                            if (currentRun == lastRun)
                            {
                                break;
                            }
                            currentRun = text.GetNextRegularTextRun(currentRun);
                        }
                    }
                }
                return gtolTextReference != null;
            }
        }

        /// <summary>
        /// Uses the stored reference when present, otherwise searches again; returns null when no
        /// single geometric tolerance reference is found or when the referenced object is not an
        /// IGeometricTolerancePresentation.
        /// </summary>
        public IGeometricTolerancePresentation GeometricTolerancePresentation
        {
            get
            {
                if (gtolTextReference == null && !GetGeometricToleranceTextReference)
                {
                    return null;
                }
                return (gtolTextReference as TextReference).Reference as IGeometricTolerancePresentation;
            }
        }

        /// <summary>
        /// Sends an edited compartment to its handler: 0 symbol, 1 and 2 the two tolerances, 3 to 5
        /// the primary, secondary and tertiary datums. Any other compartment number is ignored.
        /// </summary>
        public void GeometricToleranceFeatureControlFrameChanged(int frameIndex, int compartment, string text)
        {
            IGeometricTolerancePresentation p = GeometricTolerancePresentation;
            switch (compartment)
            {
                case 0:
                    GeometricToleranceSymbolChanged(frameIndex, text);
                    break;
                case 1:
                    GeometricToleranceTolerance1TextChanged(frameIndex, text);
                    break;
                case 2:
                    GeometricToleranceTolerance2TextChanged(frameIndex, text);
                    break;
                case 3:
                    GeometricTolerancePrimaryDatumTextChanged(frameIndex, text);
                    break;
                case 4:
                    GeometricToleranceSecondaryDatumTextChanged(frameIndex, text);
                    break;
                case 5:
                    GeometricToleranceTertiaryDatumTextChanged(frameIndex, text);
                    break;
            }
        }

        /// <summary>
        /// Each compartment handler follows the same pattern: it acts only when the frame exists
        /// and the text differs, runs BackupGeometricTolerance, builds a new FeatureControlFrame
        /// that copies every other field from oldFcf, stores it at frameIndex, then updates the
        /// note and the scene.
        /// </summary>
        private void GeometricToleranceTolerance1TextChanged(int frameIndex, string text)
        {
            IGeometricTolerancePresentation gtolPresentation = GeometricTolerancePresentation;
            if (gtolPresentation.Count > frameIndex)
            {
                FeatureControlFrame oldFcf = gtolPresentation[frameIndex];
                if (oldFcf.Tolerances[0] != text)
                {
                    // The value passed to BackupGeometricTolerance is one less than the
                    // compartment number dispatched above; the symbol handler uses -1 instead.
                    BackupGeometricTolerance(0, frameIndex);
                    FeatureControlFrame newFcf =
                        new FeatureControlFrame(oldFcf.Symbol, text, oldFcf.Tolerances[1],
                        oldFcf.Datums[0], oldFcf.Datums[1], oldFcf.Datums[2]);
                    gtolPresentation[frameIndex] = newFcf;
                    FirstSelectedNote.Note.Update();
                    UpdateScene();
                }
            }
        }

        private void GeometricToleranceTolerance2TextChanged(int frameIndex, string text)
        {
            IGeometricTolerancePresentation gtolPresentation = GeometricTolerancePresentation;
            if (gtolPresentation.Count > frameIndex)
            {
                FeatureControlFrame oldFcf = gtolPresentation[frameIndex];
                if (oldFcf.Tolerances[1] != text)
                {
                    BackupGeometricTolerance(1, frameIndex);
                    FeatureControlFrame newFcf =
                        new FeatureControlFrame(oldFcf.Symbol, oldFcf.Tolerances[0], text,
                        oldFcf.Datums[0], oldFcf.Datums[1], oldFcf.Datums[2]);
                    gtolPresentation[frameIndex] = newFcf;
                    FirstSelectedNote.Note.Update();
                    UpdateScene();
                }
            }
        }

        private void GeometricTolerancePrimaryDatumTextChanged(int frameIndex, string text)
        {
            IGeometricTolerancePresentation gtolPresentation = GeometricTolerancePresentation;
            if (gtolPresentation.Count > frameIndex)
            {
                FeatureControlFrame oldFcf = gtolPresentation[frameIndex];
                if (oldFcf.Datums[0] != text)
                {
                    BackupGeometricTolerance(2, frameIndex);
                    FeatureControlFrame newFcf =
                        new FeatureControlFrame(oldFcf.Symbol, oldFcf.Tolerances[0], oldFcf.Tolerances[1],
                        text, oldFcf.Datums[1], oldFcf.Datums[2]);
                    gtolPresentation[frameIndex] = newFcf;
                    FirstSelectedNote.Note.Update();
                    UpdateScene();
                }
            }
        }

        private void GeometricToleranceSecondaryDatumTextChanged(int frameIndex, string text)
        {
            IGeometricTolerancePresentation gtolPresentation = GeometricTolerancePresentation;
            if (gtolPresentation.Count > frameIndex)
            {
                FeatureControlFrame oldFcf = gtolPresentation[frameIndex];
                if (oldFcf.Datums[1] != text)
                {
                    BackupGeometricTolerance(3, frameIndex);
                    FeatureControlFrame newFcf =
                        new FeatureControlFrame(oldFcf.Symbol, oldFcf.Tolerances[0], oldFcf.Tolerances[1],
                        oldFcf.Datums[0], text, oldFcf.Datums[2]);
                    gtolPresentation[frameIndex] = newFcf;
                    FirstSelectedNote.Note.Update();
                    UpdateScene();
                }
            }
        }

        private void GeometricToleranceTertiaryDatumTextChanged(int frameIndex, string text)
        {
            IGeometricTolerancePresentation gtolPresentation = GeometricTolerancePresentation;
            if (gtolPresentation.Count > frameIndex)
            {
                FeatureControlFrame oldFcf = gtolPresentation[frameIndex];
                if (oldFcf.Datums[2] != text)
                {
                    BackupGeometricTolerance(4, frameIndex);
                    FeatureControlFrame newFcf =
                        new FeatureControlFrame(oldFcf.Symbol, oldFcf.Tolerances[0], oldFcf.Tolerances[1],
                        oldFcf.Datums[0], oldFcf.Datums[1], text);
                    gtolPresentation[frameIndex] = newFcf;
                    FirstSelectedNote.Note.Update();
                    UpdateScene();
                }
            }
        }

        /// <summary>
        /// The symbol text is first turned into a GDT symbol code, with unrecognised text treated
        /// as None, and then into a geometric characteristic symbol when one exists for that code.
        /// </summary>
        private void GeometricToleranceSymbolChanged(int frameIndex, string text)
        {
            GDTSymbolUnicode gdtSymbolUnicode;
            if (!GDTSymbolUnicodeHelper.GetGDTSymbolUnicode(text, out gdtSymbolUnicode))
            {
                gdtSymbolUnicode = GDTSymbolUnicode.None;
            }
            GeometricCharacteristicSymbol symbol; ;
            if (GDTSymbolUnicodeHelper.TryGetGeometricCharacteristicSymbol(gdtSymbolUnicode, out symbol))
            {
                IGeometricTolerancePresentation gtolPresentation = GeometricTolerancePresentation;
                if (gtolPresentation.Count > frameIndex)
                {
                    FeatureControlFrame oldFcf = gtolPresentation[frameIndex];
                    if (oldFcf.Symbol != symbol)
                    {
                        // Symbol changes pass -1, so EditGeometricToleranceCommand runs on every
                        // symbol change and the next compartment edit runs it again.
                        BackupGeometricTolerance(-1, 0);
                        FeatureControlFrame newFcf =
                            new FeatureControlFrame(symbol, oldFcf.Tolerances[0], oldFcf.Tolerances[1],
                            oldFcf.Datums[0], oldFcf.Datums[1], oldFcf.Datums[2]);
                        gtolPresentation[frameIndex] = newFcf;
                        FirstSelectedNote.Note.Update();
                        UpdateScene();
                    }
                }
                else
                {
                    // A frameIndex beyond the existing frames adds a new frame with empty
                    // tolerances and datums at the end of the list, whatever the value of
                    // frameIndex.
                    BackupGeometricTolerance(-1, 0);
                    FeatureControlFrame newFcf =
                        new FeatureControlFrame(symbol, string.Empty, string.Empty,
                        string.Empty, string.Empty, string.Empty);
                    gtolPresentation.Add(newFcf);
                    FirstSelectedNote.Note.Update();
                    UpdateScene();
                }
            }
            else if (frameIndex > 0 && gdtSymbolUnicode == GDTSymbolUnicode.None)
            { // delete the compartment if the symbol has been changed to none
                IGeometricTolerancePresentation gtolPresentation = GeometricTolerancePresentation;
                if (gtolPresentation.Count > frameIndex)
                {
                    BackupGeometricTolerance(-1, 0);
                    gtolPresentation.RemoveAt(frameIndex);
                    FirstSelectedNote.Note.Update();
                    UpdateScene();
                }
            }
        }

        /// <summary>
        /// Sets the composite flag unconditionally, even when it already has that value, after
        /// running EditGeometricToleranceCommand.
        /// </summary>
        public void GeometricToleranceCompositeFrameChanged(bool compositeFrame)
        {
            BackupGeometricTolerance(-1, 0);
            GeometricTolerancePresentation.CompositeFrame = compositeFrame;
            FirstSelectedNote.Note.Update();
            UpdateScene();
        }

        public void FinishGeometricToleranceEditing()
        {
            RemoveAllSelectedNotes();
        }

        /// <summary>
        /// After a field insertion, a caret that is missing is recreated and placed just after the
        /// field, e.g. a field inserted at text position 7 leaves the caret at 8.
        /// </summary>
        public void FinishInsertField()
        {
            if (notes.Count == 0 || FirstSelectedNote.Note == null)
            {
                return;
            }
            if (!caret.CaretCreated)
            {
                SetCaret();
                caret.Position = InsertFieldForm.TextPosition + 1; // +1 to get behind the inserted field
            }
        }

        /// <summary>
        /// Stores a preselected object as the snap target when exactly one note is selected. A null
        /// object or any other note count clears the target; an unsupported type returns false and
        /// leaves the previous target as it is.
        /// </summary>
        internal bool SetPreselectedToSnap(IEvaluation preselected)
        {
            if (preselected == null ||
                notes.Count != 1)
            {
                preselectedToSnap = null;
                return false;
            }

            if (preselected is IDatumAxis ||
                preselected is IEdgePoint ||
                preselected is ICurvePoint ||
                preselected is IDatumAxis ||
                preselected is IDatumLine)
            {
                preselectedToSnap = preselected;
                return true;
            }

            // A sketch curve is accepted only when it is closed, i.e. its trimmed curve starts and
            // ends at the same point.
            var el = preselected as ISketchCurve;
            if (el != null && el.TrimmedCurve.StartPoint == el.TrimmedCurve.EndPoint)
            { // some arrowheads used are arcs with start point = end point
                preselectedToSnap = preselected;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Turns the stored snap target into a point on the note plane and snaps to it, testing the
        /// types in a fixed order. An axis or line that yields no intersection with the plane falls
        /// through to the later checks, and false means nothing was snapped.
        /// </summary>
        private bool TryToSnap()
        {
            IPlane plane = NotePlane;

            var axis = preselectedToSnap as IEdgePoint;
            if (axis != null)
            {
                var point = axis.GetGeometry<IPointCurve>().Origin;
                var projected = plane.ProjectPoint(point).Point;
                Snap(projected);
                return true;
            }

            var point0 = preselectedToSnap as ICurvePoint;
            if (point0 != null)
            {
                var point = point0.Point;
                var projected = plane.ProjectPoint(point).Point;
                Snap(projected);
                return true;
            }

            var datum = preselectedToSnap as IDatumAxis;
            if (datum != null)
            {
                var intersection = Plane.IntersectPlaneAndLine(plane, datum.GetGeometry<ILine>());
                if (intersection != null)
                {
                    var point = intersection.Point;
                    var projected = plane.ProjectPoint(point).Point;
                    Snap(projected);
                    return true;
                }
            }

            // Any sketch curve is snapped by its start point, which for the closed curves accepted
            // by SetPreselectedToSnap is also its end point.
            var edge = preselectedToSnap as ISketchCurve;
            if (edge != null)
            {
                var point = edge.TrimmedCurve.StartPoint;
                var projected = plane.ProjectPoint(point).Point;
                Snap(projected);
                return true;
            }

            var rect = preselectedToSnap as IDatumLine;
            if (rect != null)
            {
                var intersection = Plane.IntersectPlaneAndLine(plane, rect.Line);
                if (intersection != null)
                {
                    var point = intersection.Point;
                    var projected = plane.ProjectPoint(point).Point;
                    Snap(projected);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Moves the note so that its anchor lands on snapPoint: the circular text centre mapped to
        /// model space when circular text is used, otherwise the frame origin.
        /// </summary>
        private void Snap(Point3D snapPoint)
        {
            Vector v;
            
            var t = FirstSelectedNote.Note.NoteText.Properties.CircularTextProperties;
            if (t.Type != CircularTextType.None)
            {
                v = snapPoint - FirstSelectedNote.Note.TransformToModel * t.Center;
            }
            else
            {
                v = snapPoint - FirstSelectedNote.Note.Frame.Origin;
            }

            // A temporary AnnotationDragger applies the move, the session completes the command,
            // and the dragger is cleared again afterwards.
            dragger.Dragger = new AnnotationDragger(Window, INotesArray, null, null);
            dragger.Drag(v);
            Window.Session.CompleteCommand(false, false);
            dragger.Dragger = null;

            // The target is cleared so each preselection snaps once, and skipNextMouseUp is raised
            // for the mouse-up that follows the snap.
            preselectedToSnap = null;
            skipNextMouseUp = true;
        }
    }
}

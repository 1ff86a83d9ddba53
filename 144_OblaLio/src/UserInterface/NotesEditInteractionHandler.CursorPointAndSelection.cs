/*
 * Maps cursor rays to points on note planes, keeps the note-editing state in step with selection
 * changes, and turns embedded dimension references inside note text into ordinary editable text.
 * Each ray helper picks a plane, from a selected note, the preselected note or the shared note
 * plane, and intersects the ray with it, and the two note-based ones also refresh the
 * mousePosInActivePlane field. Detaching runs in two stages: SelectedDimensionReferenceTextRuns
 * collects the dimension-like reference runs grouped per note, and
 * DetachSelectedDimensionReferenceTextRunsFromDimensions finds each run's text position and hands
 * it to one of the TryConvert helpers before deleting the reference. SelectAllNotes hands the work
 * to a table edit tool when one is second on the tool stack, and otherwise widens the selection
 * through SelectAllHelper.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using Point = System.Drawing.Point;

namespace OblaLio.UserInterface
{
    internal partial class NotesEditInteractionHandler : AnnotationsEditInteractionHandler, IKeyboardHandler
    {
        #region Members
        /// <summary>
        /// Plane used for placing notes: an annotation plane from DynamicDatumTool takes priority,
        /// then the active NotesEditTool's preview plane, and the XY plane is used only when
        /// neither is available.
        /// </summary>
        IPlane NotePlane
        {
            get
            {
                var result = Plane.PlaneXY;
                var annotationPlane = DynamicDatumTool.GetAnnotationPlane(Window);
                if (annotationPlane != null)
                    result = annotationPlane;
                else
                {
                    if (Window.ActiveTool is NotesEditTool notesEditTool && notesEditTool.PreviewPlane != null)
                        result = notesEditTool.PreviewPlane;
                }

                return result;
            }
        }

        /// <summary>
        /// Intersects the ray with the plane NotePlane resolves on this call; the result of the
        /// intersection is returned as is.
        /// </summary>
        bool TryGetPointFromCursor(ILine ray, out Point3D point)
        {
            return NotePlane.TryGetPointInPlane(ray, out point);
        }

        /// <summary>
        /// Uses the plane through the origin of the first selected note that is not deleted, with
        /// that note's model Z direction as its normal. If every selected note is deleted or none
        /// is selected, the shared NotePlane is used instead.
        /// </summary>
        bool TryGetPointFromCursorUsingSelectedNotes(ILine ray, out Point3D point)
        {
            IPlane plane = null;
            point = Point3D.Origin;
            foreach (var note in SelectedNotes)
            {
                if (((IDeleteStateProvider)note).IsDeleted)
                    continue;
                // Only the first live note counts; the loop stops here, so later selected notes
                // never affect the plane.
                plane = new Plane(note.Frame.Origin, note.TransformToModel.DirZ);
                break;
            }
            plane = plane ?? NotePlane;
            // Side effect: refreshes mousePosInActivePlane with the hit on the shared note plane,
            // even though the returned point lies on the note's own plane.
            TryGetPointFromCursor(ray, out mousePosInActivePlane);
            return plane.TryGetPointInPlane(ray, out point);
        }
        /// <summary>
        /// Same idea as the selected-note variant, but the plane comes from the preselected note;
        /// when the preselection is not a note, it returns false, leaves point at the origin and
        /// does not touch mousePosInActivePlane.
        /// </summary>
        bool TryGetPointFromCursorUsingPreselectedNote(ILine ray, out Point3D point)
        {
            point = Point3D.Origin;
            INote preselectedNote = CurrentContext.Preselection as INote;
            if (preselectedNote != null)
            {
                var plane = new Plane(preselectedNote.Frame.Origin, preselectedNote.TransformToModel.DirZ);
                TryGetPointFromCursor(ray, out mousePosInActivePlane);
                return plane.TryGetPointInPlane(ray, out point);
            }
            return false;
        }

        /// <summary>
        /// Looks only at the second entry of the active window's tool stack, so a stack with fewer
        /// than two tools, or a different tool in that slot, gives false and a null tool.
        /// </summary>
        internal static bool TryGetTableEditTool(out TableEditTool tableEditTool)
        {
            tableEditTool = null;
            var tools = InteractionWindow.ActiveWindow.ToolStack;
            if (tools.Count > 1)
            {
                tableEditTool = tools[1] as TableEditTool;
            }
            return tableEditTool != null;
        }
        /// <summary>
        /// Same second-entry check as TryGetTableEditTool, but for a welding symbol tool.
        /// </summary>
        internal static bool TryGetWeldingSymbolTool(out WeldingSymbolTool weldingSymbolTool)
        {
            weldingSymbolTool = null;
            var tools = InteractionWindow.ActiveWindow.ToolStack;
            if (tools.Count > 1)
            {
                weldingSymbolTool = tools[1] as WeldingSymbolTool;
            }
            return weldingSymbolTool != null;
        }

        /// <summary>
        /// Keeps the edited note list in step with a changed selection. SyncSelection records
        /// whether the selection count matches the number of edited notes. When one note is edited
        /// and one item is selected, the method resolves the selected note from the item or its
        /// parent and swaps it in. Returns true for the cases handled here; every other path sets
        /// keepSelection and returns false.
        /// </summary>
        internal bool SelectionChanged(Object sender, SelectionEventArgs e)
        {
            if (CurrentContext.Selection.Count != SelectedNotes.Length)
                SyncSelection = false;
            else
                SyncSelection = true;
            if (SelectedNotes.Length == 1)
            {
                if (CurrentContext.Selection.Count == 1)
                {
                    IEvaluation eval = CurrentContext.Selection.GetFirstMember();
                    // A selected member that is no longer alive ends handling with true and
                    // changes nothing.
                    if (!eval.IsAlive())
                        return true;
                    INote note = eval as INote;
                    // A selected sub-item, such as a piece of note text, is traced to its owning
                    // note through its parent.
                    if (note == null)
                        note = eval.Parent as INote;
                    if (note != null && !note.IsDeleted)
                    {
                        if (notes[0].Note != note)
                        {
                            // Before leaving an ISSNote, its text selection is cleared and any
                            // text the user typed in Edit mode is written to the dimension's
                            // UserString. That write happens before AcceptingUserString is
                            // switched off and the text is re-attached to its reference.
                            if (notes[0].Note is ISSNote)
                            {
                                notes[0].Note.NoteText.ClearSelection();
                                IDimension dim = notes[0].Dimension;
                                IText text = notes[0].Note.NoteText;
                                if (userEnteredText && Mode == EditMode.Edit)
                                {
                                    dim.UserString = text.SimpleString;
                                    userEnteredText = false;
                                }
                                dim.AcceptingUserString = false;
                                text.TryReAttachToReference();
                            }
                            // The new note is updated before it is wrapped in SelectedNote, and
                            // the old caret is destroyed because it belonged to the previous
                            // note's text.
                            note.Update();
                            notes[0] = new SelectedNote(note, this);
                            DestroyCaret();
                        }
                        return true;
                    }
                }
            }
            else if (SelectedNotes.Length == 0)
            {
                return true;
            }
            keepSelection = true;
            return false;
        }

        /// <summary>
        /// Selects all content only when at least one note is being edited; it reports true either
        /// way.
        /// </summary>
        public bool ProcessLeftButtonDoubleClick()
        {
            if (notes.Count > 0)
            {
                SelectAll();
            }
            return true;
        }

        /// <summary>
        /// Builds a fresh list of reference runs that stand for dimensions, grouped by note in the
        /// order found. A new group starts only when the note differs from the last group's note.
        /// Revise mode scans every run of every note; Edit mode looks only at the first selected
        /// note, within its text selection or at the caret. An empty list comes back in any other
        /// mode or when nothing qualifies.
        /// </summary>
        internal List<Pair<INote, List<IReferenceTextRun>>> SelectedDimensionReferenceTextRuns
        {
            get
            {
                var result = new List<Pair<INote, List<IReferenceTextRun>>>();
                var embeddedDimensions = new List<Pair<INote, List<IReferenceTextRun>>>();
                if (Mode == EditMode.Revise)
                {
                    // In Revise mode every paragraph and run of every note counts; the edit
                    // selection and caret are ignored.
                    foreach (var note in INotesArray)
                    {
                        foreach (var para in note.NoteText.Paragraphs)
                        {
                            foreach (var item in para.Runs)
                            {
                                if (item is IReferenceTextRun refRun)
                                {
                                    if (result.Count == 0)
                                    {
                                        var list = new List<IReferenceTextRun>();
                                        list.Add(refRun);
                                        result.Add(new Pair<INote, List<IReferenceTextRun>>(note, list));
                                    }
                                    else if (result[result.Count - 1].First == note)
                                    {
                                        result[result.Count - 1].Second.Add(refRun);
                                    }
                                    else
                                    {
                                        var list = new List<IReferenceTextRun>();
                                        list.Add(refRun);
                                        result.Add(new Pair<INote, List<IReferenceTextRun>>(note, list));
                                    }
                                }
                            }
                        }
                    }
                }
                else if (Mode == EditMode.Edit)
                {
                    // Edit mode looks only at the first selected note, so at most one group is
                    // ever produced on this path.
                    if (Notes.Count > 0)
                    {
                        INote note = FirstSelectedNote.Note;
                        IText text = FirstSelectedNote.GetText;
                        IRegularTextRun from;
                        int posFrom;
                        IRegularTextRun to;
                        int posTo;
                        // With a text selection, runs are walked from the start run to the end run
                        // inclusive; the walk also ends if the next run is null before the end run
                        // is reached.
                        if (text.GetSelection(out from, out posFrom, out to, out posTo))
                        {
                            IRegularTextRun run = from;
                            while (run != null)
                            {
                                IReferenceTextRun refRun = run as IReferenceTextRun;
                                if (refRun != null)
                                {
                                    if (result.Count == 0)
                                    {
                                        var list = new List<IReferenceTextRun>();
                                        list.Add(refRun);
                                        result.Add(new Pair<INote, List<IReferenceTextRun>>(note, list));
                                    }
                                    else if (result[0].First == note)
                                    {
                                        result[0].Second.Add(refRun);
                                    }
                                }
                                if (run == to)
                                    break;
                                run = text.GetNextRegularTextRun(run);
                            }
                        }
                        else if (caret.CaretCreated)
                        {
                            IRegularTextRun run;
                            int posInRun;
                            caret.TextPosition.GetRunInfo(out run, out posInRun);
                            if (run != null)
                            {
                                IReferenceTextRun refRun = run as IReferenceTextRun;
                                if (refRun != null)
                                {
                                    if (result.Count == 0)
                                    {
                                        var list = new List<IReferenceTextRun>();
                                        list.Add(refRun);
                                        result.Add(new Pair<INote, List<IReferenceTextRun>>(note, list));
                                    }
                                    else if (result[0].First == note)
                                    {
                                        result[0].Second.Add(refRun);
                                    }
                                }
                            }
                        }
                    }
                }
                // Second pass: a collected run is kept only if its local text holds a hole callout
                // value, or a value run backed by a DimensionTextReference, or the run itself is a
                // number-of-places pattern count. Kept runs are regrouped by note in the same way
                // as the first pass.
                foreach (var item in result)
                {
                    foreach (var refRun in item.Second)
                    {
                        IText localText = refRun.LocalText;
                        IReferenceTextRun simpleValue = localText.TryGetReferenceTextRunByTag(DimensionTextReferenceBase.ValueTag, true);
                        if (localText.TryGetReferenceTextRunByTag(EmbeddedDimensionTextReference.HoleCalloutValueTag, true) != null
                            || (simpleValue != null && simpleValue.TextReference is DimensionTextReference)
                            || refRun.TextReference.Tag == PatternCountTextReference.NumberOfPlacesTag)
                        {
                            if (embeddedDimensions.Count == 0)
                            {
                                var list = new List<IReferenceTextRun>();
                                list.Add(refRun);
                                embeddedDimensions.Add(new Pair<INote, List<IReferenceTextRun>>(item.First, list));
                            }
                            else if (embeddedDimensions[embeddedDimensions.Count - 1].First == item.First)
                            {
                                embeddedDimensions[embeddedDimensions.Count - 1].Second.Add(refRun);
                            }
                            else
                            {
                                var list = new List<IReferenceTextRun>();
                                list.Add(refRun);
                                embeddedDimensions.Add(new Pair<INote, List<IReferenceTextRun>>(item.First, list));
                            }
                        }
                    }
                }
                return embeddedDimensions;
            }
        }

        /// <summary>
        /// Replaces each selected dimension reference with plain text. The list is computed once up
        /// front and its notes go through EditNoteCommand before any text changes. For each run the
        /// note text is scanned from its first position to find the run, so positions already
        /// shifted by earlier replacements are looked up again.
        /// </summary>
        internal void DetachSelectedDimensionReferenceTextRunsFromDimensions()
        {
            List<Pair<INote, List<IReferenceTextRun>>> refRunList = SelectedDimensionReferenceTextRuns;
            List<INote> notes = new List<INote>();
            foreach (var item in refRunList)
                notes.Add(item.First);
            EditNoteCommand.Execute(notes);
            foreach (var item in refRunList)
            {
                foreach (var refRun in item.Second)
                {
                    IText text = item.First.NoteText;
                    text.ClearSelection(Mode);
                    int lastPos = -1;
                    int pos = 0;
                    // Walks the text one position at a time; the loop ends when Increment no
                    // longer moves the position, which means the end of the text, or when the
                    // reference run is found.
                    var textPos = new TextPosition(text, 0, 0, 1);
                    pos = textPos.Position;
                    bool found = false;
                    while (pos != lastPos)
                    {
                        lastPos = pos;
                        IRegularTextRun run;
                        int posInRun;
                        textPos.GetRunInfo(out run, out posInRun);
                        if (run == refRun)
                        {
                            found = true;
                            // Worked example: if the run is met at position 5 with offset 1 in the
                            // run, lastPos ends as 6; with offset 2 it is decremented first and
                            // ends as 5. Either way the replacement text goes right after the
                            // reference, which is then the single position just before lastPos.
                            if (posInRun == 2)
                                lastPos--;
                            break;
                        }
                        textPos.Increment();
                        pos = textPos.Position;
                    }
                    lastPos++; // refRun begins with the next position
                    // Choice order: hole callout first, then simple value, then dual value, then
                    // number of places. When none match, no text is inserted but the reference is
                    // still deleted below.
                    if (found)
                    {
                        IText refRunText = refRun.LocalText;
                        IReferenceTextRun simpleValue = refRunText.TryGetReferenceTextRunByTag(EmbeddedDimensionTextReference.SimpleValueTag, true);
                        IReferenceTextRun dualValue = refRunText.TryGetReferenceTextRunByTag(EmbeddedDimensionTextReference.DualValueBelowGroupTag, true);
                        IReferenceTextRun holeCalloutValue = refRunText.TryGetReferenceTextRunByTag(EmbeddedDimensionTextReference.HoleCalloutGroupTag, true);
                        if (holeCalloutValue != null)
                            TryConvertHoleCalloutValueGroup(refRun, holeCalloutValue, text, lastPos);
                        else if (simpleValue != null)
                            TryConvertSimpleValueGroup(refRun, simpleValue, text, lastPos);
                        else if (dualValue != null)
                            TryConvertDualValueGroup(refRun, dualValue, text, lastPos);
                        else if (refRun.TextReference.Tag == PatternCountTextReference.NumberOfPlacesTag)
                            text.InsertText(lastPos, refRun.LocalTextString);
                        
                        // Delete the dimension at the position
                        text.SetSelection(lastPos - 1, lastPos);
                        // The reference occupies the one position before the inserted text, so
                        // deleting (lastPos - 1, lastPos) removes only the reference and leaves
                        // the new plain text in place.
                        text.DeleteSelected(Mode);
                    }
                }
            }
        }

        /// <summary>
        /// Hole callouts are not split into parts; the reference's whole displayed string is
        /// inserted at the reference position.
        /// </summary>
        static void TryConvertHoleCalloutValueGroup(IReferenceTextRun referenceTextRun, IReferenceTextRun simpleValuegroup, IText text, int refRunPos)
        {
            IText localText = simpleValuegroup.LocalText;
            string referenceString = referenceTextRun.LocalTextString;
            text.InsertText(refRunPos, referenceString);
        }

        /// <summary>
        /// Rebuilds a simple dimension value as plain text. All four tagged parts must exist, or
        /// the whole displayed string is inserted instead. Every insert goes to the same position,
        /// so each new piece lands in front of the earlier ones. Inserting suffix, then tolerance,
        /// then prefix plus value therefore reads "prefix value tolerance suffix".
        /// </summary>
        static void TryConvertSimpleValueGroup(IReferenceTextRun referenceTextRun, IReferenceTextRun simpleValuegroup, IText text, int refRunPos)
        {
            IText localText = simpleValuegroup.LocalText;
            IReferenceTextRun prefix = localText.TryGetReferenceTextRunByTag(DimensionTextReferenceBase.PrefixTag, true);
            IReferenceTextRun value = localText.TryGetReferenceTextRunByTag(DimensionTextReferenceBase.ValueTag, true);
            IReferenceTextRun tolerance = localText.TryGetReferenceTextRunByTag(DimensionTextReferenceBase.ToleranceTag, true);
            IReferenceTextRun suffix = localText.TryGetReferenceTextRunByTag(DimensionTextReferenceBase.SuffixTag, true);
            if (prefix == null || value == null || tolerance == null || suffix == null)
            {
                var referenceString = referenceTextRun.LocalTextString;
                text.InsertText(refRunPos, referenceString);
                return;
            }
            var s = suffix.LocalTextString;
            text.InsertText(refRunPos, s);
            // Tolerance shapes: with no "+" run the tolerance string is inserted as shown. With
            // "+" but no "-", the "+" text is inserted, preceded by the plus-minus symbol when the
            // tolerance has one. With both, they go into an embedded reference as two stacked
            // lines.
            if (tolerance.LocalTextString.Length > 0)
            {
                IText toleranceText = tolerance.LocalText;
                IReferenceTextRun tolerancePlus = toleranceText.TryGetReferenceTextRunByTag("+", false);
                IReferenceTextRun toleranceMinus = toleranceText.TryGetReferenceTextRunByTag("-", false);
                if (tolerancePlus == null)
                {
                    var toleranceString = tolerance.LocalTextString;
                    text.InsertText(refRunPos, toleranceString);
                }
                else if (toleranceMinus == null)
                {
                    IReferenceTextRun plusMinus = toleranceText.TryGetReferenceTextRunByTag(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.PLUS_MINUS), false);
                    string plusString = (string.Empty);

                    if (plusMinus != null)
                    {
                        plusString = GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.PLUS_MINUS);
                    }
                    plusString = plusString + tolerancePlus.LocalTextString;
                    text.InsertText(refRunPos, plusString);
                }
                else
                {
                    var embeddedReference = new EditableEmbeddedTextReference();
                    var reference = text.InsertReference(refRunPos, embeddedReference);
                    string stackedString = tolerancePlus.LocalTextString + "\n" + toleranceMinus.LocalTextString;
                    reference.LocalText.InsertText(1, stackedString);
                    reference.VerticalOffset = -0.25;
                    reference.HorizontalOffset = 0.05;
                }
            }
            // A frame colour is looked for only when the group's first run is itself a reference.
            // That run's own text properties win; the group text's properties are used only when
            // the run has no border colour.
            Color? valueFrameColor = null;

            IReferenceTextRun firstRunInUpdatedText = localText.Paragraphs[0].Runs[0] as IReferenceTextRun;
            if (firstRunInUpdatedText != null)
            {
                // Border line color info is in the LocalText (so search there first)
                ITextProperties props = firstRunInUpdatedText.LocalText.Properties;
                if (props.BorderLineColor != null)
                    valueFrameColor = props.BorderLineColor.Value;
                else
                {
                    // Check if the border line color info is in the text (i.e. if the value is framed using the Value Frame button)
                    props = localText.Properties;
                    if (props.BorderLineColor != null)
                        valueFrameColor = props.BorderLineColor.Value;
                }
            }
            var prefixedValue = prefix.LocalTextString + value.LocalTextString;
            // A framed value keeps its frame by going into an embedded reference with the same
            // border colour. Margins scale with text height: a height of 4.0 gives left and right
            // margins of 1.0, space before 1.0 and space after 0.5.
            if (valueFrameColor != null)
            {
                var embeddedReference = new EditableEmbeddedTextReference();
                var reference = text.InsertReference(refRunPos, embeddedReference);
                reference.LocalText.InsertText(1, prefixedValue);
                var props = reference.LocalText.Properties;
                props.BorderLineColor = valueFrameColor;
                double margin = reference.LocalText.HeightWithoutMargins / 4.0;
                props.LeftMargin = margin;
                props.RightMargin = margin;
                props.SpaceAfter = margin / 2.0;
                props.SpaceBefore = margin;
            }
            else
                text.InsertText(refRunPos, prefixedValue);
        }

        /// <summary>
        /// Rebuilds a dual dimension as plain text, with the primary value on the first line and
        /// the secondary in brackets on a second line. Pieces are inserted in reverse at one
        /// position: "]", suffix, tolerance, value and "[" give "[value tolerance suffix]", then
        /// "\n" and the primary parts go in front. When a part group lacks a tagged piece, that
        /// group's whole displayed string is inserted instead.
        /// </summary>
        static void TryConvertDualValueGroup(IReferenceTextRun referenceTextRun, IReferenceTextRun dualValuegroup, IText text, int refRunPos)
        {
            IText localText = dualValuegroup.LocalText;
            IReferenceTextRun primaryValue = localText.TryGetReferenceTextRunByTag(EmbeddedDimensionTextReference.PrimaryValueTag, true);
            IReferenceTextRun secondaryValue = localText.TryGetReferenceTextRunByTag(EmbeddedDimensionTextReference.SecondaryValueTag, true);
            IText secondaryValueText = secondaryValue.LocalText;
            IReferenceTextRun value = secondaryValueText.TryGetReferenceTextRunByTag(DimensionTextReferenceBase.ValueTag, true);
            IReferenceTextRun tolerance = secondaryValueText.TryGetReferenceTextRunByTag(DimensionTextReferenceBase.ToleranceTag, true);
            IReferenceTextRun suffix = secondaryValueText.TryGetReferenceTextRunByTag(DimensionTextReferenceBase.SuffixTag, true);
            // The secondary part has no prefix; only its value, tolerance and suffix are required
            // and used.
            if (value == null || tolerance == null || suffix == null)
            {
                text.InsertText(refRunPos, referenceTextRun.LocalTextString);
            }
            else
            {
                string suffixString = suffix.LocalTextString;
                text.InsertText(refRunPos, "]");
                text.InsertText(refRunPos, suffixString);
                if (tolerance.LocalTextString.Length > 0)
                {
                    IText toleranceText = tolerance.LocalText;
                    IReferenceTextRun tolerancePlus = toleranceText.TryGetReferenceTextRunByTag("+", false);
                    IReferenceTextRun toleranceMinus = toleranceText.TryGetReferenceTextRunByTag("-", false);
                    if (tolerancePlus == null)
                    {
                        var toleranceString = tolerance.LocalTextString;
                        text.InsertText(refRunPos, toleranceString);
                    }
                    else if (toleranceMinus == null)
                    {
                        IReferenceTextRun plusMinus = toleranceText.TryGetReferenceTextRunByTag(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.PLUS_MINUS), false);
                        string plusString = (string.Empty);

                        if (plusMinus != null)
                        {
                            plusString = GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.PLUS_MINUS);
                        }
                        plusString = plusString + tolerancePlus.LocalTextString;
                        text.InsertText(refRunPos, plusString);
                    }
                    else
                    {
                        var embeddedReference = new EditableEmbeddedTextReference();
                        var reference = text.InsertReference(refRunPos, embeddedReference);
                        string stackedString = tolerancePlus.LocalTextString + "\n" + toleranceMinus.LocalTextString;
                        reference.LocalText.InsertText(1, stackedString);
                        reference.VerticalOffset = -0.25;
                        reference.HorizontalOffset = 0.05;
                    }
                }

                string valueString = value.LocalTextString;
                text.InsertText(refRunPos, valueString);
                text.InsertText(refRunPos, "[");
            }

            // The line break is inserted whether or not the secondary part was split, so the
            // primary text always ends up on the line above it.
            text.InsertText(refRunPos, "\n");

            localText = primaryValue.LocalText;
            // The primary prefix is taken from the reference run's own local text, while value,
            // tolerance and suffix come from the primary value group.
            IReferenceTextRun prefix = referenceTextRun.LocalText.TryGetReferenceTextRunByTag(DimensionTextReferenceBase.PrefixTag, true);
            value = localText.TryGetReferenceTextRunByTag(DimensionTextReferenceBase.ValueTag, true);
            tolerance = localText.TryGetReferenceTextRunByTag(DimensionTextReferenceBase.ToleranceTag, true);
            suffix = localText.TryGetReferenceTextRunByTag(DimensionTextReferenceBase.SuffixTag, true);
            if (prefix == null || value == null || tolerance == null || suffix == null)
            {
                text.InsertText(refRunPos, referenceTextRun.LocalTextString);
                return;
            }
            var s = suffix.LocalTextString;
            text.InsertText(refRunPos, s);
            if (tolerance.LocalTextString.Length > 0)
            {
                IText toleranceText = tolerance.LocalText;
                IReferenceTextRun tolerancePlus = toleranceText.TryGetReferenceTextRunByTag("+", false);
                IReferenceTextRun toleranceMinus = toleranceText.TryGetReferenceTextRunByTag("-", false);
                if (tolerancePlus == null)
                {
                    var toleranceString = tolerance.LocalTextString;
                    text.InsertText(refRunPos, toleranceString);
                }
                else if (toleranceMinus == null)
                {
                    IReferenceTextRun plusMinus = toleranceText.TryGetReferenceTextRunByTag(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.PLUS_MINUS), false);
                    string plusString = (string.Empty);

                    if (plusMinus != null)
                    {
                        plusString = GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.PLUS_MINUS);
                    }
                    plusString = plusString + tolerancePlus.LocalTextString;
                    text.InsertText(refRunPos, plusString);
                }
                else
                {
                    var embeddedReference = new EditableEmbeddedTextReference();
                    var reference = text.InsertReference(refRunPos, embeddedReference);
                    string stackedString = tolerancePlus.LocalTextString + "\n" + toleranceMinus.LocalTextString;
                    reference.LocalText.InsertText(1, stackedString);
                    reference.VerticalOffset = -0.25;
                    reference.HorizontalOffset = 0.05;
                }
            }
            var prefixedValue = prefix.LocalTextString + value.LocalTextString;
            text.InsertText(refRunPos, prefixedValue);
        }

        /// <summary>
        /// Does nothing when no notes are being edited. When a table edit tool is second on the
        /// tool stack, note editing is aborted and that tool selects all, starting from the parent
        /// of the first note. Otherwise the selection is reduced to distinct notes and widened with
        /// the datums SelectAllHelper returns.
        /// </summary>
        internal void SelectAllNotes(IInteractionWindow window, IInteractionContext context, ICollection<IEvaluation> selection, NotesEditTool notesEditTool)
        {
            if (notes.Count == 0)
                return;

            TableEditTool tableEditTool;
            if (TryGetTableEditTool(out tableEditTool))
            {
                // The first note is read before AbortNotesEditTool runs, while the edited note
                // list still holds it.
                var tableNote = FirstSelectedNote.Note as ITableNote;
                AbortNotesEditTool();
                tableEditTool.SelectAll(window, context, new IEvaluation[] { tableNote.Parent });
            }
            else
            {
                var newSelectionNotes = new List<IEvaluation>();
                foreach (var item in selection)
                {
                    // Items that are notes are kept once each; any other item adds its parent, but
                    // only if that parent is a note not yet in the list.
                    if (item is INote && !newSelectionNotes.Contains(item))
                    {
                        newSelectionNotes.Add(item);
                    }
                    else
                    {
                        INote note = item.Parent as INote;
                        if (note != null && !newSelectionNotes.Contains(note))
                            newSelectionNotes.Add(note);
                    }
                }
                var newSelectionDatums = SelectAllHelper.SelectAll(window, context, newSelectionNotes);
                // With no extra datums, the selection is changed only when exactly one item was
                // selected; otherwise it is left as it was.
                if (newSelectionDatums.Count == 0 && selection.Count != 1)
                    return;
                List<IEvaluation> newSelection = new List<IEvaluation>(newSelectionNotes);
                newSelection.AddRange(newSelectionDatums);
                // After the selection is replaced, keepSelection stops it from being reset, and
                // the notes edit tool is marked to be aborted.
                UpdateSelection(newSelection);
                keepSelection = true;
                notesEditTool.MarkedForAbort = true;
            }
        }

        #endregion

        /// <summary>
        /// Saves the view's current IME mode in lastImeMode. When that mode is not Off, it briefly
        /// sets Off to drop any open composition window, then restores the saved mode unless
        /// imeModeOff asks to keep it off. With no window or no active view, nothing changes,
        /// lastImeMode included.
        /// </summary>
        internal void RemoveImeCompositionWindow(bool imeModeOff = false)
        {
            if (Window != null && Window.ActiveView != null)
            {
                var view = Window.ActiveView;
                lastImeMode = view.ImeMode;
                if (lastImeMode != ImeMode.Off)
                {
                    view.ImeMode = ImeMode.Off;
                    if (!imeModeOff)
                        view.ImeMode = lastImeMode;
                }
            }
        }
    }
}

/*
 * Lines up, resizes, spaces out and packs together the annotation notes in the current selection,
 * using the first selected note as the reference. Execute wraps a chosen AlignmentType in a
 * command and hands it to the session. Apply then filters the selection down to plain notes that
 * share the reference note's X direction. It dispatches to one private helper per alignment type.
 * Each helper reads text connect points in the note's own frame, maps them to model space and
 * projects them onto the note's DirX or DirY to get scalar positions. It moves a note either
 * through its owning dimension or by translating its Frame.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using OblaLio;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using static OblaLio.UserInterface.DimensionTool;

namespace OblaLio.Commands
{
    public sealed class AlignNotesCommand : ICommand
    {
        /// <summary>
        /// Wraps the requested alignment in a new command and returns whatever the current
        /// session's ExecuteCommand reports.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Analysis not understanding the parallel local variable")]
        public static bool Execute(AlignmentType type, string commandName)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            ITool tool = window?.ActiveTool;
            return Session.Current.ExecuteCommand(new AlignNotesCommand(type, commandName));
        }

        public AlignNotesCommand(AlignmentType type, string commandName)
        {
            this.type = type;
            this.commandName = commandName;
        }

        /// <summary>
        /// A null commandName falls back to the localized default name, so callers may pass null.
        /// </summary>
        public string Name => commandName ?? Properties.Resources.AlignNotesCommandName;

        public void Prepare()
        {
        }

        public void Apply()
        {
            while (true)
            {
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window == null)
                    return;

                // Only notes survive this filter; the command does nothing unless at least two are
                // selected.
                IList<INote> notes = window.RootContext.Selection.Filter<INote>();
                if (notes.Count < 2)
                    return;

                // The first selected note is the reference that every helper leaves in place, and
                // each other note is measured against it. If that note uses circular text, the
                // whole command is skipped.
                INote anchor = notes[0];
                if (anchor.CircularTextType != CircularTextType.None)
                    return;

                // Keeps only non-circular notes whose X axis matches the reference note's X axis,
                // so projections along DirX and DirY are comparable between notes. The reference
                // note always passes its own test and stays first.
                notes = new List<INote>(notes.Filter(delegate(INote note)
                {
                    if (note.CircularTextType != CircularTextType.None)
                        return false;

                    if (!anchor.TransformToModel.DirX.IsSameAs(note.TransformToModel.DirX))
                        return false;
                    return true;
                }));
                // Filtering can drop notes, so the two-note minimum is checked again.
                if (notes.Count < 2)
                    return;

                switch (type)
                {
                    case AlignmentType.AlignLefts:
                        alignHorizontally(notes, LeftMiddleOfAllText.StandardTag);
                        break;
                    case AlignmentType.AlignCenters:
                        alignHorizontally(notes, CenterConnectPointTag.StandardTag);
                        break;
                    case AlignmentType.AlignRights:
                        alignHorizontally(notes, RightMiddleOfAllText.StandardTag);
                        break;
                    case AlignmentType.AlignTops:
                        alignVertically(notes, LeftBelowTopBaseLine.StandardTag);
                        break;
                    case AlignmentType.AlignMiddles:
                        alignVertically(notes, CenterConnectPointTag.StandardTag);
                        break;
                    case AlignmentType.AlignBottoms:
                        alignVertically(notes, LeftBelowBottomBaseLine.StandardTag);
                        break;
                    case AlignmentType.MakeSameWidth:
                        makeSameWidth(notes);
                        break;
                    case AlignmentType.MakeSameHeight:
                        makeSameHeight(notes);
                        break;
                    case AlignmentType.MakeSameSize:
                        makeSameSize(notes);
                        break;
                    case AlignmentType.DistributeHorizontally:
                        distributeHorizontally(notes);
                        break;
                    case AlignmentType.DistributeVertically:
                        distributeVertically(notes);
                        break;
                    case AlignmentType.RemoveHorizontalSpacing:
                        removeHorizontalSpacing(notes);
                        break;
                    case AlignmentType.RemoveVerticalSpacing:
                        removeVerticalSpacing(notes);
                        break;
                }
                return;
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The command never reports itself as aborted.
        /// </summary>
        public bool IsAborted => false;

        /// <summary>
        /// Moves every note after the first along its own X axis so that the given connect point
        /// lines up with the same point on the reference note. For example, with the reference left
        /// edge projecting to 5 and a note's left edge to 12, delta is -7 and the note shifts 7
        /// units in negative X.
        /// </summary>
        private void alignHorizontally(IList<INote> notes, ITextConnectPointTag tag)
        {
            while (true)
            {
                INote anchor = notes[0];

                Point3D anchorPoint;
                anchor.NoteText.TryEvaluateOuterPoint(tag, out anchorPoint);
                anchorPoint = anchor.TransformToModel * anchorPoint;

                for (int i = 1; i < notes.Count; i++)
                {
                    INote note = notes[i];

                    Point3D point;
                    note.NoteText.TryEvaluateOuterPoint(tag, out point);
                    point = note.TransformToModel * point;

                    Direction dir = note.TransformToModel.DirX;
                    // Projections are scalars along each note's DirX, and Apply guarantees that
                    // these directions match; a positive delta moves the note toward +X.
                    double delta = anchorPoint.GetProjection(anchor.TransformToModel.DirX) - point.GetProjection(dir);
                    Vector translate = dir * delta;

                    // Notes owned by a dimension are moved through the dimension drag logic. Free
                    // notes have a translation composed onto their current Frame.
                    IDimensionPresentation dimension = note.Parent as IDimensionPresentation;
                    if (dimension != null)
                        DimensionToolDragNoteState.DragDimensionText(note, dimension, translate);
                    else
                        note.Frame = new Frame(note.Frame, Matrix.CreateTranslation(translate));
                }
                break;
            }
        }

        /// <summary>
        /// Same as alignHorizontally but along each note's Y axis, used for tops, middles and
        /// bottoms.
        /// </summary>
        private void alignVertically(IList<INote> notes, ITextConnectPointTag tag)
        {
            while (true)
            {
                INote anchor = notes[0];

                Point3D anchorPoint;
                anchor.NoteText.TryEvaluateOuterPoint(tag, out anchorPoint);
                anchorPoint = anchor.TransformToModel * anchorPoint;

                for (int i = 1; i < notes.Count; i++)
                {
                    INote note = notes[i];

                    Point3D point;
                    note.NoteText.TryEvaluateOuterPoint(tag, out point);
                    point = note.TransformToModel * point;

                    Direction dir = note.TransformToModel.DirY;
                    double delta = anchorPoint.GetProjection(anchor.TransformToModel.DirY) - point.GetProjection(dir);
                    Vector translate = dir * delta;

                    IDimensionPresentation dimension = note.Parent as IDimensionPresentation;
                    if (dimension != null)
                        DimensionToolDragNoteState.DragDimensionText(note, dimension, translate);
                    else
                        note.Frame = new Frame(note.Frame, Matrix.CreateTranslation(translate));
                }
                break;
            }
        }

        /// <summary>
        /// Gives every other note the reference note's Width. Text that had no fit mode is switched
        /// to fit by width first, and any existing fit mode is kept as it is.
        /// </summary>
        private void makeSameWidth(IList<INote> notes)
        {
            while (true)
            {
                INote anchor = notes[0];
                for (int i = 1; i < notes.Count; i++)
                {
                    INote note = notes[i];

                    IText text = note.NoteText;
                    if (text.TextToFit == BBoxLimits.None)
                        text.TextToFit = BBoxLimits.Width;

                    note.Width = anchor.Width;
                }
                break;
            }
        }

        /// <summary>
        /// Gives every other note the reference note's Height, forcing its text fit mode to Height.
        /// </summary>
        private void makeSameHeight(IList<INote> notes)
        {
            while (true)
            {
                INote anchor = notes[0];
                for (int i = 1; i < notes.Count; i++)
                {
                    INote note = notes[i];

                    IText text = note.NoteText;
                    if (text.TextToFit != BBoxLimits.Height)
                        text.TextToFit = BBoxLimits.Height;

                    note.Height = anchor.Height;
                }
                break;
            }
        }

        /// <summary>
        /// Copies both width and height from the reference note, after forcing the text fit mode to
        /// Height.
        /// </summary>
        private void makeSameSize(IList<INote> notes)
        {
            while (true)
            {
                INote anchor = notes[0];
                for (int i = 1; i < notes.Count; i++)
                {
                    INote note = notes[i];

                    IText text = note.NoteText;
                    if (text.TextToFit != BBoxLimits.Height)
                        text.TextToFit = BBoxLimits.Height;
                    // The width is assigned while layout updates for the text are disabled by this
                    // scope. The height is assigned after the scope has ended.
                    using (TextHelper.DisabledLayoutUpdate(text))
                    {
                        note.Width = anchor.Width;
                    }
                    note.Height = anchor.Height;
                }
                break;
            }
        }

        /// <summary>
        /// Keeps the leftmost and rightmost notes fixed and moves the notes between them so that
        /// all gaps are equal. Example: left/right spans A[0,10], B[12,20], C[40,50] give
        /// totalWidth 40-10=30, inner note width 8, empty space 22 and a gap of 11. B moves by
        /// 21-12=9 to [21,29], leaving 11 before C.
        /// </summary>
        private void distributeHorizontally(IList<INote> notes)
        {
            while (true)
            {
                List<Tuple<INote, double, double>> list = new List<Tuple<INote, double, double>>();
                int count = notes.Count;
                // Each tuple holds the note, its left projection (Item2) and its right projection
                // (Item3), all along the note's DirX.
                if (count < 2)
                    return;

                for (int i = 0; i < count; i++)
                {
                    INote note = notes[i];

                    Point3D p1;
                    note.NoteText.TryEvaluateOuterPoint(LeftMiddleOfAllText.StandardTag, out p1);
                    Point3D p2;
                    note.NoteText.TryEvaluateOuterPoint(RightMiddleOfAllText.StandardTag, out p2);
                    Tuple<INote, double, double> item =
                        new Tuple<INote, double, double>(note, (note.TransformToModel * p1).GetProjection(note.TransformToModel.DirX),
                            (note.TransformToModel * p2).GetProjection(note.TransformToModel.DirX));

                    list.Add(item);
                }
                // Sorts ascending by left edge. Lefts within Accuracy's length tolerance count as
                // equal, and List.Sort does not keep the original order of such ties.
                list.Sort(delegate(Tuple<INote, double, double> c1, Tuple<INote, double, double> c2)
                {
                    double value = c1.Item2 - c2.Item2;
                    if (Accuracy.LengthIsZero(value))
                        return 0;
                    else if (value >= 0.0)
                        return 1;
                    else
                        return -1;
                });

                // total empty space is last note right - first note left - size of other note
                double totalWidth = list[count - 1].Item2 - list[0].Item3;
                // A non-positive span means the outer notes touch or overlap, so there is no room
                // to distribute; the notes are packed edge to edge instead. With exactly two
                // notes, this is the only case that moves anything.
                if (totalWidth <= 0)
                {
                    removeHorizontalSpacing(notes);
                    return;
                }

                double totalNoteWidth = 0;
                // Only the inner notes count toward the occupied width, because the outer notes do
                // not move.
                for (int i = 1; i < count - 1; i++)
                {
                    Tuple<INote, double, double> item = list[i];
                    totalNoteWidth += item.Item3 - item.Item2;
                }

                double totalEmptyWidth = totalWidth - totalNoteWidth;
                if (totalEmptyWidth <= 0)
                {
                    removeHorizontalSpacing(notes);
                    return;
                }

                // count notes leave count-1 gaps, and every gap gets the same share.
                double emptyWidth = totalEmptyWidth / (count - 1);
                double nextPos = list[0].Item3 + emptyWidth;
                for (int i = 1; i < count - 1; i++)
                {
                    INote note = list[i].Item1;
                    double delta = nextPos - list[i].Item2;

                    IDimensionPresentation dimension = note.Parent as IDimensionPresentation;
                    if (dimension != null)
                        DimensionToolDragNoteState.DragDimensionText(note, dimension, note.TransformToModel.DirX * delta);
                    else
                        note.Frame = new Frame(note.Frame, Matrix.CreateTranslation(note.TransformToModel.DirX * delta));

                    // Advances past the note just placed by its own width plus one gap, giving the
                    // left edge for the next note.
                    nextPos += list[i].Item3 - list[i].Item2 + emptyWidth;
                }
                break;
            }
        }

        /// <summary>
        /// Vertical counterpart of distributeHorizontally. Item2 is the top projection and Item3
        /// the bottom, along DirY. Notes run from top to bottom, so positions decrease down the
        /// list and a note's height is Item2 - Item3.
        /// </summary>
        private void distributeVertically(IList<INote> notes)
        {
            while (true)
            {
                List<Tuple<INote, double, double>> list = new List<Tuple<INote, double, double>>();
                int count = notes.Count;
                if (count < 2)
                    return;

                for (int i = 0; i < count; i++)
                {
                    INote note = notes[i];

                    Point3D p1;
                    note.NoteText.TryEvaluateOuterPoint(TopConnectPointTag.StandardTag, out p1);
                    Point3D p2;
                    note.NoteText.TryEvaluateOuterPoint(BottomConnectPointTag.StandardTag, out p2);
                    Tuple<INote, double, double> item = new Tuple<INote, double, double>(note, (note.TransformToModel * p1).GetProjection(note.TransformToModel.DirY),
                        (note.TransformToModel * p2).GetProjection(note.TransformToModel.DirY));
                    list.Add(item);
                }
                // Comparing c2 against c1 sorts by top edge in descending order, so list[0] is the
                // topmost note.
                list.Sort(delegate(Tuple<INote, double, double> c1, Tuple<INote, double, double> c2)
                {
                    double value = c2.Item2 - c1.Item2;
                    if (Accuracy.LengthIsZero(value))
                        return 0;
                    else if (value >= 0.0)
                        return 1;
                    else
                        return -1;
                });

                // total empty space is last note bottom - first note top - size of other note
                double totalHeight = list[0].Item3 - list[count - 1].Item2;
                // The space from the first note's bottom to the last note's top is empty or
                // negative, so the notes are stacked without gaps instead.
                if (totalHeight <= 0)
                {
                    removeVerticalSpacing(notes);
                    return;
                }

                double totalNoteHeight = 0;
                for (int i = 1; i < count - 1; i++)
                {
                    Tuple<INote, double, double> item = list[i];
                    totalNoteHeight += item.Item2 - item.Item3;
                }

                double totalEmptyHeight = totalHeight - totalNoteHeight;
                if (totalEmptyHeight <= 0)
                {
                    removeVerticalSpacing(notes);
                    return;
                }

                double emptyHeight = totalEmptyHeight / (count - 1);
                // The first inner note's top sits one gap below the top note's bottom, and each
                // later note steps further down by its height plus one gap.
                double nextPos = list[0].Item3 - emptyHeight;
                for (int i = 1; i < count - 1; i++)
                {
                    INote note = list[i].Item1;
                    double delta = nextPos - list[i].Item2;

                    IDimensionPresentation dimension = note.Parent as IDimensionPresentation;
                    if (dimension != null)
                        DimensionToolDragNoteState.DragDimensionText(note, dimension, note.TransformToModel.DirY * delta);
                    else
                        note.Frame = new Frame(note.Frame, Matrix.CreateTranslation(note.TransformToModel.DirY * delta));

                    nextPos -= (list[i].Item2 - list[i].Item3) + emptyHeight;
                }
                break;
            }
        }

        /// <summary>
        /// Sorts the notes by left edge and slides each note after the first along DirX so that its
        /// left edge meets the right edge of the note before it. Overlapping notes are pushed right
        /// and separated notes are pulled left. Example: A[0,10], B[15,25] gives B delta = 10-15 =
        /// -5.
        /// </summary>
        private void removeHorizontalSpacing(IList<INote> notes)
        {
            while (true)
            {
                List<Pair<INote, double>> list = new List<Pair<INote, double>>();
                for (int i = 0; i < notes.Count; i++)
                {
                    INote note = notes[i];
                    Point3D p;
                    note.NoteText.TryEvaluateOuterPoint(LeftMiddleOfAllText.StandardTag, out p);
                    list.Add(new Pair<INote, double>(note, (note.TransformToModel * p).GetProjection(note.TransformToModel.DirX)));
                }
                // Ascending by left edge, with a length tolerance so that nearly equal lefts count
                // as ties.
                list.Sort(delegate(Pair<INote, double> c1, Pair<INote, double> c2)
                {
                    double value = c1.Second - c2.Second;
                    if (Accuracy.LengthIsZero(value))
                        return 0;
                    else if (value >= 0.0)
                        return 1;
                    else
                        return -1;
                });
                for (int i = 1; i < list.Count; i++)
                {
                    INote note = list[i].First;
                    double thisMax = list[i].Second;

                    INote previousNote = list[i - 1].First;
                    // The previous note's right edge is evaluated now, after the previous
                    // iteration has moved that note, so each placement builds on the one before
                    // it.
                    Point3D p;
                    previousNote.NoteText.TryEvaluateOuterPoint(RightMiddleOfAllText.StandardTag, out p);
                    p = previousNote.TransformToModel * p;
                    double maxMin = p.GetProjection(previousNote.TransformToModel.DirX);
                    // thisMax holds this note's left edge from before any moves, and the delta
                    // puts that left edge on the previous note's right edge.
                    double delta = maxMin - thisMax;

                    IDimensionPresentation dimension = note.Parent as IDimensionPresentation;
                    if (dimension != null)
                        DimensionToolDragNoteState.DragDimensionText(note, dimension, note.TransformToModel.DirX * delta);
                    else
                        note.Frame = new Frame(note.Frame, Matrix.CreateTranslation(note.TransformToModel.DirX * delta));
                }
                break;
            }
        }

        /// <summary>
        /// Vertical counterpart of removeHorizontalSpacing: notes are sorted from top down, and
        /// each note's top is moved to the bottom of the note above it.
        /// </summary>
        private void removeVerticalSpacing(IList<INote> notes)
        {
            while (true)
            {
                List<Pair<INote, double>> list = new List<Pair<INote, double>>();
                for (int i = 0; i < notes.Count; i++)
                {
                    INote note = notes[i];
                    Point3D p;
                    note.NoteText.TryEvaluateOuterPoint(TopConnectPointTag.StandardTag, out p);
                    list.Add(new Pair<INote, double>(note, (note.TransformToModel * p).GetProjection(note.TransformToModel.DirY)));
                }
                list.Sort(delegate(Pair<INote, double> c1, Pair<INote, double> c2)
                {
                    // Descending by top projection, so the highest note comes first and does not
                    // move.
                    double value = c2.Second - c1.Second;
                    if (Accuracy.LengthIsZero(value))
                        return 0;
                    else if (value >= 0.0)
                        return 1;
                    else
                        return -1;
                });
                for (int i = 1; i < list.Count; i++)
                {
                    INote note = list[i].First;
                    double thisMax = list[i].Second;

                    INote previousNote = list[i - 1].First;
                    Point3D p;
                    previousNote.NoteText.TryEvaluateOuterPoint(BottomConnectPointTag.StandardTag, out p);
                    p = previousNote.TransformToModel * p;
                    double maxMin = p.GetProjection(previousNote.TransformToModel.DirY);
                    // thisMax is this note's top and maxMin is the previous note's bottom, so a
                    // negative delta moves the note down along DirY.
                    double delta = maxMin - thisMax;

                    IDimensionPresentation dimension = note.Parent as IDimensionPresentation;
                    if (dimension != null)
                        DimensionToolDragNoteState.DragDimensionText(note, dimension, note.TransformToModel.DirY * delta);
                    else
                        note.Frame = new Frame(note.Frame, Matrix.CreateTranslation(note.TransformToModel.DirY * delta));
                }
                break;
            }
        }

        /// <summary>
        /// Both fields are set only by the constructor and stay fixed for the command's lifetime.
        /// </summary>
        private AlignmentType type;
        private string commandName;
    }
}

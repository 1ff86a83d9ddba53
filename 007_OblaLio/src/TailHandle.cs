/*
 * Represents the tail drawn at one end of a welding symbol's reference line, together with its
 * note. A serializable moniker rebuilds the tail from a welding symbol moniker, the reference line
 * and the end it sits on. The constructor either adopts the parent's locked note text or builds a
 * new text from the tail's note. Layout is lazy: the first read of Origin, Width, Height or Symbol
 * runs MakeTailHandleSymbol, which fills all four caches at once. That routine anchors the tail at
 * the reference line's end, places the note beside it and, for a reference tail, draws a box
 * around the note. ModifyTail writes edits back by replacing the reference line on the parent.
 */
using System;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
    [Serializable()]
    public class TailHandleMoniker<TEvaluation> : WeldingSymbolElementHandleMoniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// This constructor leaves onTheLeft false; only the public constructor records the side.
        /// </summary>
        protected TailHandleMoniker()
        {
        }

        /// <summary>
        /// Records which end of the reference line the tail belongs to, and is passed on to every
        /// TailHandle this moniker creates.
        /// </summary>
        private bool onTheLeft;
        public TailHandleMoniker(IMoniker<IWeldingSymbol> weldingSymbolMoniker, IReferenceLine referenceLine, bool onTheLeft)
            : base(weldingSymbolMoniker, referenceLine)
        {
            this.onTheLeft = onTheLeft;
        }

        public override bool Equals(object obj)
        {
            // Only the type is checked here before deferring to the base; onTheLeft is not
            // compared in this method.
            if (!(obj is TailHandleMoniker<TEvaluation>)) return false;
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override IEvaluation Resolve(IEvalContext context)
        {
            // Resolution returns null if the welding symbol no longer resolves; otherwise it
            // builds a new TailHandle each time it is called.
            IWeldingSymbol weldingSymbol = WeldingSymbolMoniker.Resolve(context);
            if (weldingSymbol == null) return null;
            return new TailHandle(weldingSymbol, referenceLine, onTheLeft);
        }

        public override System.Collections.Generic.ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            // Each surviving welding symbol is mapped to a new TailHandle with the same reference
            // line and side.
            return CollectionHelper.ConvertAll<IWeldingSymbol, IEvaluation>(WeldingSymbolMoniker.ResolveSurvivors(context), weldingSymbol => (IEvaluation)new TailHandle(weldingSymbol, referenceLine, onTheLeft));
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // Converting to another evaluation type keeps the welding symbol moniker, reference
            // line and side unchanged.
            return new TailHandleMoniker<TOtherEvaluation>(this.WeldingSymbolMoniker, this.referenceLine, this.onTheLeft);
        }
    }

    public class TailHandle : WeldingSymbolElementHandle, ITailHandle
    {
        private bool onTheLeft;
        /// <summary>
        /// symbol caches the laid-out tail, and symbolInModelSpace caches that layout after the
        /// parent's model transform; setting Origin clears the second cache.
        /// </summary>
        private ISymbolDesign symbol;
        private ISymbolDesign symbolInModelSpace;
        private IText note;
        public TailHandle(OblaLio.Annotations.IWeldingSymbol parent, IReferenceLine referenceLine, bool onTheLeft) : base(parent, referenceLine)
        {
            this.onTheLeft = onTheLeft;

            // When the parent's note is locked, is a tail note, and belongs to this reference
            // line's index, its text object is reused and no text is built here.
            IWeldingSymbolNote weldingSymbolNote = Parent.Note;
            if (weldingSymbolNote.LockText && weldingSymbolNote.IsTail && Parent[ReferenceLine] == weldingSymbolNote.ReferenceLineIndex)
            {
                note = weldingSymbolNote.NoteText;
                return;
            }
            var tail = ReferenceLine.Tail;
            // Otherwise, a new text takes the parent's text properties. A blank or whitespace note
            // is inserted as a single space, so the text always holds at least one character.
            this.note = OblaLio.Annotations.Text.MakeText((IEvaluationProvider<IEvaluation>)this, false, true);
            this.note.SetFontProperties(new OblaLio.Annotations.FontProperties(Parent.TextProperties));
            this.note.InsertText(1, string.IsNullOrWhiteSpace(tail.Note) ? " " : tail.Note);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is TailHandle)) return false;
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new TailHandleMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), ReferenceLine, onTheLeft);
        }

        public override bool IsDeleted
        {
            // A handle counts as deleted when its parent is deleted or when no equal ITailHandle
            // remains among the parent's children.
            get { return Parent.IsDeleted || !Parent.GetChildren<ITailHandle>().Contains(this); }
        }


        public IText Text
        {
            get
            {
                return note;
            }
        }

        public bool OnTheLeft
        {
            get { return onTheLeft; }
        }

        /// <summary>
        /// Null arguments leave a property unchanged. The method returns early when every supplied
        /// value already matches; for example, ModifyTail(reference: true) on a tail that is
        /// already a reference does nothing.
        /// </summary>
        public void ModifyTail(string text = null, bool? reference = null, bool? mayBeOmitted = null)
        {
            IReferenceLineTail tail = ReferenceLine.Tail;
            if (text == null || tail.Note.Equals(text))
                if (!reference.HasValue || reference.Value == tail.Reference)
                    if (!mayBeOmitted.HasValue || mayBeOmitted.Value == tail.MayBeOmitted)
                        return;

            // Any change replaces the reference line at this handle's index with a copy whose tail
            // is built from the old tail and the supplied values.
            this.Parent[Parent[ReferenceLine]] = new ReferenceLine(this.ReferenceLine, tail: new ReferenceLineTail(tail, note: text, reference: reference, mayBeOmitted: mayBeOmitted));
        }

        private Point3D? origin;
        private double? width;
        private double? height;
        public override Point3D Origin
        {
            get
            {
                // The first read lays out the tail and fills origin, width and height together.
                if (!origin.HasValue)
                    symbol = MakeTailHandleSymbol(out origin, out width, out height);
                return origin.Value;
            }
            set
            {
                // Moving an already laid-out handle translates the cached symbol by the offset and
                // drops the model-space copy so it is rebuilt; one not laid out yet is built first.
                if (!origin.HasValue)
                    symbol = MakeTailHandleSymbol(out origin, out width, out height);
                // Example: a tail laid out at (2, 1) and moved to (5, 1) translates the symbol by
                // (3, 0).
                if (origin.HasValue)
                {
                    Matrix transform = Matrix.CreateTranslation(value - origin.Value);
                    symbol = symbol.Transform(transform);
                    symbolInModelSpace = null;
                }
                origin = value;
            }
        }

        public override double Width
        {
            get
            {
                // Reading Width before any layout triggers the same build that fills Origin and
                // Height.
                if (!width.HasValue)
                    symbol = MakeTailHandleSymbol(out origin, out width, out height);
                return width.Value;
            }
        }

        public override double Height
        {
            get
            {
                // Height is filled by the same layout pass as Width and Origin.
                if (!height.HasValue)
                    symbol = MakeTailHandleSymbol(out origin, out width, out height);
                return height.Value;
            }
        }

        public override OblaLio.Annotations.ISymbolDesign Symbol
        {
            get
            {
                // A null symbol triggers a full layout, which also refreshes the origin, width and
                // height caches.
                if (symbol == null) symbol = MakeTailHandleSymbol(out origin, out width, out height);
                return symbol;
            }
        }

        public override OblaLio.Annotations.ISymbolDesign SymbolInModelSpace
        {
            get
            {
                // The model-space copy is derived from Symbol and the parent's TransformToModel on
                // first read, and rebuilt after a move clears it.
                if (symbolInModelSpace == null) symbolInModelSpace = Symbol.Transform(Parent.TransformToModel);
                return symbolInModelSpace;
            }
        }

        /// <summary>
        /// Returns false if the parent is deleted. A handle still in the presentation returns
        /// itself; otherwise the presentation's current tail handle for this reference line is
        /// returned. Either is cast with "as", so the output is null if it isn't a T.
        /// </summary>
        public override bool TryFindValidWeldingSymbolElementHandle<T>(out T validWeldingSymbolElementHandle)
        {
            validWeldingSymbolElementHandle = default(T);
            if (Parent.IsDeleted) return false;

            if (IsValid)
                validWeldingSymbolElementHandle = (object)this as T;
            else
            {
                ITailHandle tailHandle;
                if (Parent.WeldingSymbolPresentation.TryGetTailHandle(ReferenceLine, out tailHandle))
                    validWeldingSymbolElementHandle = (object)tailHandle as T;
                else
                    return false;
            }
            return true;
        }

        public override string Tooltip
        {
            get { return WeldingSymbolElementHandle.GetToolTip(Resources.ToolTipTail); }
        }

        public IComparable ImplicitEvalIndex
        {
            // The evaluation index is this reference line's index within the parent, boxed as
            // IComparable.
            get { return (IComparable)Parent[ReferenceLine]; }
        }

        public bool IsValid
        {
            get
            {
                if (Parent.IsDeleted) return false;
                // The presentation's tail handles are scanned linearly, comparing each with
                // Equals.
                foreach (var tailHandle in Parent.WeldingSymbolPresentation.TailHandles)
                    if (Equals(tailHandle))
                        return true;
                return false;
            }
        }

        public IEvaluation Evaluation
        {
            get
            {
                IWeldingSymbolNote weldingSymbolNote = Parent.Note;
                // The same locked-tail-note condition as in the constructor selects the parent's
                // note as the evaluation; otherwise this handle is used.
                return weldingSymbolNote.LockText && weldingSymbolNote.IsTail && Parent[ReferenceLine] == weldingSymbolNote.ReferenceLineIndex ? weldingSymbolNote :
                               (IEvaluation)this;
            }
        }

        private ISymbolDesign MakeTailHandleSymbol(out Point3D? origin, out double? width, out double? height)
        {
            origin = null;
            width = null;
            height = null;

            // The out parameters are cleared first and set again only after layout. The parent's
            // tail shape is mirrored across the YZ plane when the tail goes on the right end.
            var symbol = OblaLio.Annotations.SymbolDesign.Tail(Parent);
            if (!onTheLeft)
                symbol = symbol.Transform(OblaLio.Geometry.Matrix.CreateMirror(OblaLio.Geometry.Plane.PlaneYZ));

            IReferenceLineHandle referenceLineHandle;
            Parent.WeldingSymbolPresentation.TryGetReferenceLineHandle(ReferenceLine, out referenceLineHandle);
            // The anchor starts at the reference line handle's origin and moves by the handle's
            // width for the right end. It moves up by the full height for an identification line
            // with the other side not above, or by half the height for a spacer.
            OblaLio.Geometry.Point3D arrowTip = referenceLineHandle.Origin;
            if (!onTheLeft)
                arrowTip.X += referenceLineHandle.Width;
            if (ReferenceLine.IdentificationLine && !ReferenceLine.OtherSideAbove)
                arrowTip.Y += referenceLineHandle.Height;
            else if (ReferenceLine.Spacer)
                arrowTip.Y += referenceLineHandle.Height / 2;

            // The tail symbol is translated so that it sits at the computed anchor.
            symbol = symbol.Transform(OblaLio.Geometry.Matrix.CreateTranslation(arrowTip.X, arrowTip.Y, 0));

            OblaLio.Geometry.Point3D noteOrigin = symbol.AlignmentPoint;
            // This step centres the note vertically on the alignment point. For example, note
            // height 1 and descent 0.2 lower it by 0.2 + 0.4 = 0.6.
            noteOrigin.Y -= note.Paragraphs[0].Lines[0].Descent + (note.Height - note.Paragraphs[0].Lines[0].Descent) / 2;
            double gap = OblaLio.Annotations.SymbolDesign.StandardWeldDimensionGap(Parent);
            bool reference = ReferenceLine.Tail.Reference;

            // For a non-reference tail, the note moves by half the symbol width if the note is
            // shorter than half the symbol height, or by the full width if it is shorter than the
            // symbol height. A reference tail, or a taller note, moves by the width plus the gap.
            // On the left the note's width is subtracted first so it ends at the tail.
            if (onTheLeft)
            {
                noteOrigin.X -= note.Width;
                if (!reference && note.Height < symbol.BoundingBox.Size.Y / 2)
                    noteOrigin.X = noteOrigin.X - symbol.BoundingBox.Size.X / 2;
                else if (!reference && note.Height < symbol.BoundingBox.Size.Y)
                    noteOrigin.X = noteOrigin.X - symbol.BoundingBox.Size.X;
                else
                    noteOrigin.X = noteOrigin.X - (symbol.BoundingBox.Size.X + gap);
            }
            else
            {
                if (!reference && note.Height < symbol.BoundingBox.Size.Y / 2)
                    noteOrigin.X = noteOrigin.X + symbol.BoundingBox.Size.X / 2;
                else if (!reference && note.Height < symbol.BoundingBox.Size.Y)
                    noteOrigin.X = noteOrigin.X + symbol.BoundingBox.Size.X;
                else
                    noteOrigin.X = noteOrigin.X + (symbol.BoundingBox.Size.X + gap);
            }
            // The note's position is fixed here, before any reference box is added, and is not
            // recomputed afterwards.
            note.Origin = noteOrigin;

            if (reference)
            {
                // The box height is the larger of the note height plus two gaps and the symbol
                // height. For example, a 3-by-1 note, gap 0.2 and symbol height 2 give a box 3.4
                // wide and 2 high, centred vertically on the tail's outer side.
                double eyeHeight = System.Math.Max(note.Height + 2 * gap, symbol.BoundingBox.Size.Y);
                double eyeWidth = note.Width + 2 * gap;
                OblaLio.Geometry.Point3D start, end;
                if (onTheLeft)
                {
                    start = new OblaLio.Geometry.Point3D(symbol.BoundingBox.Min.X - eyeWidth, symbol.BoundingBox.Center.Y - eyeHeight / 2, 0);
                    end = new OblaLio.Geometry.Point3D(symbol.BoundingBox.Min.X, symbol.BoundingBox.Center.Y + eyeHeight / 2, 0);
                }
                else
                {
                    start = new OblaLio.Geometry.Point3D(symbol.BoundingBox.Max.X, symbol.BoundingBox.Center.Y - eyeHeight / 2, 0);
                    end = new OblaLio.Geometry.Point3D(symbol.BoundingBox.Max.X + eyeWidth, symbol.BoundingBox.Center.Y + eyeHeight / 2, 0);
                }
                symbol = symbol.Clone;
                // The four segments trace the box from start up, across to end, down, and back to
                // start.
                symbol.Add(new OblaLio.Geometry.LineSegment(start, new OblaLio.Geometry.Point3D(start.X, end.Y, 0)));
                symbol.Add(new OblaLio.Geometry.LineSegment(new OblaLio.Geometry.Point3D(start.X, end.Y, 0), end));
                symbol.Add(new OblaLio.Geometry.LineSegment(end, new OblaLio.Geometry.Point3D(end.X, start.Y, 0)));
                symbol.Add(new OblaLio.Geometry.LineSegment(new OblaLio.Geometry.Point3D(end.X, start.Y, 0), start));
            }
            // The caches come from the final symbol, so a reference tail's width and height
            // include its box.
            origin = symbol.AlignmentPoint;
            width = symbol.BoundingBox.Size.X;
            height = symbol.BoundingBox.Size.Y;
            return symbol;
        }
    }
}

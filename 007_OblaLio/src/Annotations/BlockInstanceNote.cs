/*
 * Represents one variable note of a block definition as it appears on a particular block instance,
 * keyed by the moniker of the original note. The text comes from the instance's own field table,
 * or else a field is added to the instance definition, seeded from the original note's text. The
 * frame is the original note's frame carried into the parent's frame, mirrored when the parent is
 * flipped and scaled by the parent's model scale. The frame and plane box are cached; CheckUpdate
 * runs before each cache read and Update clears both caches. Frame and text assignments have no
 * effect, and tab order walks the block's list of variable note originals circularly.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Annotations
{
    internal class BlockInstanceNote : ImplicitChildNote<IBlockInstanceNote, IBlockInstance>, IBlockInstanceNote
    {
        /// <summary>
        /// Moniker of the note in the block definition; it is resolved against the parent block's
        /// context and also serves as this note's implicit evaluation index.
        /// </summary>
        readonly IMoniker<INote> fieldType;

        CachedDataState cachedDataState;

        IFrame cachedFrame;
        /// <summary>
        /// Nullable so that a computed BoxUV.Empty can be cached and told apart from a box not yet
        /// computed.
        /// </summary>
        BoxUV? cachedPlaneBox;

        public BlockInstanceNote(IBlockInstance parent, IMoniker<INote> fieldType)
            : base(parent)
        {
            this.fieldType = fieldType;
        }

        /// <summary>
        /// Uses the given note's moniker, so the note must be non-null.
        /// </summary>
        public BlockInstanceNote(IBlockInstance parent, INote fieldType) : this(parent, fieldType.Moniker) { }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new BlockInstanceNoteMoniker<TEvaluation>(Parent, fieldType);
        }

        /// <summary>
        /// Gets the original note in the parent block frame.
        /// </summary>
        public INote OriginalNote
        {
            get { return fieldType.Resolve(Parent.Block.Context); }
        }

        /// <summary>
        /// Gets the original note with the parent transform.
        /// </summary>
        public INote OriginalNoteOccurrence
        {
            get
            {
                INote note = OriginalNote;
                if (note == null) return null;
                return Parent.GetOccurrence(note);
            }
        }

        public new IBlockInstance Parent
        {
            get { return base.Parent; }
        }

        public IMoniker<INote> ImplicitEvalIndex
        {
            get { return fieldType; }
        }

        public override IText NoteText
        {
            get
            {
                // A text field already held by this instance takes priority over the definition's
                // note.
                if (Parent.UnVersionedVariableTextFields.TryGetValue(fieldType, out IText @field))
                    return @field;

                INote note = OriginalNote;
                IText originalText = null;
                if (note != null && !note.IsDeleted)
                    originalText = note.NoteText;

                // originalText is null when the original note is missing or deleted. If
                // TryAddField fails the property yields null.
                if (BlockInstanceDef.TryAddField(Parent.Definition, fieldType, originalText, out field))
                    return field;
                return null;
            }
            // The setter ignores the value, so text can only change through the instance's fields.
            set
            {
            }
        }

        public override INote PreviousNoteInTabOrder
        {
            get
            {
                INote note = OriginalNote;
                if (note == null || note.IsDeleted) return null;
                List<INote> variableNotes = new List<INote>(Parent.Block.VariableNoteOriginals);
                int index = variableNotes.IndexOf(note);
                // If the original note is not among the block's variable notes, there is no tab
                // order and null is returned.
                if (index == -1) return null;
                INote result = null;
                // Unlike NextNoteInTabOrder, this loop does not stop at the first match. It keeps
                // overwriting result, so it returns the last usable note the circular walk yields.
                // If no other usable note exists, it returns null.
                foreach (int i in Walk.CircularList(index, variableNotes.Count))
                {
                    if (i == index) continue;
                    INote resultNote = variableNotes[i];
                    if (resultNote == null || resultNote.IsDeleted) continue;
                    result = Parent.GetNote(resultNote.Moniker);
                }
                return result;
            }
        }

        public override INote NextNoteInTabOrder
        {
            get
            {
                INote note = OriginalNote;
                if (note == null || note.IsDeleted) return null;
                List<INote> variableNotes = new List<INote>(Parent.Block.VariableNoteOriginals);
                int index = variableNotes.IndexOf(note);
                if (index == -1) return null;
                foreach (int i in Walk.CircularList(index, variableNotes.Count))
                {
                    if (i == index) continue;
                    INote resultNote = variableNotes[i];
                    if (resultNote == null || resultNote.IsDeleted) continue;
                    // Returns the first non-deleted note after skipping the current one. It looks
                    // that note up on the same parent instance, so the result is that instance's
                    // note and not the definition note.
                    return Parent.GetNote(resultNote.Moniker);
                }
                return null;
            }
        }

        public override Matrix TransformFromModel
        {
            get { return TransformToModel.Inverse; }
        }

        public override Matrix TransformToModel
        {
            get { return Annotation.CreateTransformToModel(TransformToModelScale, Frame); }
        }

        public override double TransformFromModelScale
        {
            get { return Parent.TransformFromModelScale; }
        }

        public override double TransformToModelScale
        {
            // The reciprocal of the parent's from-model scale; a parent scale of 0 makes this
            // infinity.
            get { return 1 / TransformFromModelScale; }
        }

        protected void CheckUpdate()
        {
            cachedDataState.CheckUpdate(this);
        }

        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            // The parent's state is added only when a live parent exists; the note text's state is
            // always recorded.
            if (Parent != null && !Parent.IsDeleted)
                state.AddState(Parent.UpdateState);
            Note.RecordTextUpdateState(this, NoteText, state);
        }

        public void Update()
        {
            base.Update();
            // Clearing both caches forces the next Frame or PlaneBox read to rebuild them from the
            // current parent and text.
            cachedFrame = null;
            cachedPlaneBox = null;
        }

        public override IFrame Frame
        {
            get
            {
                CheckUpdate();
                if (cachedFrame == null)
                {
                    IFrame parentFrame = Parent.Frame;
                    // A missing or deleted original note yields null without caching anything, so
                    // the next read tries again.
                    if (OriginalNote == null || OriginalNote.IsDeleted)
                        return null;

                    IFrame planeFrame = OriginalNote.Frame;
                    // A flipped parent mirrors the note's coordinates across the YZ plane before
                    // they are placed in the parent frame.
                    Matrix fromNoteCoords = Parent.Flipped ? Matrix.CreateMirror(Plane.PlaneYZ) : Matrix.Identity;
                    Matrix toParentCoords = Matrix.CreateTransformToFrame(parentFrame.Origin, parentFrame.DirX, parentFrame.DirY) * fromNoteCoords;
                    // The original note's frame is rebuilt under the combined parent transform,
                    // scaled by the parent's model scale.
                    cachedFrame = new Frame(planeFrame, toParentCoords * Matrix.CreateScale(Parent.TransformToModelScale));
                }
                return cachedFrame;
            }
            set
            {
                // SetFrame is overridden with an empty body, so assigning a frame changes nothing.
                SetFrame(value);
            }
        }

        public override BoxUV PlaneBox
        {
            get
            {
                CheckUpdate();
                if (!cachedPlaneBox.HasValue)
                {
                    IText noteText = NoteText;
                    // Empty text has no measured size, so it gets a square box whose side is the
                    // font size, or a fixed default when no size is set. For example, with scale
                    // 2, origin x 1 and font size 0.01, x is 2 and the side is 0.02, so the u
                    // range is [1.98, 2] for right alignment, [1.99, 2.01] for centred text and
                    // [2, 2.02] otherwise. The v range always starts at y.
                    if (noteText != null && noteText.TextLength == 0)
                    {
                        double scale = TransformToModelScale;
                        double x = scale * noteText.Origin.X;
                        double y = scale * noteText.Origin.Y;
                        double height = scale * 0.0035;
                        IFontProperties fontProperties = noteText.WholeTextIFontProperties;
                        if (fontProperties != null)
                        {
                            if (fontProperties.FontSize.HasValue)
                            {
                                height = scale * fontProperties.FontSize.Value;
                            }
                        }
                       
                        // Reads the first paragraph's alignment, so the text is expected to have
                        // at least one paragraph even when it is empty.
                        if (noteText.Paragraphs[0].Properties.TextAlign == TextAlignType.Right)
                        {
                            cachedPlaneBox = new BoxUV(
                                new Interval(x - height, x),
                                new Interval(y, y + height)
                            );
                        }
                        else if (noteText.Paragraphs[0].Properties.TextAlign == TextAlignType.Center)
                        {
                            cachedPlaneBox = new BoxUV(
                                new Interval(x - height / 2, x + height / 2),
                                new Interval(y, y + height)
                            );
                        }
                        else
                        {
                            cachedPlaneBox = new BoxUV(
                                new Interval(x, x + height),
                                new Interval(y, y + height)
                            );
                        }
                        return cachedPlaneBox.Value;
                    }
                    if (noteText == null)
                    {
                        cachedPlaneBox = BoxUV.Empty;
                        return cachedPlaneBox.Value;
                    }
                    // Text that is present and non-empty gets its measured bounds from
                    // GetPlaneBox.
                    cachedPlaneBox = GetPlaneBox(this);
                }
                return cachedPlaneBox.Value;
            }
        }

        /// <summary>
        /// Scales the text origin, width and height into model units and builds the box from the
        /// origin upward and rightward. The note's NoteText must be non-null.
        /// </summary>
        public static BoxUV GetPlaneBox(INote note)
        {
            double scale = note.TransformToModelScale;
            IText text = note.NoteText;
            double x = scale * text.Origin.X;
            double y = scale * text.Origin.Y;
            double width = scale * text.Width;
            double height = scale * text.Height;
            return new BoxUV(
                new Interval(x, x + width),
                new Interval(y, y + height)
                );
        }

        public override void SetFrame(IFrame frame, double? selectionEps = null)
        {
        }

        public override bool CanBeRotated
        {
            get { return false; }
        }

        protected IBlockInstanceNote IBlockInstanceNote
        {
            get { return this; }
        }

        /// <summary>
        /// The instance is cast to ITransformInstance, so any other kind of instance throws
        /// InvalidCastException.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new BlockInstanceNoteOcc((ITransformInstance)instance, this);
        }
    }
}

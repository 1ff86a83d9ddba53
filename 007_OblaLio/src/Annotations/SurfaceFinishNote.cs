/*
 * Represents one named field of a surface finish symbol as an implicit child note, and provides a
 * moniker that finds it again by asking the parent surface finish for the note with that field
 * name. Text and frame come from the parent, so setting either on the note has no effect. Tab
 * order moves through the parent template's field names. When the field text is empty, the plane
 * box falls back to a square sized from the parent's font size, so an empty field still has an
 * area.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Modeler = OblaLio.Modeler;
using OblaLio.Collections;

#endregion

namespace OblaLio.Annotations
{
    /// <summary>
    /// The index is the field name string, and resolving always goes through the parent moniker.
    /// </summary>
    [Serializable]
    class SurfaceFinishNoteMoniker<TEvaluation> : ImplicitEvalMonikerBase<ISurfaceFinish, string, TEvaluation>
       where TEvaluation : class, IEvaluation
    {
        public SurfaceFinishNoteMoniker()
        { }

        public SurfaceFinishNoteMoniker(SurfaceFinishNote note)
            : base(note)
        { }

        public SurfaceFinishNoteMoniker(IMoniker<ISurfaceFinish> parentMoniker, string index)
            : base(parentMoniker, index)
        {
        }

        protected override IEvaluation GetObjectFromParent(ISurfaceFinish parent, string index)
        {
            return parent.GetNote(index);
        }

        /// <summary>
        /// Resolvability depends only on the parent, because the note is rebuilt from the parent
        /// through GetNote.
        /// </summary>
        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return ParentMoniker.IsResolvable(doc, def);
        }

        /// <summary>
        /// Only the evaluation type changes, and the same parent moniker and field name are reused.
        /// </summary>
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new SurfaceFinishNoteMoniker<TOtherEvaluation>(this.ParentMoniker, this.Index);
        }
    }

    class SurfaceFinishNote : ImplicitChildNote<ISurfaceFinishNote, ISurfaceFinish>, ISurfaceFinishNote
    {
        /// <summary>
        /// Key into the parent's Fields and template fields, also exposed as the implicit
        /// evaluation index.
        /// </summary>
        readonly string fieldType;

        public SurfaceFinishNote(ISurfaceFinish parent, string fieldType)
            : base(parent)
        {
            this.fieldType = fieldType;
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new SurfaceFinishNoteMoniker<TEvaluation>(this);
        }

        public new ISurfaceFinish Parent { get { return base.Parent; } }

        public string ImplicitEvalIndex { get { return fieldType; } }

        /// <summary>
        /// The text belongs to the parent's field, so the setter discards the value.
        /// </summary>
        public override IText NoteText
        {
            get
            {
                return Parent.Fields[fieldType];
            }
            set
            { }
        }

        /// <summary>
        /// Both tab-order properties skip the note's own index. This one keeps the note for the
        /// last index the circular walk yields, while the next-note property returns the first.
        /// Both return null when the field name is missing from the template, and this one also
        /// returns null when the walk yields no other index.
        /// </summary>
        public override INote PreviousNoteInTabOrder
        {
            get
            {
                var fields = new List<string>(Parent.Template.FieldNames);
                int fieldIndex = fields.IndexOf(fieldType);
                if (fieldIndex == -1)
                {
                    return null;
                }

                INote nextNote = null;

                foreach (var index in Walk.CircularList(fieldIndex, fields.Count))
                {
                    if (index == fieldIndex)
                    {
                        continue;
                    }
                    var @field = fields[index];
                    nextNote = Parent.GetNote(@field);
                }
                return nextNote;
            }
        }

        public override INote NextNoteInTabOrder
        {
            get
            {
                var fields = new List<string>(Parent.Template.FieldNames);
                int fieldIndex = fields.IndexOf(fieldType);
                if (fieldIndex == -1)
                {
                    return null;
                }

                foreach (var index in Walk.CircularList(fieldIndex, fields.Count))
                {
                    if (index == fieldIndex)
                    {
                        continue;
                    }

                    return Parent.GetNote(fields[index]);
                }

                return null;
            }
        }

        /// <summary>
        /// For empty text, h is the scaled font size. For example, with scale 2, origin (3,4) and
        /// font size 5, x is 6, y is 8 and h is 10, giving [6,16]×[8,18], or [-4,6]×[8,18] when the
        /// field is right-aligned. Null or non-empty text uses the base box.
        /// </summary>
        public override BoxUV PlaneBox
        {
            get
            {
                var text = NoteText;
                if (text != null && text.TextLength == 0)
                {
                    var transformToModelScale = TransformToModelScale;
                    double x = transformToModelScale * text.Origin.X;
                    double y = transformToModelScale * text.Origin.Y;
                    double h = transformToModelScale * Parent.FontSize;
                    if (Parent.Template.Fields[fieldType].RightAlign)
                    {
                        return new BoxUV(new Interval(x - h, x), new Interval(y, y + h));
                    }

                    return new BoxUV(new Interval(x, x + h), new Interval(y, y + h));
                }

                return base.PlaneBox;
            }
        }

        public override void SetFrame(IFrame frame, double? selectionEps)
        {
            // the frame cannot be changed separately from the frame of the PMI
        }

        /// <summary>
        /// The setter goes to SetFrame, which ignores the value, so the note always reports the
        /// parent's frame.
        /// </summary>
        public override IFrame Frame {
            get { return Parent.Frame; }
            set { this.SetFrame(value, null); }
        }

        public override bool CanBeRotated { get { return false; } }

        protected new ISurfaceFinishNote ISurfaceFinishNote { get { return this; } }

        /// <summary>
        /// The cast throws InvalidCastException when the instance is not an ITransformInstance.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SurfaceFinishNoteOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Exposes the field name string as the IComparable index the interface needs.
        /// </summary>
        IComparable OblaLio.IHasImplicitEvalIndex.ImplicitEvalIndex { get { return ImplicitEvalIndex; } }
    }
}

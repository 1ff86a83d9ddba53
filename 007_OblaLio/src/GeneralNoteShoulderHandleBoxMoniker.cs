using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// Identifies a note's shoulder handle box through the note's moniker and the shoulder side,
    /// because the box itself is built on demand and has no stored identity (after
    /// NoteHandleBoxMoniker).
    /// </summary>
    [Serializable]
    public class GeneralNoteShoulderHandleBoxMoniker<TEvaluation> : Moniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// Null only after the protected constructor, which leaves it for deserialization to fill.
        /// </summary>
        private IMoniker<IAnnotation> annotationMoniker;

        private DimensionShoulderPosition side;

        public GeneralNoteShoulderHandleBoxMoniker(IMoniker<IAnnotation> annotationMoniker, DimensionShoulderPosition side)
        {
            this.annotationMoniker = annotationMoniker;
            this.side = side;
        }

        protected GeneralNoteShoulderHandleBoxMoniker()
        {
        }

        public override bool Equals(object obj)
        {
            GeneralNoteShoulderHandleBoxMoniker<TEvaluation> other = obj as GeneralNoteShoulderHandleBoxMoniker<TEvaluation>;
            if (other is null)
                return false;

            // Two monikers are equal when they point at the same side of the same note, whatever
            // their evaluation type argument.
            return this.side == other.side && this.annotationMoniker.Equals(other.annotationMoniker);
        }

        public override int GetHashCode()
        {
            return this.annotationMoniker.GetHashCode() ^ (int)this.side;
        }

        public override IEvaluation Resolve(IEvalContext context)
        {
            IAnnotation annotation = this.annotationMoniker.Resolve(context);
            if (annotation is null)
                return null;
            return new GeneralNoteShoulderHandleBox(annotation, this.side);
        }

        /// <summary>
        /// Every surviving note gets its own fresh handle box on the same side.
        /// </summary>
        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            return CollectionHelper.ConvertAll<IAnnotation, IEvaluation>(this.annotationMoniker.ResolveSurvivors(context),
                (IAnnotation annotation) => new GeneralNoteShoulderHandleBox(annotation, this.side));
        }

        public override bool ResolvesTo(IEvaluation eval)
        {
            IGeneralNoteShoulderHandleBox box = eval as IGeneralNoteShoulderHandleBox;
            if (box is null)
                return false;
            // Compares the note moniker by value, as NoteHandleBoxMoniker does, so an equal but
            // separate note moniker matches.
            return box.PositionSide == this.side && object.Equals(box.Parent.Moniker, this.annotationMoniker);
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return this.annotationMoniker.IsResolvable(doc, def);
        }

        /// <summary>
        /// Tolerates a null note moniker, unlike the other members, which dereference it directly.
        /// </summary>
        protected sealed override bool HasInterDocRelationshipCore
        {
            get { return this.annotationMoniker != null && this.annotationMoniker.HasInterDocRelationship; }
        }

        public sealed override InterDocRelationship InterDocRelationship
        {
            get { return this.annotationMoniker.InterDocRelationship; }
        }

        /// <summary>
        /// Keeps the same note moniker and side and changes only the evaluation type.
        /// </summary>
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new GeneralNoteShoulderHandleBoxMoniker<TOtherEvaluation>(this.annotationMoniker, this.side);
        }
    }
}

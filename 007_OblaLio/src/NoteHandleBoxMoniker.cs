/*
 * Identifies a NoteHandleBox through the moniker of its annotation, so the box can be found again
 * in an evaluation context. Each resolve call first resolves the annotation moniker and then wraps
 * every annotation it finds in a new NoteHandleBox. Equality, hashing, resolvability and
 * inter-document queries are handed to the annotation moniker. ConvertToTypedMoniker keeps that
 * moniker and changes only the evaluation type argument.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;

namespace OblaLio
{
    [Serializable]
    public class NoteHandleBoxMoniker<TEvaluation> : Moniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// This is the only state, and every comparison and resolution goes through it.
        /// </summary>
        private IMoniker<IAnnotation> annotationMoniker;

        public NoteHandleBoxMoniker(IMoniker<IAnnotation> annotationMoniker)
        {
            this.annotationMoniker = annotationMoniker;
        }

        protected NoteHandleBoxMoniker()
        {
        }

        public override bool Equals(object obj)
        {
            // Because this uses as, the same annotation moniker wrapped under two different
            // TEvaluation arguments gives two unequal monikers.
            NoteHandleBoxMoniker<TEvaluation> other = obj as NoteHandleBoxMoniker<TEvaluation>;
            if (other is null)
                return false;

            return this.annotationMoniker.Equals(other.annotationMoniker);
        }

        public override int GetHashCode()
        {
            return this.annotationMoniker.GetHashCode();
        }

        public override IEvaluation Resolve(IEvalContext context)
        {
            IAnnotation annotation = this.annotationMoniker.Resolve(context);
            // An annotation that no longer resolves gives null rather than a box without a parent.
            if (annotation is null)
                return null;
            return new NoteHandleBox(annotation);
        }

        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            // Builds one new box for each surviving annotation.
            return CollectionHelper.ConvertAll<IAnnotation, IEvaluation>(this.annotationMoniker.ResolveSurvivors(context),
                (IAnnotation annotation) => new NoteHandleBox(annotation));
        }

        public override bool ResolvesTo(IEvaluation eval)
        {
            // Any other evaluation type returns false before Parent is read.
            INoteHandleBox noteHandleBox = eval as INoteHandleBox;
            if (noteHandleBox is null)
                return false;
            // Compares by value, so an equal but separate note moniker matches.
            return this.annotationMoniker.Equals(noteHandleBox.Parent.Moniker);
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return this.annotationMoniker.IsResolvable(doc, def);
        }

        protected sealed override bool HasInterDocRelationshipCore
        {
            // A null annotation moniker counts as having no inter-document relationship.
            get { return this.annotationMoniker != null && this.annotationMoniker.HasInterDocRelationship; }
        }

        public sealed override InterDocRelationship InterDocRelationship
        {
            get { return this.annotationMoniker.InterDocRelationship; }
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new NoteHandleBoxMoniker<TOtherEvaluation>(this.annotationMoniker);
        }
    }
}
